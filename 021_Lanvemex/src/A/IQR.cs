using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IQR.J() is FKey16.Empty. The MA control data,
	/// Vision/CommandData/ControlDataMa.cs, starts its key with it and resets the key to it when its
	/// instruction no longer carries one ("drops the current key").
	/// </summary>
	internal static class IQR
	{
		public static FKey16 J()
		{
			return FKey16.Empty;
		}
	}
}
