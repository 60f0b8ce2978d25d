using System.Windows.Media.Imaging;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PWM.J(stateData, dimension, forceWithSymbols) is
	/// stateData.CreateThumbnail(dimension, forceWithSymbols), the one member of the state data
	/// that takes a thumbnail dimension and a flag and gives a BitmapSource; PatternMetaData (A)
	/// calls it for the generated pattern thumbnail.
	/// </summary>
	internal static class PWM
	{
		public static BitmapSource J(IStateDataBase stateData, Dimension<int> thumbnailDimension, bool forceWithSymbols)
		{
			return stateData.CreateThumbnail(thumbnailDimension, forceWithSymbols);
		}
	}
}
