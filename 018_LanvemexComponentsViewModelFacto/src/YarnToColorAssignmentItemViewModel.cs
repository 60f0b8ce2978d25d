/*
 * Presents one yarn-to-colour assignment row: the yarn key, thread count and print flag are
 * written through to the table as in the other repository items, and display text is built from
 * them. The text looks up the yarn through the owning YarnToColorAssignmentViewModel's yarn table.
 * When the row has sub items, the text asks that owner for them instead of using the row's own
 * values. OnSubItemsChanged refreshes both texts when the sub items change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.TranslationMemory;

namespace Lanvemex.Components.ViewModelFactory
{
    public class YarnToColorAssignmentItemViewModel : TableRepositoryItem<ITableYarnToColorAssignment>, IYarnToColorAssignmentItemViewModel
    {

        private readonly YarnToColorAssignmentViewModel yarnToColorAssignmentViewModel;


        public YarnToColorAssignmentItemViewModel(ITableYarnToColorAssignment table, ITableItemYarnToColorAssignment tableItem, YarnToColorAssignmentViewModel yarnToColorAssignmentViewModel) : base(table, tableItem)
        {
            this.yarnToColorAssignmentViewModel = yarnToColorAssignmentViewModel;
        }


        /// <summary>
        /// Finds the yarn whose key number matches YarnKey's; null when the owner has no yarn table
        /// yet or no yarn matches.
        /// </summary>
        public ITableItemYarnViewModel SelectedYarnItem => YarnViewModel?.Items.FirstOrDefault(itm => itm.Key.Key == YarnKey.Key);


        public string ShortDescription
        {
            get
            {
                // A row with sub items shows only "..." here; the tooltip lists them in full.
                if (HasSubItems)
                {
                    return "...";
                }
                string sd = String.Empty;
                if (SelectedYarnItem != null)
                {
                    sd = SelectedYarnItem.ShortDescription;
                }
                // The yarn's short description, a slash and the thread count: yarn "A" with 2
                // threads gives "A/2", and an unmatched yarn gives "/2".
                sd = sd + "/" + ThreadCount;
                return sd;
            }
        }


        public string ShortDescriptionToolTip
        {
            get
            {
                string sd = string.Empty;
                if (HasSubItems)
                {
                    // Puts the ShortDescription of each non-null sub item on its own line; the
                    // Substring then strips the final newline, so sub items "A/1" and "B/2" give
                    // two lines with no trailing break.
                    foreach (var yarnToColorAsssignment in yarnToColorAssignmentViewModel.GetSubItemsOfMainItem(this))
                    {
                        if (yarnToColorAsssignment != null)
                        {
                            sd = sd + yarnToColorAsssignment.ShortDescription + Environment.NewLine;
                        }
                    }
                    sd = sd.Substring(0, sd.Length - Environment.NewLine.Length);
                }
                else
                {
                    return ShortDescription;
                }
                return sd;
            }
        }


        public IEnumerable<IYarnToColorAssignmentItemViewModel> SubItems
        {
            get
            {
                if (HasSubItems)
                {
                    return yarnToColorAssignmentViewModel.GetSubItemsOfMainItem(this);
                }
                // Callers get null rather than an empty sequence when there are no sub items.
                return null;
            }
        }


        public ushort ThreadCount
        {
            get
            {
                return Item.ThreadCount;
            }
            set
            {
                if (ThreadCount != value)
                {
                    ItemRw.ThreadCount = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("ThreadCount");
                }
            }
        }


        public Key16 YarnKey
        {
            get
            {
                return Item.YarnKey;
            }
            set
            {
                // Compares only the Key number, not the whole Key16 value.
                if (YarnKey.Key != value.Key)
                {
                    ItemRw.YarnKey = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("YarnKey");
                }
            }
        }


        /// <summary>
        /// Whether the assignment's yarn is printed in the yarn table; written through to the table
        /// as the thread count and yarn are.
        /// </summary>
        public bool PrintOn
        {
            get
            {
                return Item.PrintOn;
            }
            set
            {
                if (PrintOn != value)
                {
                    ItemRw.PrintOn = value;
                    ApplyItemToData();
                    OnAutoPropertyChanged("PrintOn");
                }
            }
        }


        /// <summary>
        /// Read through the owner on every access, so a yarn table that the owner's AddInfo sets
        /// later is used without rebuilding this item.
        /// </summary>
        public ITableYarnViewModel YarnViewModel => yarnToColorAssignmentViewModel.TableYarnViewModel;


        protected ITableItemYarnToColorAssignment Item
        {
            get { return (ITableItemYarnToColorAssignment)base.Item; }
            set { base.Item = value; }
        }


        protected ITableItemYarnToColorAssignmentRw ItemRw => base.ItemRw as ITableItemYarnToColorAssignmentRw;


        public override void UpdateDataItem()
        {
            Item = Table.Get(Key);
            OnAllPropertiesChanged();
        }


        public override void OnSubItemsChanged()
        {
            // Both texts depend on the sub items, so both are raised before the base handling
            // runs.
            OnPropertyChanged(() => ShortDescription);
            OnPropertyChanged(() => ShortDescriptionToolTip);
            base.OnSubItemsChanged();
        }
    }
}
