/*
 * Lets the user add new sizes before the first and after the last existing size of a shape, then
 * creates them with optional grading. Init builds the view model from the shape data, makes it the
 * DataContext and restores the stored window geometry; OnClosed writes that geometry back. The
 * view model wraps each existing size in a NewShapeSizeItem, appends two new items at each end,
 * and gives every item the same Sizes collection so name changes can be rechecked against all
 * names. On OK it walks outward from the first and the last existing item inside one transaction,
 * and each created size becomes the reference for the next one further out.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.ExtensionMethods;
using Lanvemex.Components.UI.BasicControls;

namespace Lanvemex.Components.UI.Dialogs
{
	/// <summary>
	/// Interaction logic for NewShapeSizesDialog.xaml
	/// </summary>
	public partial class NewShapeSizesDialog : DialogBase, INewShapeSizesDialog
	{
		public NewShapeSizesDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The view model is set as DataContext before InitViewModel. The stored geometry is
		/// restored before SizeToScreen and MoveIntoView, so those two calls work on the restored
		/// values.
		/// </summary>
		public void Init(IShapeDataViewModel shapeDataViewModel)
		{
			var viewModel = new NewShapeSizesDialogViewModel(shapeDataViewModel);
			DataContext = viewModel;
			InitViewModel();

			LoadDialogSize();
			SizeToScreen();
			MoveIntoView();
		}

		private void SaveDialogSize()
		{
			var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
			interProcessData.SetNewShapeSizesDialogPosition(this.WindowSettings);
		}

		protected override void OnClosed(EventArgs e)
		{
			SaveDialogSize();

			base.OnClosed(e);
		}

		/// <summary>
		/// Assigning WindowSettings can throw on a stored value it rejects. The exception is only
		/// written to the debug output and is not rethrown, so opening the dialog does not fail.
		/// </summary>
		private void LoadDialogSize()
		{
			var interProcessData = DependencyInjectionFactory.GetInstance<IInterProcessData>();
			var positionSize = interProcessData.GetNewShapeSizesDialogPosition();
			try
			{
				this.WindowSettings = positionSize;
			}
			catch(Exception exc)
			{
				Debug.WriteLine("Wrong positions: " + positionSize + "Exception: " + exc);
			}
		}

		/// <summary>
		/// Keeps the selected size visible, for example after AddNewItem selects an item it
		/// inserted at the start or the end of the list.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			SizesListBox.SelectionChanged += OnSelectionChanged;
		}

		private void OnSelectionChanged(object? sender, System.EventArgs e)
		{
			SizesListBox.ScrollIntoView(SizesListBox.SelectedItem);
		}
	}

	/// <summary>
	/// Holds the list of existing and new sizes and the grading options, and creates the new sizes
	/// when the dialog is confirmed.
	/// </summary>
	[HelpTopic(HelpTopicId.Dialog_NewShapeSizesDialog)]
	public class NewShapeSizesDialogViewModel : DialogViewModelBase
	{
		private readonly IShapeDataViewModel shapeDataViewModel;

		private NewShapeSizeItem selectedSize;

		private ObservableCollection<NewShapeSizeItem>? sizes;

		private bool useDifference;

		private bool doGrading = true;

		/// <summary>
		/// Grading defaults are on, by factor, with a factor of 5.0. OnOk passes these unchanged
		/// into every NewShapeSizeParameter.
		/// </summary>
		private double factor = 5.0;

		private bool useFactor = true;

		public NewShapeSizesDialogViewModel(IShapeDataViewModel shapeDataViewModel)
		{
			this.shapeDataViewModel = shapeDataViewModel;

			UpdateSizes();

			this.RemoveNewItemAfterCommand = new ActionCommand(OnRemoveNewItemAfterCommandExecute, OnRemoveNewItemAfterCommandCanExecute);
			this.RemoveNewItemBeforeCommand = new ActionCommand(OnRemoveNewItemBeforeCommandExecute, OnRemoveNewItemBeforeCommandCanExecute);
			this.AddSizeCommand = new ActionCommand<NewShapeSizeItem>(OnAddSizeCommandExecute);
			this.RemoveSizeCommand = new ActionCommand<NewShapeSizeItem>(OnRemoveSizeCommandExecute, OnRemoveSizeCommandCanExecute);
		}

		public ActionCommand<NewShapeSizeItem> AddSizeCommand { get; set; }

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
				// Comparing against double.Epsilon means only an exactly equal value skips the
				// change notification.
				if(Math.Abs(this.Factor - value) > double.Epsilon)
				{
					this.factor = value;
					this.OnAutoPropertyChanged(nameof(this.Factor));
				}
			}
		}

		/// <summary>
		/// Asks the business layer for suggested names on the requested side and drops any name
		/// already in Sizes. Inserting before takes the last remaining suggestion; inserting after
		/// takes the first. If none remain, it numbers the translated dummy name. For example, if
		/// "base 1" and "base 2" are taken, the result is "base 3".
		/// </summary>
		private void AddNewItem(bool before)
		{
			var shaping = DependencyInjectionFactory.GetInstance<IShaping>();
			var existingNames = (before? shaping.ShapeSizeBusiness.GetSizeNamesBeforeFirstExisting(this.shapeDataViewModel) : shaping.ShapeSizeBusiness.GetSizeNamesAfterLastExisting(this.shapeDataViewModel)).Except(this.Sizes.Select(itm => itm.Name))
				.ToList();
			string name;
			if(!existingNames.Any())
			{
				var count = 0;
				var names = this.Sizes.Select(itm => itm.Name).ToList();
				var baseName = this.Translation["NewSizeDummy"].ToString();
				string name1;
				do
				{
					count++;
					name1 = baseName + " " + count;
				} while (names.Contains(name1));

				name = name1;
			}
			else
			{
				name = before? existingNames.LastOrDefault() : existingNames.FirstOrDefault();
			}

			// The new item shares the dialog's Sizes collection and, like the wrapped existing
			// items, reports renames through OnNameChanged.
			var newItem = new NewShapeSizeItem(name) {Sizes = this.Sizes};
			newItem.NameChange += this.OnNameChanged;
			
			// Inserts at index 0 or at the end, then selects the item, which the dialog scrolls
			// into view.
			this.Sizes.Insert(before? 0 : this.Sizes.Count, newItem);
			this.SelectedSize = newItem;
		}

		/// <summary>
		/// Adding from the first item inserts a new size at the start; adding from any other item
		/// appends one at the end. With [A, B, C], the command on A inserts before A, while the
		/// command on B or C appends after C.
		/// </summary>
		private void OnAddSizeCommandExecute(NewShapeSizeItem size)
		{
			this.AddNewItem(this.Sizes.IndexOf(size) == 0);
		}

		/// <summary>
		/// Every item gets the shared collection again and is told that the set of names changed,
		/// so each one can re-evaluate itself after any rename.
		/// </summary>
		private void OnNameChanged(object? sender, EventArgs? eventArgs)
		{
			foreach(var size in this.Sizes)
			{
				size.Sizes = this.Sizes;
				size.OnNamesChanged();
			}
		}

		/// <summary>
		/// All sizes are created inside one transaction. First and Last below need at least one
		/// item marked as already existing and throw if there is none.
		/// </summary>
		protected override bool OnOk()
		{
			Mouse.SetCursor(Cursors.Wait);
			var shaping = DependencyInjectionFactory.GetInstance<IShaping>();
			TransactionManagerHelper.UseTransaction(TransactionId.TMG_TableMeasurement_AddNewShapeSize,() =>
			{
				// take existing as first item
				var firstRefItem = this.Sizes.First(item => item.IsItemAlreadyExists);

				var referenceIdForInsert = firstRefItem.Id;
				// calculate sizes with grading from first exsting size to all inserted sizes before
				var index = this.Sizes.IndexOf(firstRefItem) - 1;
				while(index >= 0)
				{
					var item = this.Sizes.ElementAt(index);
					if(item.DoInsert)
					{
						var newShapeSizeParameter = new NewShapeSizeParameter
						{
							ReferenceSizeIdForInsert = referenceIdForInsert,
							ReferenceSizeIdForGrading = referenceIdForInsert,
							Name = item.Name,
							Factor = this.Factor,
							IsWithGrading = this.DoGrading,
							UseFactor = this.UseFactor,
							InsertBefore = true,
							UseIncreaseGrading = false
						};

						referenceIdForInsert = shaping.ShapeSizeBusiness.CreateNewShapeSize(shapeDataViewModel, newShapeSizeParameter).Id;    
						// Refreshes command availability after each created size, because the
						// shape now has another size.
						DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.UpdateCanExecuteFunctions();
					}

					index--;
				}

				// take existing as last item
				var lastRefItem = this.Sizes.Last(item => item.IsItemAlreadyExists);

				referenceIdForInsert = lastRefItem.Id;
				// calculate sizes with grading from last exsting size to all inserted sizes after
				index = this.Sizes.IndexOf(lastRefItem) + 1;
				while(index < this.Sizes.Count)
				{
					var item = this.Sizes.ElementAt(index);
					if(item.DoInsert)
					{
						var newShapeSizeParameter = new NewShapeSizeParameter
						{
							ReferenceSizeIdForInsert = referenceIdForInsert,
							ReferenceSizeIdForGrading = referenceIdForInsert,
							Name = item.Name,
							Factor = this.Factor,
							IsWithGrading = this.DoGrading,
							UseFactor = this.UseFactor,
							InsertBefore = false,
							UseIncreaseGrading = true
						};

						referenceIdForInsert = shaping.ShapeSizeBusiness.CreateNewShapeSize(shapeDataViewModel, newShapeSizeParameter).Id;
						DependencyInjectionFactory.GetInstance<IGlobalStatus>().TelrozoSelectionService.UpdateCanExecuteFunctions();

					}

					index++;

				}
			});
			
			// After the transaction, the name handlers are unhooked and each item is cleaned up.
			// This happens only on the OK path.
			this.Sizes.ForEach(itm => itm.NameChange -= this.OnNameChanged);
			this.Sizes.ForEach(itm => itm.Cleanup());

			Mouse.SetCursor(Cursors.Arrow);
			
			return true;
		}

		/// <summary>
		/// OK is enabled only when every item's name validates without error; it stays disabled
		/// while Sizes is null.
		/// </summary>
		protected override bool OnOkCommandCanExecute(object obj)
		{
			if(this.Sizes != null)
			{
				return this.Sizes.All(itm => itm.NameValidation.Validate(itm.Name) == ErrorState.NoError);
			}

			return false;
		}

		/// <summary>
		/// Enabled only when the last item is a new one, so an existing size can never be removed
		/// through this command.
		/// </summary>
		private bool OnRemoveNewItemAfterCommandCanExecute(object obj)
		{
			if(this.Sizes != null)
			{
				var last = this.Sizes.LastOrDefault();
				return last != null && !last.IsItemAlreadyExists;
			}

			return false;
		}

		private void OnRemoveNewItemAfterCommandExecute()
		{
			var last = this.Sizes.LastOrDefault();
			if(last != null)
			{
				this.Sizes.Remove(last);
			}
		}

		private bool OnRemoveNewItemBeforeCommandCanExecute(object o)
		{
			if(this.Sizes != null)
			{
				var first = this.Sizes.FirstOrDefault();
				return first != null && !first.IsItemAlreadyExists;
			}

			return false;
		}

		private void OnRemoveNewItemBeforeCommandExecute()
		{
			var first = this.Sizes.FirstOrDefault();
			if(first != null)
			{
				this.Sizes.Remove(first);
			}
		}

		/// <summary>
		/// Only new items can be removed; existing sizes are kept.
		/// </summary>
		private bool OnRemoveSizeCommandCanExecute(NewShapeSizeItem size)
		{
			return !size.IsItemAlreadyExists;
		}

		private void OnRemoveSizeCommandExecute(NewShapeSizeItem size)
		{
			this.Sizes.Remove(size);
		}

		public NewShapeSizeItem SelectedSize
		{
			get => this.selectedSize;
			set
			{
				if(SelectedSize != value)
				{
					this.selectedSize = value;
					this.OnAutoPropertyChanged(nameof(this.SelectedSize));
				}
			}
		}

		public ActionCommand RemoveNewItemAfterCommand { get; private set; }

		public ActionCommand RemoveNewItemBeforeCommand { get; private set; }

		public ActionCommand<NewShapeSizeItem> RemoveSizeCommand { get; set; }

		public ObservableCollection<NewShapeSizeItem>? Sizes
		{
			get => this.sizes;
			set
			{
				if(Sizes != value)
				{
					this.sizes = value;
					this.OnAutoPropertyChanged(nameof(this.Sizes));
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

		/// <summary>
		/// Existing sizes are wrapped in ascending Index order. OnNameChanged(null, null) then
		/// hands the finished collection to each item before the four new items are added, two at
		/// each end.
		/// </summary>
		private void UpdateSizes()
		{
			var newSizes = new ObservableCollection<NewShapeSizeItem>();

			foreach(var size in this.shapeDataViewModel.Items.OrderBy(itm => itm.Index))
			{
				var newItem = new NewShapeSizeItem(size) ;
				newItem.NameChange += this.OnNameChanged;

				newSizes.Add(newItem);
			}
			
			this.Sizes = newSizes;
			this.OnNameChanged(null, null);

			this.AddNewItem(true);
			this.AddNewItem(true);
			this.AddNewItem(false);
			this.AddNewItem(false);
		}
	}
}
