namespace Lanvemex.Components.UI.KnitExplorer
{
	/// <summary>
	/// Named attribute of an explorer entry that can be cloned and merged.
	/// </summary>
	public interface IBridgeAttribute : ILanvemexCloneable<IBridgeAttribute>
	{
		string Name { get; }
		/// <summary>
		/// IsNull marks an attribute without a value.
		/// </summary>
		bool IsNull { get; set; }
		object Value { get; }
		bool IsMerged { get; set; }

		/// <summary>
		/// Merges in the values of the other attribute instance.
		/// </summary>
		/// <param name="other">The other attribute.</param>
		void Merge(IBridgeAttribute other);
	}
}
