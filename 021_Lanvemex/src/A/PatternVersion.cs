namespace A
{
	/// <summary>
	/// The versions of the pattern data that ControlDataSintralRowNo tells apart: with the first it
	/// writes nothing, the second it writes and reads back. The numbers: a schema
	/// without the SintralRowNo entry gives 0, the schema shipped with the library names 15
	/// (Schema.3.1.xml).
	/// </summary>
	internal enum PatternVersion
	{
		UNKNOWN = 0,
		VERSION015 = 15,
	}
}
