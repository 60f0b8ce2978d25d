/*
 * Job that exports the element with the given id to a file name.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
	public interface IExportJob : IJob
	{
		string ElementId { get; set; }
		string FileName { get; set; }
	}
}
