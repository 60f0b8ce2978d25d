/*
 * Lists KwLayer control data for editing. Each KwLayer enum member becomes an item view model that
 * wraps its own control-data instance from the dependency-injection factory. The repository itself
 * gets a translated name, the KwLayer group colour and an icon.
 */
using System.Collections.Generic;

using Lanvemex.Components.Data.PatternData.State;
using static Lanvemex.Components.Infrastructure.ApplicationSettings;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// <ir>Wird zur Anzeige des ControlDataKwLayers benötigt.</ir>
    /// </summary>
    public class KwLayerViewModel : ControlDataRepository<IKwLayerItemViewModel, IControlDataKwLayerRw>, IKwLayerViewModel
    {
        /// <summary>
        /// Erstellt ein neues KwLayerItemViewModel.
        /// </summary>
        /// <param name="cdItem">Zu verwendendes IControlDataKwLayer.</param>
        /// <returns>Eine Instanz von KwLayerItemViewModel.</returns>
        public override IKwLayerItemViewModel CreateNewItem(IControlDataKwLayerRw cdItem)
        {
            return new KwLayerItemViewModel(cdItem);
        }

        /// <see cref="IControlDataRepository.GetEditAbleItems"/>
        public override IEnumerable<IKwLayerItemViewModel> GetEditAbleItems()
        {
            // The iterator is lazy: instances are created only as the caller enumerates, and every
            // new enumeration creates a fresh set, so items from two passes are different objects.
            foreach (IControlDataEnums.KwLayer layer in System.Enum.GetValues(typeof(IControlDataEnums.KwLayer)))
            {
                var instance = Lanvemex.DependencyInjectionFactory.GetInstance<IControlDataKwLayerRw>();
                // The layer is assigned before CreateNewItem so that the item is constructed
                // around control data that already holds it.
                instance.KwLayer = layer;

                yield return CreateNewItem(instance);
            }
        }

        /// <see cref="RepositoryBase{T, TU}.SetBaseInformation"/>
        protected override void SetBaseInformation()
        {
            DisplayName = Translation["ViewModelFactory_ControlDataKwLayer_RepositoryDisplayName"].ToString();
            BackgroundColor = DefaultColors.ColorGroupKwLayer;
            IconResource = "LayerCdSubContextRowBar16";
        }
    }
}
