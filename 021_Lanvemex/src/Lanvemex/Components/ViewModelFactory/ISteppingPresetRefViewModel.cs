/*
 * Contract for a stepping preset view model with four integer step amounts; ItemChanged carries a
 * SteppingPresetRefProperties value.
 */
namespace Lanvemex.Components.ViewModelFactory
{
	public interface ISteppingPresetRefViewModel : IRepositoryBindingBase, System.ComponentModel.INotifyPropertyChanged
	{
		event System.EventHandler<System.EventArgs<Data.PatternData.Tables.SteppingPresetRefProperties>> ItemChanged;

		int StepHeightNarrowing { get; set; }

		int StepHeightWidening { get; set; }

		int StepWidthNarrowing { get; set; }

		int StepWidthWidening { get; set; }
	}
}
