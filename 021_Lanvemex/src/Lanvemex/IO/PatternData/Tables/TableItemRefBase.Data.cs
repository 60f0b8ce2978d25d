/*
 * Declares the stored fields behind TableItemRefBase's placement properties, and the
 * StorageSettings names that Save writes and Load reads as XML attribute and element names.
 */
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data;
 
namespace Lanvemex.IO.PatternData.Tables
{
    internal abstract partial class TableItemRefBase
    {
        #region fields
     
        private Lanvemex.Components.Data.Key16 _gradingPointKey;
        private Lanvemex.Components.Data.Position<double> _absolutePositionInCm;
        /// <summary>
        /// Has no StorageSettings member, so this value is never written to or read from XML.
        /// </summary>
        private Lanvemex.Components.Data.Position<double> _absolutePositionInternalInCm;
        private Lanvemex.Components.Data.Position<double> _lastAbsolutePositionInCm;
        private Lanvemex.Components.Data.Position<double> _targetPositionInCm;
        private bool _isAbsolutePositionXFixedAllSizes;
        private bool _isAbsolutePositionYFixedAllSizes;
        private bool _isAbsolutePositionXMovedInternal;
        private bool _isAbsolutePositionYMovedInternal;
        private bool _isRelativeMovingInsideGroupFixedX;
        private bool _isRelativeMovingInsideGroupFixedY;
        private Lanvemex.Components.Data.Position<double> _groupPositionInPercentage;
         
        #endregion

        /// <summary>
        /// Save turns each member name into an XML attribute or child element name through
        /// ToString, and Load matches names back with Enum.TryParse. Version names the schema
        /// version attribute, DataManaged the nested base data element, and
        /// KnittingRangePlacementData each placement element. Renaming a member therefore breaks
        /// loading of existing files.
        /// </summary>
        private enum StorageSettings
        {
            GradingPointKey = 0,
            AbsolutePositionInCm = 1,
            LastAbsolutePositionInCm = 2,
            TargetPositionInCm = 3,
            IsAbsolutePositionXFixedAllSizes = 4,
            IsAbsolutePositionYFixedAllSizes = 5,
            IsAbsolutePositionXMovedInternal = 6,
            IsAbsolutePositionYMovedInternal = 7,
            IsRelativeMovingInsideGroupFixedX = 8,
            IsRelativeMovingInsideGroupFixedY = 9,
            GroupPositionInPercentage = 10,
            DataManaged = 11,
            KnittingRangePlacementData = 12,
            Version = 13,
        }
    }
}
