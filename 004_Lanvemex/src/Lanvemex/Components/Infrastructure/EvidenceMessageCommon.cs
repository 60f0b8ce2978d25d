namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// What every evidence message shares: the technical support information and whether a warning
    /// text exists. They stay unset unless the program that knows them sets them.
    /// </summary>
    public abstract class EvidenceMessageCommon
    {
        public static string TechnicalSupportInformation { get; set; }

        public static bool WarningTextExists { get; set; }
    }
}
