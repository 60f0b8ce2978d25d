namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The row-by-row meta data of a design region: whether its yarn feed warning is set.
    /// </summary>
    public sealed class RowByRowMetaData
    {
        /// <summary>
        /// Gets a value indicating whether the yarn feed warning is set.
        /// </summary>
        public bool IsYarnFeedWarningIsSet { get; private set; }

        /// <summary>
        /// Sets or clears the yarn feed warning.
        /// </summary>
        public void SetWarningDataYarnFeed(bool isSet)
        {
            this.IsYarnFeedWarningIsSet = isSet;
        }
    }
}
