namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: J(camFunctionSet) in McAttribCamFunction is camFunctionSet.SystemNumber: HasCamFunctions compares it with the system asked
	/// for, and Process hands it on as the system argument of Set/RemoveCamFunction.
	/// </summary>
	internal static class KCO
	{
		public static Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem J(global::Vision.Models.Configuration.Machine.Cams.CamFunction camFunctionSet)
		{
			return camFunctionSet.SystemNumber;
		}
	}
}
