using System;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Start page of the grading program: the new grading shape control over the shape data the
    /// start page dialog hands in, the recent files and the options; its view model is the start
    /// page's StartPageControlViewModel, which holds the grading shape parts.
    /// </summary>
    public partial class StartPageTelrozoControl : UserControlBase, IStartPageTelrozoControl
    {
        public StartPageTelrozoControl()
        {
            this.InitializeComponent();
            this.DataContext = new StartPageControlViewModel();
        }

        public StartPageControlViewModel ViewModel
        {
            get { return this.DataContext as StartPageControlViewModel; }
        }

        public event EventHandler RequestClose
        {
            add { this.ViewModel.RequestClose += value; }
            remove { this.ViewModel.RequestClose -= value; }
        }

        public IShapeData ShapeData
        {
            get { return this.ViewModel.NewGradingShapeControl.ShapeData; }
            set { this.ViewModel.NewGradingShapeControl.Init(value, false); }
        }

        public void CreateGradingShapeCommand()
        {
            this.ViewModel.CreateGradingShapeCommand.Execute(null);
        }

        public void Cleanup()
        {
            this.ViewModel.Cleanup();
        }
    }
}
