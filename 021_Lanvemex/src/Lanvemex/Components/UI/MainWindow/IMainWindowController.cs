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
	}

	#endregion Interface IMainWindowController
}
