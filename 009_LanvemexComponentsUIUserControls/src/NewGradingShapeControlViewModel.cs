/*
 * Builds the list of selectable grading shape types from an embedded XML template, with each
 * type's thumbnails, template load order and option controls. It then either creates a new grading
 * shape from the chosen type or swaps the template of an existing shape. The constructor fills
 * ShapeTypes through LoadVisualTemplate and restores the last selection, taken from the
 * interprocess settings or, in adjust mode, from the shape's own grading configuration. ApplyData
 * reads the controls of the selected type back out, loads the matching template through the
 * template manager, and writes stitch densities, start data and grading defaults into the shape.
 * Every stitch length created along the way is kept in one list so that option and language
 * changes reach it. The options subscription made by the constructor is dropped again in Cleanup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// View model for new grading shape
    /// </summary>
    public class NewGradingShapeControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Grading options shared with every stitch length created below, and the source of four
        /// values that ApplyData copies into a new shape. In adjust mode it is the edited shape's
        /// own grading properties. Otherwise it comes from the dependency injection container and
        /// is filled from the stored options string when one exists.
        /// </summary>
        private IGradingPropertiesData gradingPropertiesData;

        private TelrozoTemplateShapeType selectedShapeType;

        /// <summary>
        /// Stitch lengths of every created pattern, body, sleeve and collar control across all
        /// shape types, not only the selected one. Option and language changes are passed on to
        /// each entry of this list.
        /// </summary>
        private readonly IList<TelrozoStitchLength> stitchLengths = new List<TelrozoStitchLength>();

        private ObservableCollection<TelrozoTemplateShapeType> shapeTypes = new ObservableCollection<TelrozoTemplateShapeType>();

        /// <summary>
        /// Initializes a new instance of the <see cref="NewGradingShapeControlViewModel"/> class.
        /// </summary>
        /// <param name="shapeData">The shape data.</param>
        /// <param name="useAsAdjustShapeType">If true reusing this dialog to change the shape data type</param>
        public NewGradingShapeControlViewModel(IShapeData shapeData, bool useAsAdjustShapeType)
        {
            // In the designer nothing is loaded or subscribed, so ShapeData stays null and
            // ShapeTypes stays empty.
            if (IsDesignMode)
            {
                return;
            }

            // Both properties must be set before LoadVisualTemplate runs, because it reads them to
            // decide which controls to build and which type and values to restore.
            ShapeData = shapeData;
            UseAsAdjustShapeType = useAsAdjustShapeType;
            LoadVisualTemplate();

            var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            // Each change to the stored grading options is pushed to the stitch lengths. Cleanup
            // removes this handler again.
            interProcessData[IPKeyVersionDependent.TelrozoOptionsGradingPropertiesData] += OnTelrozoOptionsGradingPropertiesDataChanged;
        }

        /// <summary>
        /// Gets or sets the type of the selected shape.
        /// </summary>
        /// <value>
        /// The type of the selected shape.
        /// </value>
        public TelrozoTemplateShapeType SelectedShapeType
        {
            get
            {
                return this.selectedShapeType;
            }

            set
            {
                // There is no equality check, so assigning the same type again still raises the
                // change notification.
                this.selectedShapeType = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the shape data.
        /// </summary>
        /// <value>
        /// The shape data.
        /// </value>
        public IShapeData ShapeData { get; }

        /// <summary>
        /// Gets or sets the shape types.
        /// </summary>
        /// <value>
        /// The shape types.
        /// </value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "WPF")]
        public ObservableCollection<TelrozoTemplateShapeType> ShapeTypes
        {
            get
            {
                return this.shapeTypes;
            }

            set
            {
                this.shapeTypes = value;
                this.OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether [use as adjust shape type].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use as adjust shape type]; otherwise, <c>false</c>.
        /// </value>
        public bool UseAsAdjustShapeType { get; }

        /// <summary>
        /// Applies the data.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the data could be applied; otherwise, <c>false</c>.
        /// </returns>
        public bool ApplyData()
        {
            // Nothing is changed when no type is selected, or when the view model was built in
            // design mode and has no shape.
            if ((this.SelectedShapeType == null) || (this.ShapeData == null))
            {
                return false;
            }

            // Maps the template item Guid of each combo box and check box to the Guid of its
            // chosen value. A second control with the same template item Guid makes Add throw.
            // This map selects the template variant and, in adjust mode, is compared with the
            // shape's stored values.
            var controlTypeValues = new Dictionary<Guid, Guid>();

            // Only one control of each special kind is kept; if a type listed two, the later one
            // in ControlTypes would win.
            TelrozoControlTypePattern controlTypePattern = null;
            TelrozoControlTypeStartBody controlTypeStartBody = null;
            TelrozoControlTypeStartSleeve controlTypeStartSleeve = null;
            TelrozoControlTypeStartCollar controlTypeStartCollar = null;

            // Every control writes its state into this element. Its SelectedId attribute is what
            // LoadVisualTemplate parses to reselect the type the next time the dialog opens.
            var saveElement = new XElement(IPKeyVersionIndependent.NewGradingShapeSettings.ToString());
            saveElement.SetAttributeValue("SelectedId", this.SelectedShapeType.Guid);
            foreach (var shapeTypeControl in this.SelectedShapeType.ControlTypes)
            {
                shapeTypeControl.Save(saveElement);

                if (shapeTypeControl is TelrozoControlTypeComboBox)
                {
                    var controlTypeComboBox = shapeTypeControl as TelrozoControlTypeComboBox;
                    controlTypeValues.Add(shapeTypeControl.TelrozoTemplateItem.Guid, controlTypeComboBox.SelectedItem.Guid);
                }
                else if (shapeTypeControl is TelrozoControlTypeCheckBox)
                {
                    var controlTypeCheckBox = shapeTypeControl as TelrozoControlTypeCheckBox;
                    // A check box contributes the Guid of its True or its False template item, so
                    // it feeds the template like a two-item combo box.
                    controlTypeValues.Add(shapeTypeControl.TelrozoTemplateItem.Guid, controlTypeCheckBox.IsChecked
                        ? controlTypeCheckBox.ItemValueTrue.Guid
                        : controlTypeCheckBox.ItemValueFalse.Guid);
                }
                else if (shapeTypeControl is TelrozoControlTypePattern)
                {
                    controlTypePattern = shapeTypeControl as TelrozoControlTypePattern;
                }
                else if (shapeTypeControl is TelrozoControlTypeStartBody)
                {
                    controlTypeStartBody = shapeTypeControl as TelrozoControlTypeStartBody;
                }
                else if (shapeTypeControl is TelrozoControlTypeStartSleeve)
                {
                    controlTypeStartSleeve = shapeTypeControl as TelrozoControlTypeStartSleeve;
                }
                else if (shapeTypeControl is TelrozoControlTypeStartCollar)
                {
                    controlTypeStartCollar = shapeTypeControl as TelrozoControlTypeStartCollar;
                }
            }

            var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            // Only creating a new shape remembers the settings. They are stored before the
            // template loads, so they persist even if loading fails below.
            if (!this.UseAsAdjustShapeType)
            {
                interProcessData.SetNewGradingShapeSettings(saveElement.ToString());
            }

            var templateManager = DependencyInjectionFactory.GetInstance<ITemplateManager>();

            if (this.UseAsAdjustShapeType)
            {
                // Decides between a full template update and one that passes only the option
                // values that changed.
                bool adjustTemplateAttachments = false;
                var templateElementValues = new Dictionary<Guid, Guid>();

                // With the same shape type, each new option value is compared with the stored one.
                // Example: stored {A:x, B:y} and chosen {A:x, B:z} give templateElementValues
                // {B:z} and a partial update. Chosen {A:x, B:y} leaves it empty and triggers the
                // full update. A key C that isn't stored at all sets changes and also forces the
                // full update.
                if (this.SelectedShapeType.Guid == this.ShapeData.Grading.GradingConfiguration.ShapeId)
                {
                    bool changes = false;
                    foreach (var variationKey in controlTypeValues.Keys)
                    {
                        var oldTemplateElementKeyValuePairs = this.ShapeData.Grading.GradingConfiguration.ShapeTypeControlValues.ToList();

                        if (oldTemplateElementKeyValuePairs.Any(itm => itm.Key == variationKey))
                        {
                            if (controlTypeValues[variationKey] != oldTemplateElementKeyValuePairs.First(itm => itm.Key == variationKey).Value)
                            {
                                templateElementValues.Add(variationKey, controlTypeValues[variationKey]);
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            changes = true;
                            break;
                        }
                    }

                    if (!templateElementValues.Any() || changes)
                    {
                        adjustTemplateAttachments = true;
                    }
                }
                else
                {
                    // A different shape type always replaces the template attachments in full.
                    adjustTemplateAttachments = true;
                }

                // The selected template is loaded into a separate, freshly created shape, and
                // ShapeData stays untouched until the update inside the transaction.
                var templateShapeData = DependencyInjectionFactory.GetInstance<IShapeData>();

                // Load a template with default values
                templateShapeData.CreateShape();
                // SortOrder holds the Guids read from the TemplateLoadOrderId elements, in
                // document order.
                if (!templateManager.LoadTelrozoTemplate(
                    templateShapeData,
                    FabricType.Plain,
                    this.SelectedShapeType.Guid,
                    controlTypeValues,
                    this.SelectedShapeType.SortOrder.ToArray()))
                {
                    // When the template can't be loaded, the edited shape is left as it was, the
                    // error is shown and false is returned.
                    LanvemexMessageBox.Show(
                        TranslationManager.Translation["NewGradingShapeDialog_CannotLoadTemplate"].ToString(),
                        TranslationManager.Translation["Error"].ToString(),
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                    return false;
                }

                // Reset the template to default data 
                Cursor oldCursor = Mouse.OverrideCursor;
                // The wait cursor covers the template update below, and the previous cursor is put
                // back before true is returned.
                Mouse.OverrideCursor = Cursors.Wait;

                // The current selection is cleared before the shape's templates are replaced.
                DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.PublishClearSelection();

                if (adjustTemplateAttachments)
                {
                    // The old and the temporary shape are wrapped in view models from the factory
                    // for the update. Afterwards the view model of the temporary template shape is
                    // removed from the factory again.
                    using (var tru = new TransactionUnit(TransactionId.ChangedShapeProperties, true))
                    {
                        var oldShapeData = ViewModel.Factory.GetShapeDataViewModel(this.ShapeData);
                        var newShapeData = ViewModel.Factory.GetShapeDataViewModel(templateShapeData);

                        DependencyInjectionFactory.GetInstance<IShaping>().UpdateTelrozoTemplates(
                            oldShapeData,
                            newShapeData);

                        ViewModel.Factory.RemoveViewModel(newShapeData);
                    }
                }
                else
                {
                    using (var tru = new TransactionUnit(TransactionId.ChangedShapeProperties, true))
                    {
                        var oldShapeData = ViewModel.Factory.GetShapeDataViewModel(this.ShapeData);
                        var newShapeData = ViewModel.Factory.GetShapeDataViewModel(templateShapeData);

                        // This overload additionally receives only the changed option values and
                        // the template load order.
                        DependencyInjectionFactory.GetInstance<IShaping>().UpdateTelrozoTemplates(
                            oldShapeData,
                            newShapeData,
                            templateElementValues,
                            this.SelectedShapeType.SortOrder);

                        ViewModel.Factory.RemoveViewModel(newShapeData);
                    }
                }

                Mouse.OverrideCursor = oldCursor;

                return true;
            }

            // For a new shape, the template is loaded straight into ShapeData.
            if (!templateManager.LoadTelrozoTemplate(
                    this.ShapeData,
                    FabricType.Plain,
                    this.SelectedShapeType.Guid,
                    controlTypeValues,
                    this.SelectedShapeType.SortOrder.ToArray()))
            {
                LanvemexMessageBox.Show(
                    TranslationManager.Translation["NewGradingShapeDialog_CannotLoadTemplate"].ToString(),
                    TranslationManager.Translation["Error"].ToString(),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return false;
            }

            // Four options are copied from the shared grading properties into the new shape's own
            // grading properties.
            this.ShapeData.Grading.GradingProperties.StitchDensityTo = this.gradingPropertiesData.StitchDensityTo;
            this.ShapeData.Grading.GradingProperties.UserInputUnit = this.gradingPropertiesData.UserInputUnit;
            this.ShapeData.Grading.GradingProperties.IsHandKnittingMethod = this.gradingPropertiesData.IsHandKnittingMethod;
            this.ShapeData.Grading.GradingProperties.SteppingLogic = this.gradingPropertiesData.SteppingLogic;

            // Pattern, body, sleeve and collar controls exist only when a new shape is created,
            // since LoadVisualTemplate skips them in adjust mode.
            if (controlTypePattern != null)
            {
                // A fill element is set only when the filling combo box has a key or id; otherwise
                // the template's value remains.
                if (controlTypePattern.KnittingElementComboBoxControllerFilling.KeyOrId != null)
                {
                    this.ShapeData.Grading.GradingConfiguration.FillElement =
                        controlTypePattern.KnittingElementComboBoxControllerFilling.KeyOrId.Value;
                }

                // The table key matches the ItemKey "1" given to the pattern stitch length in
                // CreateTelrozoControlTypePattern. Body, sleeve and collar use keys 2, 3, 5 and 4 in
                // the same way. The row is added where no stitch density template gave the shape one.
                ITableItemRefStitchDensity maxStitchDensityItem =
                    this.ShapeData.Grading.TableStitchDensity.ContainsKey(new Key16(1)) ?
                    this.ShapeData.Grading.TableStitchDensity[new Key16(1)] :
                    this.ShapeData.Grading.TableStitchDensity.CreateItem(new Key16(1));

                // Needles take the width and Rows the height of the pattern control's stitch
                // length.
                maxStitchDensityItem.Needles = controlTypePattern.TelrozoStitchLength.StitchDensityWidth;
                maxStitchDensityItem.Rows = controlTypePattern.TelrozoStitchLength.StitchDensityHeight;

                // The template's fabric pieces are knitted in the pattern stitch density.
                foreach (ITableItemRefFabricPiece fabricPiece in this.ShapeData.Grading.TableFabricPiece)
                {
                    fabricPiece.StitchDensityPatternKey = maxStitchDensityItem.Key;
                }
            }

            // The body row under key 2 is fetched with the indexer, without the ContainsKey check
            // or CreateItem used for key 1.
            if (controlTypeStartBody != null)
            {
                ITableItemRefStitchDensity stitchDensityItem =
                    this.ShapeData.Grading.TableStitchDensity[new Key16(2)];

                stitchDensityItem.Needles = controlTypeStartBody.TelrozoStitchLength.StitchDensityWidth;
                stitchDensityItem.Rows = controlTypeStartBody.TelrozoStitchLength.StitchDensityHeight;

                // The start element and the row range marks are copied only when the start is in
                // use. UseDoubling is only ever switched on here, so a false value leaves whatever
                // the template set.
                if (controlTypeStartBody.StartConfigControl.DirectValues.UseStart)
                {
                    this.ShapeData.Grading.GradingConfiguration.StartDataBodyRef.StartElementKeyOrId =
                        controlTypeStartBody.StartConfigControl.StartDataRef.StartElementKeyOrId;

                    if (controlTypeStartBody.StartConfigControl.StartDataRef.UseDoubling)
                    {
                        this.ShapeData.Grading.GradingConfiguration.StartDataBodyRef.UseDoubling = true;
                    }

                    // Only row range mark entries that have items contribute, each with its
                    // selected mark, in list order.
                    var rowRangeMarkKeys = controlTypeStartBody.StartConfigControl.DirectValues.RowRangeMarks.Where(itm => itm.HasItems).Select(
                        item => item.SelectedRowRangeMark).ToArray();

                    this.ShapeData.Grading.GradingConfiguration.StartDataBodyRef.StartRowRangeMarkKeys = rowRangeMarkKeys;
                }

                // The doubling and inverse doubling elements are copied whether or not the start
                // is used.
                this.ShapeData.Grading.GradingConfiguration.StartDataBodyRef.DoublingElementKeyOrId =
                    controlTypeStartBody.StartConfigControl.StartDataRef.DoublingElementKeyOrId;
                this.ShapeData.Grading.GradingConfiguration.StartDataBodyRef.InverseDoublingElementKeyOrId =
                    controlTypeStartBody.StartConfigControl.StartDataRef.InverseDoublingElementKeyOrId;
            }

            // Same steps as for the body, using the sleeve row under key 3 and the sleeve start
            // data.
            if (controlTypeStartSleeve != null)
            {
                ITableItemRefStitchDensity stitchDensityItem =
                    this.ShapeData.Grading.TableStitchDensity[new Key16(3)];

                stitchDensityItem.Needles = controlTypeStartSleeve.TelrozoStitchLength.StitchDensityWidth;
                stitchDensityItem.Rows = controlTypeStartSleeve.TelrozoStitchLength.StitchDensityHeight;

                if (controlTypeStartSleeve.StartConfigControl.DirectValues.UseStart)
                {
                    this.ShapeData.Grading.GradingConfiguration.StartDataSleeveRef.StartElementKeyOrId =
                        controlTypeStartSleeve.StartConfigControl.StartDataRef.StartElementKeyOrId;

                    if (controlTypeStartSleeve.StartConfigControl.StartDataRef.UseDoubling)
                    {
                        this.ShapeData.Grading.GradingConfiguration.StartDataSleeveRef.UseDoubling = true;
                    }

                    var rowRangeMarkKeys = controlTypeStartSleeve.StartConfigControl.DirectValues.RowRangeMarks.Where(itm => itm.HasItems).Select(
                        item => item.SelectedRowRangeMark).ToArray();

                    this.ShapeData.Grading.GradingConfiguration.StartDataSleeveRef.StartRowRangeMarkKeys = rowRangeMarkKeys;
                }

                this.ShapeData.Grading.GradingConfiguration.StartDataSleeveRef.DoublingElementKeyOrId =
                    controlTypeStartSleeve.StartConfigControl.StartDataRef.DoublingElementKeyOrId;
                this.ShapeData.Grading.GradingConfiguration.StartDataSleeveRef.InverseDoublingElementKeyOrId =
                    controlTypeStartSleeve.StartConfigControl.StartDataRef.InverseDoublingElementKeyOrId;
            }

            // The collar fills two rows. Key 5 takes its rows from the collar start stitch length
            // and key 4 from the collar stitch length. Both take their needles from the overall
            // width rather than from either stitch length.
            if (controlTypeStartCollar != null)
            {
                ITableItemRefStitchDensity stitchDensityCollarItem =
                    this.ShapeData.Grading.TableStitchDensity[new Key16(5)];

                stitchDensityCollarItem.Needles = controlTypeStartCollar.TelrozoOverallStitchDensityWidth;
                stitchDensityCollarItem.Rows = controlTypeStartCollar.TelrozoStitchLength.StitchDensityHeight;


                ITableItemRefStitchDensity stitchDensityCollarBlendItem =
                    this.ShapeData.Grading.TableStitchDensity[new Key16(4)];

                stitchDensityCollarBlendItem.Needles = controlTypeStartCollar.TelrozoOverallStitchDensityWidth;
                stitchDensityCollarBlendItem.Rows = controlTypeStartCollar.TelrozoStitchLengthCollar.StitchDensityHeight;


                // Start handling matches body and sleeve, but writes to the start data that collar
                // and blend share.
                if (controlTypeStartCollar.StartConfigControl.DirectValues.UseStart)
                {
                    this.ShapeData.Grading.GradingConfiguration.StartDataCollarAndBlendRef.StartElementKeyOrId =
                        controlTypeStartCollar.StartConfigControl.StartDataRef.StartElementKeyOrId;

                    if (controlTypeStartCollar.StartConfigControl.StartDataRef.UseDoubling)
                    {
                        this.ShapeData.Grading.GradingConfiguration.StartDataCollarAndBlendRef.UseDoubling = true;
                    }

                    var rowRangeMarkKeys = controlTypeStartCollar.StartConfigControl.DirectValues.RowRangeMarks.Where(itm => itm.HasItems).Select(
                        item => item.SelectedRowRangeMark).ToArray();

                    this.ShapeData.Grading.GradingConfiguration.StartDataCollarAndBlendRef.StartRowRangeMarkKeys =
                        rowRangeMarkKeys;
                }

                this.ShapeData.Grading.GradingConfiguration.StartDataCollarAndBlendRef.DoublingElementKeyOrId =
                    controlTypeStartCollar.StartConfigControl.StartDataRef.DoublingElementKeyOrId;
                this.ShapeData.Grading.GradingConfiguration.StartDataCollarAndBlendRef
                    .InverseDoublingElementKeyOrId =
                    controlTypeStartCollar.StartConfigControl.StartDataRef.InverseDoublingElementKeyOrId;
            }

            // Defaults from the stored options are written before InitNewGradingShape, which then
            // receives the finished shape through its view model.
            this.LoadDefaultShapeGradingPropertiesFromMonitorService();

            IShaping shaping = DependencyInjectionFactory.GetInstance<IShaping>();
            IShapeDataViewModel shapeDataViewModel = ViewModel.Factory.GetShapeDataViewModel(this.ShapeData);
            shaping.InitNewGradingShape(shapeDataViewModel);
            // The name is Noname followed by the number from GetIncreasedNextShapeNumber; for
            // example, 3 gives Noname3.
            this.ShapeData.MetaData.Name = "Noname" +
                                           DependencyInjectionFactory.GetInstance<IInterProcessData>().GetIncreasedNextShapeNumber();
            // CreateGradientShape runs last, once the template, densities, start data and defaults
            // are in place.
            this.ShapeData.CreateGradientShape();

            return true;
        }

        /// <summary>
        /// Gets called when the View starts cleanup.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
            // Mirrors the subscription in the constructor, so the options handler no longer runs
            // for this view model. Each shape type then gets its own cleanup.
            interProcessData[IPKeyVersionDependent.TelrozoOptionsGradingPropertiesData] -= OnTelrozoOptionsGradingPropertiesDataChanged;

            foreach (var shapeType in this.ShapeTypes)
            {
                shapeType.Cleanup();
            }
        }

        /// <summary>
        /// Called when language changed.
        /// </summary>
        public override void OnLanguageChanged()
        {
            // Only the stitch lengths collected in stitchLengths are told about the new language
            // here.
            base.OnLanguageChanged();

            foreach (var stitchLength in this.stitchLengths)
            {
                stitchLength.OnLanguageChanged();
            }
        }

        /// <summary>
        /// Shows the help for the hyperlink.
        /// </summary>
        protected override void ShowHelpCommand_Execute()
        {
            var helpSystem = DependencyInjectionFactory.GetInstance<IHelpSystem>();
            // A missing help system counts as a contract failure and throws, rather than silently
            // showing nothing.
            if (helpSystem == null)
            {
                throw StandardExceptions.ContractFailure<IHelpSystem>();
            }

            // A new shape shows the topic from this class's HelpTopicAttribute, if it has one.
            // Adjust mode always shows FormExpGrading.
            if (this.UseAsAdjustShapeType == false)
            {
                HelpTopicAttribute helpTopic = this.GetHelpTopic();
                if (helpTopic != null)
                {
                    helpSystem.ShowTopic(helpTopic.TopicId);
                }
            }
            else
            {
                helpSystem.ShowTopic(HelpTopicId.FormExpGrading);
            }
        }

        /// <summary>
        /// Reads the Id attribute as a Guid. An Id of the form gid:{...} loses the gid:{ prefix and
        /// every closing brace before parsing, and a plain Guid string is parsed as it is. A
        /// missing Id attribute throws. A value that still isn't a Guid yields Guid.Empty, because
        /// TryParse leaves that value on failure and its result is ignored.
        /// </summary>
        private Guid GetGuid(XElement element)
        {
            string idValue = element.Attribute("Id").Value;

            // Start string is in the form of "gid:{86FE2DBB-3018-4238-837A-532C58C26A59}
            // Convert to Guid
            if (idValue.Contains("gid:{"))
            {
                idValue = idValue.Replace("gid:{", string.Empty);
                idValue = idValue.Replace("}", string.Empty);
            }

            Guid guid;
            Guid.TryParse(idValue, out guid);

            return guid;
        }

        /// <summary>
        /// The shared grading properties are reloaded from the stored options string only when the
        /// field already holds a value. The current field is then handed to every stitch length,
        /// and each one refreshes its hand knitting mode and its texts.
        /// </summary>
        private void OnTelrozoOptionsGradingPropertiesDataChanged(Enum interProcessDataKey)
        {
            if (this.gradingPropertiesData != null)
            {
                this.LoadGradingPropertiesData();
            }

            foreach (var stitchLength in this.stitchLengths)
            {
                stitchLength.GradingPropertiesData = this.gradingPropertiesData;
                stitchLength.UpdateHandKnittingMode();
                stitchLength.OnLanguageChanged();
            }
        }

        /// <summary>
        /// Uses its own fresh instance from the container, not the shared field. Nothing changes
        /// when no options string is stored or when Load reports failure. A malformed string makes
        /// XElement.Parse throw.
        /// </summary>
        private void LoadDefaultShapeGradingPropertiesFromMonitorService()
        {
            // gradingProperties defaults

            var gradingPropertiesData = DependencyInjectionFactory.GetInstance<IGradingPropertiesData>();
            string gradingPropertiesDataString = DependencyInjectionFactory.GetInstance<IInterProcessData>()
                .GetTelrozoOptionsGradingPropertiesData();

            if (string.IsNullOrEmpty(gradingPropertiesDataString))
            {
                return;
            }

            if (!gradingPropertiesData.Load(XElement.Parse(gradingPropertiesDataString)))
            {
                return;
            }

            // transfer values from monitoring to shape data    
            this.ShapeData.Grading.GradingProperties.DeviationMeasuringUnitMonitoring = gradingPropertiesData.DeviationMeasuringUnitMonitoring;
            this.ShapeData.Grading.GradingProperties.MaximumDeviationLength = gradingPropertiesData.MaximumDeviationLength;
            this.ShapeData.Grading.GradingProperties.MaximumDeviationWidth = gradingPropertiesData.MaximumDeviationWidth;
            
            // The shape line defaults for narrowing, multi-step narrowing, widening, fade-out, rib
            // type and binding off are copied one by one.
            this.ShapeData.Grading.GradingProperties.DefaultShapeLineValues.NarrowingFillingUnionKeyOrId = gradingPropertiesData
                .DefaultShapeLineValues.NarrowingFillingUnionKeyOrId;
            this.ShapeData.Grading.GradingProperties.DefaultShapeLineValues.NarrowingWidth = gradingPropertiesData
                .DefaultShapeLineValues.NarrowingWidth;
            this.ShapeData.Grading.GradingProperties.DefaultShapeLineValues.NarrowingShapeNarrowingLook = gradingPropertiesData
                .DefaultShapeLineValues.NarrowingShapeNarrowingLook;
            
            this.ShapeData.Grading.GradingProperties.DefaultShapeLineValues.MultiStepNarrowingFillingUnionKeyOrId = gradingPropertiesData
                .DefaultShapeLineValues.MultiStepNarrowingFillingUnionKeyOrId;
            
            this.ShapeData.Grading.GradingProperties.DefaultShapeLineValues.WideningFillingUnionKeyOrId = gradingPropertiesData.DefaultShapeLineValues
                .WideningFillingUnionKeyOrId;
            this.ShapeData.Grading.GradingProperties.DefaultShapeLineValues.WideningWidth = gradingPropertiesData.DefaultShapeLineValues
                .WideningWidth;
            
            this.ShapeData.Grading.GradingProperties.DefaultShapeLineValues.FadeOutFillingUnionKeyOrId = gradingPropertiesData
                .DefaultShapeLineValues.FadeOutFillingUnionKeyOrId;
            this.ShapeData.Grading.GradingProperties.DefaultShapeLineValues.FadeOutWidth = gradingPropertiesData
                .DefaultShapeLineValues.FadeOutWidth;
            this.ShapeData.Grading.GradingProperties.DefaultShapeLineValues.RibType = gradingPropertiesData.DefaultShapeLineValues
                .RibType;
            this.ShapeData.Grading.GradingProperties.DefaultShapeLineValues.BindingOffFromStepWidth = gradingPropertiesData
                .DefaultShapeLineValues.BindingOffFromStepWidth;
        }

        /// <summary>
        /// Replaces the field with a new instance whenever a stored options string exists, without
        /// checking what Load returns. With no string, the current field is kept.
        /// </summary>
        private void LoadGradingPropertiesData()
        {
            // gradingProperties defaults
            string gradingPropertiesDataString = DependencyInjectionFactory.GetInstance<IInterProcessData>()
                .GetTelrozoOptionsGradingPropertiesData();

            if (!string.IsNullOrEmpty(gradingPropertiesDataString))
            {
                this.gradingPropertiesData = DependencyInjectionFactory.GetInstance<IGradingPropertiesData>();
                this.gradingPropertiesData.Load(XElement.Parse(gradingPropertiesDataString));
            }
        }


        /// <summary>
        /// Fills ShapeTypes from the embedded NewGradingShapeTemplate.xml resource, then selects a
        /// type and restores the values of its controls.
        /// </summary>
        private void LoadVisualTemplate()
        {
            XDocument visualTemplate = XDocument.Load(
                Assembly.GetExecutingAssembly()
                        .GetManifestResourceStream(
                            @"Lanvemex.Components.UI.UserControls.ShapeGradingProperties.NewGradingShapeTemplate.xml"));

            // A document without a root element leaves ShapeTypes empty and nothing selected.
            if (visualTemplate.Root == null)
            {
                return;
            }

            var controlTypeValues = new Dictionary<Guid, XElement>();

            // These are the settings remembered by the last ApplyData for a new shape. A stored
            // element without a valid SelectedId makes Guid.Parse throw, and two control entries
            // with the same Guid make Add throw.
            string newGradingShapeSettings = DependencyInjectionFactory.GetInstance<IInterProcessData>()
                .GetNewGradingShapeSettings();
            var selectedId = Guid.Empty;

            if (!string.IsNullOrEmpty(newGradingShapeSettings))
            {
                XElement storedSettings = XElement.Parse(newGradingShapeSettings);
                selectedId = Guid.Parse(storedSettings.Attribute("SelectedId").Value);

                // Each saved control element is keyed by its text parsed as a Guid, to match the
                // template item Guid that is looked up at the end of this method.
                foreach (var element in storedSettings.Elements("TelrozoControlType"))
                {
                    controlTypeValues.Add(Guid.Parse(element.Value), element);
                }
            }

            // In adjust mode the stitch lengths work on the edited shape's own grading properties.
            if (this.UseAsAdjustShapeType)
            {
                this.gradingPropertiesData = this.ShapeData.Grading.GradingProperties;
            }

            // Otherwise a container instance is used, which LoadGradingPropertiesData replaces
            // with one filled from the stored options when they exist. This has to happen before
            // the loop, because each stitch length takes the field's value when it is created.
            if (this.gradingPropertiesData == null)
            {
                this.gradingPropertiesData = DependencyInjectionFactory.GetInstance<IGradingPropertiesData>();
                if (this.gradingPropertiesData != null)
                {
                    this.LoadGradingPropertiesData();
                }
            }

            // The root's children group the shape types, and each child of a group becomes one
            // shape type. A type is added even when it has no attributes, in which case its label
            // and Guid stay unset.
            foreach (XElement shapeType in visualTemplate.Root.Elements())
            {
                foreach (XElement shapeTypeItem in shapeType.Elements())
                {
                    var newShapeType = new TelrozoTemplateShapeType
                    {
                        SortOrder = new List<Guid>()
                    };

                    this.ShapeTypes.Add(newShapeType);

                    if (shapeTypeItem.HasAttributes)
                    {
                        newShapeType.Label = TranslationManager.GetTextByGID(shapeTypeItem.Attribute("Id").Value);
                        newShapeType.TranslationGid = shapeTypeItem.Attribute("Id").Value;
                        newShapeType.Guid = this.GetGuid(shapeTypeItem);
                    }

                    // Both thumbnails are rendered at 64 by 64 pixels, and the selected variant
                    // uses the key with _White appended. With several Thumbnail elements, the last
                    // one wins.
                    foreach (XElement thumbnail in shapeTypeItem.Elements("Thumbnail"))
                    {
                        newShapeType.ImageSource =
                            ImageLibrary.LoadVectorGraphic(thumbnail.Attribute("Key").Value, false).CreateBitmap(64, 64);
                        newShapeType.ImageSourceSelected =
                            ImageLibrary.LoadVectorGraphic(thumbnail.Attribute("Key").Value + "_White", false)
                                .CreateBitmap(64, 64);
                    }

                    // The Guid constructor throws on a malformed load order id.
                    foreach (XElement templateOrderId in shapeTypeItem.Elements("TemplateLoadOrderId"))
                    {
                        newShapeType.SortOrder.Add(new Guid(templateOrderId.Value));
                    }

                    foreach (XElement shapeTypeControlElement in shapeTypeItem.Elements("ShapeTypeControl"))
                    {
                        TelrozoControlTypeBase newShapeTypeControl = null;

                        // The ControlType attribute picks the factory method, and an unknown value
                        // leaves the control null so it is dropped. Pattern, StartBody,
                        // StartSleeve and Collar are skipped when adjusting, so adjust mode offers
                        // only check boxes and combo boxes.
                        switch (shapeTypeControlElement.Attribute("ControlType").Value)
                        {
                            case "CheckBox":
                                newShapeTypeControl = this.CreateTelrozoControlTypeCheckBox(shapeTypeControlElement);
                                break;
                            case "ComboBox":
                                newShapeTypeControl = this.CreateTelrozoControlTypeComboBox(shapeTypeControlElement);
                                break;
                            case "Pattern":
                                if (this.UseAsAdjustShapeType)
                                {
                                    break;
                                }

                                newShapeTypeControl = this.CreateTelrozoControlTypePattern(shapeTypeControlElement);
                                break;
                            case "StartBody":
                                if (this.UseAsAdjustShapeType)
                                {
                                    break;
                                }

                                newShapeTypeControl = this.CreateTelrozoControlTypeStartBody(shapeTypeControlElement);
                                break;
                            case "StartSleeve":
                                if (this.UseAsAdjustShapeType)
                                {
                                    break;
                                }

                                newShapeTypeControl = this.CreateTelrozoControlTypeStartSleeve(shapeTypeControlElement);
                                break;
                            case "Collar":
                                if (this.UseAsAdjustShapeType)
                                {
                                    break;
                                }

                                newShapeTypeControl = this.CreateTelrozoControlTypeStartCollar(shapeTypeControlElement);
                                break;
                        }

                        if (newShapeTypeControl != null)
                        {
                            newShapeType.ControlTypes.Add(newShapeTypeControl);
                        }
                    }
                }
            }

            // Adjust mode always reselects the shape's own type, overriding the remembered one.
            selectedId = this.UseAsAdjustShapeType ? this.ShapeData.Grading.GradingConfiguration.ShapeId : selectedId;

            // With no remembered settings (and not adjusting) the first type is selected, and no
            // control values are restored. The list must not be empty here.
            if (selectedId.Equals(Guid.Empty))
            {
                this.SelectedShapeType = this.ShapeTypes[0];
                return;
            }

            // An unknown remembered Guid falls back to the first type. With no types at all,
            // nothing is selected and no values are restored.
            if (this.shapeTypes.Any(c => c.Guid.Equals(selectedId)))
            {
                this.SelectedShapeType = this.ShapeTypes.First(s => s.Guid.Equals(selectedId));
            }
            else if (this.shapeTypes.Any())
            {
                this.SelectedShapeType = this.shapeTypes.First();
            }
            else
            {
                return;
            }

            // Because adjust mode builds only check boxes and combo boxes, the stored-settings
            // lookup further down is reached only when a new shape is created.
            foreach (TelrozoControlTypeBase controlType in this.SelectedShapeType.ControlTypes)
            {
                if (this.UseAsAdjustShapeType)
                {
                    if (controlType is TelrozoControlTypeComboBox || controlType is TelrozoControlTypeCheckBox)
                    {
                        var comboBox = controlType as TelrozoControlTypeComboBox;
                        if (comboBox != null)
                        {
                            // The shape's configuration must hold a value for this control's
                            // template item, and the combo box must contain an item with that
                            // value; otherwise First throws InvalidOperationException.
                            KeyValuePair<Guid, Guid> templateElementValue =
                                this.ShapeData.Grading.GradingConfiguration.ShapeTypeControlValues.First(
                                    itm => itm.Key == comboBox.TelrozoTemplateItem.Guid);

                            comboBox.SelectedItem = comboBox.Items.First(s => s.Guid.Equals(templateElementValue.Value));
                            continue;
                        }

                        var checkBox = (TelrozoControlTypeCheckBox)controlType;
                        KeyValuePair<Guid, Guid> templateElement =
                            this.ShapeData.Grading.GradingConfiguration.ShapeTypeControlValues.First(
                                itm => itm.Key == checkBox.TelrozoTemplateItem.Guid);

                        // The box is ticked only when the stored value equals the Guid of its True
                        // item; any other value leaves it unticked.
                        checkBox.IsChecked = checkBox.ItemValueTrue.Guid.Equals(templateElement.Value);
                        continue;
                    }
                }

                // Controls without a remembered entry keep the defaults they were created with.
                if (!controlTypeValues.ContainsKey(controlType.TelrozoTemplateItem.Guid))
                {
                    continue;
                }

                controlType.Load(controlTypeValues[controlType.TelrozoTemplateItem.Guid]);
            }
        }

        /// <summary>
        /// Builds the collar control with two stitch lengths under item keys 5 and 4, plus an
        /// overall width. Only heights are set on the stitch lengths. The nested initializers set
        /// properties on the stitch length objects the control already holds; they don't create new
        /// ones.
        /// </summary>
        private TelrozoControlTypeBase CreateTelrozoControlTypeStartCollar(XElement shapeTypeControlElement)
        {
            var newStartCollarItem = new TelrozoControlTypeStartCollar
            {
                TelrozoStitchLength =
                {
                    StitchDensityHeight = 41.5,
                    GradingPropertiesData = this.gradingPropertiesData,
                    DescriptionTranslationKey = "TPL_9153D604-34D8-44BB-A12E-E0E857A09D78",
                    HeaderTranslationKey = "NewGradingShapeDialog_StitchDensityWidthCollarStart",
                    ItemColor = new SolidColorBrush(Color.FromRgb(206, 103, 0)),
                    ItemKey = "5"
                },
                TelrozoStitchLengthCollar =
                {
                    StitchDensityHeight = 41.5,
                    GradingPropertiesData = this.gradingPropertiesData,
                    DescriptionTranslationKey = "TPL_2CBDB93A-37EF-471E-8110-7F6BFECDC903",
                    HeaderTranslationKey = "NewGradingShapeDialog_StitchDensityWidthCollar",
                    ItemColor = new SolidColorBrush(Color.FromRgb(128, 63, 0)),
                    ItemKey = "4"
                },
                TelrozoTemplateItem = new TelrozoTemplateItem
                {
                    Label = TranslationManager.GetTextByGID(shapeTypeControlElement.Attribute("Id").Value),
                    TranslationGid = shapeTypeControlElement.Attribute("Id").Value,
                    Guid = this.GetGuid(shapeTypeControlElement)
                },
                TelrozoOverallStitchDensityWidth = 36.5,
                ColumnIndex = 2
            };

            // Both collar stitch lengths are registered, so each collar control adds two entries
            // to the list.
            this.stitchLengths.Add(newStartCollarItem.TelrozoStitchLength);
            this.stitchLengths.Add(newStartCollarItem.TelrozoStitchLengthCollar);

            return newStartCollarItem;
        }

        /// <summary>
        /// Built like the body control, but with item key 3 and its own description and color.
        /// </summary>
        private TelrozoControlTypeBase CreateTelrozoControlTypeStartSleeve(XElement shapeTypeControlElement)
        {
            var newStartSleeveItem = new TelrozoControlTypeStartSleeve
            {
                TelrozoStitchLength =
                {
                    StitchDensityWidth = 36.5,
                    StitchDensityHeight = 41.5,
                    GradingPropertiesData = this.gradingPropertiesData,
                    DescriptionTranslationKey = "TPL_651FEBD3-EEC5-46F8-91F3-463AAAF01842",
                    HeaderTranslationKey = "NewGradingShapeDialog_StitchDensity",
                    ItemColor = new SolidColorBrush(Color.FromRgb(255, 128, 63)),
                    ItemKey = "3"
                },
                TelrozoTemplateItem = new TelrozoTemplateItem
                {
                    Label = TranslationManager.GetTextByGID(shapeTypeControlElement.Attribute("Id").Value),
                    TranslationGid = shapeTypeControlElement.Attribute("Id").Value,
                    Guid = this.GetGuid(shapeTypeControlElement)
                },
                ColumnIndex = 2
            };

            this.stitchLengths.Add(newStartSleeveItem.TelrozoStitchLength);

            return newStartSleeveItem;
        }

        /// <summary>
        /// Builds the body start control. Its stitch length starts with a fixed width and height,
        /// uses item key 2 and receives the current shared grading properties. It is registered in
        /// stitchLengths so that later option and language changes reach it.
        /// </summary>
        private TelrozoControlTypeBase CreateTelrozoControlTypeStartBody(XElement shapeTypeControlElement)
        {
            var newStartBodyItem = new TelrozoControlTypeStartBody
            {
                TelrozoStitchLength =
                {
                    StitchDensityWidth = 36.5,
                    StitchDensityHeight = 41.5,
                    GradingPropertiesData = this.gradingPropertiesData,
                    DescriptionTranslationKey = "TPL_CCB0B0B0-66EC-4BBB-B5A0-184542A3B58A",
                    HeaderTranslationKey = "NewGradingShapeDialog_StitchDensity",
                    ItemColor = new SolidColorBrush(Color.FromRgb(0, 160, 80)),
                    ItemKey = "2"
                },
                TelrozoTemplateItem = new TelrozoTemplateItem
                {
                    Label = TranslationManager.GetTextByGID(shapeTypeControlElement.Attribute("Id").Value),
                    TranslationGid = shapeTypeControlElement.Attribute("Id").Value,
                    Guid = this.GetGuid(shapeTypeControlElement)
                },
                ColumnIndex = 2
            };

            this.stitchLengths.Add(newStartBodyItem.TelrozoStitchLength);

            return newStartBodyItem;
        }

        /// <summary>
        /// Built like the body control, but with item key 1, which ApplyData ties to stitch density
        /// row 1 and to every fabric piece.
        /// </summary>
        private TelrozoControlTypeBase CreateTelrozoControlTypePattern(XElement shapeTypeControlElement)
        {
            var newPatternItem = new TelrozoControlTypePattern
            {
                TelrozoStitchLength =
                {
                    StitchDensityWidth = 36.5,
                    StitchDensityHeight = 41.5,
                    GradingPropertiesData = this.gradingPropertiesData,
                    DescriptionTranslationKey = "TPL_34D59FFA-64B9-4431-847B-E936BB2F2867",
                    HeaderTranslationKey = "NewGradingShapeDialog_StitchDensity",
                    ItemColor = new SolidColorBrush(Color.FromRgb(0, 128, 63)),
                    ItemKey = "1"
                },
                TelrozoTemplateItem = new TelrozoTemplateItem
                {
                    Label = TranslationManager.GetTextByGID(shapeTypeControlElement.Attribute("Id").Value),
                    TranslationGid = shapeTypeControlElement.Attribute("Id").Value,
                    Guid = this.GetGuid(shapeTypeControlElement)
                },
                ColumnIndex = 2
            };

            this.stitchLengths.Add(newPatternItem.TelrozoStitchLength);

            return newPatternItem;
        }

        /// <summary>
        /// Items come from the ControlValue children in document order, each with a translated
        /// label and a Guid from GetGuid. The first item is preselected; with no items, no
        /// selection is made here.
        /// </summary>
        private TelrozoControlTypeBase CreateTelrozoControlTypeComboBox(XElement shapeTypeControlElement)
        {
            var newComboboxItem = new TelrozoControlTypeComboBox
            {
                TelrozoTemplateItem = new TelrozoTemplateItem
                {
                    Label = TranslationManager.GetTextByGID(shapeTypeControlElement.Attribute("Id").Value),
                    TranslationGid = shapeTypeControlElement.Attribute("Id").Value,
                    Guid = this.GetGuid(shapeTypeControlElement)
                }
            };

            foreach (XElement value in shapeTypeControlElement.Elements().Where(item => item.Name == "ControlValue"))
            {
                newComboboxItem.Items.Add(
                    new TelrozoTemplateItem
                    {
                        Label = TranslationManager.GetTextByGID(value.Attribute("Id").Value),
                        TranslationGid = value.Attribute("Id").Value,
                        Guid = this.GetGuid(value)
                    });
            }

            if (newComboboxItem.Items.Count > 0)
            {
                newComboboxItem.SelectedItem = newComboboxItem.Items[0];
            }

            return newComboboxItem;
        }

        /// <summary>
        /// Needs one ControlValue child labelled True and one labelled False, or First throws.
        /// Their Label text is used as is, without translation, and each supplies the Guid that
        /// ApplyData writes for that state.
        /// </summary>
        private TelrozoControlTypeBase CreateTelrozoControlTypeCheckBox(XElement shapeTypeControlElement)
        {
            return new TelrozoControlTypeCheckBox
            {
                TelrozoTemplateItem = new TelrozoTemplateItem
                {
                    Label = TranslationManager.GetTextByGID(shapeTypeControlElement.Attribute("Id").Value),
                    TranslationGid = shapeTypeControlElement.Attribute("Id").Value,
                    Guid = this.GetGuid(shapeTypeControlElement)
                },
                ItemValueTrue = new TelrozoTemplateItem
                {
                    Label =
                        shapeTypeControlElement.Elements("ControlValue")
                                               .First(n => n.Attribute("Label").Value == "True")
                                               .Attribute("Label")
                                               .Value,
                    Guid =
                        this.GetGuid(
                            shapeTypeControlElement.Elements("ControlValue")
                                                   .First(n => n.Attribute("Label").Value == "True"))
                },
                ItemValueFalse = new TelrozoTemplateItem
                {
                    Label =
                        shapeTypeControlElement.Elements("ControlValue")
                                               .First(n => n.Attribute("Label").Value == "False")
                                               .Attribute("Label")
                                               .Value,
                    Guid =
                        this.GetGuid(
                            shapeTypeControlElement.Elements("ControlValue")
                                                   .First(n => n.Attribute("Label").Value == "False"))
                }
            };
        }
    }
}
