namespace Lanvemex.Components.Utility
{
    /// <summary>
    /// The program's configuration database (the machine data): its file is
    /// <c>LanvemexConfig.sdf</c>, looked for in the current folder, and the database has no
    /// password.
    /// </summary>
    public sealed class LanvemexDataBase
    {
        /// <summary>
        /// Gets the description of the configuration database.
        /// </summary>
        public static LanvemexDataBase New
        {
            get { return new LanvemexDataBase(); }
        }

        /// <summary>
        /// Gets the file of the configuration database.
        /// </summary>
        public string FileLanvemexConfig
        {
            get { return "LanvemexConfig.sdf"; }
        }

        /// <summary>
        /// Gets the password part of the connection string.
        /// </summary>
        public string Password
        {
            get { return string.Empty; }
        }
    }
}
