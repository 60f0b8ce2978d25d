/*
 * Explorer entry with a string id, a parent folder and an attribute set.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
	public interface IExplorerItem 
	{
		string Id { get; }

		IExplorerFolder Parent { get; }

		BridgeAttributes Attributes { get; }
	}
}
