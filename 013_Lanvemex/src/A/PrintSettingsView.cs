/*
 * A user control for print settings whose three drop-down-closed handlers hand the event to the
 * DataContext, cast to IPrintPropertiesControlViewModel; key presses go to MEC.J together with the
 * result of QVC.J(e).
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Lanvemex.Components.UI.UserControls;

namespace A;

internal sealed partial class PrintSettingsView : UserControl, IComponentConnector
{
	public PrintSettingsView()
	{
		GDA.J(this);
	}

	private void OnPreviewKeyDown(object sender, KeyEventArgs e)
	{
		MEC.J(e, QVC.J(e));
	}

	/// <summary>
	/// The explicit cast throws InvalidCastException if the DataContext does not implement
	/// IPrintPropertiesControlViewModel, and NullReferenceException if it is null.
	/// </summary>
	private void OnFabricPiecesDropDownClosed(object sender, EventArgs e)
	{
		((IPrintPropertiesControlViewModel)DataContext).ComboBoxFabricPiecesDropDownClosed(sender, e);
	}

	private void OnGraphicsDropDownClosed(object sender, EventArgs e)
	{
		((IPrintPropertiesControlViewModel)DataContext).ComboBoxGraphicsDropDownClosed(sender, e);
	}

	private void OnTablesDropDownClosed(object sender, EventArgs e)
	{
		((IPrintPropertiesControlViewModel)DataContext).ComboBoxTablesDropDownClosed(sender, e);
	}
}
