/*
 * Offers a fixed set of gore templates, chosen by whether a neck is involved, and keeps a gore
 * knitting options control in step with the chosen template. The constructor sets HasNeck before
 * building the items because the template set depends on it. It then selects the first item, which
 * also pushes that template into the options control. OK is enabled only while an item is
 * selected, and a double click on a template runs the same OK command.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Gore diaog view model
    /// </summary>
    [HelpTopicAttribute(HelpTopicId.Dialog_GoreTemplatesSelection)]
    public class GoreTemplatesSelectionDialogViewModel : DialogViewModelBase
    {
        private bool hasNeck;
        private GoreTemplateItem selectedItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="GoreTemplatesSelectionDialogViewModel"/> class.
        /// </summary>
        /// <param name="isTelrozo"></param>
        /// <param name="singleShape"></param>
        /// <param name="shapeLine"></param>
        /// <param name="withNeck"></param>
        public GoreTemplatesSelectionDialogViewModel(bool isTelrozo, ISingleShapeViewModel singleShape, ITableItemShapeLineViewModel shapeLine, bool withNeck)
        {
            // This must come before InitItems, which reads HasNeck to pick the template set.
            HasNeck = withNeck;
            GoreKnittingOptionsControl = DependencyInjectionFactory.GetInstance<IGoreKnittingOptionsControl>();
            GoreKnittingOptionsControl.Init(isTelrozo, singleShape, shapeLine, true);
            InitItems();
            // Items holds two or four templates, so First() has an element to return. Assigning
            // through the property also applies that template to the options control.
            SelectedItem = Items.First();
        }

        /// <summary>
        /// Called when [template double click].
        /// </summary>
        public void OnTemplateDoubleClick()
        {
            // This runs the dialog's own OK command rather than calling OnOk directly.
            OkCommand.Execute();
        }

        public IGoreKnittingOptionsControl GoreKnittingOptionsControl { get; }

        public bool HasNeck
        {
            get { return hasNeck; }
            set
            {
                if (hasNeck != value)
                {
                    hasNeck = value;
                    OnAutoPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the Items.
        /// </summary>
        public GoreTemplateItem[] Items { get; private set; }

        /// <summary>
        /// The width follows HasNeck: 150 with a neck (two templates), otherwise 300 (four
        /// templates).
        /// </summary>
        public int MaxWidthOfSelectionPanel => HasNeck ? 150 : 300;

        public GoreTemplateItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                // There is no equality check, so every assignment, even of the same item,
                // reapplies the template and raises the change. A null value is passed on too, and
                // it disables OK through OnOkCommandCanExecute.
                selectedItem = value;
                GoreKnittingOptionsControl.UpdateFromTemplate(selectedItem);
                OnAutoPropertyChanged();
            }
        }

        /// <inheritdoc />
        protected override bool OnOk()
        {
            // Nothing is committed here; the selection stays available through SelectedItem after
            // the dialog closes.
            return true;
        }

        /// <inheritdoc />
        protected override bool OnOkCommandCanExecute(object obj)
        {
            return SelectedItem != null;
        }

        /// <summary>
        /// Inits the Item Collection.
        /// </summary>
        private void InitItems()
        {
            var itemList = new List<GoreTemplateItem>();
            // With a neck there are two templates, both with one row in the gore on each side. The
            // bind-off variant uses one additional row per side instead of two.
            if (HasNeck)
            {
                itemList.Add(new GoreTemplateItem()
                {
                    ToolTip = TranslationManager.Translation["GoreTemplatesSelectionDialog_Tooltip_GoreNecklineEvenNoBindoff"].ToString(),
                    ImageVectorKey = "GoreNecklineEvenNoBind_off_128",
                    NumberOfRowsAdditionalLeft = 2,
                    NumberOfRowsAdditionalRight = 2,
                    NumberOfRowsInGoreLeft = 1,
                    NumberOfRowsInGoreRight = 1
                });
                itemList.Add(new GoreTemplateItem()
                {
                    ToolTip = TranslationManager.Translation["GoreTemplatesSelectionDialog_Tooltip_GoreNecklineEvenBindoff"].ToString(),
                    ImageVectorKey = "GoreNecklineEvenBind_off_128",
                    NumberOfRowsAdditionalLeft = 1,
                    NumberOfRowsAdditionalRight = 1,
                    NumberOfRowsInGoreLeft = 1,
                    NumberOfRowsInGoreRight = 1,
                    IsBindOff = true
                });
            }
            else
            {
                // Without a neck there are four templates. The even and odd layouts swap which
                // side gets two rows in the gore (left 2/right 1 versus left 1/right 2). Each
                // bind-off variant drops the additional row on the side with two gore rows: even
                // bind-off has 0 left and 1 right, odd bind-off has 1 left and 0 right.
                itemList.Add(new GoreTemplateItem()
                {
                    ToolTip = TranslationManager.Translation["GoreTemplatesSelectionDialog_Tooltip_GoreEvenNoBindoff"].ToString(),
                    ImageVectorKey = "GoreEvenNoBind_off_128",
                    NumberOfRowsAdditionalLeft = 1,
                    NumberOfRowsAdditionalRight = 1,
                    NumberOfRowsInGoreLeft = 2,
                    NumberOfRowsInGoreRight = 1
                });
                itemList.Add(new GoreTemplateItem()
                {
                    ToolTip = TranslationManager.Translation["GoreTemplatesSelectionDialog_Tooltip_GoreOddNoBindoff"].ToString(),
                    ImageVectorKey = "GoreOddNoBind_off_128",
                    NumberOfRowsAdditionalLeft = 1,
                    NumberOfRowsAdditionalRight = 1,
                    NumberOfRowsInGoreLeft = 1,
                    NumberOfRowsInGoreRight = 2
                });
                itemList.Add(new GoreTemplateItem()
                {
                    ToolTip = TranslationManager.Translation["GoreTemplatesSelectionDialog_Tooltip_GoreEvenBindoff"].ToString(),
                    ImageVectorKey = "GoreEvenBind_off_128",
                    NumberOfRowsAdditionalLeft = 0,
                    NumberOfRowsAdditionalRight = 1,
                    NumberOfRowsInGoreLeft = 2,
                    NumberOfRowsInGoreRight = 1,
                    IsBindOff = true
                });
                itemList.Add(new GoreTemplateItem
                {
                    ToolTip = TranslationManager.Translation["GoreTemplatesSelectionDialog_Tooltip_GoreOddBindoff"].ToString(),
                    ImageVectorKey = "GoreOddBind_off_128",
                    NumberOfRowsAdditionalLeft = 1,
                    NumberOfRowsAdditionalRight = 0,
                    NumberOfRowsInGoreLeft = 1,
                    NumberOfRowsInGoreRight = 2,
                    IsBindOff = true
                });
            }
            // Items has a private setter with no notification of its own, so the change is raised
            // explicitly.
            Items = itemList.ToArray();
            OnPropertyChanged(() => Items);
        }
    }
}
