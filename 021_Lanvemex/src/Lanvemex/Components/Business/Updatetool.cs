/*
 * Fetches update data for the application. Settings arrive as key=value arguments, either passed
 * in or read from the application registry, and supply the server URLs and the downloads folder. A
 * load method downloads a key=value text from the internet or in-house server and wraps it in
 * UpdateInformationFromString. Download then uses the information for the server chosen by
 * UseInetServer to fetch the setup file asynchronously, reporting progress and completion through
 * events. Loading, downloading, cancelling and disposing all share the single _webClient field.
 */
using System.Reflection;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using Lanvemex.Components.Presentation;

namespace Lanvemex.Components.Business
{
	internal sealed class UpdateInformationFromApplication : IUpdate, IDisposable
	{
		private WebClient _webClient;
		private readonly string[] _psArguments;
		private IUpdateInformation _updateInformation;
		private IUpdateInformation _updateInformationInhouse;
		private bool _useInetServer;

		public UpdateInformationFromApplication()
		{
			// When the application has no registry entry, _psArguments stays null and every
			// setting reads as an empty string.
			if (AppInformation.IsStoredInApplicationsRegistry(AppInformation.AssemblyName))
			{
				_psArguments = AppInformation.GetApplicationArgumentsFromAppRegistry(AppInformation.AssemblyName);
			}
		}

		public UpdateInformationFromApplication(string[] arguments)
		{
			_psArguments = arguments;
		}

		public IUpdateInformation LoadUpdateInformationFromInet()
		{
            _updateInformation = LoadUpdateInformationDirect(UrlInetServer);
			return _updateInformation;
		}

        public IUpdateInformation LoadUpdateInformationFromInhouse()
        {
            _updateInformationInhouse = LoadUpdateInformationDirect(UrlInhouseServer);
            return _updateInformationInhouse;
        }

        /// <summary>
        /// Returns null when the URL is empty, when the download throws a WebException (after a
        /// message is shown) or when the text is empty. After a download attempt the client is
        /// disposed and the field is cleared.
        /// </summary>
        public IUpdateInformation LoadUpdateInformationDirect(string url)
        {
            _webClient = new WebClient();

            if (WebClientProxy.ProxySetting.UseProxy == true)
            {
                var userName = WebClientProxy.ProxySetting.UserName;
                var password = WebClientProxy.ProxySetting.Password;

                if (!string.IsNullOrEmpty(userName))
                {
                    var credentials = new NetworkCredential(userName, password);

                    // Proxy credentials, and the default-credentials flag, are applied only when a
                    // user name is set.
                    _webClient.UseDefaultCredentials = WebClientProxy.ProxySetting.UseDefaultWindowsCredentials == true ? true : false;
                    _webClient.Proxy.Credentials = credentials;
                }
            }

            if (!string.IsNullOrEmpty(url))
            {
                string inf = string.Empty;
                try
                {
                    inf = _webClient.DownloadString(url);
                }
                catch (WebException)
                {
                    MessageX.Show(ResourcesLib.GetMessage("MsgNoActUpdate"));
                }
                _webClient.Dispose();
                _webClient = null;
                if (!string.IsNullOrEmpty(inf))
                {
                    return new UpdateInformationFromString(inf);
                }
            }
            return null;
        }
        
		public event EventHandler<EventArgs<int>> DownloadProgressChanged;
		public event EventHandler<EventArgs<bool>> DownloadProgressCompleted;

        public async void Download()
        {
            // Each server keeps its own loaded information, so the load for the server selected by
            // UseInetServer must have succeeded first.
            if (UseInetServer && (_updateInformation == null)) return;
            if (!UseInetServer && (_updateInformationInhouse == null)) return;

            var setupInfo = UseInetServer ? _updateInformation : _updateInformationInhouse;

            // ServerFilename is appended directly to DownloadsFolder, so it must be a bare name.
            // DownloadsFolder needs a trailing separator because the two are joined by plain
            // concatenation.
            if (!IsPlainFileName(setupInfo.ServerFilename)) return;

            _webClient = new WebClient();

            if (WebClientProxy.ProxySetting.UseProxy == true)
            {
                var userName = WebClientProxy.ProxySetting.UserName;
                var password = WebClientProxy.ProxySetting.Password;

                if (!string.IsNullOrEmpty(userName))
                {
                    var credentials = new NetworkCredential(userName, password);

                    _webClient.UseDefaultCredentials = WebClientProxy.ProxySetting.UseDefaultWindowsCredentials == true ? true : false;
                    _webClient.Proxy.Credentials = credentials;
                }
            }

                _webClient.Headers.Add("user-agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705 ;)");
                // These handlers turn WebClient events into this class's own events. The
                // completion handler also disposes the client.
                _webClient.DownloadProgressChanged += _wc_DownloadProgressChanged;
                _webClient.DownloadFileCompleted += _wc_DownloadFileCompleted;

                if (!Directory.Exists(this.DownloadsFolder))
                {
                    DirectoryInfo di = Directory.CreateDirectory(this.DownloadsFolder);
                }

                try
                {
                    await _webClient.DownloadFileTaskAsync(setupInfo.SetupUrl, this.DownloadsFolder + setupInfo.ServerFilename);
                }
            catch (Exception e)
            {

            }             
			
		}

        private void _wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			var eh = DownloadProgressChanged;
			if (eh == null) return;
			eh(this, new EventArgs<int>(e.ProgressPercentage));
		}

        private static bool IsPlainFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..") return false;
            return fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// The completion event carries true for success, so a download that ends with an error
        /// arrives as false.
        /// </summary>
        private void _wc_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			bool hasError = e.Error != null ? true : false;
			var eh = DownloadProgressCompleted;

			if (eh != null) eh(this, new EventArgs<bool>(hasError == false ? true : false));
			_webClient.Dispose();
            _webClient = null;
		}

        public void CancelDownload()
		{
			// This has an effect only while a client is held. After a completed download the field
			// is null and the call just returns.
			if (_webClient == null) return;
			_webClient.CancelAsync();
		}

		public void Dispose()
		{
			if (_webClient != null)
			{
				_webClient.Dispose();
				_webClient = null;
			}
		}

		public string ApplicationName
		{
			get { return GetValue("ApplicationName"); }
		}

		public string CompanyName
		{
			get { return GetValue("CompanyName"); }
		}

		public Guid Id
		{
			get
			{
				Guid guid = Guid.Empty;
				// A missing or malformed Id yields Guid.Empty.
				return Guid.TryParse(GetValue("Id"), out guid) ? guid : System.Guid.Empty;
			}
		}

        public bool UseInetServer
        {
            get => _useInetServer;
            set => _useInetServer = value;
        }

        public string ApplicationVersion
		{
			get { return GetValue("ProductVersion"); }
		}

        public string DownloadsFolder
        {
            get { return GetValue("DownloadsFolder"); }
        }

        public string UrlInetServer
		{
			get { return GetValue("UrlInetServer"); }
		}

        public string UrlInhouseServer
        {
            // Built from the same UrlInetServer setting by swapping its host for a fixed internal
            // one. A setting that uses another host is returned unchanged.
            get { return GetValue("UrlInetServer").Replace("http://update-server.example","http://10.5.0.240"); }
        }

        /// <summary>
        /// Keys match exactly and case-sensitively, and the first match wins. Only the text between
        /// the first and second '=' is returned, so "Url=a?x=1" yields "a?x".
        /// </summary>
        private string GetValue(string id)
		{
			if (_psArguments != null)
			{

				foreach (string argument in _psArguments)
				{
					var vals = argument.Split("=".ToCharArray());

					if (vals.Length > 1)
					{
						if (vals[0].Equals(id))
						{
							return vals[1];
						}
					}
				}
			}
			return string.Empty;
		}
	}


	internal sealed class UpdateInformationFromString : IUpdateInformation
	{
		private readonly string[] _args;

		public UpdateInformationFromString(string text)
		{			
			// Splitting on each line-ending character and dropping empty entries turns any mix of
			// line endings into one entry per non-blank line.
			_args = text.Split(new String[] { "\r", "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
		}


		public string ApplicationName
		{
			get { return GetValue("ApplicationName"); }
		}

		public string ProductVersion
		{
			get { return GetValue("ProductVersion"); }
		}

		public string SetupUrl
		{
			// The setup download address comes from the UrlInetServer key of the downloaded text.
			get { return GetValue("UrlInetServer"); }
		}

		public long? Size
		{
			get 
			{
				long value = 0;
                // Null when the key is missing or is not a whole number.
                return Int64.TryParse(GetValue("Size"), out value) ? new long?(value) : new long?();
			}
		}

		public DateTime? ReleaseDate
		{
			get
			{
				DateTime val;
				string str = this.GetValue("ReleaseDate");
                if (DateTime.TryParse(str, out val)) return new DateTime?(val);

				// This is the fallback when the current culture cannot parse the value. Three
				// dash-separated parts are taken as year, month and day, and non-numeric or
				// out-of-range parts throw.
				string[] dateArray = str.Split("-".ToCharArray());
				if (dateArray.Length == 3)
				{
					
					val = new DateTime(Convert.ToInt32(dateArray[0]), Convert.ToInt32(dateArray[1]), Convert.ToInt32(dateArray[2]));

					return new DateTime?(val);
				}
				return new DateTime?();
			}
		}

		public string[] Flags
		{
			get
			{
				string value = this.GetValue("Flags");
				// Returns null rather than an empty array when there are no flags.
				return string.IsNullOrEmpty(value) ? null : value.Split(";".ToCharArray());
			}
		}

		public IEnumerable<string> Descriptions
		{
			get
			{
				// Reads Description, Description1, Description2 and so on, and stops at the first
				// missing or empty key. With only Description, Description1 and Description3
				// present, the first two are returned.
				int step = 0;
				while(true)
				{
					string value = this.GetValue("Description" + (step == 0 ? string.Empty : step.ToString(CultureInfo.InvariantCulture)));
					if (string.IsNullOrEmpty(value)) break;
					step++;
					yield return value;
				}
			}
		}

		public string Description
		{
			get
			{
				return this.GetValue("Description");
			}
		}

		public string ServerFilename
		{
			get { return GetValue("ServerFilename"); }
		}

		public string RegistryEntry
		{
			get { return GetValue("RegistryEntry"); }
		}

		public IEnumerable<string> Features
		{
			get
			{
				int step = 0;
				while (true)
				{
					// Uses the same numbering as Descriptions, with Feature keys.
					string value = this.GetValue("Feature" + (step == 0 ? string.Empty : step.ToString(CultureInfo.InvariantCulture)));
					if (string.IsNullOrEmpty(value)) break;
					step++;
					yield return value;
				}
			}
		}


		public IEnumerable<string> Enhancements
		{
			get
			{
				int step = 0;
				while (true)
				{
					// Uses the same numbering as Descriptions, with Enhancement keys.
					string value = this.GetValue("Enhancement" + (step == 0 ? string.Empty : step.ToString(CultureInfo.InvariantCulture)));
					if (string.IsNullOrEmpty(value)) break;
					step++;
					yield return value;
				}
			}
		}


		public IEnumerable<string> Bugfixes
		{			
			get 
			{
				int step = 0;
				while (true)
				{
					// Uses the same numbering as Descriptions, with Bugfix keys.
					string value = this.GetValue("Bugfix" + (step == 0 ? string.Empty : step.ToString(CultureInfo.InvariantCulture)));
					if (string.IsNullOrEmpty(value)) break;
					step++;
					yield return value;
				}
			}
		}

		private string GetValue(string id)
		{
			if (_args != null)
			{

				foreach (string argument in _args)
				{
					var vals = argument.Split("=".ToCharArray());

					if (vals.Length > 1)
					{
						// Unlike the settings reader, this one trims key and value and removes
						// single quotes. For example, "Size = '1024'" yields 1024.
						if (vals[0].Trim().Equals(id))
						{
							return vals[1].Trim().Replace("'", string.Empty);
						}
					}
				}
			}
			return string.Empty;
		}
    }
}
