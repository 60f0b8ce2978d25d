namespace Lanvemex.Components.Data.PatternData.State {
	/// <summary>
	/// Provides a read accessor to a control data instruction.
	/// </summary>
	public partial interface IControlDataBase : IDataContract, ILanvemexCloneable<IControlDataBase> {
		/// <summary>Gets the kind of the control data.</summary>
		ControlDataKind Kind { get; }

		/// <summary>Gets whether the control data is empty.</summary>
		bool IsEmpty { get; }

		/// <summary>
		/// Get a writeable version of the same object
		/// </summary>
		IControlDataBaseRw GetWriteable();
	} //interface IControlDataBase

	/// <summary>
	/// Provides a write accessor to a control data instruction.
	/// </summary>
	public partial interface IControlDataBaseRw : IDataContract, ILanvemexCloneable<IControlDataBaseRw> {
		/// <summary>Gets the kind of the control data.</summary>
		ControlDataKind Kind { get; }

		/// <summary>Gets or sets whether the control data is empty.</summary>
		bool IsEmpty { get; set; }

		/// <summary>Gets or sets whether the control data is shown.</summary>
		bool ShouldShow { get; set; }

		/// <summary>Sets the value from text.</summary>
		/// <param name="text">The text to parse.</param>
		/// <returns>True if the text was parsed.</returns>
		bool Parse(string text);
	} //interface IControlDataBaseRw
} //namespace Lanvemex.Components.Data.PatternData.State
