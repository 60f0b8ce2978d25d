namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: J(yFD) in McAttribCamFunction's PossibleCamFunctions and ValidCamFunctions is yFD.CamFunctions: the functions a set
	/// holds, returned as the IEnumerable<SysFunction> those members give.
	/// </summary>
	internal static class QCO
	{
		public static System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.Machine.SysFunction> J(global::Vision.Models.Configuration.Machine.Cams.CamFunction camFunctionSet)
		{
			return camFunctionSet.CamFunctions;
		}
	}
}
