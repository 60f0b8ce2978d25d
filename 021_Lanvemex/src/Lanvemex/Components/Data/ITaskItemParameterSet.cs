using Lanvemex.Components.Data.PatternData;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Defines a transactional item for a given data object.
    /// </summary>
    public interface ITaskItemParameterSet : ITaskItemBase
    {
        /// <summary>
        /// This item has no Client, unlike the data object and data set items, since it does not
        /// implement ITaskItemDataBase.
        /// </summary>
        IDataContract DataObject { get; set; }
        IDataContract DataPresenter { get; set; }
        ITaskItemParameterData ParameterData { get; set; }
    }
}
