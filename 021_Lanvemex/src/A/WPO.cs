namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: J(yFD, camFunction) in McAttribCamFunction.RemoveCamFunction is yFD.RemoveCamFunction(camFunction): the bool it returns
	/// tells the caller whether the set changed.
	/// </summary>
	internal static class WPO
	{
		public static bool J(global::Vision.Models.Configuration.Machine.Cams.CamFunction camFunctionSet, Lanvemex.Components.Data.PatternData.Machine.SysFunction camFunction)
		{
			return camFunctionSet.RemoveCamFunction(camFunction);
		}
	}
}
