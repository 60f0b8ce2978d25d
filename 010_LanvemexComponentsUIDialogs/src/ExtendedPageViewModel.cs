/*
 * Holds flags for the extended options page. Init loads the UDP and file log-target flags from
 * ApplicationSettings.Registry. ApplyData writes each of the two back and turns the matching Log
 * target on or off, but only when that flag changed.
 */
#region Using Directives

using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Business;

using System.Windows.Media.Animation;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;


#endregion

namespace Lanvemex.Components.UI.Dialogs
{
    using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Infrastructure;

    [HelpTopic(HelpTopicId.Dialog_Options)]
    public class ExtendedPageViewModel : ViewModelBase
    {
        public ExtendedPageViewModel()
        {
            this.Init();
        }

        public bool IsCreateSintralAfterTechnic { get; set; }

        public bool IsExtractSinJacSetAfterSintral { get; set; }

        public bool IsSavePatternAfterSintral { get; set; }

        public bool IsSavePatternAfterTechnic { get; set; }

        public bool IsShowProtocolAfterTechnic { get; set; }

        public bool IsLoggingToUdp { get; set; }

        public bool IsLoggingToFile { get; set; }

        #region Behaviour

        public void ApplyData()
        {
            // Registry and Log are touched only when the flag changed. The registry value is
            // written before the log target is toggled.
            if (ApplicationSettings.Registry.IsLogTargetUpd != IsLoggingToUdp)
            {
                ApplicationSettings.Registry.IsLogTargetUpd = IsLoggingToUdp;
                if (IsLoggingToUdp)
                {
                    Log.EnableLogTargetUdp();
                }
                else
                {
                    Log.DisableLogTargetUdp();
                }
            }
            // The file target follows the same rule as the UDP target above.
            if (ApplicationSettings.Registry.IsLogTargetFile != IsLoggingToFile)
            {
                ApplicationSettings.Registry.IsLogTargetFile = IsLoggingToFile;
                if (IsLoggingToFile)
                {
                    Log.EnableLogTargetFile();
                }
                else
                {
                    Log.DisableLogTargetFile();
                }
            }
        }

        private void Init()
        {
            // Both properties start from the registry values, so an unchanged flag causes no work
            // in ApplyData.
            this.IsLoggingToUdp = ApplicationSettings.Registry.IsLogTargetUpd;
            this.IsLoggingToFile = ApplicationSettings.Registry.IsLogTargetFile;
        }
        #endregion
    }
}
