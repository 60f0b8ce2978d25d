/*
 * Drives a dialog that joins two fabric pieces, one picked from a left list and one from a right
 * list, into a new piece with a user-given name. Init must run first. It sets ShapeDataViewModel,
 * which the thumbnails and name validation read. It also fills both lists from the fabric piece
 * business, each list headed by a placeholder that stands for no choice. The two selection setters
 * keep the lists disjoint by moving pieces between them. OK is enabled only when both sides hold
 * real pieces and the name is valid. OnOk then combines them inside a transaction unit and names
 * the result.
 */
namespace Lanvemex.Components.UI.Dialogs
{
    using ActiproSoftware.Windows.Extensions;
    using ActiproSoftware.Windows.Input;
    using Components.Business;
    using Components.Data;
    using Components.ViewModelFactory;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    [HelpTopic(HelpTopicId.Dialog_CompoundFabricPieces)]
    public class CompoundFabricPiecesDialogViewModel : DialogViewModelBase
    {
        private string newFabricPieceName;
        private ITableItemFabricPieceViewModel selectedLeftFabricPiece;
        private ITableItemFabricPieceViewModel selectedRightFabricPiece;
        /// <summary>
        /// Builds a fresh validation on every read. Its rules reject an empty name, any of the
        /// listed punctuation characters and any description already in the grading data's fabric
        /// piece table. A read before Init throws because ShapeDataViewModel is still null.
        /// </summary>
        public IValidation DescriptionValidation
        {
            get
            {
                var validation = DependencyInjectionFactory.GetInstance<IValidation>();
                validation.CreateAndAddRule<IDenyEmptyValueRule>();
                var rule = validation.CreateRule<IBannedStringRule>();
                rule.BannedChars = @"*/%&()[]={}!(""§$`´@<>|;,:._#'~^°";
                validation.AddRule(rule);

                var rule2 = validation.CreateRule<IDenyValuesRule>();
                var items = ShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.Select(itm => itm.Description).ToList();
                rule2.DeniedValues = items;
                validation.AddRule(rule2);

                return validation;
            }
        }

        /// <summary>
        /// Set from outside this class. While true, OnOkCommandCanExecute keeps OK disabled.
        /// </summary>
        public bool DescriptionValidationError { get; set; }

        public bool IsReferencePointsAutomatic { get; set; } = true;

        public bool IsReferencePointsUserDefine { get; set; }

        /// <summary>
        /// Returns null for the placeholder or when the piece has no single shape for the currently
        /// selected shape size. Otherwise it returns that shape's thumbnail.
        /// </summary>
        public ImageSource LeftThumbnailImage
        {
            get
            {
                if (this.SelectedLeftFabricPiece is DefaultFabricPieceItemViewModel)
                {
                    return null;
                }

                var singleShape = this.SelectedLeftFabricPiece.GetSingleShapeViewModel(this.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);
                if (singleShape == null)
                {
                    return null;
                }

                return singleShape.SingleShapeMetaDataViewModel.ThumbnailImage;
            }
        }

        public string NewFabricPieceName
        {
            get
            {
                return this.newFabricPieceName;
            }

            set
            {
                if (this.NewFabricPieceName != value)
                {
                    this.newFabricPieceName = value;
                    this.OnAutoPropertyChanged(nameof(this.NewFabricPieceName));
                }
            }
        }

        public ImageSource RightThumbnailImage
        {
            get
            {
                if (this.SelectedRightFabricPiece is DefaultFabricPieceItemViewModel)
                {
                    return null;
                }

                var singleShape = this.SelectedRightFabricPiece.GetSingleShapeViewModel(this.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel);
                if (singleShape == null)
                {
                    return null;
                }

                return singleShape.SingleShapeMetaDataViewModel.ThumbnailImage;
            }
        }

        public ITableItemFabricPieceViewModel SelectedLeftFabricPiece
        {
            get
            {
                return this.selectedLeftFabricPiece;
            }

            // The previous selection must be non-null here. A null one passes the placeholder test
            // and its table is then dereferenced, which is why Init seeds the backing field first.
            set
            {
                if (this.SelectedLeftFabricPiece != value)
                {
                    // Removes the new choice from the right list so the same piece cannot be
                    // picked on both sides.
                    if (this.RightFabricPieces.Contains(value))
                    {
                        this.RightFabricPieces.Remove(value);
                    }

                    // Returns the previous left piece to the right list, but only if the business
                    // still offers it as a right candidate (flag false, as in Init). The
                    // placeholder never moves across.
                    if (!(this.selectedLeftFabricPiece is DefaultFabricPieceItemViewModel))
                    {
                        if (DependencyInjectionFactory.GetInstance<IShaping>().FabricPieceBusiness.GetPossibleFabricPiecesForCombine(this.SelectedLeftFabricPiece.TableFabricPieceViewModel, false).Contains(this.selectedLeftFabricPiece))
                        {
                            RightFabricPieces.Add(this.selectedLeftFabricPiece);
                        }
                    }

                    this.selectedLeftFabricPiece = value;
                    // The thumbnail is derived from the selection, so it is announced along with
                    // it.
                    this.OnPropertyChanged(() => this.LeftThumbnailImage);
                    this.OnAutoPropertyChanged(nameof(this.SelectedLeftFabricPiece));
                }
            }
        }

        public ITableItemFabricPieceViewModel SelectedRightFabricPiece
        {
            get
            {
                return this.selectedRightFabricPiece;
            }

            set
            {
                // Mirror of the left setter. It removes the new choice from the left list and
                // returns the previous right piece to the left list if it is a left candidate
                // (flag true).
                if (this.SelectedRightFabricPiece != value)
                {
                    if (this.LeftFabricPieces.Contains(value))
                    {
                        this.LeftFabricPieces.Remove(value);
                    }

                    if (!(this.selectedRightFabricPiece is DefaultFabricPieceItemViewModel))
                    {
                        if (DependencyInjectionFactory.GetInstance<IShaping>().FabricPieceBusiness.GetPossibleFabricPiecesForCombine(this.SelectedRightFabricPiece.TableFabricPieceViewModel, true).Contains(this.selectedRightFabricPiece))
                        {
                            LeftFabricPieces.Add(this.selectedRightFabricPiece);
                        }
                    }

                    this.selectedRightFabricPiece = value;
                    this.OnPropertyChanged(() => RightThumbnailImage);
                    this.OnAutoPropertyChanged(nameof(this.SelectedRightFabricPiece));
                }
            }
        }

        public IShapeDataViewModel ShapeDataViewModel { get; set; }

        /// <summary>
        /// Drops the lists and selections before the base cleanup so the dialog stops holding the
        /// piece view models.
        /// </summary>
        public override void Cleanup()
        {
            this.LeftFabricPieces = null;
            this.RightFabricPieces = null;
            this.selectedLeftFabricPiece = null;
            this.selectedRightFabricPiece = null;
            base.Cleanup();
        }

        public void Init(ITableItemFabricPieceViewModel initialFabricPiece)
        {
            this.ShapeDataViewModel = initialFabricPiece.ShapeDataViewModel;

            // Default name is the translated prefix plus one more than the count of existing
            // descriptions that start with it. For example, with two such descriptions the name is
            // the prefix followed by " 3".
            var newShapeName = this.Translation["NewSingleShapeType"].ToString();
            var items = this.ShapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.Where(item => item.Description.StartsWith(newShapeName));
            this.NewFabricPieceName = newShapeName + " " + (items.Count() + 1);

            var shaping = DependencyInjectionFactory.GetInstance<IShaping>();
            // Left candidates use flag true and right candidates use flag false. The same mapping
            // is used when the selection setters move pieces back.
            var items1 = shaping.FabricPieceBusiness.GetPossibleFabricPiecesForCombine(initialFabricPiece.TableFabricPieceViewModel, true).ToList();
            var items2 = shaping.FabricPieceBusiness.GetPossibleFabricPiecesForCombine(initialFabricPiece.TableFabricPieceViewModel, false).ToList();
            // Each list starts with its own placeholder, given distinct keys, so the first entry
            // means nothing selected on that side.
            this.LeftFabricPieces.Add(new DefaultFabricPieceItemViewModel { Key = new Key16(0xffff) });

            this.RightFabricPieces.Add(new DefaultFabricPieceItemViewModel { Key = new Key16(0xfffe) });

            this.LeftFabricPieces.AddRange(items1);
            this.RightFabricPieces.AddRange(items2);
            // Seeds the backing fields with the placeholders directly, bypassing the setters. The
            // setters read the previous selection, which must not be null, and no list shuffling
            // is wanted yet.
            this.selectedRightFabricPiece = this.RightFabricPieces.First(itm => itm is DefaultFabricPieceItemViewModel);
            this.selectedLeftFabricPiece = this.LeftFabricPieces.First(itm => itm is DefaultFabricPieceItemViewModel);

            // Preselects the initial piece through the setter, left if it is a left candidate,
            // otherwise right. This also removes it from the opposite list.
            if (items1.Contains(initialFabricPiece))
            {
                this.SelectedLeftFabricPiece = initialFabricPiece;
            }
            else if (items2.Contains(initialFabricPiece))
            {
                this.SelectedRightFabricPiece = initialFabricPiece;
            }

            // Raised explicitly because the direct field writes above sent no notices.
            this.OnPropertyChanged(() => this.SelectedLeftFabricPiece);
            this.OnPropertyChanged(() => this.SelectedRightFabricPiece);
        }

        protected override bool OnOk()
        {
            // Combines at the default Point. If the business returns null, the dialog still
            // reports success without naming anything.
            using (new TransactionUnit(TransactionId.CreateNewSingleShapeFromDialog, true))
            {
                var shaping = DependencyInjectionFactory.GetInstance<IShaping>();
                var fabricPiece = shaping.FabricPieceBusiness.CombineFabricPieces(this.SelectedLeftFabricPiece, this.SelectedRightFabricPiece, default(Point));
                if (fabricPiece == null)
                {
                    return true;
                }

                fabricPiece.Description = this.NewFabricPieceName;
            }

            return true;
        }

        /// <summary>
        /// Both sides must be real pieces rather than placeholders, and the description must have
        /// no validation error.
        /// </summary>
        protected override bool OnOkCommandCanExecute(object obj)
        {
            return !(this.SelectedLeftFabricPiece is DefaultFabricPieceItemViewModel) && !(this.SelectedRightFabricPiece is DefaultFabricPieceItemViewModel) && !this.DescriptionValidationError;
        }
        public ObservableCollection<ITableItemFabricPieceViewModel> LeftFabricPieces { get; set; }= new ObservableCollection<ITableItemFabricPieceViewModel>();

        public ObservableCollection<ITableItemFabricPieceViewModel> RightFabricPieces { get; set; } = new ObservableCollection<ITableItemFabricPieceViewModel>();
    }
}
