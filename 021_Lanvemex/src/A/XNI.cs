using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XNI.J(metaData, flag) sets metaData.IsSerializeable: the template
	/// 77 gives each entry it makes one flag before its key list; the tree's custom meta data holds one
	/// flag of its own, whether it is serialized.
	/// </summary>
	internal static class XNI
	{
		public static void J(CustomMetaData metaData, bool value)
		{
			metaData.IsSerializeable = value;
		}
	}
}
