namespace Lanvemex.Components.Presentation
{
    /// <summary>
    /// The proxy that the web downloads of the application go through.
    /// </summary>
    public static class WebClientProxy
    {
        private static readonly ProxySettings proxySetting = new ProxySettings();

        /// <summary>
        /// Gets the proxy settings of the current user; a new user has none, so downloads go direct.
        /// </summary>
        public static ProxySettings ProxySetting
        {
            get { return proxySetting; }
        }

        /// <summary>
        /// The proxy settings: whether a proxy is used and the credentials handed to it.
        /// </summary>
        public sealed class ProxySettings
        {
            public bool? UseProxy { get; set; }

            public string UserName { get; set; }

            public string Password { get; set; }

            public bool? UseDefaultWindowsCredentials { get; set; }
        }
    }
}
