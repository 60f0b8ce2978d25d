/*
 * Holds one shape size for display: its name, description, index, flags, shape data, yarn
 * consumption, print layouts, background image and single-shape collection. Each value is kept in
 * a field and returned as set. The class declares its own PropertyChanged and ItemChanged events
 * and two protected helpers that raise them. None of the properties here call those helpers, so
 * only a derived class fires either event. Cleanup and the language-change method do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.PrintData;


namespace Lanvemex.Components.ViewModelFactory
{
    public class DefaultShapeSizeItemViewModel : IShapeSizeItemViewModel
    {
        #region private fields

        private string						description;
		private Guid						id;
		private IYarnConsumption			yarnConsumption;
		private int							index;
		private bool						isBase;
		private ITableBackgroundImageViewModel	tableBackgroundImageViewModel;
		private bool						isCurrent;
		private string						name;
		private IShapeSize					shapeSize;
		/// <summary>
		/// The read-only collection is stored as given, and this class adds or removes no shapes.
		/// Callers see changes only when the underlying collection it wraps changes.
		/// </summary>
		private ReadOnlyObservableCollection<ISingleShapeViewModel>	singleShapeCollection;

		private IValidation					nameValidation;
		
		#endregion

		private IEnumerable<IShapeSizeLayout> printLayouts;

		private IShapeDataViewModel shapeDataViewModel;

		#region Properties

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public Guid Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public IYarnConsumption YarnConsumption
		{
			get
			{
				return yarnConsumption;
			}
			set
			{
				yarnConsumption = value;
			}
		}

		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				index = value;
			}
		}

		/// <summary>
		/// IsNew and Translation are auto-properties with no added logic; IsNew starts false and
		/// Translation null.
		/// </summary>
		public bool IsNew { get; set; }

		public bool IsBase
		{
			get
			{
				return isBase;
			}
			set
			{
				isBase = value;
			}
		}

		public ITableBackgroundImageViewModel TableBackgroundImageViewModel
		{
			get
			{
				return tableBackgroundImageViewModel;
			}
			set
			{
				tableBackgroundImageViewModel = value;
			}
		}

		public bool IsCurrent
		{
			get
			{
				return isCurrent;
			}
			set
			{
				isCurrent = value;
			}
		}

		public event EventHandler<EventArgs<ShapeSizeProperties>> ItemChanged;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public IShapeSize ShapeSize
		{
			get
			{
				return shapeSize;
			}
			set
			{
				shapeSize = value;
			}
		}

		public ReadOnlyObservableCollection<ISingleShapeViewModel> SingleShapeCollection
		{
			get
			{
				return singleShapeCollection;
			}
			set
			{
				singleShapeCollection = value;
			}
		}

		public IValidation NameValidation
		{
			get
			{
				return nameValidation;
			}
			set
			{
				nameValidation = value;
			}
		}

		#endregion

		public void Cleanup()
		{
		}

		/// <summary>
		/// Copies the handler into a local before the null check, so a subscriber removed between
		/// the check and the call cannot cause a null reference. [CallerMemberName] fills
		/// propertyName with the calling member's name when a caller omits it.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChangedEventHandler propertyChangedEventHandler2 = this.PropertyChanged;
			if (propertyChangedEventHandler2 != null)
			{
				propertyChangedEventHandler2(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// Uses the same local-copy pattern, and passes e unchanged to every subscriber.
		/// </summary>
		protected virtual void OnItemChanged(EventArgs<ShapeSizeProperties> e)
		{
			EventHandler<EventArgs<ShapeSizeProperties>> eventHandler2 = this.ItemChanged;
			if (eventHandler2 != null)
			{
				eventHandler2(this, e);
			}
		}

		public IEnumerable<IShapeSizeLayout> PrintLayouts
		{
			get
			{
				return this.printLayouts;
			}
			set
			{
				this.printLayouts = value;
			}
		}

		public IShapeDataViewModel ShapeDataViewModel
		{
			get
			{
				return this.shapeDataViewModel;
			}
			set
			{
				this.shapeDataViewModel = value;
			}
		}

		public TranslationDictionary Translation
		{
			get; set;
		}

        public void OnLanguageChanged()
        {
            
        }
    }
}
