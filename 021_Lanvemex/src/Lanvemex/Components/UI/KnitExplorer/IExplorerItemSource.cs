/*
 * Source behind the explorer. It exposes the root and search folders, the job manager for
 * operations, folder lookup by id, and the list of parent ids for an entry, and it raises
 * FatDataChanged with a Guid.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Media;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.KnitExplorer
{
	[Guid("3DDDC4B9-6FCA-4E83-BFD5-EF137C34C0C0")]
	public interface IExplorerItemSource : ICleanup
	{
		IExplorerFolder Root { get; }
		IJobManager JobManager { get; }
		DrawingVisual DrawingVisual { get; }
		string GetLastUsedDirectoryForOpenDialog { get; }
		IExplorerFolder SearchFolder { get; }
		void Refresh();
		IList<string> GetParentList(string id);
		IExplorerFolder GetFolder(string id);
		bool SaveKnittingElementTemp(string id);

		event System.EventHandler<System.Guid> FatDataChanged;
	}
}
