namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// The texts of the machine database queries and messages that the take-down attributes
    /// (McAttribAuxTakeDown, McAttribBandTakeDown) read a machine model's row with: the machine
    /// models table (MachineDataBase.GetMachinesWhere) has a row per model, keyed by its model id,
    /// with a column for each value read, named as the value.
    /// </summary>
    internal static class Lang
    {
        internal static class Machine
        {
            /// <summary>The models that have an auxiliary take-down; a model condition follows.</summary>
            public const string AuxTakedownWhere = "AuxTakeDownType IS NOT NULL AND ";

            /// <summary>The models that have a band take-down; a model condition follows.</summary>
            public const string BandtakedownWhere = "BandTakeDownType IS NOT NULL AND ";

            /// <summary>The condition selecting one machine model by its id ({0}).</summary>
            public const string Where0 = "MachineModelId = {0}";

            public const string AuxTakeDownType = "AuxTakeDownType";

            public const string AuxTakeDownHasPressureOption = "AuxTakeDownHasPressureOption";

            public const string BandTakeDownType = "BandTakeDownType";

            public const string BandtakedownAvailable = "BandTakeDownAvailable";

            public const string ErrorMachineId = "The machine model {0} is not in the machine database.";

            public const string ErrorManyMachineId = "The machine model {0} stands more than once in the machine database.";
        }
    }
}
