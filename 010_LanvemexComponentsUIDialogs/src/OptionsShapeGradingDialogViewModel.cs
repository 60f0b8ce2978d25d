/*
 * Backs the grading options dialog. Construction resolves IShapeData, creates a gradient shape and
 * loads the saved grading-properties XML from IInterProcessData into it. It then builds a
 * GradingControl around the grading properties view model taken from ViewModel.Factory.
 * CurrentLanguage and UseLocalHelpSystem pass through to that control's view model, and
 * gradingControl exists only when the grading properties and the IInterProcessData instance are
 * both non-null; Cleanup sets it to null again. OnOk stores the grading properties as XML under
 * the latest storage schema, then stores the local-help flag.
 */
using Lanvemex.Translation;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    [HelpTopic(HelpTopicId.Dialog_Options)]
    public class OptionsShapeGradingDialogViewModel : DialogViewModelBase
    {
        private GradingControl gradingControl;

        public OptionsShapeGradingDialogViewModel()
        {
            this.InitGradingOptions();
        }

        /// <summary>
        /// Assigned in InitGradingOptions; GradingPropertiesData reads through it.
        /// </summary>
        public IGradingPropertiesDataViewModel GradingPropertiesDataViewModel { get; set; }

        public string CurrentLanguage
        {
            get
            {
                return gradingControl.ViewModel.CurrentLanguage;
            }
            set
            {
                gradingControl.ViewModel.CurrentLanguage = value;
            }
        }

        public IGradingPropertiesData GradingPropertiesData
        {
            get
            {
                // Needs GradingPropertiesDataViewModel to have been set during construction.
                return GradingPropertiesDataViewModel.GradingPropertiesData;
            }
        }

        public UserControl GradingTabControl
        {
            get
            {
                return gradingControl;
            }
        }

        public IShapeData ShapeData { get; set; }
        
        public bool UseLocalHelpSystem
        {
            get
            {
                return gradingControl.ViewModel.UseLocalHelpSystem;
            }
            set
            {
                gradingControl.ViewModel.UseLocalHelpSystem = value;
            }
        }

        public override void Cleanup()
        {
            gradingControl.Cleanup();
            // After this, members that pass through to gradingControl can no longer be used.
            gradingControl = null;
            base.Cleanup();
        }

        public override void ShowHelp()
        {
            Lanvemex.Components.Infrastructure.ProcessStarter.StartBrowser(HelpUriBuilder.ToTopic(HelpTopicId.Dialog_Options));
        }

        protected override bool OnOk()
        {
            // Grading options are stored before the help flag.
            this.SaveGradingOptions();
            var interProcess = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            interProcess.SetUseLocalHelp(this.UseLocalHelpSystem);
            return true;
        }

        #region Implementation

        private void InitGradingOptions()
        {
            this.ShapeData = DependencyInjectionFactory.GetInstance<IShapeData>();
            // The gradient shape must exist before Grading.GradingProperties is read.
            this.ShapeData.CreateGradientShape();
            IGradingPropertiesData gradingPropertiesData = this.ShapeData.Grading.GradingProperties;
            IInterProcessData dependentInterProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            if (gradingPropertiesData != null && dependentInterProcessData != null)
            {
                var gradingOptionsProperties = dependentInterProcessData.GetTelrozoOptionsGradingPropertiesData();
                // A null or empty stored string skips loading and keeps the properties as
                // CreateGradientShape left them.
                if (!string.IsNullOrEmpty(gradingOptionsProperties))
                {
                    // XElement.Parse throws on malformed XML, and nothing here catches it.
                    gradingPropertiesData.Load(XElement.Parse(gradingOptionsProperties));
                }

                this.GradingPropertiesDataViewModel = ViewModel.Factory.GetShapeDataViewModel(this.ShapeData).GradingDataViewModel.GradingPropertiesDataViewModel;
                gradingControl = new GradingControl(new GradingControlViewModel(GradingPropertiesDataViewModel));

                // Set only after gradingControl exists, because the setter passes the value to it.
                this.UseLocalHelpSystem = dependentInterProcessData.GetUseLocalHelp();
            }
        }

        private void SaveGradingOptions()
        {
            var interProcess = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            var storageSchema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            // The latest schema is loaded before Save, which receives it.
            storageSchema.LoadLatestSchema();
            // The properties are written under a root element named GradingPropertiesData and
            // stored as its string form.
            string optionGradingData = this.GradingPropertiesData.Save(storageSchema, new XElement("GradingPropertiesData")).ToString();
            interProcess.SetTelrozoOptionsGradingPropertiesData(optionGradingData);
        }
        #endregion
    }
}
