namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: J(camFunctionSet, key) in McAttribCamFunction is camFunctionSet.Key = key: each new set is given the key (CamFunction.GetKey)
	/// it is stored under, and Process decodes a stored key through it into system, bed and direction (KCO, PPO, CPO).
	/// </summary>
	internal static class DCO
	{
		public static void J(global::Vision.Models.Configuration.Machine.Cams.CamFunction camFunctionSet, int key)
		{
			camFunctionSet.Key = key;
		}
	}
}
