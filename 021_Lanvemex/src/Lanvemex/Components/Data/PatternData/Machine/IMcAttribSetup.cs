using System;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// Type must be one of PossibleSetupTypes.
    /// </summary>
    public interface IMcAttribSetup : IDataContract, IDataContractRef
    {
        SetupType Type { get; set; }
        SetupType[] PossibleSetupTypes { get; }
    }

    public enum SetupProperties
    {
        HasClientData,
        Type
    }

    /// <summary>
    /// Undefined marks a setup that has not been chosen.
    /// </summary>
    public enum SetupType
    {
        Undefined,
        Setup1,
        Setup2,
        Text,
        Binary,
        BinaryOnly,
        // The machine of a pattern imported from a Sintral check file (SintralCheckImport).
        Sintral
    }
}
