/*
 * Factory for each job kind; Post hands a created job over, and Cancel withdraws one.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
	public interface IJobManager
	{
		void Cancel(IJob job);

		void Post(IJob job);

		ISearchJob CreateSearchJob();
		IImportJob CreateImportJob();
		IExportJob CreateExportJob();
		IDeleteJob CreateDeleteJob();
		ICreateItemJob CreateItemJob();
		IGetProperties CreateGetPropertiesJob();

		ISetProperties CreateSetPropertiesJob();
	}
}
