namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: J(yFD, mask) in McAttribCamFunction's constructor and SetCamFunction is camFunctionSet.AddCamFunction(camFunction): it adds a
	/// function to a cam function set (CamFunction), the result unused as in SetCamFunction's calls.
	/// </summary>
	internal static class ACO
	{
		public static void J(global::Vision.Models.Configuration.Machine.Cams.CamFunction camFunctionSet, Lanvemex.Components.Data.PatternData.Machine.SysFunction camFunction)
		{
			camFunctionSet.AddCamFunction(camFunction);
		}
	}
}
