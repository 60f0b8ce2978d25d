using Lanvemex.Components.Data.PatternData;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LOX.J(owner) is owner.SetModified() (IModifyEnqueue): the table
	/// collection "marks the owning presenter as modified", the machine attributes notify their
	/// presenter, the narrowing items their owner.
	/// </summary>
	internal static class LOX
	{
		public static void J(IModifyEnqueue owner)
		{
			owner.SetModified();
		}
	}
}
