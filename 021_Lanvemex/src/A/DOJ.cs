namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DOJ.J(a, b) is string.Concat(a, b). It joins an enum and a text
	/// into the tag of a file report entry (XmlAttributeExtensions.GetIntAttribute), a name and a
	/// number into an attribute name (StateDataBase's selection, saved and restored by the same name), and a
	/// text and a value into a message (CopyDeployment).
	/// </summary>
	internal static class DOJ
	{
		public static string J(object a, object b)
		{
			return string.Concat(a, b);
		}
	}
}
