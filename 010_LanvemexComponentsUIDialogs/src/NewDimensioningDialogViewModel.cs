/*
 * Supplies the state and OK logic for a dialog that links two grading points with a dimensioning,
 * based on a new measurement, a new formula or an existing measurement or formula. The constructor
 * measures the distance between the points on the currently selected size, picks cm or inch
 * validations and seeds the default names, length and selection. The bound properties then record
 * the user's choices. OnOk runs the chosen Action inside a TransactionUnit and finishes through
 * SetDimensioning, which hands every collected value to MeasurementBusiness.AddDimensioning.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.ViewModelFactory;
using static Lanvemex.DependencyInjectionFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    [HelpTopic(HelpTopicId.Dialog_NewDimensioning)]
    public class NewDimensioningDialogViewModel : DialogViewModelBase
    {
        private NewDimensioningAction action = NewDimensioningAction.NewMeasurement;
        private short correctionValue;
        private double factor = ConcreteDimension.DefaultFactorValue;
        /// <summary>
        /// Null whenever the selected item's group value cannot be edited; otherwise holds the
        /// value the user may change before OK.
        /// </summary>
        private double? existingMeasurementGroupValue;
        private string newFormulaName;
        /// <summary>
        /// Kept in cm; OnOk writes this value as the length of every size of a new measurement.
        /// </summary>
        private double newMeasurementLengthInCm;
        private string newMeasurementName;
        private ITableItemRefMeasurementOrFormulaBaseViewModel selectedMeasurementItem;

        private readonly IShaping shapingBusiness = GetInstance<IShaping>();

        public NewDimensioningDialogViewModel(ITableItemGradingPointViewModel startGradingPoint, ITableItemGradingPointViewModel endGradingPoint, bool isHorizontal, bool canDeleteExistingDimensioning)
        {
            StartGradingPoint = startGradingPoint;
            EndGradingPoint = endGradingPoint;
            IsHorizontal = isHorizontal;
            CanDeleteExistingDimensioning = canDeleteExistingDimensioning;
            ShapeDataViewModel = StartGradingPoint.ShapeDataViewModel;

            Title = Translation[IsHorizontal ? "NewDimensioningDialog_TitleHorizontal" : "NewDimensioningDialog_TitleVertical"].ToString();

            FormulaEditorController = GetInstance<IShapeFormulaEditorController>();
            FormulaEditorController.Init(ShapeDataViewModel);
            // The distance is measured on the shape of the size selected in the grading data, not
            // on every size.
            IShapeSizeItemViewModel shapeSizeViewModel = ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            ISingleShapeViewModel singleShapeViewModel = StartGradingPoint.FabricPieceViewModel.GetSingleShapeViewModel(shapeSizeViewModel);
            DistanceBetweenPoints = shapingBusiness.SingleShapeBusiness.GetDistanceInCm(singleShapeViewModel, startGradingPoint, endGradingPoint, IsHorizontal);

            // Validations
            if (ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm)
            {
                MeasurementLengthInCmValidation = ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.LengthInCmValidation;
            }
            else
            {
                // When input is in inches this property holds the inch validation despite its
                // name.
                MeasurementLengthInCmValidation = ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.LengthInInchValidation;
            }
            CorrectionInStitchesValidation = ShapeDataViewModel.GradingDataViewModel.TableDimensioningViewModel.CorrectionInStitchesValidation;
            NewMeasurementNameValidation = ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.GetNewMeasurementDescriptionValidation();
            // Seeds the new measurement with the measured distance, so accepting the default gives
            // a measurement that matches the points.
            NewMeasurementLengthInCm = DistanceBetweenPoints;
            // Skips the null entry that separates measurements from formulas, so this picks the
            // first measurement by Index, else the first formula, else null when both lists are
            // empty; the setter also fills ExistingMeasurementGroupValue.
            SelectedMeasurementItem = MeasurementItems.FirstOrDefault(itm => itm != null);
            NewMeasurementName = ShapeDataViewModel.GradingDataViewModel.TableMeasurementViewModel.GetNewItemText(); // measurement
            NewFormulaName = ShapeDataViewModel.GradingDataViewModel.TableFormulaViewModel.GetNewItemText();
        }

        public IShapeDataViewModel ShapeDataViewModel
        {
            get;
        }

        public NewDimensioningAction Action
        {
            get => action;
            set
            {
                if (Action == value)
                {
                    return;
                }

                action = value;
                OnAutoPropertyChanged();
                // CanEditSelectedMeasurementItemGroupValue depends on Action, so bindings to it
                // must be told as well.
                OnPropertyChanged(() => CanEditSelectedMeasurementItemGroupValue);
            }
        }

        public bool CanDeleteExistingDimensioning
        {
            get;
        }

        public bool CanEditSelectedMeasurementItemGroupValue
        {
            get
            {
                ITableItemRefMeasurementOrFormulaBaseViewModel selMeIt = SelectedMeasurementItem;
                // Only an existing measurement that is not a formula and not already used, and
                // only in UseExistingMeasurement mode, may have its length edited here.
                return selMeIt != null && !selMeIt.IsUsed && !selMeIt.IsFormula && Action == NewDimensioningAction.UseExistingMeasurement;
            }
        }

        public string CmOrInchString => Translation[IsInputInCm ? "OptionsDlgGradingControl_RadioButton_Cm" : "OptionsDlgGradingControl_RadioButton_Inch"].ToString();

        public short CorrectionValue
        {
            get => correctionValue;
            set
            {
                if (CorrectionValue == value)
                {
                    return;
                }

                correctionValue = value;
                OnAutoPropertyChanged();
            }
        }

        public double DistanceBetweenPoints
        {
            get;
        }

        /// <summary>
        /// Converts cm to inches by dividing by 2.54 and formats invariantly; for example 12.7 cm
        /// in inch mode gives "5.00", while 0.5 cm in cm mode gives ".5" because "#" drops the
        /// leading zero.
        /// </summary>
        public string DistanceBetweenPointsString => (IsInputInCm ? DistanceBetweenPoints : DistanceBetweenPoints / 2.54).ToString(IsInputInCm ? "#.0" : "#.00", CultureInfo.InvariantCulture).Replace(',', '.');

        public ITableItemGradingPointViewModel EndGradingPoint
        {
            get;
        }

        public double? ExistingMeasurementGroupValue
        {
            get => existingMeasurementGroupValue;
            set
            {
                if (ExistingMeasurementGroupValue == value)
                {
                    return;
                }

                existingMeasurementGroupValue = value;
                OnAutoPropertyChanged();
            }
        }

        public double Factor
        {
            get => factor;
            set
            {
                // Skips the update only when the difference does not exceed double.Epsilon, which
                // in practice means only exactly equal values.
                if (!(Math.Abs(Factor - value) > double.Epsilon))
                {
                    return;
                }

                factor = value;
                OnAutoPropertyChanged();
            }
        }

        /// <summary>
        /// A new list is built on every read; the third-based entries hold the nearest doubles to
        /// 1/3 and 2/3.
        /// </summary>
        public IList<FactorItem> FactorItems => new List<FactorItem>
        {
            {new FactorItem(0.25, "¼")},
            {new FactorItem(1.0 / 3, "⅓")},
            {new FactorItem(0.5, "½")},
            {new FactorItem(2.0 / 3, "⅔")},
            {new FactorItem(0.75, "¾")},
            {new FactorItem(1, "1")},
            {new FactorItem(2, "2")},
            {new FactorItem(3, "3")}
        };

        public IShapeFormulaEditorController FormulaEditorController
        {
            get;
        }

        public bool IsHorizontal
        {
            get;
        }

        public bool IsInputInCm => ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm;

        public IValidation CorrectionInStitchesValidation
        {
            get;
        }

        public IValidation MeasurementLengthInCmValidation
        {
            get;
        }

        /// <summary>
        /// Queried from the business layer anew on each read, so every access returns a fresh list
        /// for the current fabric piece and orientation.
        /// </summary>
        public IEnumerable<ITableItemRefMeasurementOrFormulaBaseViewModel> MeasurementItems
        {
            get
            {
                IEnumerable<ITableItemFormulaViewModel> formulas = shapingBusiness.MeasurementBusiness.GetPossibleFormulasForFabricPiece(StartGradingPoint.FabricPieceViewModel , IsHorizontal);
                IEnumerable<ITableItemMeasurementViewModel> measurements = shapingBusiness.MeasurementBusiness.GetPossibleMeasurementsForFabricPiece(StartGradingPoint.FabricPieceViewModel, IsHorizontal);

                List<ITableItemRefMeasurementOrFormulaBaseViewModel> result = new List<ITableItemRefMeasurementOrFormulaBaseViewModel>();
                result.AddRange(measurements.OrderBy(itm => itm.Index));
                // The null entry separates the measurements, which come first by Index, from the
                // formulas; selecting it disables OK in UseExistingMeasurement mode.
                result.Add(null);
                result.AddRange(formulas.OrderBy(itm => itm.Index));
                return result;
            }
        }

        public string NewFormulaName
        {
            get => newFormulaName;
            set
            {
                if (NewFormulaName == value)
                {
                    return;
                }

                newFormulaName = value;
                OnAutoPropertyChanged();
            }
        }

        public double NewMeasurementLengthInCm
        {
            get => newMeasurementLengthInCm;
            set
            {
                // double.Equals treats NaN as equal to NaN, so assigning NaN twice raises only one
                // change notification.
                if (NewMeasurementLengthInCm.Equals(value))
                {
                    return;
                }

                newMeasurementLengthInCm = value;
                OnAutoPropertyChanged();
            }
        }

        public string NewMeasurementName
        {
            get => newMeasurementName;
            set
            {
                if (NewMeasurementName == value)
                {
                    return;
                }

                newMeasurementName = value;
                OnAutoPropertyChanged();
            }
        }

        public IValidation NewMeasurementNameValidation
        {
            get;
        }

        public ITableItemRefMeasurementOrFormulaBaseViewModel SelectedMeasurementItem
        {
            get => selectedMeasurementItem;
            set
            {
                // Compares references, so only a different item object triggers the notifications
                // and the group value reset.
                if (!ReferenceEquals(SelectedMeasurementItem, value))
                {
                    selectedMeasurementItem = value;
                    OnAutoPropertyChanged();
                    OnPropertyChanged(() => SelectedMeasurementItemGroupValue);
                    OnPropertyChanged(() => CanEditSelectedMeasurementItemGroupValue);

                    // Runs after selectedMeasurementItem is assigned, so the check and the copied
                    // value both reflect the new item.
                    if (CanEditSelectedMeasurementItemGroupValue)
                    {
                        ExistingMeasurementGroupValue = SelectedMeasurementItemGroupValue;
                    }
                    else
                    {
                        ExistingMeasurementGroupValue = null;
                    }
                }
            }
        }

        public double SelectedMeasurementItemGroupValue
        {
            get
            {
                if (SelectedMeasurementItem != null)
                {
                    IShapeSizeItemViewModel selectedShapeSizeId = ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
                    // Finds the entry for the size selected in the grading data by comparing
                    // ShapeSizeViewModel with ==.
                    ISizeSpecificMeasurementOrFormulaViewModel oper = SelectedMeasurementItem.SizeSpecificMeasurementOrFormulaCollection.FirstOrDefault(itm => itm.ShapeSizeViewModel == selectedShapeSizeId);

                    if (oper != null)
                    {
                        if (ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm)
                        {
                            return oper.LengthInCm;
                        }

                        return oper.LengthInInch;
                    }
                }
                // Returns 0 when nothing is selected or the item has no entry for the selected
                // size.
                return 0;
            }
        }

        public ITableItemGradingPointViewModel StartGradingPoint
        {
            get;
        }

        public string Title
        {
            get;
            private set;
        }

        public string UseExistingMeasurementTitle => Translation["Tables_ShapeMeasureTable_Measures"] + " / " + Translation["Tables_ShapeMeasureTable_Formulas"];

        /// <summary>
        /// Refreshes the computed strings that read from Translation so they follow the new
        /// language.
        /// </summary>
        public override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            OnPropertyChanged(() => CmOrInchString);
            OnPropertyChanged(() => UseExistingMeasurementTitle);
        }

        protected override bool OnOk()
        {
            switch (Action)
            {
                case NewDimensioningAction.UseExistingMeasurement:
                    // Only measurements take this branch; a formula selection falls to the plain
                    // CreateNewDimensioning transaction below.
                    if (SelectedMeasurementItem is ITableItemMeasurementViewModel itm)
                    {
                        using (TransactionUnit tr = new TransactionUnit(TransactionId.ChangeMeasurementAndCreateNewDimensioning, true))
                        {
                            // Writes back the edited length only for the selected size, and only
                            // when editing was allowed and a value is present.
                            if (CanEditSelectedMeasurementItemGroupValue && (ExistingMeasurementGroupValue != null))
                            {
                                double? selectedMeasurementLength = ExistingMeasurementGroupValue;
                                if (!ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.IsInputInCm)
                                {
                                    // Inch input is stored in cm; for example 10 inches becomes
                                    // 25.4 cm.
                                    selectedMeasurementLength = selectedMeasurementLength * 2.54;
                                }
                                shapingBusiness.MeasurementBusiness.SetLengthInCm(itm, ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel,
                                    (double)selectedMeasurementLength);
                            }
                            // The orientation check runs only when the shape data has more than
                            // one size.
                            if (ShapeDataViewModel.Items.Count > 1)
                            {
                                shapingBusiness.MeasurementBusiness.CheckAndCorrectOrientationOfGps(ShapeDataViewModel, StartGradingPoint, EndGradingPoint, IsHorizontal);
                            }
                            SetDimensioning(itm);
                        }
                    }
                    else
                    {
                        using (TransactionUnit tr = new TransactionUnit(TransactionId.CreateNewDimensioning, true))
                        {
                            SetDimensioning(SelectedMeasurementItem);
                        }
                    }
                    break;
                case NewDimensioningAction.NewMeasurement:
                    using (TransactionUnit tr = new TransactionUnit(TransactionId.CreateNewMeasurementForDimensioning, true))
                    {
                        ITableItemMeasurementViewModel newMeasurement = shapingBusiness.MeasurementBusiness.CreateNewMeasurement(ShapeDataViewModel, NewMeasurementName);
                        if (ShapeDataViewModel.Items.Count > 1)
                        {
                            shapingBusiness.MeasurementBusiness.CheckAndCorrectOrientationOfGps(ShapeDataViewModel, StartGradingPoint, EndGradingPoint, IsHorizontal);
                        }
                        // Every size receives the same cm length, which starts as the distance
                        // measured on the selected size.
                        foreach (IShapeSizeItemViewModel shapeSize in ShapeDataViewModel.Items)
                        {
                            shapingBusiness.MeasurementBusiness.SetLengthInCm(newMeasurement, shapeSize, newMeasurementLengthInCm);
                        }
                        SetDimensioning(newMeasurement);
                    }
                    break;
                case NewDimensioningAction.NewFormula:
                    using (TransactionUnit tr = new TransactionUnit(TransactionId.CreateNewFormulaForDimensioning, true))
                    {
                        bool valid;
                        // The business layer creates the formula even when the expression is
                        // invalid, reporting validity through the out flag.
                        ITableItemFormulaViewModel newMeasurement = shapingBusiness.MeasurementBusiness.CreateNewFormula(ShapeDataViewModel, NewFormulaName, FormulaEditorController.FormulaExpression, out valid);
                        if (valid)
                        {
                            SetDimensioning(newMeasurement);
                        }
                        else
                        {
                            // For an invalid formula the error is shown, the created formula is
                            // removed and OnOk returns false so the action is reported as not
                            // completed.
                            LanvemexMessageBox.Show(newMeasurement.GetErrorMessage(), Translation["Error"].ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
                            shapingBusiness.MeasurementBusiness.RemoveFormula(newMeasurement);
                            return false;
                        }
                    }
                    break;
            }
            // Reached for every completed branch, and also when Action matches no case.
            return true;
        }

        protected override bool OnOkCommandCanExecute(object obj)
        {
            // Blocks OK in UseExistingMeasurement mode when no item, or the null separator, is
            // selected.
            if ((SelectedMeasurementItem == null) && (Action == NewDimensioningAction.UseExistingMeasurement))
            {
                return false;
            }
            return base.OnOkCommandCanExecute(obj);
        }

        private void SetDimensioning(ITableItemRefMeasurementOrFormulaBaseViewModel newMeasurement)
        {
            // Collects the dialog's choices into one parameter object for AddDimensioning;
            // DeleteExistingDimensioning passes the flag given to Init unchanged.
            NewDimensioningParameter parameter = new NewDimensioningParameter
            {
                StartGradingPointViewModel = StartGradingPoint,
                EndGradingPointViewModel = EndGradingPoint,
                IsDimensioningHorizontal = IsHorizontal,
                DimensioningFactor = Factor,

                DimensioningCorrectionInStitches = CorrectionValue == 0 ? null : CorrectionValue,
                DeleteExistingDimensioning = CanDeleteExistingDimensioning,
                TableItemMeasurementOrFormulaViewModel = newMeasurement
            };
            shapingBusiness.MeasurementBusiness.AddDimensioning(parameter);
        }
    }
}
