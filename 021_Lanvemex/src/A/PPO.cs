namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: J(keyHolder) in McAttribCamFunction.Process is keyHolder.NeedleBed, handed on as the needle bed argument of
	/// Set/RemoveCamFunction.
	/// </summary>
	internal static class PPO
	{
		public static Lanvemex.Components.Data.PatternData.State.IControlDataEnums.NeedleBed J(global::Vision.Models.Configuration.Machine.Cams.CamFunction camFunctionSet)
		{
			return camFunctionSet.NeedleBed;
		}
	}
}
