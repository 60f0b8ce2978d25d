using Lanvemex.Components.UI.Tables;

namespace Lanvemex.Components.UI.MainWindow.Views
{
    /// <summary>
    /// Schnittstelle für das Strickbereich Parametriertabellen Toolwindow
    /// </summary>
    public interface IToolWindowParameterTableKnittingRangeType : IToolWindowBase
	{
        /// <summary>
        /// Controller
        /// </summary>
		ITableKnittingRangeController InnerContent { get; }
	}
}
