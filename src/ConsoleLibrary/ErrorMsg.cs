/*
 * Holds message prefixes for command-line parameter errors. Every one except the last ends in a
 * colon and a space, so a parameter name can be appended directly.
 */
namespace ConsoleLibrary
{
    internal static class ErrorMsg
    {
        public const string INVALID_PARAMETER = "Invalid Parameter: ";
        public const string MISSING_REQUIRED_PARAM = "Please specify a value for parameter: ";
        public const string PARAM_HAS_WRONG_FORMAT = "Parameter has wrong format: ";
        public const string UNRECOGNIZED_PARAMETER = "Unrecognized parameter: ";
        /// <summary>
        /// This one is a complete sentence used as is, with nothing appended.
        /// </summary>
        public const string NO_PARAMS_SUPPLIED = "No parameters passed in.";
    }
}
