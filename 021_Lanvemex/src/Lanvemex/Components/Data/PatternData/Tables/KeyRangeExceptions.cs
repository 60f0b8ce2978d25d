using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    // The exceptions the table key extensions throw for a main or sub number out of their range.

    /// <summary>
    /// A key's main number is out of its table's range.
    /// </summary>
    public class MainKeyRangeException : ArgumentOutOfRangeException
    {
        public MainKeyRangeException(string message) : base(null, message)
        {
        }
    }

    /// <summary>
    /// A key's sub number is out of its table's range.
    /// </summary>
    public class KeyUnterScanBreitException : ArgumentOutOfRangeException
    {
        public KeyUnterScanBreitException(string message) : base(null, message)
        {
        }
    }

    /// <summary>
    /// The messages of the key range exceptions, formatted with the highest number allowed.
    /// </summary>
    internal static class WarningMessages
    {
        internal const string JacquardKeyMainRange = "The main number of a key must not exceed {0}.";
        internal const string JacquardKeyUnderScan = "The sub number of a jacquard key must not exceed {0}.";
        internal const string OrderKeyMainRange = "The main number of an order key must not exceed {0}.";
        internal const string OrderKeyUnderScan = "The sub number of an order key must not exceed {0}.";
        internal const string YarnTableToColorAssignmentMainRange = "The main number of a yarn to colour assignment key must not exceed {0}.";
        internal const string YarnTableToColorAssignmentUnderScan = "The sub number of a yarn to colour assignment key must not exceed {0}.";
    }
}
