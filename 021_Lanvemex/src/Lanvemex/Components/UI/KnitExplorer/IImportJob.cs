/*
 * Job that imports the given files into a target folder.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
	public interface IImportJob : IJob
	{
		string[] Files { get; set; }

		string TargetFolder { get; set; }
	}
}
