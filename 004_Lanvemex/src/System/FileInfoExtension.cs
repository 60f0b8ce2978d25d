namespace System
{
    /// <summary>
    /// Provides extension methods for the <see cref="System.IO.FileInfo"/> class.
    /// </summary>
    public static class FileInfoExtension
    {
        /// <summary>
        /// Returns the size of the file to which the current <see cref="System.IO.FileInfo"/> object refers.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>The size of the file to which the current <see cref="System.IO.FileInfo"/> object refers.</returns>
        public static string FileSize(this System.IO.FileInfo value)
        {
            // Multiples are binary: 1 Kb is 1024 bytes. The checks run from the largest unit down,
            // so the first match picks the unit.
            if (value == null) throw new ArgumentNullException("value");

            long size = value.Length;

            if (size >= (1 << 30))
            {
                var number = Decimal.Divide(size, (1 << 30));
                // The "n2" format uses the current culture. 1610612736 bytes gives "1.50 Gb" under
                // an English culture.
                return String.Format("{0:n2} Gb", number);
            }
            else if (size >= (1 << 20))
            {
                var number = Decimal.Divide(size, (1 << 20));
                return String.Format("{0:n2} Mb", number);
            }
            else if (size >= (1 << 10))
            {
                var number = Decimal.Divide(size, (1 << 10));
                // 1536 bytes gives "1.50 Kb".
                return string.Format("{0:n2} Kb", number);
            }
            else if (size > 0 & size < 1024)
            {
                var number = Decimal.Divide(size, 1);
                // Sizes from 1 to 1023 keep two decimals, so 5 bytes gives "5.00 bytes".
                return String.Format("{0:n2} bytes", number);
            }
            else
            {
                // Only a zero-length file reaches this branch, and its text has no decimals.
                return "0 bytes";
            }
        }
    }
}
