using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JTI.J(dataTaskRef) is dataTaskRef.Object. MetaDataRefBase
	/// (M1J.cs) calls it in Process to find whether the undone or redone task is its own.
	/// </summary>
	internal static class JTI
	{
		public static IDataContractRef J(IDataTaskRef dataTaskRef)
		{
			return dataTaskRef.Object;
		}
	}
}
