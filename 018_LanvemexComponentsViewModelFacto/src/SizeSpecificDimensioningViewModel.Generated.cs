/*
 * Exposes one size-specific dimensioning record's correction values and shape-size id as bindable
 * properties. Getters read straight from SizeSpecificDimensioningData. Each setter returns early
 * on an unchanged value and otherwise writes inside TransactionManagerHelper.UseTransaction, with
 * the same transaction id for all three. ShapeSizeViewModel finds the matching shape size by
 * climbing four parent levels and searching Items by Id.
 */
#pragma warning disable 1591
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;

namespace Lanvemex.Components.ViewModelFactory
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Generated coupling")]
    public partial class SizeSpecificDimensioningViewModel : BindingBase, ISizeSpecificDimensioningViewModel
    {	
        #region Properties

		public double CorrectionInCm
		{
	        get { return SizeSpecificDimensioningData.CorrectionInCm; }
	        set
	        {
				// Returning here means setting the current value opens no transaction and causes
				// no write.
				if(CorrectionInCm.Equals(value)) return;

				TransactionManagerHelper.UseTransaction((TransactionId)60060, () => SizeSpecificDimensioningData.CorrectionInCm = value);
			}
		}
		
		public short CorrectionInStitches
		{
	        get { return SizeSpecificDimensioningData.CorrectionInStitches; }
	        set
	        {
				if(CorrectionInStitches.Equals(value)) return;

				TransactionManagerHelper.UseTransaction((TransactionId)60060, () => SizeSpecificDimensioningData.CorrectionInStitches = value);
			}
		}
		
		public Guid ShapeSizeId
		{
	        get { return SizeSpecificDimensioningData.ShapeSizeId; }
	        set
	        {
				if(ShapeSizeId.Equals(value)) return;

				TransactionManagerHelper.UseTransaction((TransactionId)60060, () => SizeSpecificDimensioningData.ShapeSizeId = value);
			}
		}

        #endregion

		/// <summary>
		/// Assigned only by the constructor in the other half of this partial class.
		/// </summary>
		public TableItemDimensioningViewModel ParentViewModel { get; } = null;
		
		/// <summary>
		/// Re-evaluated on every read, and null when no item's Id equals ShapeSizeId.
		/// </summary>
		public IShapeSizeItemViewModel ShapeSizeViewModel => ParentViewModel.ParentViewModel.ParentViewModel.ParentViewModel.Items.FirstOrDefault(itm => itm.Id == ShapeSizeId);
		
		public ISizeSpecificDimensioningData SizeSpecificDimensioningData { get; } = null;
	}
}
#pragma warning restore 1591
