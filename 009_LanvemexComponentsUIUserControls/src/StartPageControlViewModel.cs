/*
 * Backs the start page: it exposes version and environment details for display, the recent-file
 * list, and commands that start new work. Most commands hand the work to a separate process
 * through ProcessStarter and then shut this application down when DoCloseAfterProjectLoad is true.
 * The recent-file list is read from the shared IInterProcessData store and rebuilt whenever that
 * store reports a change. The constructor subscribes to that change notification and Cleanup
 * unsubscribes, so Cleanup must run when the page goes away. Cleanup also writes the
 * close-after-load choice back to the shared store.
 */
namespace Lanvemex.Components.UI.UserControls
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Windows;
	using ActiproSoftware.Windows.DocumentManagement;
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Infrastructure;
	using Lanvemex.Components.Infrastructure.Development;
	using Lanvemex.Components.UI.Dialogs;

	/// <summary>
	///   View model of the start page.
	/// </summary>
	[HelpTopic(HelpTopicId.View_Startup)]
	public class StartPageControlViewModel : ViewModelBase
	{

		#region Private Fields

		/// <summary>
		/// Holds the RequestClose handlers; the only place that fires it is
		/// CreateGradingShapeCommand_Execute.
		/// </summary>
		private readonly WeakEvent weakEventRequestClose = new WeakEvent();

		private ActionCommand createGradingShapeCommand;

		/// <summary>
		/// Set to true by the constructor outside design mode, so by default launching any action
		/// also shuts down this application.
		/// </summary>
		private bool doCloseAfterProjectLoad;

		private ActionCommand importImageCommand;

		private ActionCommand knitExplorerCommand;

		private ActionCommand newGradingShapeCommand;

		/// <summary>
		/// Resolved lazily from the container by the NewGradingShapeControl property.
		/// </summary>
		private INewGradingShapeControl newGradingShapeControl;

		private ActionCommand newKnittingElementCommand;

		private ActionCommand newPatternCommand;

		private ActionCommand newShapeCommand;

		private ActionCommand<LoadRecentEventArgs> openDocumentCommand;

		private ActionCommand<string> openRecentDocumentCommand;

		private ActionCommand optionsCommand;

		private ActionCommand optionsShapeGradingCommand;

		/// <summary>
		/// Stays null until UpdateRecentFiles finds a non-empty serialized list.
		/// </summary>
		private IList<RecentFileItem> recentFileList;

		private string startupTimeSpan;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="StartPageControlViewModel" /> class.
		/// </summary>
		public StartPageControlViewModel()
		{
			// In the designer the shared store and the container are not used, so no list is
			// loaded and no subscription is made.
			if (IsDesignMode == false)
			{
				// Loads the list once now; later updates arrive through the subscription on the
				// next line.
				this.UpdateRecentFiles();
				IInterProcessData interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
				// Appends this instance's handler to the multicast delegate kept in the shared
				// store under the recent-file key. Cleanup removes it by building an equal
				// delegate (same target and method).
				interProcessData[IPKeyVersionIndependent.RecentFileList] = (Action<Enum>)Delegate.Combine(interProcessData[IPKeyVersionIndependent.RecentFileList], new Action<Enum>(this.StartPageControlViewModel_RecentFileListChanged));
				// Goes through the property so bindings receive a change notification.
				this.DoCloseAfterProjectLoad = true;
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when a view model/presenter requests the view be closed.
		/// </summary>
		public event EventHandler RequestClose
		{
			add
			{
				// Handlers are stored in the WeakEvent helper instead of in a delegate field on
				// this class.
				this.weakEventRequestClose.Add(value);
			}

			remove
			{
				this.weakEventRequestClose.Remove(value);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the version text of the application.
		/// </summary>
		public static string VersionText
		{
			get
			{
				string subStream = SubStream;
				if (string.IsNullOrEmpty(subStream))
				{
					return "2.3.16.0";
				}
				if (subStream == "Nightly Build")
				{
					return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", "2.3.16.0", "-");
				}
				return string.Format(CultureInfo.CurrentCulture, "{0}", "2.3.16.0");
			}
		}

		/// <summary>
		/// Gets the Version Patch of the application.
		/// </summary>
		public static string VersionPatch
		{
			get
			{
				// Plain concatenation, so DataDirectory has to end with a path separator for the
				// file to be found.
				string patchFile = ApplicationSettings.Directories.DataDirectory + "patch.dat";
				if (File.Exists(patchFile))
				{
					// The file must contain only an integer. For example, the content "7" yields
					// "(Patch #7)", while any other text makes int.Parse throw.
					int patchNumber = int.Parse(File.ReadAllText(patchFile));
					return string.Format(CultureInfo.CurrentCulture, "(Patch #{0})", patchNumber);
				}
				// An empty string lets the view show nothing when no patch file exists.
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the bit width of the running process.
		/// </summary>
		public static string BitWidth
		{
			get
			{
				if (Environment.Is64BitProcess == false)
				{
					return "32Bit";
				}
				return "64Bit";
			}
		}

		/// <summary>
		/// Gets the user name of the logged in team member.
		/// </summary>
		public static string UserName
		{
			get
			{
				// Null when no team member is logged in.
				return TeamMember.CurrentTeamMember?.Name;
			}
		}

		/// <summary>
		/// Gets a value indicating whether controls for team system functions are visible.
		/// </summary>
		public static Visibility TeamSystemVisiblity
		{
			get
			{
				if (TeamMember.IsSupported == false)
				{
					// Hidden still reserves layout space in WPF, unlike Collapsed.
					return Visibility.Hidden;
				}
				return Visibility.Visible;
			}
		}

		/// <summary>
		/// Gets the subrelease stream.
		/// </summary>
		public static string SubStream
		{
			get
			{
				string list = "RELEASE";
				if (list == "RELEASE")
				{
					return string.Empty;
				}
				return "RELEASE";
			}
		}

		/// <summary>
		/// Gets the file format.
		/// </summary>
		/// <value>The file format.</value>
		public static string FileFormat
		{
			get
			{
				// Returns "0.0" when the container yields no schema.
				var storageSchema = DependencyInjectionFactory.GetInstance<Data.PatternData.IStorageSchema>();
				if (storageSchema != null)
				{
					// The latest schema is reloaded on every read of this property, before its
					// version is returned.
					storageSchema.LoadLatestSchema();
					return storageSchema.SchemaVersion;
				}

				return "0.0";
			}
		}

		/// <summary>
		///   Gets the CreateGradingShapeCommand.
		/// </summary>
		public ActionCommand CreateGradingShapeCommand
		{
			get
			{
				// Each command is created on first access and then reused, so bindings always get
				// the same instance.
				return this.createGradingShapeCommand ?? (this.createGradingShapeCommand = new ActionCommand(this.CreateGradingShapeCommand_Execute));
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the start page should be hidden after open file dialogs or new object.
		/// </summary>
		public bool DoCloseAfterProjectLoad
		{
			get
			{
				return this.doCloseAfterProjectLoad;
			}

			set
			{
				this.doCloseAfterProjectLoad = value;
				// Raises the change notification so the bound control, and in turn Cleanup, see
				// the current choice.
				this.OnAutoPropertyChanged();
			}
		}

		/// <summary>
		///   Gets the ImportImageCommand.
		/// </summary>
		public ActionCommand ImportImageCommand
		{
			get
			{
				return this.importImageCommand ?? (this.importImageCommand = new ActionCommand(this.OnImportImageCommand_Executed));
			}
		}

		/// <summary>
		/// Gets the KnitExplorerCommand.
		/// </summary>
		public ActionCommand KnitExplorerCommand
		{
			get
			{
				return this.knitExplorerCommand ?? (this.knitExplorerCommand = new ActionCommand(OnKnitExplorerCommand_Executed));
			}
		}

		/// <summary>
		/// Gets the NewGradingShapeCommand.
		/// </summary>
		public ActionCommand NewGradingShapeCommand
		{
			get
			{
				return this.newGradingShapeCommand ?? (this.newGradingShapeCommand = new ActionCommand(this.OnNewGradingShapeCommand_Executed));
			}
		}

		/// <summary>
		/// Gets the NewGradingShapeControl.
		/// </summary>
		public INewGradingShapeControl NewGradingShapeControl
		{
			get
			{
				// Cleanup reads this property too, so it resolves the control if nothing has
				// touched it yet.
				return this.newGradingShapeControl ?? (this.newGradingShapeControl = DependencyInjectionFactory.GetInstance<INewGradingShapeControl>());
			}
		}

		/// <summary>
		///   Gets the NewKnittingElementCommand.
		/// </summary>
		public ActionCommand NewKnittingElementCommand
		{
			get
			{
				return this.newKnittingElementCommand ?? (this.newKnittingElementCommand = new ActionCommand(this.OnNewKnittingElementCommand_Executed));
			}
		}

		/// <summary>
		/// Gets the NewPatternCommand.
		/// </summary>
		public ActionCommand NewPatternCommand
		{
			get
			{
				return this.newPatternCommand ?? (this.newPatternCommand = new ActionCommand(this.OnNewPatternCommand_Executed));
			}
		}

		/// <summary>
		/// Gets the NewShapeCommand.
		/// </summary>
		public ActionCommand NewShapeCommand
		{
			get
			{
				return this.newShapeCommand ?? (this.newShapeCommand = new ActionCommand(this.OnNewShapeCommand_Executed));
			}
		}

		/// <summary>
		///   Gets the OpenDocumentCommand.
		/// </summary>
		public ActionCommand<LoadRecentEventArgs> OpenDocumentCommand
		{
			get
			{
				return this.openDocumentCommand ?? (this.openDocumentCommand = new ActionCommand<LoadRecentEventArgs>(this.OnOpenDocuementCommand_Executed));
			}
		}

		/// <summary>
		///   Gets the OpenRecentDocumentCommand.
		/// </summary>
		public ActionCommand<string> OpenRecentDocumentCommand
		{
			get
			{
				// This is the only command with a can-execute check. A null path disables it, and
				// otherwise the check is delegated to OpenDocumentCommand.
				return this.openRecentDocumentCommand ?? (this.openRecentDocumentCommand = new ActionCommand<string>(this.OnOpenRecentDocumentCommand_Executed, this.OnOpenRecentDocumentCommand_CanExecute));
			}
		}

		/// <summary>
		///   Gets the OptionsCommand.
		/// </summary>
		public ActionCommand OptionsCommand
		{
			get
			{
				return this.optionsCommand ?? (this.optionsCommand = new ActionCommand(OnOptionsCommand_Executed));
			}
		}

		/// <summary>
		/// Gets the OptionsShapeGradingCommand.
		/// </summary>
		public ActionCommand OptionsShapeGradingCommand
		{
			get
			{
				return this.optionsShapeGradingCommand ?? (this.optionsShapeGradingCommand = new ActionCommand(OnOptionsShapeGradingCommand_Executed));
			}
		}

		/// <summary>
		/// Gets or sets the recent file list.
		/// </summary>
		/// <value>The recent file list.</value>
		public IList<RecentFileItem> RecentFileList
		{
			get
			{
				return this.recentFileList;
			}

			set
			{
				this.recentFileList = value;
				this.OnAutoPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets the total time the startup of the application took.
		/// </summary>
		public string StartupTimeSpan
		{
			get
			{
				return this.startupTimeSpan;
			}

			set
			{
				this.startupTimeSpan = value;
				this.OnAutoPropertyChanged();
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		public override void Cleanup()
		{
			IInterProcessData interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
			// Persists the user's close-after-load choice in the shared store before this instance
			// goes away.
			interProcessData.SetClosePageAfterProjectLoad(this.DoCloseAfterProjectLoad);

			// Must pair with the subscription in the constructor; without it the shared store
			// keeps a reference to this instance and keeps calling it.
			interProcessData[IPKeyVersionIndependent.RecentFileList] = (Action<Enum>)Delegate.Remove(interProcessData[IPKeyVersionIndependent.RecentFileList], new Action<Enum>(this.StartPageControlViewModel_RecentFileListChanged));
			// The ?. only guards against the container returning null.
			this.NewGradingShapeControl?.Cleanup();

			// The base cleanup runs last, after this class has released what it registered.
			base.Cleanup();
		}

		private static void OnKnitExplorerCommand_Executed()
		{
			ProcessStarter.StartKeExplorer();
		}

		private static void OnOptionsCommand_Executed()
		{
			IOptionsDialog dialog = DependencyInjectionFactory.GetInstance<IOptionsDialog>();
			// The main window is the owner; Cleanup runs only after the modal dialog has closed.
			dialog.DoModal(Application.Current.MainWindow);
			dialog.Cleanup();
		}

		private static void OnOptionsShapeGradingCommand_Executed()
		{
			IOptionsShapeGradingDialog dialog = DependencyInjectionFactory.GetInstance<IOptionsShapeGradingDialog>();
			// Shown without an owner window.
			dialog.DoModal(null);
			dialog.Cleanup();
		}

		private void CreateGradingShapeCommand_Execute()
		{
			// Applies the data first and then asks the view to close; unlike the other creation
			// commands, this one does not shut the application down.
			this.NewGradingShapeControl.ApplyData();
			this.weakEventRequestClose.FireEvent(this, new EventArgs());
		}

		private void OnImportImageCommand_Executed()
		{
			ProcessStarter.StartImageImportTool();
			// The tool runs in its own process, so shutting down here does not end it.
			if (this.DoCloseAfterProjectLoad)
			{
				Application.Current.Shutdown();
			}
		}

		private void OnNewGradingShapeCommand_Executed()
		{
			// Passes a command-line switch made of "-" followed by the option name, for example
			// "-newgradingshape".
			ProcessStarter.StartLanvemexApp("-" + StartOptions.newgradingshape);
			if (this.DoCloseAfterProjectLoad)
			{
				Application.Current.Shutdown();
			}
		}

		private void OnNewKnittingElementCommand_Executed()
		{
			ProcessStarter.StartLanvemexApp("-" + StartOptions.newknittingelement);
			if (this.DoCloseAfterProjectLoad)
			{
				Application.Current.Shutdown();
			}
		}

		private void OnNewPatternCommand_Executed()
		{
			ProcessStarter.StartLanvemexApp("-" + StartOptions.newpattern);
			if (this.DoCloseAfterProjectLoad)
			{
				Application.Current.Shutdown();
			}
		}

		private void OnNewShapeCommand_Executed()
		{
			ProcessStarter.StartLanvemexApp("-" + StartOptions.newshape);
			if (this.DoCloseAfterProjectLoad)
			{
				Application.Current.Shutdown();
			}
		}

		private void OnOpenDocuementCommand_Executed(LoadRecentEventArgs obj)
		{
			IFileOpenDialog dialog = DependencyInjectionFactory.GetInstance<IFileOpenDialog>();
			bool result = dialog.DoFileOpen(Application.Current.MainWindow, null);
			// When the dialog is cancelled or fails, the method returns early, so the application
			// keeps running even if close-after-load is set.
			if (result == false)
			{
				return;
			}

			if (this.DoCloseAfterProjectLoad)
			{
				Application.Current.Shutdown();
			}
		}

		private bool OnOpenRecentDocumentCommand_CanExecute(string parameter)
		{
			// A null path means there is no recent entry to open, so the command is disabled.
			if (parameter == null)
			{
				return false;
			}

			// Wraps the path the same way the executed handler does before asking
			// OpenDocumentCommand.
			LoadRecentEventArgs args = new LoadRecentEventArgs(parameter.ToString(CultureInfo.InvariantCulture));
			return this.OpenDocumentCommand.CanExecute(args);
		}

		private void OnOpenRecentDocumentCommand_Executed(string parameter)
		{
			// Starts a new application process with the recent file's name as its argument.
			ProcessStarter.StartLanvemexApp(new LoadRecentEventArgs(parameter.ToString(CultureInfo.InvariantCulture)).FileName);
			if (this.DoCloseAfterProjectLoad)
			{
				Application.Current.Shutdown();
			}
		}

		private void StartPageControlViewModel_RecentFileListChanged(Enum key)
		{
			// Notifications from the shared store can arrive on another thread, while
			// RecentFileList feeds bindings on the UI thread.
			if (ApplicationSettings.UIDispatcher.CheckAccess() == false)
			{
				// Invoke blocks until the UI thread has re-entered this method, where CheckAccess
				// then passes and the list is rebuilt.
				ApplicationSettings.UIDispatcher.Invoke(() => this.StartPageControlViewModel_RecentFileListChanged(key));
				return;
			}
			this.UpdateRecentFiles();
		}

		private void UpdateRecentFiles()
		{
			RecentDocumentManager recentFiles = new RecentDocumentManager();
			// Keeps at most 10 entries in FilteredDocuments.
			recentFiles.MaxFilteredDocumentCount = 10;
			string recentFileList = DependencyInjectionFactory.GetInstance<IInterProcessData>().GetRecentFileList();

			// A null or empty serialized list leaves RecentFileList unchanged, so earlier entries
			// stay on screen.
			if (string.IsNullOrEmpty(recentFileList))
			{
				return;
			}

			recentFiles.Deserialize(recentFileList);

			List<RecentFileItem> recentFileItemList = new List<RecentFileItem>();

			foreach (IDocumentReference item in recentFiles.FilteredDocuments)
			{
				RecentFileItem recentFileItem = new RecentFileItem(item.Location.LocalPath, item.Name);
				// Entries that cannot be loaded are dropped. For example, 10 filtered documents
				// with 2 unloadable ones produce a list of 8.
				if (recentFileItem.CanLoad)
				{
					recentFileItemList.Add(recentFileItem);
				}
			}

			// Assigning a new list instead of changing the old one raises the change notification
			// the view binds to.
			this.RecentFileList = recentFileItemList;
		}

		#endregion
	}
}
