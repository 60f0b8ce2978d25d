using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.State {
	/// <summary>
	/// provides a Carriage Speed accessor via a Key pointing ot a drive.
	/// Actual machine dependend Mapping can be done in machine specific plugins.
	/// </summary>
	public interface IControlDataCarriageSpeed : IControlDataBase {
		/// <summary>
		/// Get a writeable version of the same object
		/// </summary>
		new IControlDataCarriageSpeedRw GetWriteable();

		/// <summary>
		/// Gets the key of the control data.
		/// </summary>
		Key16 Key { get; }
	} //interface IControlDataCarriageSpeed
} //namespace Lanvemex.Components.Data.PatternData.State
