/*
 * Recalculates one size of a shape from another reference size, by factor or by difference, in an
 * increasing or decreasing direction. Init creates the view model for the chosen size; the window
 * geometry is restored on open and saved on close. Setting SourceSize picks a neighbouring
 * reference size, and setting ReferenceSize derives the grading direction from the two Index
 * values. OK runs CalculateShapeSize once inside a transaction unit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Dialogs
{
	/// <summary>
	/// Interaction logic for RegradingSizeDialog.xaml
	/// </summary>
	public partial class RegradingSizeDialog : DialogBase, IRegradingSizeDialog
	{
		public RegradingSizeDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The stored geometry is restored before SizeToScreen and MoveIntoView, so those two calls
		/// adjust the restored values.
		/// </summary>
		public void Init(IShapeDataViewModel shapeDataViewModel, IShapeSizeItemViewModel item)
		{
			var viewModel = new RegradingDialogViewModel(shapeDataViewModel, item);
			DataContext = viewModel;
			InitViewModel();

			LoadDialogSize();
			SizeToScreen();
			MoveIntoView();
		}

		private void SaveDialogSize()
		{
			var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
			interProcessData.SetRegradingSizeDialogPosition(this.WindowSettings);
		}

		protected override void OnClosed(EventArgs e)
		{
			SaveDialogSize();

			base.OnClosed(e);
		}

		/// <summary>
		/// A rejected stored geometry only produces a debug message; the dialog still opens.
		/// </summary>
		private void LoadDialogSize()
		{
			var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
			var positionSize = interProcessData.GetRegradingSizeDialogPosition();
			try
			{
				this.WindowSettings = positionSize;
			}
			catch(Exception exc)
			{
				Debug.WriteLine("Wrong positions: " + positionSize + "Exception: " + exc);
			}
		}
	}

	public class RegradingDialogViewModel : DialogViewModelBase
	{
		private readonly IShapeDataViewModel shapeDataViewModel;

		private IShapeSizeItemViewModel referenceSize;

		private IShapeSizeItemViewModel sourceSize;

		private double factor = 2.0d;

		private bool isIncreaseGrading = true;

		private bool useFactor = true;

		/// <summary>
		/// shapeDataViewModel must be assigned before SourceSize, because the SourceSize setter
		/// runs SetReferenceSize, which reads ExistingSizes.
		/// </summary>
		public RegradingDialogViewModel(IShapeDataViewModel shapeDataViewModel, IShapeSizeItemViewModel item)
		{
			this.shapeDataViewModel = shapeDataViewModel;
			this.SourceSize = item;
		}

		public IEnumerable<IShapeSizeItemViewModel> ExistingSizes => this.shapeDataViewModel.Items;

		/// <summary>
		/// Defaults to 2.0 and raises a notification on every set, even when the value is
		/// unchanged.
		/// </summary>
		public double Factor
		{
			get => this.factor;
			set
			{
				this.factor = value;
				this.OnAutoPropertyChanged(nameof(this.Factor));
			}
		}

		public bool IsIncreaseGrading
		{
			get => this.isIncreaseGrading;
			set
			{
				if(this.isIncreaseGrading != value)
				{
					this.isIncreaseGrading = value;
					this.OnAutoPropertyChanged(nameof(this.IsIncreaseGrading));
				}
			}
		}

		/// <summary>
		/// This is a reference comparison. It is true when SetReferenceSize found no other size and
		/// fell back to the source itself.
		/// </summary>
		public bool IsSourceSizeEqualsReferenceSize => this.SourceSize == this.ReferenceSize;

		/// <summary>
		/// Each new reference recomputes the grading direction and refreshes the equality flag.
		/// </summary>
		public IShapeSizeItemViewModel ReferenceSize
		{
			get => this.referenceSize;
			set
			{
				this.referenceSize = value;
				this.OnPropertyChanged(() => this.IsSourceSizeEqualsReferenceSize);
				this.SetGradingDirection();
				this.OnAutoPropertyChanged(nameof(this.ReferenceSize));
			}
		}

		public IShapeSizeItemViewModel SourceSize
		{
			get => this.sourceSize;
			set
			{
				this.sourceSize = value;
				this.SetReferenceSize();
				this.OnPropertyChanged(() => this.Title);
				this.OnAutoPropertyChanged(nameof(this.SourceSize));
			}
		}

		/// <summary>
		/// Built from SourceSize, which is why the SourceSize setter raises a change for Title.
		/// </summary>
		public string Title => TranslationManager.Translation["RegradingDialog_Title"] + " " + this.SourceSize.Name;

		/// <summary>
		/// Has no field of its own and is always the inverse of UseFactor. Setting it goes through
		/// the UseFactor setter, so both notifications fire.
		/// </summary>
		public bool UseDifference
		{
			get
			{
				return !this.UseFactor;
			}
			set
			{
				this.UseFactor = !value;
				this.OnAutoPropertyChanged(nameof(this.UseDifference));
			}
		}

		public bool UseFactor
		{
			get => this.useFactor;
			set
			{
				this.useFactor = value;
				this.OnAutoPropertyChanged(nameof(this.UseFactor));
			}
		}

		protected override bool OnOk()
		{
			Mouse.SetCursor(Cursors.Wait);
			var shaping = DependencyInjectionFactory.GetInstance<IShaping>();
			using (new TransactionUnit(TransactionId.RegradingSize, true))
			{
				shaping.ShapeSizeBusiness.CalculateShapeSize(this.SourceSize, this.ReferenceSize, true, this.IsIncreaseGrading, this.UseFactor, this.Factor);
			}

			Mouse.SetCursor(Cursors.Arrow);

			return true;
		}

		/// <summary>
		/// A higher source Index means increasing grading. For example, source 5 with reference 4
		/// gives true, and with reference 6 gives false. Equal indices leave the previous direction
		/// unchanged.
		/// </summary>
		private void SetGradingDirection()
		{
			if(this.SourceSize.Index != this.ReferenceSize.Index)
			{
				this.IsIncreaseGrading = this.SourceSize.Index > this.ReferenceSize.Index;
			}
		}

		/// <summary>
		/// Splits the other sizes into those with a lower Index and those with a higher one, then
		/// takes the reference from the larger group, preferring the higher group on a tie. For
		/// example, with sizes 1–5 in order and source 2, the groups are [1] and [3, 4, 5], so the
		/// reference is 3. With source 4, the groups are [1, 2, 3] and [5], so the reference is 3.
		/// </summary>
		private void SetReferenceSize()
		{
			var firstItem = this.ExistingSizes.Where(itm => itm.Index < this.SourceSize.Index).ToList();
			var lastItem = this.ExistingSizes.Where(itm => itm.Index > this.SourceSize.Index).ToList();

			if(lastItem.Count > 0 || firstItem.Count > 0)
			{
				this.ReferenceSize = firstItem.Count > lastItem.Count ? firstItem.Last() : lastItem.First();
			}
			else
			{
				this.ReferenceSize = this.SourceSize;
			}
		}
	}
}
