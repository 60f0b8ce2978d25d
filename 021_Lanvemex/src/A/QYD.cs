using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision;
using static Lanvemex.Components.Data.PatternData.FileReport;

namespace A
{
    /// <summary>
    /// The line base of the shape line UYD (declared nowhere): the ITableItemRefPositionInfoLineBase
    /// values on the position base, written from its subclass's calls (KC(TableItemRefPositionInfoLineBaseProperties),
    /// base.Process, the base copy) and from the readable line base of another build
    /// (Vision/Data/Internal/StitchTableItemRefPositionInfo: the same six stored values, recorded,
    /// assigned and notified in that order). StartPoint, LineEndPoint and VertHorizLine are the
    /// rasterizer's working values and are not stored.
    /// </summary>
    internal abstract class QYD : TableItemRefPositionInfoBase, ITableItemRefPositionInfoLineBase
    {
        private bool isStartGeometry;
        private Position<int> deviationPositionInStitches;
        private double effectiveCurveLengthInCm;
        private bool isMonitoringDistanceExceed;
        private ShapeLineErrorState errorState;
        private Position<int> targetPositionInStitches;

        protected QYD(TableRefCollectionBase table) : base(table)
        {
        }

        /// <summary>
        /// Called after one of the line values changed; the subclass maps it onto its own enum by name.
        /// </summary>
        protected abstract void KC(TableItemRefPositionInfoLineBaseProperties property);

        public bool IsStartGeometry
        {
            get { return isStartGeometry; }
            set
            {
                if (isStartGeometry != value)
                {
                    RecordTaskIfTransactionIsOpen(isStartGeometry, value, TableItemRefPositionInfoLineBaseProperties.IsStartGeometry);
                    isStartGeometry = value;
                    _table?.SetModified();
                    KC(TableItemRefPositionInfoLineBaseProperties.IsStartGeometry);
                }
            }
        }

        public Position<int> DeviationPositionInStitches
        {
            get { return deviationPositionInStitches; }
            set
            {
                if (deviationPositionInStitches != value)
                {
                    RecordTaskIfTransactionIsOpen(deviationPositionInStitches, value, TableItemRefPositionInfoLineBaseProperties.DeviationPositionInStitches);
                    deviationPositionInStitches = value;
                    _table?.SetModified();
                    KC(TableItemRefPositionInfoLineBaseProperties.DeviationPositionInStitches);
                }
            }
        }

        public double EffectiveCurveLengthInCm
        {
            get { return effectiveCurveLengthInCm; }
            set
            {
                if (!effectiveCurveLengthInCm.Equals(value))
                {
                    RecordTaskIfTransactionIsOpen(effectiveCurveLengthInCm, value, TableItemRefPositionInfoLineBaseProperties.EffectiveCurveLengthInCm);
                    effectiveCurveLengthInCm = value;
                    _table?.SetModified();
                    KC(TableItemRefPositionInfoLineBaseProperties.EffectiveCurveLengthInCm);
                }
            }
        }

        public bool IsMonitoringDistanceExceed
        {
            get { return isMonitoringDistanceExceed; }
            set
            {
                if (isMonitoringDistanceExceed != value)
                {
                    RecordTaskIfTransactionIsOpen(isMonitoringDistanceExceed, value, TableItemRefPositionInfoLineBaseProperties.IsMonitoringDistanceExceed);
                    isMonitoringDistanceExceed = value;
                    _table?.SetModified();
                    KC(TableItemRefPositionInfoLineBaseProperties.IsMonitoringDistanceExceed);
                }
            }
        }

        public ShapeLineErrorState ErrorState
        {
            get { return errorState; }
            set
            {
                if (errorState != value)
                {
                    RecordTaskIfTransactionIsOpen(errorState, value, TableItemRefPositionInfoLineBaseProperties.ErrorState);
                    errorState = value;
                    _table?.SetModified();
                    KC(TableItemRefPositionInfoLineBaseProperties.ErrorState);
                }
            }
        }

        public Position<int> TargetPositionInStitches
        {
            get { return targetPositionInStitches; }
            set
            {
                if (targetPositionInStitches != value)
                {
                    RecordTaskIfTransactionIsOpen(targetPositionInStitches, value, TableItemRefPositionInfoLineBaseProperties.TargetPositionInStitches);
                    targetPositionInStitches = value;
                    _table?.SetModified();
                    KC(TableItemRefPositionInfoLineBaseProperties.TargetPositionInStitches);
                }
            }
        }

        public Position<int> StartPoint { get; set; }

        public Position<int> LineEndPoint { get; set; }

        public bool VertHorizLine { get; set; }

        public override void CopyBaseTo(FJD item, bool withKey)
        {
            base.CopyBaseTo(item, withKey);
            if (item is QYD target)
            {
                target.IsStartGeometry = isStartGeometry;
                target.DeviationPositionInStitches = deviationPositionInStitches;
                target.EffectiveCurveLengthInCm = effectiveCurveLengthInCm;
                target.IsMonitoringDistanceExceed = isMonitoringDistanceExceed;
                target.ErrorState = errorState;
                target.TargetPositionInStitches = targetPositionInStitches;
            }
        }

        /// <summary>
        /// Replays a recorded step of the line values: Redo applies the new value, any other pass the old one.
        /// </summary>
        public override void Process(IDataTaskRef dataTaskRef, ProcessType processType)
        {
            base.Process(dataTaskRef, processType);
            TableItemRefPositionInfoLineBaseProperties? property = dataTaskRef.Property as TableItemRefPositionInfoLineBaseProperties?;
            if (!property.HasValue)
            {
                return;
            }
            bool redo = processType == ProcessType.Redo;
            switch (property.Value)
            {
                case TableItemRefPositionInfoLineBaseProperties.IsStartGeometry:
                    IsStartGeometry = redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                    break;
                case TableItemRefPositionInfoLineBaseProperties.DeviationPositionInStitches:
                    DeviationPositionInStitches = redo ? ((IDataTaskRef<Position<int>>)dataTaskRef).NewValue : ((IDataTaskRef<Position<int>>)dataTaskRef).OldValue;
                    break;
                case TableItemRefPositionInfoLineBaseProperties.EffectiveCurveLengthInCm:
                    EffectiveCurveLengthInCm = redo ? ((IDataTaskRef<double>)dataTaskRef).NewValue : ((IDataTaskRef<double>)dataTaskRef).OldValue;
                    break;
                case TableItemRefPositionInfoLineBaseProperties.IsMonitoringDistanceExceed:
                    IsMonitoringDistanceExceed = redo ? ((IDataTaskRef<bool>)dataTaskRef).NewValue : ((IDataTaskRef<bool>)dataTaskRef).OldValue;
                    break;
                case TableItemRefPositionInfoLineBaseProperties.ErrorState:
                    ErrorState = redo ? ((IDataTaskRef<ShapeLineErrorState>)dataTaskRef).NewValue : ((IDataTaskRef<ShapeLineErrorState>)dataTaskRef).OldValue;
                    break;
                case TableItemRefPositionInfoLineBaseProperties.TargetPositionInStitches:
                    TargetPositionInStitches = redo ? ((IDataTaskRef<Position<int>>)dataTaskRef).NewValue : ((IDataTaskRef<Position<int>>)dataTaskRef).OldValue;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(dataTaskRef));
            }
        }
    }
}
