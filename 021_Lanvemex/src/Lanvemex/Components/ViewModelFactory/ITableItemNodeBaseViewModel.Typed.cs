using System.ComponentModel;

namespace Lanvemex.Components.ViewModelFactory
{
	/// <summary>
	/// Typed node view model; covariant so a node of a derived data type can be used as its base
	/// type.
	/// </summary>
	public interface ITableItemNodeBaseViewModel<out TDataNode> : ITableItemNodeBaseViewModel, IRepositoryBindingBase, INotifyPropertyChanged
		where TDataNode : Data.PatternData.Tables.ITableItemRefNodeBase
	{
		/// <summary>
		/// Gets a version of information of type `TDataNode` for the given node item.
		/// </summary>
		TDataNode NodeItem { get; }
	}
}
