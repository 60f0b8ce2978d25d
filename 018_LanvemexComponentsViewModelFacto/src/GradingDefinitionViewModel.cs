/*
 * Adapts an IGradingDefinition for data binding, with no state of its own beyond the wrapped model
 * and the parent reference. Each getter reads the model's current value directly. Each setter
 * first compares the new value with that value, and only when it differs writes it to the model
 * inside a SetViewModelContent transaction through TransactionManagerHelper. The setters never
 * raise PropertyChanged themselves. The model's Changed event reaches OnGradingDefinitionChanged,
 * which raises the matching PropertyChanged notifications and then passes the change on through
 * ItemChanged. The constructor subscribes to Changed and Cleanup unsubscribes, so Cleanup must run
 * before the instance is dropped.
 */
using System;
using Lanvemex.Components.Data;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// Represents the view model of a grading definition.
    /// </summary>
    public class GradingDefinitionViewModel : BindingBase, IGradingDefinitionViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GradingDefinitionViewModel"/> class.
        /// </summary>
        /// <param name="parentViewModel">The parent view model.</param>
        /// <param name="gradingDefinition">The grading definition.</param>
        public GradingDefinitionViewModel(GradingDataViewModel parentViewModel, Lanvemex.Components.Data.PatternData.Grading.IGradingDefinition gradingDefinition)
        {
            // The parent is stored without any check and is not used elsewhere in this class.
            ParentViewModel = parentViewModel;
            // gradingDefinition must not be null, because the next line dereferences it at once
            // and would throw a NullReferenceException.
            GradingDefinition = gradingDefinition;

            // The model holds a delegate to this instance until Cleanup removes it, so the view
            // model stays reachable for as long as the model lives.
            GradingDefinition.Changed += OnGradingDefinitionChanged;
        }

        /// <summary>
        /// Gets or sets the ArticleDescription.
        /// </summary>
        public string ArticleDescription
        {
            // No value is cached here, so a binding always sees the model's current text, even
            // straight after another view model changed it.
            get
            {
                return GradingDefinition.ArticleDescription;
            }

            set
            {
                // Comparing against the getter skips a pointless transaction; for example, setting
                // ArticleDescription to the text it already holds does nothing, and string !=
                // compares the characters, not the references.
                if (ArticleDescription != value)
                {
                    // The lambda only writes the model; the binding update comes back later
                    // through the model's Changed event and OnGradingDefinitionChanged.
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.ArticleDescription = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Comment.
        /// </summary>
        public string Comment
        {
            get
            {
                return GradingDefinition.Comment;
            }

            set
            {
                // Same guard as the other string setters; null and an empty string count as
                // different values, so switching between them still opens a transaction.
                if (Comment != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.Comment = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Customer.
        /// </summary>
        public string Customer
        {
            get
            {
                return GradingDefinition.Customer;
            }

            set
            {
                if (Customer != value)
                {
                    // If the model rejects or alters the value, the UI shows whatever the model
                    // reports through Changed, not the value passed in here.
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.Customer = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the CustomerNumber.
        /// </summary>
        public string CustomerNumber
        {
            get
            {
                return GradingDefinition.CustomerNumber;
            }

            set
            {
                if (CustomerNumber != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.CustomerNumber = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the DeliverDate.
        /// </summary>
        public DateTime DeliverDate
        {
            get
            {
                return GradingDefinition.DeliverDate;
            }

            set
            {
                // DateTime inequality compares only the ticks, so two values with the same instant
                // but a different Kind are treated as equal and no transaction runs.
                if (DeliverDate != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.DeliverDate = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the GaugeId.
        /// </summary>
        public int GaugeId
        {
            get
            {
                return GradingDefinition.GaugeId;
            }

            set
            {
                // Plain integer comparison; for example, setting GaugeId from 12 to 12 is skipped,
                // while 12 to 14 writes 14 to the model.
                if (GaugeId != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.GaugeId = value);
                }
            }
        }

        /// <summary>
        /// Gets the grading definition.
        /// </summary>
        public IGradingDefinition GradingDefinition { get; }

        /// <summary>
        /// Gets or sets the Image1.
        /// </summary>
        public System.Drawing.Bitmap Image1
        {
            get
            {
                return GradingDefinition.Image1;
            }

            set
            {
                // The static Equals accepts null on either side, and since Bitmap does not
                // override Equals this is a reference comparison. A new Bitmap with identical
                // pixels therefore still counts as a change and is written to the model.
                if (!Equals(Image1, value))
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.Image1 = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Image2.
        /// </summary>
        public System.Drawing.Bitmap Image2
        {
            get
            {
                return GradingDefinition.Image2;
            }

            set
            {
                // Works the same way as Image1; a null assignment over an existing image counts as
                // a change.
                if (!Equals(Image2, value))
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.Image2 = value);
                }
            }
        }

        /// <summary>
        /// Gets the ImageSource1.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapSource ImageSource1
        {
            // Read-only and derived by the model; it is refreshed together with Image1 when the
            // model reports Image1AsData.
            get
            {
                return GradingDefinition.ImageSource1;
            }
        }

        /// <summary>
        /// Gets the ImageSource2.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapSource ImageSource2
        {
            // Paired with Image2 and refreshed with it when Image2AsData arrives.
            get
            {
                return GradingDefinition.ImageSource2;
            }
        }

        /// <summary>
        /// Gets or sets the KnittingTechnology.
        /// </summary>
        public Lanvemex.Components.Data.PatternData.KnittingTechnology KnittingTechnology
        {
            get
            {
                return GradingDefinition.KnittingTechnology;
            }

            set
            {
                // Enum comparison by underlying value, so only a different member triggers the
                // transaction.
                if (KnittingTechnology != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.KnittingTechnology = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the LinkingGauge.
        /// </summary>
        public string LinkingGauge
        {
            get
            {
                return GradingDefinition.LinkingGauge;
            }

            set
            {
                // Treated as free text like the other string fields, with no parsing or validation
                // of the gauge value here.
                if (LinkingGauge != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.LinkingGauge = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the LinkingMaterial.
        /// </summary>
        public string LinkingMaterial
        {
            get
            {
                return GradingDefinition.LinkingMaterial;
            }

            set
            {
                if (LinkingMaterial != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.LinkingMaterial = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Retailer.
        /// </summary>
        public string Retailer
        {
            get
            {
                return GradingDefinition.Retailer;
            }

            set
            {
                if (Retailer != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.Retailer = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Season.
        /// </summary>
        public string Season
        {
            get
            {
                return GradingDefinition.Season;
            }

            set
            {
                // Each setter uses the same transaction id, so the transaction manager cannot tell
                // from the id which field was edited.
                if (Season != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.Season = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the StyleNumber.
        /// </summary>
        public string StyleNumber
        {
            get
            {
                return GradingDefinition.StyleNumber;
            }

            set
            {
                if (StyleNumber != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.StyleNumber = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Technician.
        /// </summary>
        public string Technician
        {
            get
            {
                return GradingDefinition.Technician;
            }

            set
            {
                if (Technician != value)
                {
                    TransactionManagerHelper.UseTransaction(
                        TransactionId.SetViewModelContent,
                        () => GradingDefinition.Technician = value);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="GradingDataViewModel"/> to which this instance belongs to.
        /// </summary>
        internal GradingDataViewModel ParentViewModel { get; }
        /// <summary>
        /// Calls cleanup for the current instance.
        /// </summary>
        public void Cleanup()
        {
            // After this call, model changes no longer raise PropertyChanged or ItemChanged on
            // this instance. Getters and setters still work, because they go straight to the
            // model.
            GradingDefinition.Changed -= OnGradingDefinitionChanged;
        }

        /// <summary>
        /// Occurs when something get changed in <see cref="ParentViewModel"/> or in class members.
        /// </summary>
        private readonly Infrastructure.UiWeakEvent itemChangedUiWeakEvent = new Infrastructure.UiWeakEvent();

        /// <summary>
        /// Occurs when something get changed in <see cref="ParentViewModel" /> or in class members.
        /// </summary>
        public event EventHandler<EventArgs<GradingDefinitionProperties>> ItemChanged
        {
            add
            {
                // Handlers go into the UiWeakEvent object rather than a delegate field, and they
                // are invoked only through its FireEvent call at the end of
                // OnGradingDefinitionChanged.
                itemChangedUiWeakEvent.Add(value);
            }

            remove
            {
                // Removal is delegated to the same UiWeakEvent object that Add stored the handler
                // in.
                itemChangedUiWeakEvent.Remove(value);
            }
        }

        /// <summary>
        /// Called after a language change has occurred. Can be used to refresh e.g. localized properties.
        /// </summary>
        public void OnLanguageChanged()
        {
            // Translation is not declared in this class, so this relies on the base class exposing
            // it; none of the grading values are refreshed on a language change.
            OnPropertyChanged(() => Translation);
        }

        /// <summary>
        /// Called when GradingDefinition changed.
        /// </summary>
        /// <param name="sender">The sender instance..</param>
        /// <param name="e">Event argument with argument.</param>
        private void OnGradingDefinitionChanged(object sender, EventArgs<GradingDefinitionProperties> e)
        {
            // Each case raises PropertyChanged for the property of the same name.
            // Values without a case raise no PropertyChanged but are still forwarded below.
            switch (e.Argument)
            {
                // For example, when the model raises Changed with DeliverDate, bindings get
                // PropertyChanged for DeliverDate, and then ItemChanged carries the same argument.
                case GradingDefinitionProperties.DeliverDate:
                    OnPropertyChanged(() => DeliverDate);
                    break;

                case GradingDefinitionProperties.KnittingTechnology:
                    OnPropertyChanged(() => KnittingTechnology);
                    break;

                // The model's GaugeId change maps only to GaugeId; nothing derived from the gauge
                // is refreshed here.
                case GradingDefinitionProperties.GaugeId:
                    OnPropertyChanged(() => GaugeId);
                    break;

                case GradingDefinitionProperties.Season:
                    OnPropertyChanged(() => Season);
                    break;

                case GradingDefinitionProperties.StyleNumber:
                    OnPropertyChanged(() => StyleNumber);
                    break;

                case GradingDefinitionProperties.CustomerNumber:
                    OnPropertyChanged(() => CustomerNumber);
                    break;

                case GradingDefinitionProperties.Customer:
                    OnPropertyChanged(() => Customer);
                    break;

                case GradingDefinitionProperties.ArticleDescription:
                    OnPropertyChanged(() => ArticleDescription);
                    break;

                case GradingDefinitionProperties.Retailer:
                    OnPropertyChanged(() => Retailer);
                    break;

                case GradingDefinitionProperties.Technician:
                    OnPropertyChanged(() => Technician);
                    break;

                case GradingDefinitionProperties.LinkingGauge:
                    OnPropertyChanged(() => LinkingGauge);
                    break;

                case GradingDefinitionProperties.LinkingMaterial:
                    OnPropertyChanged(() => LinkingMaterial);
                    break;

                case GradingDefinitionProperties.Comment:
                    OnPropertyChanged(() => Comment);
                    break;

                // The data change of one image affects two bindable members, the Bitmap and the
                // BitmapSource built from it, so both are announced.
                case GradingDefinitionProperties.Image1AsData:
                    OnPropertyChanged(() => Image1);
                    OnPropertyChanged(() => ImageSource1);
                    break;

                // The second image follows the same two-notification rule as the first.
                case GradingDefinitionProperties.Image2AsData:
                    OnPropertyChanged(() => Image2);
                    OnPropertyChanged(() => ImageSource2);
                    break;
            }

            // The original event arguments are reused, but the sender becomes this view model
            // instead of the model. The event fires only after the PropertyChanged calls above, so
            // ItemChanged listeners already see refreshed bindings.
            itemChangedUiWeakEvent.FireEvent(this, e);
        }
    }
}
