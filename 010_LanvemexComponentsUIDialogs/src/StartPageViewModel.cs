/*
 * View model for the start-page windows. It holds the hosted content control, cascades cleanup to
 * it, and opens the start-page help topic. On OK it asks a control of the IStartPageTelrozoControl
 * kind to run CreateGradingShapeCommand.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.Dialogs
{
    public class StartPageViewModel : DialogViewModelBase
    {
        private UserControlBase startPageControl;

        /// <summary>
        /// Gets or sets the user control which is loaded in the tab start page.
        /// </summary>
        public UserControlBase StartPageControl
        {
            get { return startPageControl; }
            set
            {
                // Raises a change notification on every assignment, even for the same control.
                startPageControl = value;
                OnAutoPropertyChanged();
            }
        }

        /// <inheritdoc />
        public override void Cleanup()
        {
            if( startPageControl != null )
            {
                // The hosted control is cleaned up before the base cleanup runs.
                startPageControl.Cleanup();
            }

            base.Cleanup();
        }

        public override void ShowHelp()
        {
            ProcessStarter.StartBrowser( HelpUriBuilder.ToTopic( HelpTopicId.View_Startup ) );
        }

        /// <summary>
        /// Gets the product version string including the service pack version, which can be displayed as the dialog title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return Translation[ "AppTitleTELROZO" ].ToString(); }
        }

        protected override bool OnOk()
        {
            // Any other kind of control has nothing to run, and OK simply succeeds.
            var startPageTelrozoControl = StartPageControl as IStartPageTelrozoControl;
            if( startPageTelrozoControl != null )
            {
                startPageTelrozoControl.CreateGradingShapeCommand();
            }

            return true;
        }
    }
}
