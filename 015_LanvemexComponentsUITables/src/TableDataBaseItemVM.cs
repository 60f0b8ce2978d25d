/*
 * Wraps one table item as a view model. Getters read the read-only item, and setters write through
 * a writable copy that is created on first use. After each write, the setter raises Apply with
 * that copy and its key so a listener can store it. Changing the sub index does not write the
 * item; it only raises Apply with a new key built by CreateKey. The global-state flags live only
 * in the view model and raise ApplyGlobalStatus with the changed property's name. Both events are
 * held in WeakEvent instances, and a color-picker popup is kept in step with the item's color.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI.Helpers;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.Tables
{
	public abstract class TableDataBaseItemVM : TableBaseItemVM, ITableDataBaseItemVM
	{
		#region Fields

		private readonly WeakEvent applyGlobalStatusWeakEvent = new WeakEvent();
		private readonly WeakEvent applyWeakEvent = new WeakEvent();
		private bool isGlobalStateActive;
		private bool isGlobalStateRearActive;
		private ITableItemBase item;
		private ITableItemBaseRw itemRw;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Sets the field directly, not through Item, so no change notification is raised, then
		/// brings the color picker in line with the new item.
		/// </summary>
		protected TableDataBaseItemVM(ITableItemBase item)
		{
			this.item = item;
			UpdateColorPicker();
		}

		/// <summary>
		/// Leaves Item null: the null-checking getters return defaults, and the Description,
		/// ItemColor and SubIndex setters throw until Item is assigned.
		/// </summary>
		protected TableDataBaseItemVM()
		{
		}

		#endregion Constructors

		#region Properties

		public override bool IsMainItem
		{
			get { return Item != null && !Item.IsSubItem; }
		}

		public override bool IsUsed
		{
			get { return Item != null && Item.IsUsed; }
		}

		public override ushort MainIndex
		{
			get { return Item?.MainIndex ?? 0; }
		}

		public virtual String Description
		{
			get { return (Item != null ? TranslationManager.GetTextByGID(Item.Description) : String.Empty); }
			set
			{
				if (Item != null)
				{
					// Compared against the raw stored value, not the text that the getter returns
					// after passing it through TranslationManager.GetTextByGID.
					if (Item.Description != value)
					{
						ItemRw.Description = value;
						ApplyItemToSource();
						OnAutoPropertyChanged("Description");
					}
				}
				else
				{
					throw new Exception("No valid Item in setter of TableItemParamBaseViewModel.Description");
				}
			}
		}

		public Color Color
		{
			get { return ItemColor.Color; }
			set
			{
				// A change is wrapped in a new DataColor, so the write, the Apply event and the
				// notification all happen through ItemColor.
				if (Color != value)
				{
					ItemColor = new DataColor(value);
				}
			}
		}

		public override DataColor ItemColor
		{
			// Black when there is no item, so Color still has a value to show.
			get { return Item != null ? Item.ItemColor : new DataColor(0, 0, 0); }
			set
			{
				if (Item != null)
				{
					if (Item.ItemColor != value)
					{
						ItemRw.ItemColor = value;
						ApplyItemToSource();
						OnAutoPropertyChanged("ItemColor");
					}
				}
				else
				{
					throw new Exception("No valid Item in setter of TableItemParamBaseViewModel.ItemColor");
				}
			}
		}

		public event EventHandler<EventArgs<Key16>> Apply
		{
			add { applyWeakEvent.Add(value); }
			remove { applyWeakEvent.Remove(value); }
		}

		public event EventHandler<EventArgs<String>> ApplyGlobalStatus
		{
			add { applyGlobalStatusWeakEvent.Add(value); }
			remove { applyGlobalStatusWeakEvent.Remove(value); }
		}

		public Boolean IsAutomatic
		{
			get { return Item.IsAutomatic; }
			set
			{
				if (IsAutomatic != value)
				{
					ItemRw.IsAutomatic = value;
					ApplyItemToSource();
					OnAutoPropertyChanged("IsAutomatic");
				}
			}
		}

		public ushort DirectIndex
		{
			// One-based: for a direct-value item with MainIndex 4 this is 5, and 0 means not a
			// direct value.
			get { return Item != null && Item.IsDirectValue ? (ushort)(MainIndex + 1) : (ushort)0; }
		}

		public Boolean IsFavorite
		{
			get { return Item.IsFavorite; }
			set
			{
				if (Item.IsFavorite != value)
				{
					ItemRw.IsFavorite = value;
					ApplyItemToSource();
					OnAutoPropertyChanged("IsFavorite");
				}
			}
		}

		public Boolean IsGlobalStateActive
		{
			get { return isGlobalStateActive; }
			set
			{
				if (isGlobalStateActive != value)
				{
					isGlobalStateActive = value;
					OnAutoPropertyChanged("IsGlobalStateActive");
					// CallerMemberName passes this property's name, "IsGlobalStateActive", to the
					// ApplyGlobalStatus event.
					ApplyGlobalStatusToSource();
				}
			}
		}

		public Boolean IsGlobalStateRearActive
		{
			get { return isGlobalStateRearActive; }
			set
			{
				if (isGlobalStateRearActive != value)
				{
					isGlobalStateRearActive = value;
					OnAutoPropertyChanged("IsGlobalStateRearActive");
					ApplyGlobalStatusToSource();
				}
			}
		}

		public Boolean IsDirectValue
		{
			get { return Item != null && Item.IsDirectValue; }
		}

		public ITableItemBase Item
		{
			get { return item; }
			set
			{
				if (item != value)
				{
					item = value;
					// Drops the old writable copy so the next ItemRw access builds a fresh one
					// from the new item.
					itemRw = null;
					OnAutoPropertyChanged("Item");
					UpdateColorPicker();
				}
			}
		}

		public ITableItemBaseRw ItemRw
		{
			// Created on first use from Item, which must be non-null here.
			get { return itemRw ?? (itemRw = Item.GetWriteable()); }
			set
			{
				if (itemRw != value)
				{
					itemRw = value;
					OnPropertyChanged(() => ItemRw);
				}
			}
		}

		public ushort Key
		{
			get { return Item != null ? Item.Key.Key : (ushort)0; }
		}

		public Key16 Key16
		{
			get { return Item.Key; }
		}

		public Boolean IsOverWriteAble
		{
			get { return Item.IsOverwritable; }
			set
			{
				if (Item.IsOverwritable != value)
				{
					ItemRw.IsOverwritable = value;
					ApplyItemToSource();
					OnAutoPropertyChanged("IsOverWriteAble");
				}
			}
		}

		public Boolean IsReadOnly
		{
			get { return Item.IsReadOnly; }
			set
			{
				if (Item.IsReadOnly != value)
				{
					ItemRw.IsReadOnly = value;
					ApplyItemToSource();
					OnAutoPropertyChanged("IsReadOnly");
				}
			}
		}

		public Boolean IsSintral
		{
			get { return Item.IsSintral; }
			set
			{
				if (Item != null && Item.IsSintral != value)
				{
					ItemRw.IsSintral = value;
					ApplyItemToSource();
					OnAutoPropertyChanged("IsSintral");
				}
			}
		}

		public ushort? SubIndex
		{
			get { return Item.IsSubItem ? Item.SubIndex : default(ushort?); }
			set
			{
				if (value != null)
				{
					var subIndex = value.Value;
					if (Item != null)
					{
						if (Item.SubIndex != subIndex)
						{
							var newKey = CreateKey(subIndex);
							// Only the event carries the new key; Item itself is left unchanged
							// here.
							applyWeakEvent.FireEvent(ItemRw, new EventArgs<Key16>(newKey));

							OnAutoPropertyChanged("SubIndex");
							OnPropertyChanged(() => Key);
						}
					}
					else
					{
						throw new Exception("No valid Item in setter of TableItemParamBaseViewModel.SubIndex");
					}
				}
				// Raised even for a null or unchanged value, so a bound editor rereads the current
				// sub index.
				OnAutoPropertyChanged("SubIndex");
			}
		}

		protected internal WeakEvent ApplyWeakEvent
		{
			get { return applyWeakEvent; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Null sorts before any item; otherwise items are ordered by their numeric Key, e.g. 3
		/// before 258.
		/// </summary>
		public static Int32 CompareItemsByKey(TableDataBaseItemVM item1, TableDataBaseItemVM item2)
		{
			if (item1 == null)
			{
				if (item2 == null)
					return 0;
				else
					return -1;
			}
			else
			{
				if (item2 == null)
					return 1;
				else
					return item1.Key.CompareTo(item2.Key);
			}
		}

		/// <summary>
		/// Sets the flag without raising ApplyGlobalStatus, so a reset made from outside is not
		/// sent back to the source.
		/// </summary>
		internal void ResetGlobalState(Boolean resetGlobalStateValue)
		{
			if (isGlobalStateActive != resetGlobalStateValue)
			{
				isGlobalStateActive = resetGlobalStateValue;
				OnPropertyChanged(() => IsGlobalStateActive);
			}
		}

		/// <summary>
		/// Unlike ResetGlobalState, this notifies even when the value is unchanged.
		/// </summary>
		internal void ResetGlobalStateRear(Boolean resetGlobalStateRearValue)
		{
			isGlobalStateRearActive = resetGlobalStateRearValue;
			OnPropertyChanged(() => IsGlobalStateRearActive);
		}

		protected override void OnApplyColorPicker()
		{
			// Expects the first popup config and its first part to exist; First throws on an empty
			// sequence.
			var colorPicker = ColorPickerPopupConfig.First().Parts.First() as PopupConfigPartColorPicker;
			if (colorPicker != null)
			{
				ItemColor = new DataColor(colorPicker.SelectedColor);
			}

			base.OnApplyColorPicker();
		}

		protected sealed override void UpdateColorPicker()
		{
			// The image part shows the item's brush and whether the item is used; the picker's
			// selected and initial colors are both reset to the item color.
			var image = ColorPickerPopupConfig.First().AlternativeParts.First() as PopupConfigPartImage;
			if (image != null)
			{
				if (ItemColor != null)
					image.Brush = ItemColor.Brush;

				image.IsUsed = IsUsed;
			}

			var colorPicker = ColorPickerPopupConfig.First().Parts.First() as PopupConfigPartColorPicker;
			if (colorPicker != null && ItemColor != null)
			{
				colorPicker.SelectedColor = ItemColor.Color;
				colorPicker.InitialColor = ItemColor.Color;
			}
		}

		protected virtual void ApplyGlobalStatusToSource(
			[CallerMemberName] String propertyName = "")
		{
			applyGlobalStatusWeakEvent.FireEvent(this, new EventArgs<String>(propertyName));
		}

		protected virtual void ApplyItemToSource()
		{
			// Sends the writable copy as sender, along with its own key, so listeners receive the
			// pending changes.
			applyWeakEvent.FireEvent(ItemRw, new EventArgs<Key16>(ItemRw.Key));
		}

		/// <summary>
		/// The item's key with the new sub number, in the tables' common key layout (main number
		/// in the low byte, sub number in the high byte); tables of another layout override it.
		/// </summary>
		protected virtual Key16 CreateKey(UInt16 subIndex)
		{
			return Item.Key.SetTableSubNumber(subIndex);
		}

		protected virtual String GetSubNumber()
		{
			// Empty for main items or when no item is set; otherwise the sub index as decimal
			// text.
			var subIndexString = String.Empty;
			if (Item != null && Item.IsSubItem)
			{
				subIndexString = Item.SubIndex.ToString();
			}
			return subIndexString;
		}

		#endregion Methods
	}
}
