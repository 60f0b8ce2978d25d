/*
 * Wraps a jacquard item view model as one table row. It exposes the item's color, picture side and
 * stitch-length usage as bindable properties, and keeps a knitting-element combo box helper in
 * step with the item's element id in both directions. When the wrapped model changes, the
 * picture-side choices are rebuilt and change notification is raised for every property. Cleanup
 * detaches both event handlers.
 */
namespace Lanvemex.Components.UI.Tables
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Linq;
	using Lanvemex.Components.UI.BasicControls;
	using Lanvemex.Components.Data.PatternData;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Components.Infrastructure;
	using Lanvemex.Components.ViewModelFactory;
	using Lanvemex.Components.Data;

	[DebuggerDisplay("JacquardItemVM Key = {Key}")]
	public class JacquardItemVM : TableDataBaseItemVM, IJacquardItemVM
	{
		#region Fields

		private IJacquardItemViewModel jacquardItemViewModel;

		#endregion

		#region Constructor

		public JacquardItemVM(IJacquardItemViewModel jacquardItemViewModel) : base(null)
		{
			// The wrapped model is set before the helper exists, so the setter skips its helper
			// sync here and the constructor sets KeyOrId itself.
			this.JacquardItemViewModel = jacquardItemViewModel;
			this.Item = jacquardItemViewModel.Item;

			this.JacquardKeHelper = DependencyInjectionFactory.GetInstance<INewKnittingElementComboBoxHelper>();
			// Limits the combo box to jacquard element and jacquard linear types from the jacquard
			// folder.
			this.JacquardKeHelper.Configuration.AllowedKnittingElementTypes = new List<Data.PatternData.KnittingElement.KnittingElementTypes>() { Data.PatternData.KnittingElement.KnittingElementTypes.JacquardElement, Data.PatternData.KnittingElement.KnittingElementTypes.JacquardLinear };
			this.JacquardKeHelper.Configuration.ShowChangeDirectoryEntry = true;
			this.JacquardKeHelper.FolderId = Data.IO.KnittingElements.IoConstants.JacquardFolderId;
			this.JacquardKeHelper.KeyOrId = this.JacquardItemViewModel.IdJacquardKe;
			// Selections made in the combo box flow back to the item through
			// OnKnittingElementChanged.
			this.JacquardKeHelper.SelectedKnittingElementChanged += this.OnKnittingElementChanged;

			// This list is copied once. Unlike PictureSideItems, it is not rebuilt when the item
			// changes.
			this.StitchLengthUsage = this.JacquardItemViewModel.JacquardUseOfStitchLengthViewModel.Items.ToList();

			this.UpdatePictureSide();
		}

		#endregion

		#region Properties

		public IJacquardItemViewModel JacquardItemViewModel
		{
			get
			{
				return this.jacquardItemViewModel;
			}
			set
			{
				// Unsubscribing from the previous model stops it from refreshing this row after it
				// has been replaced.
				if (this.jacquardItemViewModel != null)
				{
					this.jacquardItemViewModel.PropertyChanged -= this.OnJacquardItemPropertyChanged;
				}

				this.jacquardItemViewModel = value;

				this.jacquardItemViewModel.PropertyChanged += this.OnJacquardItemPropertyChanged;
				if (this.JacquardKeHelper != null)
				{
					this.JacquardKeHelper.KeyOrId = this.jacquardItemViewModel.IdJacquardKe;
				}

				this.OnAutoPropertyChanged();
			}
		}

		/// <inheritdoc />
		public override DataColor ItemColor
		{
			get
			{
				// With no wrapped model, this returns black (0, 0, 0).
				return this.JacquardItemViewModel?.ItemColor ?? new DataColor(0, 0, 0);
			}
			set
			{
				// The value is compared through the getter, so assigning the current color raises
				// no notification.
				if (this.ItemColor != value)
				{
					this.JacquardItemViewModel.ItemColor = value;
					this.OnAutoPropertyChanged();
				}
			}
		}

		public INewKnittingElementComboBoxHelper JacquardKeHelper { get; }

		public IList<IJacquardPictureSideItemViewModel> PictureSideItems { get; } = new List<IJacquardPictureSideItemViewModel>();

		public IJacquardPictureSideItemViewModel SelectedPictureSideItem
		{
			get
			{
				// This is null when the item's current side is not among the enabled choices.
				return this.PictureSideItems.FirstOrDefault(itm => itm.Value == this.JacquardItemViewModel.PictureSide);
			}
			set
			{
				this.JacquardItemViewModel.PictureSide = value.Value;
				this.OnAutoPropertyChanged();
			}
		}

		public IJacquardUseOfStitchLengthItemViewModel SelectedStitchLengthUsageItem
		{
			get
			{
				return this.StitchLengthUsage.FirstOrDefault(itm => itm.Value == this.JacquardItemViewModel.StitchLengthUsage);
			}
			set
			{
				this.JacquardItemViewModel.StitchLengthUsage = value.Value;
				this.OnAutoPropertyChanged();
			}
		}

		public IList<IJacquardUseOfStitchLengthItemViewModel> StitchLengthUsage { get; }

		#endregion

		#region IComparable Members
		public int CompareTo(object obj)
		{
            return 0;
		}
		#endregion

		#region Public Methods

		public override void Cleanup()
		{
			base.Cleanup();

			this.JacquardKeHelper.SelectedKnittingElementChanged -= this.OnKnittingElementChanged;
			this.jacquardItemViewModel.PropertyChanged -= this.OnJacquardItemPropertyChanged;
		}

		#endregion

		#region Methods

		private void UpdatePictureSide()
		{
			// The list is rebuilt in the order Front, Back, FrontAndBack. For example, if only the
			// Back and FrontAndBack flags are enabled, it holds those two entries in that order.
			this.PictureSideItems.Clear();

			if (this.JacquardItemViewModel.IsPictureSideFrontEnable)
			{
				this.PictureSideItems.Add(
					this.jacquardItemViewModel.JacquardPictureSideViewModel.Items.FirstOrDefault(itm => itm.Value == JacquardPictureSide.Front));
			}
			if (this.JacquardItemViewModel.IsPictureSideBackEnable)
			{
				this.PictureSideItems.Add(
					this.jacquardItemViewModel.JacquardPictureSideViewModel.Items.FirstOrDefault(itm => itm.Value == JacquardPictureSide.Back));
			}
			if (this.JacquardItemViewModel.IsPictureSideFrontAndBackEnable)
			{
				this.PictureSideItems.Add(
					this.jacquardItemViewModel.JacquardPictureSideViewModel.Items.FirstOrDefault(itm => itm.Value == JacquardPictureSide.FrontAndBack));
			}

			this.OnPropertyChanged(() => this.PictureSideItems);
			this.OnPropertyChanged(() => this.SelectedPictureSideItem);
		}

		private void OnKnittingElementChanged(object sender, EventArgs e)
		{
			// A helper selection without a key leaves the item's id unchanged.
			if (this.JacquardKeHelper.KeyOrId.HasValue)
			{
				this.jacquardItemViewModel.IdJacquardKe = this.JacquardKeHelper.KeyOrId.Value;
			}
		}

		private void OnJacquardItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only an id change is pushed back to the helper. Other properties never touch the
			// combo box.
			if (Property.ChangedValidation(e.PropertyName, Property.NameOf(() => this.jacquardItemViewModel.IdJacquardKe)))
			{
				this.JacquardKeHelper.KeyOrId = this.jacquardItemViewModel.IdJacquardKe;
			}

			// Every property change rebuilds the picture-side choices, because the enable flags
			// may have changed.
			this.UpdatePictureSide();
			this.OnAllPropertiesChanged();
		}

		#endregion	
	}
}
