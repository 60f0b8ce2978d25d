using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Business;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Base class of all MVVM-Framework ViewModels.
    /// </summary>
    public abstract class ViewModelBase : BindingBase, IViewModelBase, ICleanup
    {
        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelBase"/> class.
        /// </summary>
        protected ViewModelBase()
        {
            // Always true in a fresh instance, so initialization is always queued.
            if (!this.isInitialized)
            {
                // InitViewModel runs asynchronously and may still be running, or not yet started,
                // when a derived constructor executes.
                this.AsyncExecute(this.InitViewModel);
            }

            // Static event; the subscription keeps this instance alive until Cleanup removes it.
            TranslationManager.LanguageChanged += this.Strings_LanguageChanged;
            this.showHelpCommand = new ActionCommand(this.ShowHelpCommand_Execute, null, true);
        }

        #endregion Constructor(s)

        #region Member fields

        /// <summary>
        /// the command to show the help for a view model (user control).
        /// </summary>
        private readonly ActionCommand showHelpCommand;

        /// <summary>
        /// Indicates whether the view model has been initialized.
        /// </summary>
        private bool isInitialized;

        #endregion Member fields

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance is in design mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is design mode; otherwise, <c>false</c>.
        /// </value>
        public static bool IsDesignMode
        {
            // Reads the default metadata value, which the WPF designer overrides, so this is true
            // only inside the designer.
            get { return (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(FrameworkElement)).DefaultValue; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in Dialog Mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if is in Dialog Mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsDialogKeyMode
        {
            get 
            {
                return Strings.IsDialogKeyMode;
            }

            set
            {
                // Global setting shared by every view model; the refresh here covers only this
                // instance.
                Strings.IsDialogKeyMode = value;
                this.OnLanguageChanged();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Unregisters command and releases reference.
        /// </summary>
        public virtual void Cleanup()
        {
            // Also disables the command, so ShowHelp after Cleanup depends on how ActionCommand
            // treats a disabled command.
            this.showHelpCommand.IsEnabled = false;
            TranslationManager.LanguageChanged -= this.Strings_LanguageChanged;
            // Language changes arriving before a new initialization are then ignored.
            this.isInitialized = false;
        }

        /// <summary>
        /// Shows the help.
        /// </summary>
        public virtual void ShowHelp()
        {
            this.showHelpCommand.Execute();
        }

        /// <summary>
        /// Saves the data of the view model; the base has nothing to save.
        /// </summary>
        public virtual void SaveData()
        {
        }

        /// <summary>
        /// Called when the language has changed.
        /// </summary>
        public virtual void OnLanguageChanged()
        {
            // Refreshes every binding on Translation so texts switch to the new language.
            this.OnPropertyChanged(() => this.Translation);
        }

        /// <summary>
        /// Creates the 16X16 bitmap of icon resource.
        /// </summary>
        /// <param name="icon">The icon.</param>
        /// <returns></returns>
        public static System.Windows.Media.ImageSource Create16X16BitmapOfIconResource(string icon)
        {
            return BitmapFrame.Create(ResourceDictionaryCache.GetIconContent(icon, 16, 16));
        }

        /// <summary>
        /// Performs the initialization of the ViewModel
        /// </summary>
        protected virtual void InitViewModel()
        {
            // Overrides must call the base, otherwise language changes are never forwarded.
            this.isInitialized = true;
        }

        /// <summary>
        /// Handles the Execute event of the ShowHelpCommand control.
        /// </summary>
        protected virtual void ShowHelpCommand_Execute()
        {
            var helpSystem = DependencyInjectionFactory.GetInstance<IHelpSystem>();
            if (helpSystem == null)
            {
                throw StandardExceptions.ContractFailure<IHelpSystem>();
            }

            var helpTopic = this.GetHelpTopic();
            // Falls back to general help when the type, including base classes, carries no
            // HelpTopic attribute.
            if (helpTopic != null)
            {
                helpSystem.ShowTopic(helpTopic.TopicId);
            }
            else
            {
                helpSystem.ShowHelp();
            }
        }

        /// <summary>
        /// Gets the help topic.
        /// </summary>
        /// <returns></returns>
        protected HelpTopicAttribute GetHelpTopic()
        {
            // Inherited attributes count; with several, only the first returned is used.
            var attributes = this.GetType().GetCustomAttributes(typeof(HelpTopicAttribute), true);
            if (attributes.Length == 0)
            {
                return null;
            }

            var attribute = attributes[0] as HelpTopicAttribute;
            if (attribute == null)
            {
                return null;
            }

            return attribute;
        }

        /// <summary>
        /// Handles the LanguageChanged event of the Strings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void Strings_LanguageChanged(object sender, EventArgs e)
        {
            // Ignores language changes until initialization finished and after Cleanup.
            if (this.isInitialized)
            {
                this.OnLanguageChanged();
            }
        }

        #endregion Methods
    }
}
