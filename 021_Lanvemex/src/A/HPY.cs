namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HPY.J(a, b) is the string inequality a != b: TableItemRefYarnMeasureWheel's Description
	/// setter changes nothing "unless HPY.J reports a difference", and CopyDeployment copies the
	/// machine data when the stored stamp differs from the archive's.
	/// </summary>
	internal static class HPY
	{
		public static bool J(string a, string b)
		{
			return a != b;
		}
	}
}
