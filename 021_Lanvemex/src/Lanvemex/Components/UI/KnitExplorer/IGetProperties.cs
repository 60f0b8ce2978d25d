/*
 * Job that reads the named properties of a list of explorer items.
 */
using System.Collections.Generic;
namespace Lanvemex.Components.UI.KnitExplorer
{
	public interface IGetProperties : IJob
	{
		IList<IExplorerItem> Elements { get; }

		IList<string> Properties { get; }

	}
}
