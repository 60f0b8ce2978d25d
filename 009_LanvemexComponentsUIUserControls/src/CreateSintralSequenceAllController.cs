using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.UI.Services;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Sequence creation for a whole pattern (the create Sintral sequence dialog): Init starts
    /// the technic service's process on each region of the pattern's design state in turn, adds a
    /// line with each region's result to the view and reports the run's start and end through
    /// RunStatusChanged; Cancel stops the run after the region being processed.
    /// </summary>
    public class CreateSintralSequenceAllController : ICreateSintralSequenceAllController
    {
        private readonly ObservableCollection<string> messages = new ObservableCollection<string>();

        private CreateSintralSequenceAllView view;

        private bool isCancelled;

        public event EventHandler<EventArgs<bool>> RunStatusChanged;

        public FrameworkElement View
        {
            get
            {
                if (this.view == null)
                {
                    this.view = new CreateSintralSequenceAllView();
                    this.view.messages.ItemsSource = this.messages;
                }

                return this.view;
            }
        }

        public void Init(IPatternData patternData)
        {
            this.isCancelled = false;
            this.View.Dispatcher.InvokeAsync(() => this.Run(patternData));
        }

        public void Cancel()
        {
            this.isCancelled = true;
        }

        private async void Run(IPatternData patternData)
        {
            this.RunStatusChanged?.Invoke(this, new EventArgs<bool>(true));
            var regions = patternData.DesignStateData.Regions.ToList();
            this.view.progress.Maximum = regions.Count;
            var technicService = DependencyInjectionFactory.GetInstance<IApplicationService>().TechnicService;

            foreach (var region in regions)
            {
                if (this.isCancelled)
                {
                    break;
                }

                var result = await technicService.BeginStartTechnicProcess(patternData.DesignStateData, region);
                this.messages.Add(region.Name + ": " + result);
                this.view.progress.Value++;
            }

            this.RunStatusChanged?.Invoke(this, new EventArgs<bool>(false));
        }
    }
}
