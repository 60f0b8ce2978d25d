/*
 * Update-check contract. It reports the application's name, company, id and version and the two
 * server URLs. It loads IUpdateInformation from the internet server, the in-house server or a
 * given URL. Download and CancelDownload report through progress and completion events, the latter
 * carrying a bool.
 */
using System;
using System.Runtime.InteropServices;


namespace Lanvemex.Components.Business
{
    [Guid("9E9E80BE-28BC-4EAB-867D-C9DFFD1A7F5D")]
    public interface IUpdate : IDisposable
    {
        string ApplicationName { get; }
        string CompanyName { get; }
        Guid Id { get; }
        /// <summary>
        /// The only settable member; it chooses between the two servers.
        /// </summary>
        bool UseInetServer { get; set; }
        string ApplicationVersion { get; }
        string DownloadsFolder { get; }
        string UrlInetServer { get; }
        string UrlInhouseServer { get; }

        IUpdateInformation LoadUpdateInformationFromInet();
        IUpdateInformation LoadUpdateInformationFromInhouse();
        IUpdateInformation LoadUpdateInformationDirect(string url);
        void Download();
        void CancelDownload();
        event EventHandler<EventArgs<int>> DownloadProgressChanged;
        event EventHandler<EventArgs<bool>> DownloadProgressCompleted;
    }
}
