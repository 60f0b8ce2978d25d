using System;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.MainWindow
{
	#region Interface IMainWindowController
	/// <summary>
	/// Marked singleton, so the container hands out one main window controller.
	/// </summary>
	[SingletonAttribute]
    [System.Runtime.InteropServices.Guid("6D95BECE-452C-45AC-953D-49462E018F0B")]
    public interface IMainWindowController : ICleanup
	{
		/// <summary>
		/// Returns whether an update was handled.
		/// </summary>
		bool HandleUpdate();

		void NewPatternUsingNewDialog();
		void NewKnittingElement();
		void NewDrawingElement();
        void NewColorArrangement();
        void NewTechnicElement();
        void NewKnittingArrangement();
		void NewShape();
		void NewShapeGradingDialog();
		void NewStartPageDialogTelrozo();
		void ConvertPatternAllSizes(string shapeFilePath);
		/// <summary>
		/// Returns whether the file or element was opened.
		/// </summary>
		bool OpenFile(string filename);
		bool OpenKnittingElement(Guid id);

		void StartTimeTracking();
		void ApplicationMainWindowChanged();

		/// <summary>
		/// Recovers the documents of a session that ended in a failure; true when the start ends there.
		/// </summary>
		bool ExecuteRecovery();

		void ExecuteShowApplicationHelpCommand();

		void ExecuteCreatePatternGeneratorCommand();

		/// <summary>
		/// Opens the file given on the command line; false when it can't be opened.
		/// </summary>
		bool ExecuteOpenCreateNewMachineStyleDataFile(string fileName);

		/// <summary>
		/// Runs the job the start switch names, else shows the start page to open or create a file.
		/// </summary>
		void ExecuteOpenCreateNewMachineStyleDataFileCommand();
	}

	#endregion Interface IMainWindowController
}
