/*
 * Background-image table view model tying the table reference to its item view models; ItemChanged
 * carries an item view model with a TableItemRefBackgroundImageProperties value.
 */
namespace Lanvemex.Components.ViewModelFactory
{
	public interface ITableBackgroundImageViewModel : ITableRefBaseViewModel<Data.PatternData.Tables.ITableRefBackgroundImage, Data.PatternData.Tables.ITableItemRefBackgroundImage, ITableItemBackgroundImageViewModel>, System.ComponentModel.INotifyPropertyChanged
	{
		event System.EventHandler<System.EventArgs<ITableItemBackgroundImageViewModel, Data.PatternData.Tables.TableItemRefBackgroundImageProperties>> ItemChanged;
	}
}
