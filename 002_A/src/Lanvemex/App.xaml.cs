namespace Lanvemex
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Resources;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Threading.Tasks;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Interop;
	using System.Windows.Media;
	using System.Windows.Threading;
	using Microsoft.WindowsAPICodePack.Dialogs;
	using Lanvemex.Components.Business;
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.IO.KnittingElements;
	using Lanvemex.Components.Infrastructure;
	using Lanvemex.Components.Infrastructure.System;
	using Lanvemex.Components.UI;
	using Lanvemex.Components.UI.Dialogs;
	using Lanvemex.Components.UI.MainWindow;
	using GalaSoft.MvvmLight.Threading;
	using static Lanvemex.Config.AppSettings;
	using MessageBoxButton = System.Windows.MessageBoxButton;
	using MessageBoxImage = System.Windows.MessageBoxImage;
	using MessageBoxResult = System.Windows.MessageBoxResult;

	/// <summary>
	///     Melnoro application class.
	/// </summary>
	public partial class App : Application, IEventAggregatorConsumer<MessageBoxMessage>
	{
		#region Static fields and constants

		/// <summary>
		/// Shared by the dispatcher handler and the exception hunter handler so only the first
		/// unexpected exception shows the report dialog; every later one is only marked handled.
		/// </summary>
		private static bool unhandledDispatchcerExceptionHandled;
		private static IInterProcessData data;

		[DllImport("kernel32", SetLastError = true)]
		private static extern bool FreeLibrary(nint hModule);

		#endregion

		#region Fields

		private bool initialized;

		#endregion

		#region Constructors and destructors

		/// <summary>
		///     Initializes static members of the <see cref="App" /> class.
		/// </summary>
		static App()
		{
			// Tooltips stay open for int.MaxValue milliseconds instead of the default, for every
			// UIElement in the process; this has to run once before any element is created.
			ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(UIElement), new PropertyMetadata(int.MaxValue));
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="App" /> class.
		/// </summary>
		public App()
		{
			ApplicationModel.ApplicationKind = ApplicationKind.Client;
			ApplicationModel.TheApp = this;
			// Debug starts leave AppIsStarting false, so only normal and other non-debug starts
			// run with the starting flag set.
			if ((ApplicationModel.StartOptions & StartOptions.Debug) != StartOptions.Debug)
			{
				ApplicationModel.AppIsStarting = true;
			}

			EventAggregator.Subscribe(this);
		}

		#endregion

		#region Interface members

		#region IEventAggregatorConsumer<MessageBoxMessage>

		/// <summary>
		///     Called to handle a subscribed <see cref="MessageBoxMessage" />.
		/// </summary>
		/// <param name="e">The <see cref="MessageBoxMessage" />.</param>
		void IEventAggregatorConsumer<MessageBoxMessage>.Handle(MessageBoxMessage e)
		{
			try
			{
				string? tempVar = e.Text;
				MessageBoxResult result = MessageBox.Show(
					tempVar ?? string.Empty,
					e.Title ?? string.Empty,
					MessageBoxButton.OK,
					e.Image == MessageBoxMessageImage.Error
						? MessageBoxImage.Hand
						: e.Image == MessageBoxMessageImage.Information ? MessageBoxImage.Information : MessageBoxImage.Warning);
			}
			catch (Exception ex)
			{
				ExceptionHunter.HandleException(ex, this, e);
				throw;
			}
		}

		#endregion

		#endregion

		#region Methods

		/// <summary>
		///     Handles the Startup event of the App control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="StartupEventArgs" /> instance containing the event data.</param>
		internal void Application_Startup(object sender, StartupEventArgs e)
		{
			var tempFileName = string.Empty;

			ICopyDeployment? copyDeployment = null;
			try
			{
				// The settings file must be writable before anything else runs; on failure
				// tempFileName holds the path shown to the user.
				if (!InitializeSettingsFile(out tempFileName))
				{
					MessageBoxResult messageBoxResult1 = MessageBox.Show(
						KnownResources.Message_ConfigurationFileWriteProtected + tempFileName,
						KnownResources.Error_Caption,
						MessageBoxButton.OK,
						MessageBoxImage.Error);
					this.Shutdown();
					return;
				}

				copyDeployment = DependencyInjectionFactory.GetInstance<ICopyDeployment>();
				if (copyDeployment.IsFirst)
				{
					// Deployment overwrites shared files, so it stops when another instance is
					// found. The check runs again in the demo branch below, so a deploying start
					// checks twice.
					if (!this.ValidateNoInstancesRunning())
					{
						this.Shutdown();
						return;
					}

					if (!Directory.Exists(Path.Combine(SystemProperties.KnittingProjectPath, "Templates")))
					{
						Directory.CreateDirectory(
							Path.Combine(SystemProperties.KnittingProjectPath, "Templates"),
							SystemProperties.DirectorySecurity);
					}

					if (!copyDeployment.Start())
					{
						this.Shutdown();
						return;
					}
				}

				// TryGetValue is cast straight to bool, so the setting must exist and hold a
				// boolean or startup throws into the outer catch.
				if ((bool)Lanvemex.Config.AppSettings.Current.TryGetValue("General.SoftwareOnlyRendering", typeof(bool)))
				{
					RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
				}

				// Setup exceptions handling
				ExceptionHunter.ExceptionThrown += this.Obfuscator_Exception;
				// On a PxdnUas PC the dispatcher handler is not attached; only the exception
				// hunter reports errors there.
				if (!PxdnUasApp.IsRunningOnPxdnUasPc())
				{
					this.DispatcherUnhandledException +=
						new DispatcherUnhandledExceptionEventHandler(this.Application_DispatcherUnhandledException);
				}

				// Run application in demo mode
				if (copyDeployment.IsFirst || ((ApplicationModel.StartOptions & StartOptions.Demo) == StartOptions.Demo))
				{
					if (!this.ValidateNoInstancesRunning())
					{
						this.Shutdown(-1);
						return;
					}

					// Demo starts wipe the project directory before copying. A demo start exits
					// with code 0 after the copy and never opens the main window.
					if (!Copy(copyDeployment, (ApplicationModel.StartOptions & StartOptions.Demo) == StartOptions.Demo))
					{
						this.Shutdown(-1);
						return;
					}

					if ((ApplicationModel.StartOptions & StartOptions.Demo) == StartOptions.Demo)
					{
						this.Shutdown();
						return;
					}
				}

				DispatcherHelper.Initialize();

				HelperPlugin.Init();
				WeightUnitManager.Refresh(SystemProperties.IoPath);

				// Initialize the InterProcessData object in order to check for a valid licence.
				try
				{
					data = DependencyInjectionFactory.GetInstance<IInterProcessData>();
				}
				catch (TargetInvocationException e1)
				{
					if (e1.InnerException is LicenseException)
					{
						if ((int)((LicenseException)e1.InnerException).Data["UserCode"] != 1)
						{
							MessageBoxResult messageBoxResult2 = MessageBox.Show(
								KnownResources.Message_ApplicationTerminated_Featureless_1852,
								KnownResources.Error_Caption,
								MessageBoxButton.OK,
								MessageBoxImage.Error);
						}

						this.Shutdown();

						return;
					}

					throw;
				}
				catch (LicenseException)
				{
					MessageBoxResult messageBoxResult3 = MessageBox.Show(
						KnownResources.Message_ApplicationTerminated_Featureless_1852,
						KnownResources.Error_Caption,
						MessageBoxButton.OK,
						MessageBoxImage.Error);

					this.Shutdown();
					return;
				}

				// Version 4.7.1 skips the check. Otherwise only the major number, and the minor
				// number when the major number equals the required one, are compared. For example,
				// "4.6.2" with required 4.7 fails because 6 < 7. The string needs at least three
				// dot-separated parts or indexing throws.
				var dotNetFrameworkVersionParts = DotNetVersionChecker.GetDotNetVersion().Split('.');
				if ((dotNetFrameworkVersionParts[0] != "4") || (dotNetFrameworkVersionParts[1] != "7")
				                                            || (dotNetFrameworkVersionParts[2] != "1"))
				{
					var isVersionSufficient = DotNetVersionChecker.RequiredMajorVersion <= int.Parse(dotNetFrameworkVersionParts[0]);
					if (isVersionSufficient)
					{
						if (DotNetVersionChecker.RequiredMajorVersion == int.Parse(dotNetFrameworkVersionParts[0]))
						{
							isVersionSufficient = DotNetVersionChecker.RequiredMinorVersion <= int.Parse(dotNetFrameworkVersionParts[1]);
						}
					}

					if (!isVersionSufficient)
					{
						MessageBoxResult messageBoxResult = MessageBox.Show(
							KnownResources.Message_WrongDotNetVersion_Head_1912,
							KnownResources.Error_Caption,
							MessageBoxButton.OK,
							MessageBoxImage.Error);

						this.Shutdown();
						return;
					}
				}

				// int.MinValue stands for no configuration and is accepted; any other value below
				// 1 ends the program.
				if (ApplicationModel.PxdnUasConfiguration < 1)
				{
					if (ApplicationModel.PxdnUasConfiguration != int.MinValue)
					{
						MessageBoxResult messageBoxResult = MessageBox.Show(
							KnownResources.Message_WrongUasConfiguration_1885,
							KnownResources.Error_Caption,
							MessageBoxButton.OK,
							MessageBoxImage.Error);

						this.Shutdown();
						return;
					}
				}

				// Set only after every check has passed, so Application_Exit cleans up the data
				// manager only for a fully started app.
				this.initialized = true;

				if (PxdnUasApp.IsBoss)
				{
					PseudoPxdnUasListener.ExecuteCommand();
				}

				if (PxdnUasApp.IsHelper)
				{
					CommunicationListener.ExecuteCommand();
				}

				var mainWindowController = DependencyInjectionFactory.GetInstance<IMainWindowController>();

				if (ApplicationModel.IsRecoveryRequested)
				{
					if (mainWindowController.ExecuteRecovery())
					{
						this.Shutdown();
						return;
					}
				}

				// The allocation table is built on a worker thread to keep startup responsive. Its
				// state is then checked on the UI thread, and an invalid state shuts the app down
				// after the main window may already be open.
				var x = Task.Factory.StartNew(
					() =>
					{
						IKnittingElementAllocationTable allocationTable =
							DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
					}).ContinueWith(
					(task) =>
					{
						Application.Current.Dispatcher.BeginInvoke(
							new Action(
								() =>
								{
									IKnittingElementAllocationTable allocationTable =
										DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>();
									if (allocationTable != null)
									{
										if (allocationTable.State != KnittingElementAllocationState.Ready)
										{
											MessageBoxResult stateResult = MessageBox.Show(
												allocationTable.StateInfoMessage,
												KnownResources.Error_Caption,
												MessageBoxButton.OK,
												MessageBoxImage.Error);
											Application.Current.Shutdown();
										}
									}
								}));
					});

				// Only the first file of the command line is opened (its first entry is the program);
				// the start switches are not files. Help and pattern generator options take
				// precedence over files.
				var fileNamesToLoad = StartupArguments.Files.Skip(1);

				if ((ApplicationModel.StartOptions & StartOptions.Help) != 0)
				{
					// Show application help
					mainWindowController.ExecuteShowApplicationHelpCommand();
				}
				else if ((ApplicationModel.StartOptions & StartOptions.PatternGenerator) != 0)
				{
					// Start pattern generator
					mainWindowController.ExecuteCreatePatternGeneratorCommand();
				}
				else if (fileNamesToLoad.Any())
				{
					if (!mainWindowController.ExecuteOpenCreateNewMachineStyleDataFile(fileNamesToLoad.First()))
					{
						this.Shutdown();
					}
				}
				else if (!UserInformation.GetHideFileViewDialog(data))
				{
					ApplicationModel.CloseSplashScreen();

					// Execute Open file command
					MessagingClient.ExecuteCommand(
						MachineStyleDataDialog.GetMachineStyleDialogCreateCommand(
							UserInformation.GetFileViewSettings(
								DependencyInjectionFactory.GetInstance<IInterProcessData>())));

					// This branch returns before AppIsStarting is cleared, so the flag stays true
					// while the file dialog is shown.
					mainWindowController.ExecuteOpenCreateNewMachineStyleDataFileCommand();
					return;
				}

				ApplicationModel.AppIsStarting = false;
			}
			catch (Exception ex)
			{
				ExceptionHunter.HandleException(ex, this, sender, e, tempFileName, copyDeployment);
				throw;
			}
		}

		/// <summary>
		///     Handles the Exit event of the App control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ExitEventArgs" /> instance containing the event data.</param>
		internal void Application_Exit(object sender, ExitEventArgs e)
		{
			try
			{
				if (this.initialized)
				{
					DependencyInjectionFactory.GetInstance<IInterProcessData>().Cleanup();
				}

				EventAggregator.ShutdownInterface();

				foreach (ProcessModule module in Process.GetCurrentProcess().Modules)
				{
					// Compares the full FileName with "lanvemex". Each module found is freed up to 1000
					// times, and the loop stops at the first FreeLibrary call that returns false.
					if (module.FileName == "lanvemex")
					{
						var retry = true;
						for (var count = 0; (count < 1000) && retry; count++)
						{
							retry = FreeLibrary(module.BaseAddress);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ExceptionHunter.HandleException(ex, this, sender, e);
				throw;
			}
		}

		/// <summary>
		///     Catches exception in the Dispatcher tread
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">args about exception caught</param>
		internal void Application_DispatcherUnhandledException(
			object sender,
			DispatcherUnhandledExceptionEventArgs e)
		{
			try
			{
				if (unhandledDispatchcerExceptionHandled)
				{
					// Mark the event as handled to prevent a crash
					e.Handled = true;
					return;
				}

				unhandledDispatchcerExceptionHandled = true;

				// The dialog is modal. The exception is marked handled only after it closes, and
				// then the app exits with code -1.
				new UnexpectedSystemException(e.Exception, executeAndStorePoolCheck: true).ShowDialog();

				// Mark the event as handled to prevent a crash
				e.Handled = true;
				this.Shutdown(-1);
			}
			catch (Exception ex)
			{
				ExceptionHunter.HandleException(ex, this, sender, e);
				throw;
			}
		}

		private void Obfuscator_Exception(object sender, ExceptionHunterEventArgs e)
		{
			try
			{
				e.Obfuscate = false;

				if (unhandledDispatchcerExceptionHandled)
				{
					// Mark the event as handled to prevent a crash
					e.Handled = true;
					return;
				}

				unhandledDispatchcerExceptionHandled = true;
				// Both handlers are detached before the dialog opens, so an exception thrown while
				// the report is shown does not re-enter here.
				ExceptionHunter.ExceptionThrown -= this.Obfuscator_Exception;
				DispatcherUnhandledException -= this.Application_DispatcherUnhandledException;

				new UnexpectedSystemException(e.Exception, executeAndStorePoolCheck: true).ShowDialog();

				// Mark the event as handled to prevent a crash
				e.Handled = true;
				this.Shutdown(-1);
			}
			catch (Exception ex)
			{
				ExceptionHunter.HandleException(ex, this, sender, e);
				throw;
			}
		}

		/// <summary>Copies the deployment files.</summary>
		/// <param name="copyDeployment">The copy deployment.</param>
		/// <param name="copyXmlFile">if set to <c>true</c>, the existing project directory is removed first.</param>
		/// <returns>The result.</returns>
		private static bool Copy(ICopyDeployment copyDeployment, bool copyXmlFile)
		{
			try
			{
				if (copyXmlFile)
				{
					if (Directory.Exists(SystemProperties.KnittingProjectPath))
					{
						Directory.Delete(SystemProperties.KnittingProjectPath, true);
					}
				}

				if (!copyDeployment.StartIndirect())
				{
					var dialog = new TaskDialog();

					// Configure the Task Dialog.
					dialog.Icon = TaskDialogStandardIcon.Error;
					dialog.Caption = Assembly.GetEntryAssembly().GetName().Name;
					dialog.InstructionText = KnownResources.Error_Copy_lanvemex_dat_text;
					dialog.Text = KnownResources.Error_Copy_lanvemex_dat_message;

					Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult result = dialog.Show();
					Application.Current.Shutdown();
					return false;
				}

				copyDeployment.Done();
				return true;
			}
			catch (Exception ex)
			{
				ExceptionHunter.HandleException(ex, copyDeployment, copyXmlFile);
				throw;
			}
		}

		/// <summary>
		/// Only processes named "MelnoroUI.vshost" count as another instance.
		/// </summary>
		private bool ValidateNoInstancesRunning()
		{
			try
			{
				Process[] runningProcs = Process.GetProcesses();
				if (runningProcs.Where(e => e.ProcessName == "MelnoroUI.vshost").ToArray().Length > 0)
				{
					MessageBoxResult messageBoxResult = MessageBox.Show(
						KnownResources.Error_TwoInstancesRunning,
						KnownResources.Error_Caption,
						MessageBoxButton.OK,
						MessageBoxImage.Error);
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				ExceptionHunter.HandleException(ex, this);
				throw;
			}
		}

		#endregion
	}
}
