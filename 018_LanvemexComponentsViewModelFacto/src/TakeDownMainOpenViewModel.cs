/*
 * Provides the take-down main-open repository. It wraps control records in
 * TakeDownMainOpenItemViewModel items, offers one editable item per defined instruction, and sets
 * the group's translated name, take-down background colour and icon key.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;

namespace Lanvemex.Components.ViewModelFactory
{
	public class TakeDownMainOpenViewModel
		: ControlDataRepository<ITakeDownMainOpenItemViewModel, IControlDataTakeDownMainOpenRw>, ITakeDownMainOpenViewModel
	{
		public override ITakeDownMainOpenItemViewModel CreateNewItem(IControlDataTakeDownMainOpenRw cdItem)
		{
			return new TakeDownMainOpenItemViewModel(cdItem);
		}

		public override IEnumerable<ITakeDownMainOpenItemViewModel> GetEditAbleItems()
		{
			// This is a lazy iterator: each enumeration asks the injection factory for one record
			// per enum value, sets that record's instruction, then wraps it.
			foreach (TakeDownMainOpen item in System.Enum.GetValues(typeof(TakeDownMainOpen)))
			{
				var cdItem = DependencyInjectionFactory.GetInstance<IControlDataTakeDownMainOpenRw>();
				cdItem.TakeDownMainOpenInstruction = item;

				yield return CreateNewItem(cdItem);
			}
		}

		protected override void SetBaseInformation()
		{
			DisplayName = Translation["TakeDownMainOpen_ControlDataFindReplaceDialog"].ToString();
			BackgroundColor = ApplicationSettings.DefaultColors.ColorGroupTakeDown;
			IconResource = "OpenMainTakeDown16";
		}
	}
}
