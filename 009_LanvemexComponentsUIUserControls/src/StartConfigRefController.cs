/*
 * Pairs one StartConfigRefControl, created with the controller, with a
 * StartConfigRefControlViewModel built by whichever Init overload runs last. Each Init builds the
 * view model from a start data ref, a start data ref view model or a single shape view model, and
 * makes it the view's DataContext. Configuration, DirectValues, StartDataRef and the forwarding
 * methods all go through that view model, so Init must run before any of them.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System.Windows;
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data.PatternData.Config;
    using Lanvemex.Components.Data.PatternData.Machine;
    using Lanvemex.Components.Data.PatternData.Start;
    using Lanvemex.Components.ViewModelFactory;

    /// <summary>
    /// Defines the controller for the start configuration ui.
    /// </summary>
    public class StartConfigRefController : IStartConfigRefController
    {
        /// <summary>
        /// Built once and kept for the controller's lifetime; a later Init only swaps its
        /// DataContext.
        /// </summary>
        private readonly StartConfigRefControl view = new StartConfigRefControl();
        /// <summary>
        /// Null until an Init overload runs; each call replaces it.
        /// </summary>
        private StartConfigRefControlViewModel viewModel;

        /// <inheritdoc />
        public IStartConfigConfiguration Configuration => this.viewModel;

        /// <inheritdoc />
        public IStartConfigDirectValues DirectValues => this.viewModel;
        /// <inheritdoc />
        public FrameworkElement View => this.view;

        /// <inheritdoc />
        public void Cleanup()
        {
            // Needs a prior Init, because the view model is cleaned up right after the view.
            this.view.Cleanup();
            this.viewModel.Cleanup();
        }

        /// <inheritdoc />
        public ICombAndClampData GetCombAndClampData()
        {
            return this.viewModel.GetCombAndClampData();
        }

        /// <inheritdoc />
        public void Init(IStartDataRef startDataRef)
        {
            this.viewModel = new StartConfigRefControlViewModel(startDataRef);
            // StartConfigRefControl.ViewModel casts this DataContext back, so it must stay a
            // StartConfigRefControlViewModel.
            this.view.DataContext = this.viewModel;
        }

        /// <inheritdoc />
        public IStartDataRef StartDataRef => this.viewModel.StartDataRef;

        /// <inheritdoc />
        public void Init(IStartDataRefViewModel startDataRefViewModel)
        {
            this.viewModel = new StartConfigRefControlViewModel(startDataRefViewModel);
            this.view.DataContext = this.viewModel;
        }

        /// <inheritdoc />
        public void Init(ISingleShapeViewModel singleShapeViewModel)
        {
            this.viewModel = new StartConfigRefControlViewModel(singleShapeViewModel);
            this.view.DataContext = this.viewModel;
        }

        /// <inheritdoc />
        public Data.PatternData.KnittingTechnology KnittingTechnology { get; set; }

        /// <inheritdoc />
        public void SetMachineConfiguration(IMcAttribClampItem clampConfig, CombType combTypeId)
        {
            this.viewModel.SetMachineConfiguration(clampConfig, combTypeId);
        }

        /// <inheritdoc />
        public void Update(IStartDataRef startDataRef, ICombAndClampData combAndClampData)
        {
            this.viewModel.Update(startDataRef, combAndClampData);
        }
    }
}
