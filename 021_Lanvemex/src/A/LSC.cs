using System.Resources;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LSC.J(texts, id) is texts.GetString(id), the text of a column header of the yarn table or of a print placeholder, by its id (GLC gives the texts).
	/// </summary>
	internal static class LSC
	{
		public static object J(ResourceManager resourceManager, string name)
		{
			return resourceManager.GetString(name);
		}
	}
}
