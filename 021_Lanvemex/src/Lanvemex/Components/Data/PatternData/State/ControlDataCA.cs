namespace Lanvemex.Components.Data.PatternData.State {
	/// <summary>
	/// provides a read accessor to CA instruction
	/// </summary>
	public interface IControlDataCA : IControlDataBase {
		/// <summary>
		/// Get a writeable version of the same object
		/// </summary>
		new IControlDataCARw GetWriteable();

		/// <summary>
		/// Gets the key of the control data.
		/// </summary>
		FKey16 Key { get; }
	} //interface IControlDataCA

	/// <summary>
	/// provides a write accessor to CA instruction
	/// </summary>
	[System.Runtime.InteropServices.Guid("4B335CA0-F14E-4621-84F1-292945746823")]
	public interface IControlDataCARw : IControlDataBaseRw {
		/// <summary>
		/// Gets or sets the key of the control data.
		/// </summary>
		FKey16 Key { get; set; }
	} //interface IControlDataCARw
} //namespace Lanvemex.Components.Data.PatternData.State
