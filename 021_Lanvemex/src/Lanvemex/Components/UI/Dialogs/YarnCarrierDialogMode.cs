namespace Lanvemex.Components.UI.Dialogs
{
	/// <summary>
	/// Defines the various modes the YarnCarrierDialog or a class
	/// deriving from it can be displayed in.
	/// </summary>
	public enum YarnCarrierDialogMode : byte
	{
		/// <summary>
		/// Pattern defines a standard pattern drawing for the YarnCarrierDialog.
		/// </summary>
		Pattern = 0,

		/// <summary>
		/// Recolor defines the determination of a yarn carrier
		/// for the YarnCarrierDialog.
		/// </summary>
		Recolor = 1
	}
}
