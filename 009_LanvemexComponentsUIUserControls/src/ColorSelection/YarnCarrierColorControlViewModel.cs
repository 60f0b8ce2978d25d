/*
 * Keeps yarn-carrier color element items and the rail items that show them. Init creates one rail
 * per four top-level yarn-carrier colors, takes the yc viewmodel when a yc table exists, and
 * subscribes to the event aggregator. OnItemAdded puts each new top-level color into the rail
 * matching its yarn carrier's track, or, without a yc viewmodel, into the last rail whose D slot
 * is free; sub-items are attached to their main element. A configuration message for UseComb
 * updates whether rails can move, and Cleanup releases the rails.
 */
using System.Collections.ObjectModel;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
	using System;
	using System.Linq;

	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.Config;
	using Lanvemex.Components.Data.PatternData.Pattern;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Components.Infrastructure;
	using Lanvemex.Components.ViewModelFactory;
	using Lanvemex.ExtensionMethods;

    /// <summary>
    /// Viewmodel for the yarn carrier color control
    /// </summary>
	public class YarnCarrierColorControlViewModel :
		ColorBaseViewModel<YarnCarrierColorElementItem>,
        IEventAggregatorConsumer<ConfigurationDataChangedMessage>
	{
        /// <summary>
        /// Setting this pushes the value to every rail's IsAllowedInvalid and then raises change
        /// notifications for all properties.
        /// </summary>
        public bool ShowAllYarnCarrier
        {
            get { return this.showAllYarnCarrier; }
            set
            {
                this.showAllYarnCarrier = value;
                foreach (var item in this.YarnCarrierContainerItems)
                {
                    item.IsAllowedInvalid = value;
                }
                this.OnAllPropertiesChanged();
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Read afresh from the top-level pattern's configuration on each access; it is false when
        /// the top-level presenter is not pattern data.
        /// </summary>
        public bool UseComb
        {
            get
            {
                if (GlobalStatus.TopLevelDataPresenter is IPatternData pattern)
                {
                    return pattern.Configuration.UseComb;
                }
                return false;
            }
        }

        private bool showAllYarnCarrier;

        /// <summary>
        /// Viewmodel item for the yc container
        /// </summary>
	    public ObservableCollection<YarnCarrierColorRailItem> YarnCarrierContainerItems { get; set; }

        /// <summary>
        /// Current viewmodel for yarn carrier
        /// </summary>
	    public IYcViewModel YcViewModel { get; set; }

		/// <summary>
		/// The get table yc.
		/// </summary>
		/// <returns>
		/// The <see cref="ITableYc"/>.
		/// </returns>
		protected ITableYc YcTable
        {
            get
            {
                if (this.TableData.IsExisting(TableKind.Yc))
                {
                    return this.TableData.TableOf<ITableYc>(TableKind.Yc);
                }
                return null;
            }
        }

	    /// <summary>
	    /// Only UseComb changes are handled: rails may move position only while comb is not in use.
	    /// </summary>
	    public void Handle(ConfigurationDataChangedMessage message)
	    {
	        if (message.Value == ConfigurationProperties.UseComb)
	        {
	            foreach (var yc in this.YarnCarrierContainerItems)
	            {
	                yc.CanMovePosition = !this.UseComb;
	            }
	        }
	    }

	    public override void Cleanup()
		{
			this.YcViewModel = null;
			this.YarnCarrierContainerItems.ForEach(itm => itm.Cleanup());
			this.YarnCarrierContainerItems.Clear();
			base.Cleanup();
		}

        protected override void Init()
		{
			// Creates YC Container Items
			this.YarnCarrierContainerItems = new ObservableCollection<YarnCarrierColorRailItem>();
		    // Counts top-level yarn-carrier colors; for example, 10 colors give 10 / 4 = 2 rails,
		    // added with indexes 2 and then 1, while 3 colors give none.
		    var ycColorBaseCount = this.ColorViewModel.Items.Count(itm =>
		        !itm.IsSubItem &&
		        itm.Key.GetTableColorType() == TableColorTypes.YarnCarrierColor);
            for (var i = ycColorBaseCount / 4; i > 0; i--)
			{
                // The second argument is true when comb is not in use, matching what Handle later
                // sets in CanMovePosition.
                this.YarnCarrierContainerItems.Add(new YarnCarrierColorRailItem((byte)i, this.UseComb == false));
            }

            if (this.YcTable != null)
            {
                this.YcViewModel = ViewModel.Factory.GetYcViewModel(this.YcTable, this.TableData);
            }
		    // Subscribing is what lets Handle receive ConfigurationDataChangedMessage.
		    EventAggregator.Subscribe(this);
        }

        protected override void OnItemAdded(IColorItemViewModel newItem)
        {
            if (newItem.Key.GetTableColorType() == TableColorTypes.YarnCarrierColor)
            {
                if (newItem.IsSubItem)
                {
                    var existingYcColor = this.Items.FirstOrDefault(itm => itm.MainItem != null && itm.MainItem.MainIndex == newItem.MainIndex);
                    existingYcColor?.AddSubItem(newItem);
                }
                else if (this.YcViewModel != null)
                {
                    var ycItem = this.YcViewModel.Items.FirstOrDefault(itm => itm.Key.Equals(newItem.Key));
                    if (ycItem != null)
                    {
                        var elementItem =new YarnCarrierColorElementItem(newItem, ycItem);
                        this.Items.Add(elementItem);
                        // The rail is chosen by a TrackIndex equal to the yarn carrier's Track;
                        // with no matching rail, the element stays in Items but goes into no rail.
                        var colorItem = this.YarnCarrierContainerItems.FirstOrDefault(
                            itm => itm.TrackIndex == ycItem.Track);

                        colorItem?.FillSlots(elementItem);

                    }
                }
                else
                {
                    var elementItem =new YarnCarrierColorElementItem(newItem, null);
                    this.Items.Add(elementItem);
                    // Without yc data, the element goes to the last rail whose D slot is empty;
                    // since rails were added in descending index order, this is the lowest-indexed
                    // such rail.
                    var colorItem = this.YarnCarrierContainerItems.LastOrDefault(
                            itm => itm.YcSlotD == null);

                    colorItem?.FillSlots(elementItem);

                }
            }
        }
	}
}
