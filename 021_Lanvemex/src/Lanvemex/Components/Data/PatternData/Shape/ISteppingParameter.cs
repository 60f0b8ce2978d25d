namespace Lanvemex.Components.Data.PatternData.Shape {
	/// <summary>
	/// Interface <see cref="ISteppingParameter"/> for data object type <see cref="SteppingParameter"/>.
	/// </summary>
	[System.Runtime.InteropServices.Guid("49104AF7-A321-41A5-A849-517B82F30C3A")]
	[System.ObsoleteAttribute("Use now ISteppingPresetRef")]
	public interface ISteppingParameter : IDataContract, ILanvemexCloneable<ISteppingParameter> {
		/// <summary>
		/// Gets or sets the step width while shape narrowing.
		/// </summary>
		int StepWidthNarrowing { get; set; }

		/// <summary>
		/// Gets or sets the step height while shape narrowing.
		/// </summary>
		int StepHeightNarrowing { get; set; }

		/// <summary>
		/// Sets the step width while shape widening.
		/// </summary>
		int StepWidthWidening { get; set; }

		/// <summary>
		/// Gets or sets the step height while shape widening.
		/// </summary>
		int StepHeightWidening { get; set; }
	} //interface ISteppingParameter
} //namespace Lanvemex.Components.Data.PatternData.Shape
