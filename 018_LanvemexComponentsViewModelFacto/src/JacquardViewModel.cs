/*
 * Mirrors the jacquard table as a collection of item view models and passes jacquard operations on
 * to a business object bound to the pattern's state data. The constructor binds that business
 * object to the state data and takes the stitch-length and color view models from the view model
 * factory. It then creates one item view model for each existing table row through OnItemAdded.
 * CheckAndUpdateJacquards matches table rows against the working areas the business object finds.
 * RemoveJacquards and SelectJacquardsInPattern each run their business call inside a single
 * transaction unit.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI;
    using Lanvemex.ExtensionMethods;

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// ViewModel of jacquard data.
    /// </summary>
    public class JacquardViewModel : TableRepository<ITableJacquard, IJacquardItemViewModel>, IJacquardViewModel
    {
        #region Fields

        /// <summary>
        /// Every method in this class uses this business object. It comes from the dependency
        /// injection container and is bound to the state data once, in the constructor.
        /// </summary>
        private readonly ICreateDesignJacquard jacquardBusiness;

        #endregion Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="JacquardViewModel" /> class.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="stateData">The state data.</param>
        public JacquardViewModel(ITableJacquard table, IStateDataBase stateData)
            : base(table)
        {
            this.StateData = stateData;
            this.jacquardBusiness = DependencyInjectionFactory.GetInstance<ICreateDesignJacquard>();

            // The business object is initialised before the item view models are built below, and
            // each of those items receives this view model.
            this.jacquardBusiness.Init(stateData);

            // Get necessary ViewModels
            var tablePresenterViewModel = ViewModel.Factory.GetTablePresenterViewModel(this.StateData.FindTableData().Presenter);
            this.TableStitchLengthViewModel = tablePresenterViewModel.TableStitchLengthViewModel;
            this.ColorViewModel = ViewModel.Factory.GetColorViewModel(this.StateData.FindTableData().TableOf<ITableColor>(TableKind.Color));

            // The collection has to exist before the loop, because OnItemAdded both searches it
            // and appends to it.
            this.InternalItems = new AsyncObservableCollection<IJacquardItemViewModel>();

            this.DataTable.ForEach(
                item =>
                {
                    // OnItemAdded skips keys that are already mirrored, so each row key gets at
                    // most one item view model.
                    this.OnItemAdded(item.Key);
                });
        }

        #region Properties

        /// <summary>
        /// Gets or sets the color view model.
        /// </summary>
        /// <value>
        /// The color view model.
        /// </value>
        public IColorViewModel ColorViewModel { get; set; }

        /// <summary>
        /// Gets the jacquard business.
        /// </summary>
        /// <value>
        /// The jacquard business.
        /// </value>
        public ICreateDesignJacquard JacquardBusiness 
        { 
            get
            {
                return this.jacquardBusiness;
            }
        }

        /// <summary>
        /// Gets the state data.
        /// </summary>
        /// <value>
        /// The state data.
        /// </value>
        public IStateDataBase StateData { get; }

        /// <summary>
        /// Gets the table stitch length view model.
        /// </summary>
        /// <value>
        /// The table stitch length view model.
        /// </value>
        public ITableStitchLengthViewModel TableStitchLengthViewModel { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the jacquard item container for the jacquard dialog.
        /// </summary>
        /// <returns></returns>
        public IJacquardItemViewModel GetJacquardItemContainer()
        {
            // Each call builds a new item view model around a row produced by CreateItem. It is
            // flagged as the dialog's container and takes its stitch length from the pattern.
            return new JacquardItemViewModel(this, this.DataTable, (ITableItemJacquard)this.DataTable.CreateItem())
            {
                IsJacquardItemContainer = true,
                StitchLengthUsage = JacquardUseOfStitchLength.FromPattern
            };
        }

        /// <summary>
        /// Gets the error text.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        public string GetErrorText(JacquardErrorState error)
        {
            // Each of the four listed error states maps to a translation key. Any other value
            // returns an empty string.
            switch (error)
            {
                case JacquardErrorState.NoKnittingElement:
                    return this.Translation["JacquardDialog_ErrorStatus_NoKnittingElement"].ToString();
                case JacquardErrorState.MinimumColors:
                    return this.Translation["JacquardDialog_ErrorStatus_MinimumColors"].ToString();
                case JacquardErrorState.MaximumColors:
                    return this.Translation["JacquardDialog_ErrorStatus_MaximumColors"].ToString();
                case JacquardErrorState.AnyMultiSystemColor:
                    return this.Translation["JacquardDialog_ErrorStatus_AnyMultiSystemColor"].ToString();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Checks if all jacquards are still valid/exists and removes not mappable ones.
        /// </summary>
        public void CheckAndUpdateJacquards(HashSet<Key16> jacquardKeys)
        {
            // An empty set returns at once, and the business object's JacquardArea stays
            // unchanged.
            if (!jacquardKeys.Any())
            {
                return;
            }

            BitArray[] jacquardArea;

            foreach (var jacquardKey in jacquardKeys)
            {
                // When an area is found, it is assigned to JacquardArea before the colors are
                // read, so GetColorsFromWorkingArea reads this key's area. After the loop, the
                // property still holds the last area that was found.
                if (this.jacquardBusiness.GetWorkingAreaFromTableKey(jacquardKey, out jacquardArea))
                {
                    this.jacquardBusiness.JacquardArea = jacquardArea;
                    var jacquardColorsInPattern = this.jacquardBusiness.GetColorsFromWorkingArea(false);

                    var jacquardTableItem = this.DataTable[jacquardKey];

                    // If the indexer returns null, or no item view model matches the row, nothing
                    // is changed for this key.
                    if (jacquardTableItem != null)
                    {
                        var jacquardViewModel =
                            this.InternalItems.FirstOrDefault(d => d.Item.Key.Key == jacquardTableItem.Key.Key);

                        if (jacquardViewModel != null)
                        {
                            // Only entries the user did not add and whose color is missing from
                            // the area are removed. For example, if the first sequence holds
                            // colors 1, 2 and 3, color 3 is user-added, and the area contains only
                            // color 1, then only 2 is removed. ToArray takes a snapshot before the
                            // removals start.
                            var csSeqToRemove = jacquardViewModel.GetColorSequence(JacquardColorSequenceNumber.First)
                                .Where(d => !d.IsUserAddedColor && !jacquardColorsInPattern.Contains(d.ColorIndex)).ToArray();

                            foreach (var toRemove in csSeqToRemove)
                            {
                                jacquardViewModel.RemoveColorSequenceItem(JacquardColorSequenceNumber.First, toRemove);

                                // The same entry is removed from the second sequence only while
                                // that sequence is in use.
                                if (jacquardViewModel.UseSecondColorSequence)
                                {
                                    jacquardViewModel.RemoveColorSequenceItem(JacquardColorSequenceNumber.Second, toRemove);
                                }
                            }

                            // The pattern is updated for every key that reaches this point, even
                            // when nothing was removed.
                            this.jacquardBusiness.UpdateJacquardInPattern(jacquardKey);
                        }
                    }
                }
                else 
                {
                    // When no working area exists for the key, its row is deleted. A key that is
                    // not in the table is simply skipped.
                    if (this.DataTable.ContainsKey(jacquardKey))
                    {
                        this.DataTable.Remove(jacquardKey);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the jacquards and restore the original jacquard element.
        /// </summary>
        /// <param name="jacquardKeys">The jacquard keys.</param>
        public void RemoveJacquards(HashSet<Key16> jacquardKeys)
        {
            // Keys that are not in the table are dropped before SetJacquardToIntarsia runs, and
            // every conversion happens inside one transaction unit.
            using (new TransactionUnit(TransactionId.JacquardRemoved, true))
            {
                jacquardKeys
                    .Select(d => this.DataTable.ContainsKey(d) ? this.DataTable[d] : null).Where(d => d != null)
                    .ForEach(d =>
                    {
                        this.JacquardBusiness.SetJacquardToIntarsia(d);
                    });
            }
        }

        /// <summary>
        /// Selects the jacquards in pattern.
        /// </summary>
        /// <param name="jacquardKeys">The jacquard keys.</param>
        public void SelectJacquardsInPattern(HashSet<Key16> jacquardKeys)
        {
            // The whole selection is wrapped in a single transaction unit.
            using (new TransactionUnit(TransactionId.EntitiesSelected, true))
            {
                this.JacquardBusiness.SelectJacquardsInPattern(jacquardKeys);
            }
        }

        /// <summary>
        /// Raises event of sub class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>chosen item.</returns>
        protected override IJacquardItemViewModel OnItemAdded(Key16 key)
        {
            var item = this.DataTable.Get(key);

            IJacquardItemViewModel returnValue;

            // If a view model already exists for the key, that one is returned and no duplicate is
            // made. A new item is appended through Factory.AddSyncToUiThread rather than being
            // added to the collection directly.
            if (!this.InternalItems.Any(itm => itm.Key.Equals(key)))
            {
                returnValue = new JacquardItemViewModel(this, this.DataTable, item);

                Factory.AddSyncToUiThread(this.InternalItems, returnValue);
            }
            else
            {
                returnValue = this.InternalItems.First(itm => itm.Key.Equals(key));
            }

            return returnValue;
        }

        /// <summary>
        /// Sets the base information.
        /// </summary>
        protected override void SetBaseInformation()
        {
        }

        #endregion Methods
    }
}
