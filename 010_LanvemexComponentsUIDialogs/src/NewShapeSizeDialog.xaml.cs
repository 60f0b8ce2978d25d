/*
 * Collects the name and grading options for one new shape size and, on OK, creates it next to the
 * reference size inside a transaction. The view model picks a free default name at construction
 * and enables OK only while that name validates.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
	/// <summary>
	/// Interaction logic for NewShapeSizeDialog.xaml: one new size, inserted before or after the
	/// size it is opened from (the grading view's insert-size-before/after commands).
	/// </summary>
	public partial class NewShapeSizeDialog : DialogBase, INewShapeSizeDialog
	{
		public NewShapeSizeDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must run before the dialog is used, since the view model exists only after it.
		/// isInsertBefore decides both the insert side and the grading direction in OnOk.
		/// </summary>
		public void Init(IShapeDataViewModel shapeDataViewModel, IShapeSizeItemViewModel referenceShapeSize, bool isInsertBefore)
		{
			var viewModel = new NewShapeSizeDialogViewModel(shapeDataViewModel, referenceShapeSize, isInsertBefore);
			DataContext = viewModel;
			InitViewModel();
		}
	}

	[HelpTopic(HelpTopicId.Dialog_NewShapeSizeDialog)]
	public class NewShapeSizeDialogViewModel : DialogViewModelBase
	{
		private readonly IShapeDataViewModel shapeDataViewModel;

		private readonly IShapeSizeItemViewModel referenceShapeSize;

		private readonly bool isInsertBefore;

		/// <summary>
		/// Defaults: grading on, factor mode on with factor 5, difference mode off.
		/// </summary>
		private bool useDifference;

		private bool doGrading = true;

		private double factor = 5.0;

		private bool useFactor = true;

		public NewShapeSizeDialogViewModel(IShapeDataViewModel shapeDataViewModel, IShapeSizeItemViewModel referenceShapeSize, bool isInsertBefore)
		{
			this.shapeDataViewModel = shapeDataViewModel;
			this.referenceShapeSize = referenceShapeSize;
			this.isInsertBefore = isInsertBefore;

			// The new size's name may repeat none of the shape's sizes: the existing sizes stand
			// beside it in the list its name is validated against.
			var sizes = new ObservableCollection<NewShapeSizeItem>(shapeDataViewModel.Items.OrderBy(itm => itm.Index).Select(size => new NewShapeSizeItem(size)));
			var baseName = this.Translation["NewSizeDummy"].ToString();
			var count = 1;
			// Numbering starts at 1 and counts past taken names. With sizes named base 1 and base
			// 2, the new size becomes base 3; if only base 2 exists, it becomes base 1.
			while (sizes.Any(itm => itm.Name == baseName + " " + count))
			{
				count++;
			}

			this.NewSize = new NewShapeSizeItem(baseName + " " + count) { Sizes = sizes };
			sizes.Add(this.NewSize);
		}

		public NewShapeSizeItem NewSize { get; }

		public string ReferenceSizeName => this.referenceShapeSize.Name;

		public bool DoGrading
		{
			get => this.doGrading;
			set
			{
				if(this.DoGrading != value)
				{
					this.doGrading = value;
					this.OnAutoPropertyChanged(nameof(this.DoGrading));
				}
			}
		}

		public double Factor
		{
			get => this.factor;
			set
			{
				// double.Epsilon is the smallest positive double, so any change at all counts;
				// only an identical value is ignored.
				if(Math.Abs(this.Factor - value) > double.Epsilon)
				{
					this.factor = value;
					this.OnAutoPropertyChanged(nameof(this.Factor));
				}
			}
		}

		public bool UseDifference
		{
			get => this.useDifference;
			set
			{
				if(this.UseDifference != value)
				{
					this.useDifference = value;
					this.OnAutoPropertyChanged(nameof(this.UseDifference));
				}
			}
		}

		public bool UseFactor
		{
			get => this.useFactor;
			set
			{
				if(this.UseFactor != value)
				{
					this.useFactor = value;
					this.OnAutoPropertyChanged(nameof(this.UseFactor));
				}
			}
		}

		protected override bool OnOk()
		{
			// The wait cursor covers the transaction and is set back to the arrow after cleanup.
			Mouse.SetCursor(Cursors.Wait);
			var shaping = DependencyInjectionFactory.GetInstance<IShaping>();
			TransactionManagerHelper.UseTransaction(TransactionId.TMG_TableMeasurement_AddNewShapeSize, () =>
			{
				// As the new shape sizes dialog: graded from the reference size, increasing after it.
				var newShapeSizeParameter = new NewShapeSizeParameter
				{
					ReferenceSizeIdForInsert = this.referenceShapeSize.Id,
					ReferenceSizeIdForGrading = this.referenceShapeSize.Id,
					Name = this.NewSize.Name,
					Factor = this.Factor,
					IsWithGrading = this.DoGrading,
					UseFactor = this.UseFactor,
					InsertBefore = this.isInsertBefore,
					UseIncreaseGrading = !this.isInsertBefore
				};

				shaping.ShapeSizeBusiness.CreateNewShapeSize(this.shapeDataViewModel, newShapeSizeParameter);
				// Refreshed after the new size exists, so commands that depend on the size list
				// see it.
				DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.UpdateCanExecuteFunctions();
			});

			this.NewSize.Cleanup();
			Mouse.SetCursor(Cursors.Arrow);

			return true;
		}

		protected override bool OnOkCommandCanExecute(object obj)
		{
			// OK is allowed only when validating the current name reports NoError; any other state
			// disables it.
			return this.NewSize.NameValidation.Validate(this.NewSize.Name) == ErrorState.NoError;
		}
	}
}
