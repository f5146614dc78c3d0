/*
 * Base class for command-line argument sets with four bool switches, each marked by a Parameter
 * attribute as optional and hidden; only Quiet and Verbose have short aliases.
 */
namespace ConsoleLibrary {
   public abstract class ArgumentsBase {
      [Parameter("Quiet (no banner).", Alias = "q", Required = false, Hidden = true)]
      public bool Quiet;

      [Parameter("Verbose (print all information to screen).", Alias = "v", Required = false, Hidden = true)]
      public bool Verbose;

      [Parameter("Displays extended error information.", Required = false, Hidden = true)]
      public bool ShowError;

      [Parameter("Sends error information to the author.", Required = false, Hidden = true)]
      public bool SendError;
   }
}
