namespace A
{
	/// <summary>
	/// Call proxies of the obfuscator: the state data's load messages (StateDataBase.LoadingAndInsertion.cs) read their texts
	/// as j.kvv.N(id) and j.kvv.NA(id), which hand on to the hidden string pool HUJ (the texts are
	/// not decoded here), and build the unknown attribute's message as j.kvv.CA(name, ':'), the
	/// name followed by the separator.
	/// </summary>
	internal static class j
	{
		internal static class kvv
		{
			public static string N(int id)
			{
				return HUJ.J(id);
			}

			public static string NA(int id)
			{
				return HUJ.J(id);
			}

			public static string CA(string name, char separator)
			{
				return string.Concat(name, separator);
			}
		}
	}
}
