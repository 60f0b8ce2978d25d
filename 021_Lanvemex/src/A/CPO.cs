namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: J(keyHolder) in McAttribCamFunction.Process is keyHolder.CarriageDirection: the direction part of the key that
	/// DCO.J set, handed on as the carriage direction argument of Set/RemoveCamFunction.
	/// </summary>
	internal static class CPO
	{
		public static Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection J(global::Vision.Models.Configuration.Machine.Cams.CamFunction camFunctionSet)
		{
			return camFunctionSet.CarriageDirection;
		}
	}
}
