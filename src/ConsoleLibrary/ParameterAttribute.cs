#pragma warning disable 1591

using System;
using System.Diagnostics.CodeAnalysis;

namespace ConsoleLibrary
{
    /// <summary>
    /// Defines a commandline parameter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class ParameterAttribute : Attribute
    {
        /// <summary>
        /// Parameters are required unless the attribute sets Required to false.
        /// </summary>
        private const bool DEFAULT_ISREQUIRED = true;

        private string _alias;
        private string _parameterName;

        /// <summary>
        /// Describes a parameter which can be applied to the executable when run.
        /// </summary>
        /// <param name="description">A description of what this parameter represents.</param>
        /// <remarks>Parameter name will be the name of the field this attribute is applied to, as well as the default ValueName.</remarks>
        public ParameterAttribute(string description)
            : base()
        {
            // A description is mandatory because help output always prints it.
            if (string.IsNullOrEmpty(description))
            {
                throw new ArgumentNullException("description");
            }

            Description = description;
            Required = DEFAULT_ISREQUIRED;
            Hidden = false;

            IsSensitive = false;
        }

        /// <summary>
        /// Indicates if this parameter must be passed to the application at runtime.
        /// </summary>
        public bool Required { get; set; }

        /// <summary>
        /// Optional alias to refer to the parameter when passed in. Typically a single character (e.g. /v).
        /// </summary>
        /// <remarks>This parameter can be passed to the application by this alias or the ParameterName.</remarks>
        public string Alias {
            get { return _alias; }
            [ExcludeFromCodeCoverage]
            set
            {
                // Names and aliases are matched as single command-line tokens, so spaces are
                // rejected. Null or empty clears the alias.
                if (!String.IsNullOrEmpty(value) && value.Contains(" "))
                {
                    throw new ArgumentException("Parameter name must not contain whitespaces.", "ParameterName");
                }

                _alias = value;
            }
        }

        /// <summary>
        /// Override the default name of the parameter.
        /// </summary>
        /// <remarks>This can be used to allow alternate named parameter values to be readily mapped to arguments objects.</remarks>
        public string ParameterName
        {
            get { return _parameterName; }
            [ExcludeFromCodeCoverage]
            set
            {
                // A non-empty ParameterName replaces the field name, lower-cased, when the
                // parameter is resolved.
                if (!string.IsNullOrEmpty(value) && value.Contains(" "))
                {
                    throw new ArgumentException("Parameter name must not contain whitespaces.", "ParameterName");
                }

                _parameterName = value;
            }
        }

        /// <summary>
        /// Description of what this parameter represents to the user.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Optional name of the value of this parameter, for use in help output.
        /// </summary>
        public string ValueName { get; set; }

        /// <summary>
        /// Optional usage example.
        /// </summary>
        public string ExampleUsage { get; set; }

        /// <summary>
        /// Hides the parameter from help. Useful for debug options only available to special users on request.
        /// </summary>
        public bool Hidden { get; set; }

        /// <summary>
        /// Indicates parameter value may not be shown in output.
        /// </summary>
        public bool IsSensitive { get; set; }
    }
}
