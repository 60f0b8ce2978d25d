/*
 * Supplies the find-and-replace repository for the stroke instruction. It holds one editable item
 * per defined Stroke value, under the stroke color group, name and icon.
 */
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Collections.Generic;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents Stroke for <see cref="IControlDataFindReplace"/>
    /// </summary>
    public class StrokeViewModel : ControlDataRepository<IStrokeItemViewModel, IControlDataStrokeRw>, IStrokeViewModel
    {
        public override IStrokeItemViewModel CreateNewItem(IControlDataStrokeRw cdItem)
        {
            return new StrokeItemViewModel(cdItem);
        }

        public override IEnumerable<IStrokeItemViewModel> GetEditAbleItems()
        {
            // Each Stroke value from Enum.GetValues, in ascending underlying order, gets its own
            // control data object from the dependency injection factory. The object is set to that
            // value and wrapped lazily as the caller enumerates.
            foreach (var value in Enum.GetValues(typeof(IControlDataEnums.Stroke)))
            {
                IControlDataStrokeRw controlDataStroke = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataStrokeRw>();
                controlDataStroke.StrokeInstruction = (IControlDataEnums.Stroke)value;
                yield return CreateNewItem(controlDataStroke);
            }
        }

        protected override void SetBaseInformation()
        {
            DisplayName = Translation["Stroke_ControlDataFindReplaceDialog"].ToString();
            BackgroundColor = Infrastructure.ApplicationSettings.DefaultColors.ColorGroupStroke;
            IconResource = "StrokeCdSubContextRowBar16";
        }
    }
}
