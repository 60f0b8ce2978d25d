using System;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Vision.Pattern.Data
{
    internal sealed class KnittingRangeItemInfo
    {
        private double endYInCm;
        private int firstSpecificRow;
        private Guid groupGuid;
        private int heightInStitches;
        private int indexOfSubArea;
        private bool isRoundedOnTours;
        private ITableItemKnittingRangeViewModel knittingRangeType;
        private int lastSpecificRow;
        private double startYInCm;
        private ITableItemStitchDensityViewModel stitchDensity;
        /// <summary>
        /// Read-only and set only by the five-argument constructor, so an instance built with the
        /// parameterless constructor always reports a ZIndex of 0.
        /// </summary>
        private readonly int zIndex;
        /// <summary>
        /// Read-only like zIndex, so it stays null for an instance built with the parameterless
        /// constructor; callers that read it must allow for that.
        /// </summary>
        private readonly IKnittingRangePlacementDataViewModel knittingRangePlacementDataViewModel;
        private bool isRangeStartOfKnittingRangePlacementData;

        /// <summary>
        /// Initializes a new instance of the <see cref="KnittingRangeItemInfo"/> class.
        /// </summary>
        /// <param name="startYInCm">The start y in cm.</param>
        /// <param name="endYInCm">The end y in cm.</param>
        /// <param name="stitchDensity">The stitch density.</param>
        /// <param name="zIndex">The Zindex.</param>
        /// <param name="knittingRangePlacementDataViewModel">The ViewModel placement.</param>
        public KnittingRangeItemInfo(
            double startYInCm,
            double endYInCm,
            ITableItemStitchDensityViewModel stitchDensity,
            int zIndex,
            IKnittingRangePlacementDataViewModel knittingRangePlacementDataViewModel)
        {
            // The setters are used here, not the fields; they only store the value, so no check
            // orders start against end or rejects a null stitch density.
            this.StartYInCm = startYInCm;
            this.EndYInCm = endYInCm;
            this.StitchDensity = stitchDensity;
            this.zIndex = zIndex;
            // The placement is fixed here for the life of the instance, while the y coordinates
            // and stitch density can still be replaced through their setters.
            this.knittingRangePlacementDataViewModel = knittingRangePlacementDataViewModel;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KnittingRangeItemInfo"/> class.
        /// </summary>
        public KnittingRangeItemInfo()
        {
        }

        /// <summary>
        /// Gets or sets the end y coordinate in cm.
        /// </summary>
        /// <value>The end y in cm.</value>
        internal double EndYInCm
        {
            get { return this.endYInCm; }
            set { this.endYInCm = value; }
        }

        /// <summary>
        /// Holds whatever the caller assigns; nothing here ties it to LastSpecificRow, StartYInCm
        /// or HeightInStitches, so callers keep those consistent.
        /// </summary>
        internal int FirstSpecificRow
        {
            get { return this.firstSpecificRow; }
            set { this.firstSpecificRow = value; }
        }

        /// <summary>
        /// Gets or sets the group guid of the knitting range.
        /// </summary>
        /// <value>The group guid.</value>
        internal Guid GroupGuid
        {
            // A Guid field defaults to Guid.Empty until the setter is called, and neither
            // constructor assigns it.
            get { return this.groupGuid; }
            set { this.groupGuid = value; }
        }

        /// <summary>
        /// Gets the height in cm.
        /// </summary>
        /// <value>The height in cm.</value>
        internal double HeightInCm
        {
            // Not stored: the height follows any later change to StartYInCm or EndYInCm. It is
            // negative when EndYInCm is below StartYInCm; for example, start 4.5 and end 12.0 give
            // 7.5.
            get { return this.EndYInCm - this.StartYInCm; }
        }

        /// <summary>
        /// Gets or sets the height in stitches.
        /// </summary>
        /// <value>The height in stitches.</value>
        internal int HeightInStitches
        {
            // Stored separately from HeightInCm and not derived from it or from StitchDensity, so
            // it does not follow changes to the y coordinates.
            get { return this.heightInStitches; }
            set { this.heightInStitches = value; }
        }

        /// <summary>
        /// Indicates the index of the sub area.
        /// </summary>
        /// <value>The index of sub area.</value>
        internal int IndexofSubArea
        {
            get { return this.indexOfSubArea; }
            set { this.indexOfSubArea = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the knitting range is rounded on tours.
        /// </summary>
        /// <value><c>true</c> if the knitting range is rounded on tours; otherwise, <c>false</c>.</value>
        internal bool IsRoundedOnTours
        {
            get { return this.isRoundedOnTours; }
            set { this.isRoundedOnTours = value; }
        }

        /// <summary>
        /// Gets or sets the type of the knitting range.
        /// </summary>
        /// <value>The type of the knitting range.</value>
        internal ITableItemKnittingRangeViewModel KnittingRangeType
        {
            get { return this.knittingRangeType; }
            set { this.knittingRangeType = value; }
        }

        /// <summary>
        /// Indicates the last row
        /// </summary>
        /// <value>The last row.</value>
        internal int LastSpecificRow
        {
            get { return this.lastSpecificRow; }
            set { this.lastSpecificRow = value; }
        }

        /// <summary>
        /// Gets or sets the start y coordinate in cm.
        /// </summary>
        /// <value>The start y in cm.</value>
        internal double StartYInCm
        {
            get { return this.startYInCm; }
            set { this.startYInCm = value; }
        }

        /// <summary>
        /// Gets or sets the stitch density.
        /// </summary>
        /// <value>The stitch density.</value>
        internal ITableItemStitchDensityViewModel StitchDensity
        {
            get { return this.stitchDensity; }
            set { this.stitchDensity = value; }
        }

        /// <summary>
        /// The ZIndex determines the order when several kintting ranges are displayed in the same sub area. 
        /// A higher value indicates the knitting range should be displayed above knitting ranges with a lower ZIndex.
        /// It comes from the order of the knitting range placements in the ViewModel for the KnittingRanges.
        /// </summary>
        /// <value>The Zindex.</value>
        internal int ZIndex
        {
            get { return this.zIndex; }
        }

        /// <summary>
        /// The knitting range placement which defines this knitting range.
        /// </summary>
        /// <value>The ViewModel placement.</value>
        internal IKnittingRangePlacementDataViewModel KnittingRangePlacementDataViewModel
        {
            get { return this.knittingRangePlacementDataViewModel; }
        }
        
        /// <summary>
        /// Specifies whether the WindowId of the RangeStart KmmTableItem has already been assigned to one of KnittingRangePlacementDataViewModels.
        /// </summary>
        internal bool IsRangeStartOfKnittingRangePlacementData
        {
            // A plain flag with no reset logic here; it defaults to false and only changes when a
            // caller sets it.
            get { return this.isRangeStartOfKnittingRangePlacementData; }
            set { this.isRangeStartOfKnittingRangePlacementData = value; }
        }
    }
}
