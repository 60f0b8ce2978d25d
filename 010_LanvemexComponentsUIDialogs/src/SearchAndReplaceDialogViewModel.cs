/*
 * Connects the search-and-replace dialog to a controller taken from dependency injection. Init
 * must run first: it creates the controller, activates the given state on it, stores that state
 * and refreshes the title data. ActivateState repeats the activate, store and refresh steps on the
 * same controller when another state becomes current. Closing any document window goes through
 * CleanupState, and the dialog closes when the controller returns true. UpdateTitleInformation
 * finds the region or knitting element view model that matches the current state and raises change
 * notifications so bindings re-read them and TitlePart2.
 */
using System;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.UI.Services;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// The viewmodel for the dialog for search and replace.
    /// </summary>
    public class SearchAndReplaceDialogViewModel : DialogViewModelBase
    {
        /// <summary>
        /// The current state data
        /// </summary>
        private IStateDataBase currentState;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchAndReplaceDialogViewModel" /> class.
        /// </summary>
        public SearchAndReplaceDialogViewModel()
        {
            // The view manager keeps a reference to this handler until Cleanup removes it, so each
            // closing document window reaches CleanupState for as long as the dialog lives.
            DependencyInjectionFactory.GetInstance<IApplicationService>().ViewManagerService.DocumentWindowClose += this.OnDocumentWindowClose;
        }

        /// <summary>
        /// Gets the knitting element item view model.
        /// </summary>
        /// <value>The knitting element item view model.</value>
        public IKnittingElementItemViewModel KnittingElementItemViewModel { get; set; }

        /// <summary>
        /// Gets the region view model.
        /// </summary>
        /// <value>The region view model.</value>
        public IDesignRegionViewModel RegionViewModel { get; set; }

        /// <summary>
        /// Gets the search and replace control.
        /// </summary>
        /// <value>The search and replace control.</value>
        public ISearchAndReplaceController SearchAndReplaceControl { get; set; }

        /// <summary>
        /// Gets the title part2.
        /// </summary>
        /// <value>
        /// The title part2.
        /// </value>
        /// <trans>
        ///   <id value="SearchAndReplace_TitlePart_DesignPattern" />
        ///   <id value="SearchAndReplace_TitlePart_TechnicPattern" />
        ///   <id value="SearchAndReplace_TitlePart_ExpandedPattern" />
        /// </trans>
        public string TitlePart2
        {
            get
            {
                // Without a current state, or for a state of none of the checked types, the title
                // part is just " - ".
                if (this.currentState is not null)
                {
                    var designStateData = this.currentState as IDesignStateData;

                    var expandedStateData = this.currentState as IExpandedStateData;

                    var technicStateData = this.currentState as ITechnicStateData;

                    var knittingElementStateData = this.currentState as IKnittingElementStateData;

                    // The checks run in a fixed order: expanded, then technic, then design, then
                    // knitting element. A state that implements several of these interfaces gets
                    // the first matching text. The expanded and technic texts end with " - ", but
                    // the design text does not.
                    if (expandedStateData is not null)
                    {
                        return " - " + this.Translation["SearchAndReplace_TitlePart_ExpandedPattern"] + " - ";
                    }

                    if (technicStateData is not null)
                    {
                        return " - " + this.Translation["SearchAndReplace_TitlePart_TechnicPattern"] + " - ";
                    }

                    if (designStateData is not null)
                    {
                        return " - " + this.Translation["SearchAndReplace_TitlePart_DesignPattern"];
                    }

                    if (knittingElementStateData is not null)
                    {
                        var knittingElementData = knittingElementStateData.Presenter;

                        // The name is shown only when the presenter's own Presenter is null or its
                        // key is 0. Any other knitting element falls through to " - ". This is the
                        // inverse of the test in UpdateTitleInformation, which in that case looks
                        // up the element's item view model instead.
                        if (knittingElementStateData.Presenter.Presenter is null ||
                            knittingElementStateData.Presenter.MetaData.Key.Key == 0)
                        {
                            return " - " + knittingElementData.MetaData.Name;
                        }
                    }
                }

                return " - ";
            }
        }

        /// <summary>
        /// Activates the state.
        /// </summary>
        /// <param name="currentState">The current state.</param>
        public void ActivateState(IStateDataBase currentState)
        {
            // activate state in sub control
            this.SearchAndReplaceControl.ActivateState(currentState);

            // The controller is activated before the state is stored, and SearchAndReplaceControl
            // is only assigned in Init. ActivateState and CleanupState therefore need Init to have
            // run first.
            this.currentState = currentState;

            this.UpdateTitleInformation();
        }

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            // The null-conditional call lets Cleanup run even if Init never assigned a controller.
            this.SearchAndReplaceControl?.Interrupt();

            base.Cleanup();

            DependencyInjectionFactory.GetInstance<IApplicationService>().ViewManagerService.DocumentWindowClose -= this.OnDocumentWindowClose;
        }

        /// <summary>
        /// Cleanups the state.
        /// </summary>
        /// <param name="stateData">The state data.</param>
        public void CleanupState(IStateDataBase stateData)
        {
            // check existing states
            if (this.SearchAndReplaceControl.CleanupState(stateData))
            {
                // FireDialogClose(true) closes the dialog only when the controller's CleanupState
                // returns true for the given state.
                this.FireDialogClose(true);
            }
        }

        /// <summary>
        /// Initializes the specified state data.
        /// </summary>
        /// <param name="stateData">The state data.</param>
        public void Init(IStateDataBase stateData)
        {
            // Each call to Init fetches the controller again from the factory before activating
            // the state on it.
            this.SearchAndReplaceControl = DependencyInjectionFactory.GetInstance<ISearchAndReplaceController>();
            this.SearchAndReplaceControl.ActivateState(stateData);

            this.currentState = stateData;

            this.UpdateTitleInformation();
        }

        /// <summary>
        /// Invoked when the language of the application has changed
        /// </summary>
        public override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            this.OnPropertyChanged(() => this.TitlePart2);
        }

        /// <summary>
        /// Called when [ok].
        /// </summary>
        protected override bool OnOk()
        {
            return true;
        }

        private void OnDocumentWindowClose(object sender, EventArgs<IViewBase> eventArgs)
        {
            // The "as" cast gives null when the window's Data is not an IStateDataBase, and that
            // null is still handed to CleanupState.
            var stateData = eventArgs.Argument.Data as IStateDataBase;

            this.CleanupState(stateData);
        }

        /// <summary>
        /// Updates the element information.
        /// </summary>
        private void UpdateTitleInformation()
        {
            // Only expanded and technic states carry a parent region, so only these two casts
            // decide RegionViewModel.
            var expandedStateData = this.currentState as IExpandedStateData;

            var technicStateData = this.currentState as ITechnicStateData;

            if (expandedStateData is not null)
            {
                var pattern = expandedStateData.FindPatternData();
                var region = expandedStateData.ParentRegion;
                // The pattern's region view models are matched on the numeric key of their region
                // data against the parent region's key. If no region matches, RegionViewModel
                // keeps whatever value it had before.
                var viewModelRegion = ViewModel.Factory.GetPatternDataViewModel(pattern).DesignRegionViewModelCollection.FirstOrDefault(itm =>
                        {
                            return itm.RegionData.Key.Key == region.Key.Key;
                        });

                if (viewModelRegion is not null)
                {
                    this.RegionViewModel = viewModelRegion;
                }
            }
            else if (technicStateData is not null)
            {
                var pattern = technicStateData.FindPatternData();
                var region = technicStateData.ParentRegion;
                var viewModelRegion = ViewModel.Factory.GetPatternDataViewModel(pattern).DesignRegionViewModelCollection.FirstOrDefault(itm =>
                        {
                            return itm.RegionData.Key.Key == region.Key.Key;
                        });

                if (viewModelRegion is not null)
                {
                    this.RegionViewModel = viewModelRegion;
                }
            }
            else
            {
                // RegionViewModel is reset to null only when the state is neither expanded nor
                // technic.
                this.RegionViewModel = null;
            }

            var knittingElementStateData = this.currentState as IKnittingElementStateData;

            if (knittingElementStateData is not null)
            {
                var knittingElementData = knittingElementStateData.Presenter;
                var knittingElementViewModel = ViewModel.Factory.GetKnittingElementViewModel();

                // A lookup runs only for an element that has a presenter and a non-zero key.
                // Otherwise the property is left unchanged, and TitlePart2 shows the element's
                // name instead.
                if (knittingElementStateData.Presenter.Presenter is not null &&
                    knittingElementStateData.Presenter.MetaData.Key.Key != 0)
                {
                    var knittingElementItemViewModel = knittingElementViewModel.Elements.FirstOrDefault(itm =>
                        {
                            return itm.KeyOrId.Key.Key == knittingElementData.MetaData.Key.Key;
                        });

                    if (knittingElementItemViewModel is not null)
                    {
                        // If no item matches the element's key, the previous
                        // KnittingElementItemViewModel stays in place.
                        this.KnittingElementItemViewModel = knittingElementItemViewModel;
                    }
                }
            }
            else
            {
                this.KnittingElementItemViewModel = null;
            }

            // All three notifications are raised on every call, whether or not a value changed, so
            // bound views always re-read the region, the element and the title text.
            this.OnPropertyChanged(() => this.KnittingElementItemViewModel);
            this.OnPropertyChanged(() => this.RegionViewModel);
            this.OnPropertyChanged(() => this.TitlePart2);
        }
    }
}
