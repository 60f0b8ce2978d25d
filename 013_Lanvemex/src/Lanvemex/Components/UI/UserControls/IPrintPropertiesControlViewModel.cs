/*
 * Declares three handlers with the standard EventHandler signature, so each can be subscribed
 * directly to a drop-down-closed event of a combo box.
 */
using System;

namespace Lanvemex.Components.UI.UserControls
{
	public interface IPrintPropertiesControlViewModel
	{
		void ComboBoxGraphicsDropDownClosed(object sender, EventArgs e);

		void ComboBoxFabricPiecesDropDownClosed(object sender, EventArgs e);

		void ComboBoxTablesDropDownClosed(object sender, EventArgs e);
	}
}
