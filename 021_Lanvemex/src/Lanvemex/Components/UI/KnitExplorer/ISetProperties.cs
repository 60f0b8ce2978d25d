/*
 * Job that writes a map of property names to values for each explorer item.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.UI.KnitExplorer
{
	public interface ISetProperties : IJob
	{
		IDictionary<IExplorerItem, IDictionary<string,object>> PropertiesDictionary { get; }
	}
}
