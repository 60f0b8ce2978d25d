namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: J(set) in McAttribCamFunction's InitCamFunctions and CopyToCamFunctions is set.LanvemexClone(): the current functions start
	/// as copies of the allowed ones, a set of their own each (the clone copies the function bits).
	/// </summary>
	internal static class ZCO
	{
		public static global::Vision.Models.Configuration.Machine.Cams.CamFunction J(global::Vision.Models.Configuration.Machine.Cams.CamFunction camFunctionSet)
		{
			return camFunctionSet.LanvemexClone();
		}
	}
}
