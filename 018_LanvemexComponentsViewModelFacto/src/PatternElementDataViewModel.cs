/*
 * Presents one pattern element's data as a table presenter of the pattern-element kind and gives
 * access to that element's jacquard table as a view model.
 */
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{   public class PatternElementDataViewModel : TablePresenterViewModel, IPatternElementDataViewModel
    {   public PatternElementDataViewModel(IPatternElementData patternElementData)
            : base(patternElementData, TableDataPresenterType.PatternElementData, true)
        {   this.PatternElementData = patternElementData;
        }

        public IJacquardViewModel TableJacquardViewModel
        {   get 
            { 
                // Each read asks the factory again, passing the jacquard table and the element's
                // state data; this class keeps no copy of the result.
                return ViewModel.Factory.GetJacquardViewModel(this.PatternElementData.Tables.TableOf<ITableJacquard>(TableKind.Jacquard),this.PatternElementData.StateData);
            }
        }

        public IPatternElementData PatternElementData { get; }

        protected override void SetBaseInformation()
        {
        }
    }
}
