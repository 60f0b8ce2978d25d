using System;
using System.Windows.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI
{
    using System.Windows.Controls;

    /// <summary>
    /// Base class for all views with an embedded <see cref="ViewModelBase"/>.
    /// This class is abstract.
    /// </summary>
    public abstract class ViewBase : UserControl, IViewBase, IMVVMAvailable, ICleanup
    {
        #region Properties

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public abstract IDataContract Data { get; }

        /// <summary>
        /// Gets or sets the type of the view.
        /// </summary>
        /// <value>
        /// The type of the view.
        /// </value>
        public ViewType ViewType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        public ViewModelBase ViewModel
        {
            get
            {
                // Null when the DataContext is not a ViewModelBase; Cleanup tolerates that but the
                // help hotkey does not.
                return this.DataContext as ViewModelBase;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// This method will be called by the framework to hand over
        /// the data to be edited.
        /// </summary>
        /// <param name="data">The data.</param>
        public abstract void Init(IDataContract data);
        
        /// <summary>
        /// This method will be called by the framework to center any kind of position on the screen.
        /// </summary>
        /// <param name="rowId">The row Id.</param>
        /// <param name="needleIndex">index of the needle.</param>
        public abstract void CenterView(Key32 rowId, int needleIndex);

        /// <summary>
        /// Call to clean up the ViewModel when the view is being closed.
        /// </summary>
        public virtual void Cleanup()
        {
            ViewModelBase viewModel = this.ViewModel;
            if (viewModel == null)
            {
                return;
            }

            viewModel.Cleanup();
        }

        /// <summary>
        /// Determines whether the grid postion is visible, ie. not filtered out.
        /// </summary>
        /// <param name="rowId">The row Id.</param>
        /// <param name="needleIndex">Index of the needle.</param>
        /// <returns></returns>
        public virtual bool IsPositionVisible(Key32 rowId, int needleIndex)
        {
            return true;
        }

        /// <summary>
        /// Forwards hotkey events to view model.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Resolved on every key press; a missing registration fails on the first key, not at
            // construction.
            var config = DependencyInjectionFactory.GetInstance<IHotkeyConfiguration>();
            if (config == null)
            {
                throw StandardExceptions.ContractFailure<IHotkeyConfiguration>();
            }

            var action = config.GetHotKey(this, e);
            if (action == HotkeyActions.OpenHelp)
            {
                // Throws when the DataContext is not a ViewModelBase.
                this.ViewModel.ShowHelp();
                e.Handled = true;
            }

            // Called even after marking the event handled, so derived handling still runs.
            base.OnPreviewKeyDown(e);
        }

        #endregion Methods
    }
}
