namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// How far a Yci table item holds the values of the yarn control (YC) interface: YXD.IsYC is
    /// true where it holds them all.
    /// </summary>
    public enum YciInterfaceCompatibilityStatus
    {
        None,
        Partial,
        Complete,
    }

    public static class YciInterfaceCompatibility
    {
        /// <summary>
        /// The item's status: Complete where the six yarn control values it stores and copies
        /// together (Ka, Kb, KIa, KIb, MSEC, V) are all set, None where none is, else Partial.
        /// </summary>
        public static YciInterfaceCompatibilityStatus GetInterfaceCompatibility(this ITableItemYci item)
        {
            bool[] set = { item.Ka.HasValue, item.Kb.HasValue, item.KIa.HasValue, item.KIb.HasValue, item.MSEC.HasValue, item.V.HasValue };
            int count = 0;
            foreach (bool value in set)
            {
                if (value)
                {
                    count++;
                }
            }

            return count == set.Length ? YciInterfaceCompatibilityStatus.Complete
                : count == 0 ? YciInterfaceCompatibilityStatus.None : YciInterfaceCompatibilityStatus.Partial;
        }
    }
}
