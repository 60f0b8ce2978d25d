/*
 * Defines the base contract of a tool window (open state plus Close, Open, Toggle and Activate)
 * and two windows that add a typed InnerContent controller.
 */
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.MainWindow
{
	#region Interface IToolWindowBase

	public interface IToolWindowBase
	{
		/// <summary>
		/// IsOpen cannot be set; callers change it through the methods below.
		/// </summary>
		bool IsOpen { get; }
		void Close();
		void Open();
		void Toggle();
		void Activate();
	}

	#endregion Interface IToolWindowBase
	#region Interface IToolWindowConfiguration

	public interface IToolWindowConfiguration : IToolWindowBase
	{
		IConfigurationController InnerContent { get; }
	}

	#endregion Interface IToolWindowConfiguration
	#region Interface IToolWindowParameterTableStitchLength

	public interface IToolWindowParameterTableStitchLength : IToolWindowBase
	{
		Lanvemex.Components.UI.Tables.ITableStitchLengthController InnerContent { get; }
	}

	#endregion Interface IToolWindowParameterTableStitchLength

}
