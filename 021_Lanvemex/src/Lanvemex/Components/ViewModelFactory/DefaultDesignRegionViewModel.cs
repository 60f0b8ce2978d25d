/*
 * Carries the displayed state of one design region as a plain set of settable values. These cover
 * names and descriptions, the region's data and configuration objects, and needle and row counts
 * for the design and technic states. They also cover thumbnails in three sizes, status flags, yarn
 * consumption, runtime and the selected shape size. Nothing is computed: each getter returns the
 * value last given to its setter. No setter raises a change notification, even though the class
 * derives from BindingBase, so a bound view sees only what was set before it read.
 */
using System;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.UI;
using System.Windows.Media.Imaging;

namespace Lanvemex.Components.ViewModelFactory
{
    public class DefaultDesignRegionViewModel : BindingBase, IDesignRegionViewModel
    {
        #region Private fields

		/// <summary>
		/// All fields start at their language defaults because the constructor sets nothing: false
		/// for the flags, 0 for counts and Index, Guid.Empty for the ids, and null for references,
		/// strings and Runtime.
		/// </summary>
		private	bool						canChangeVisible;
		private	IConfigurationData			configuration;
		private	string						description;
		private	int							designStateNeedles;
		/// <summary>
		/// The three design thumbnails are stored independently; nothing here derives one size from
		/// another or checks the pixel dimensions of a bitmap it is given.
		/// </summary>
		private	BitmapSource				designStateThumbnail128X168;
		private	BitmapSource				designStateThumbnail16X16;
		private	BitmapSource				designStateThumbnail64X64;
		private	int							designStateVisualRows;
		private	bool						hasSintralData;
		private	bool						hasTechnicState;
		private	bool						hasTechnicStateErrorInProcess;
		private	Guid						id;
		private	int							index;
		private	bool						isCurrentRegion;
		private	bool						isSintralOutOfDate;
		private	bool						isTechnicStateModifiedByUser;

		private	bool						isTechnicStateOutOfDate;

		private	bool						isVisible;
		private	Key16						key;
		/// <summary>
		/// This field is not nullable, unlike the Value of the knitting technology item view model,
		/// so before assignment it holds the type's default value.
		/// </summary>
		private	Data.PatternData.KnittingTechnology			knittingTechnology;
		private	string						knittingTechnologyDescription;
		private	string						name;
		private	int							nrOfRows;
		private int							partSize;
		private	IDesignRegionData			regionData;
		/// <summary>
		/// Null means no runtime has been set; a zero TimeSpan is a distinct value that has been
		/// set.
		/// </summary>
		private	TimeSpan?					runtime;
		private	IShapeSizeItemViewModel		selectedShapeSizeItem;
		/// <summary>
		/// Kept apart from selectedShapeSizeItem: setting one does not change the other, so the two
		/// agree only when a caller sets both.
		/// </summary>
		private	Guid						shapeSizeId;
		private	IStartDataRefViewModel		startDataViewModel;
		private	ITechnicStateData			technicState;
		private	int							technicStateNeedles;
		private	int							technicStateRows;
		private	BitmapSource				technicStateThumbnail64X64;
		private	int							technicStateVisualRows;
		/// <summary>
		/// Holds the array reference handed to the setter, so later changes to that array's
		/// elements show through YarnConsumption.
		/// </summary>
		private	IYarnConsumption[]			yarnConsumption;
		private	IConfigurationViewModel		configurationViewModel;

		#endregion
			
		#region Ctor

		/// <summary>
		/// Creates an instance with every value unset; callers fill it through the property
		/// setters.
		/// </summary>
		public DefaultDesignRegionViewModel()
		{}

		#endregion

		/// <summary>
		/// Like every property below, the setter stores the value without comparing it to the old
		/// one or raising PropertyChanged.
		/// </summary>
		public bool CanChangeVisible
		{
			get
			{
				return canChangeVisible;
			}
			set
			{
				canChangeVisible = value;
			}
		}

		public IConfigurationData Configuration
		{
			get
			{
				return configuration;
			}
			set
			{
				configuration = value;
			}
		}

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

		public int DesignStateNeedles
		{
			get
			{
				return designStateNeedles;
			}
			set
			{
				designStateNeedles = value;
			}
		}

		public BitmapSource DesignStateThumbnail128X168
		{
			get
			{
				return designStateThumbnail128X168;
			}
			set
			{
				designStateThumbnail128X168 = value;
			}
		}

		public BitmapSource DesignStateThumbnail16X16
		{
			get
			{
				return designStateThumbnail16X16;
			}
			set
			{
				designStateThumbnail16X16 = value;
			}
		}

		public BitmapSource DesignStateThumbnail64X64
		{
			get
			{
				return designStateThumbnail64X64;
			}
			set
			{
				designStateThumbnail64X64 = value;
			}
		}

		public int DesignStateVisualRows
		{
			get
			{
				return designStateVisualRows;
			}
			set
			{
				designStateVisualRows = value;
			}
		}

		/// <summary>
		/// The Sintral and technic-state flags are independent booleans; setting HasTechnicState to
		/// false does not clear IsTechnicStateOutOfDate or any other technic-state flag.
		/// </summary>
		public bool HasSintralData
		{
			get
			{
				return hasSintralData;
			}
			set
			{
				hasSintralData = value;
			}
		}

		public bool HasTechnicState
		{
			get
			{
				return hasTechnicState;
			}
			set
			{
				hasTechnicState = value;
			}
		}

		public bool HasTechnicStateErrorInProcess
		{
			get
			{
				return hasTechnicStateErrorInProcess;
			}
			set
			{
				hasTechnicStateErrorInProcess = value;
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

		public bool IsCurrentRegion
		{
			get
			{
				return isCurrentRegion;
			}
			set
			{
				isCurrentRegion = value;
			}
		}

		public bool IsSintralOutOfDate
		{
			get
			{
				return isSintralOutOfDate;
			}
			set
			{
				isSintralOutOfDate = value;
			}
		}

		public bool IsTechnicStateModifiedByUser
		{
			get
			{
				return isTechnicStateModifiedByUser;
			}
			set
			{
				isTechnicStateModifiedByUser = value;
			}
		}

		public bool IsTechnicStateOutOfDate
		{
			get
			{
				return isTechnicStateOutOfDate;
			}
			set
			{
				isTechnicStateOutOfDate = value;
			}
		}

		public bool IsVisible
		{
			get
			{
				return isVisible;
			}
			set
			{
				isVisible = value;
			}
		}

		public Key16 Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		public Data.PatternData.KnittingTechnology KnittingTechnology
		{
			get
			{
				return knittingTechnology;
			}
			set
			{
				knittingTechnology = value;
			}
		}

		public string KnittingTechnologyDescription
		{
			get
			{
				return knittingTechnologyDescription;
			}
			set
			{
				knittingTechnologyDescription = value;
			}
		}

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

		/// <summary>
		/// Stored on its own; it is not derived from or checked against DesignStateVisualRows,
		/// TechnicStateRows or TechnicStateVisualRows.
		/// </summary>
		public int NrOfRows
		{
			get
			{
				return nrOfRows;
			}
			set
			{
				nrOfRows = value;
			}
		}

		public int PartSize
		{
			get
			{
				return partSize;
			}
			set
			{
				partSize = value;
			}
		}

		/// <summary>
		/// RegionData, Configuration and ConfigurationViewModel are separate references; assigning
		/// one does not update the others.
		/// </summary>
		public IDesignRegionData RegionData
		{
			get
			{
				return regionData;
			}
			set
			{
				regionData = value;
			}
		}

		public TimeSpan? Runtime
		{
			get
			{
				return runtime;
			}
			set
			{
				runtime = value;
			}
		}

		public IShapeSizeItemViewModel SelectedShapeSizeItem
		{
			get
			{
				return selectedShapeSizeItem;
			}
			set
			{
				selectedShapeSizeItem = value;
			}
		}

		public Guid ShapeSizeId
		{
			get
			{
				return shapeSizeId;
			}
			set
			{
				shapeSizeId = value;
			}
		}

		public IStartDataRefViewModel StartDataViewModel
		{
			get
			{
				return startDataViewModel;
			}
			set
			{
				startDataViewModel = value;
			}
		}

		public ITechnicStateData TechnicState
		{
			get
			{
				return technicState;
			}
			set
			{
				technicState = value;
			}
		}

		public int TechnicStateNeedles
		{
			get
			{
				return technicStateNeedles;
			}
			set
			{
				technicStateNeedles = value;
			}
		}

		public int TechnicStateRows
		{
			get
			{
				return technicStateRows;
			}
			set
			{
				technicStateRows = value;
			}
		}

		public BitmapSource TechnicStateThumbnail64X64
		{
			get
			{
				return technicStateThumbnail64X64;
			}
			set
			{
				technicStateThumbnail64X64 = value;
			}
		}

		public int TechnicStateVisualRows
		{
			get
			{
				return technicStateVisualRows;
			}
			set
			{
				technicStateVisualRows = value;
			}
		}

		public IYarnConsumption[] YarnConsumption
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

		public IConfigurationViewModel ConfigurationViewModel
		{
			get
			{
				return configurationViewModel;
			}
			set
			{
				configurationViewModel = value;
			}
		}

        /// <summary>
        /// Does nothing, because this plain data holder belongs to no pattern whose Sintral
        /// position it could move.
        /// </summary>
        public void SetSintralPosition(bool raiseChanged)
        {
        }

        /// <summary>
        /// Does nothing, so Description, Name and KnittingTechnologyDescription keep the text they
        /// were given after a language switch.
        /// </summary>
        public void OnLanguageChanged()
        {
            
        }
    }
}
