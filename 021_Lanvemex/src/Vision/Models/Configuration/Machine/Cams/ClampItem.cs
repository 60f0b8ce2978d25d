/*
 * ClampItem holds the clamp and catch-hook settings of a machine configuration as plain read-write
 * values, with one derived flag that tells whether the clamps are motor driven. LanvemexClone
 * gives an independent copy. The XML storage members write nothing and read nothing, so these
 * values are not saved or restored through IStorableXml.
 */
using System;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Infrastructure.Misc.Extensions;

namespace Vision.Models.Configuration.Machine.Cams
{
    sealed partial class ClampItem : IMcAttribClampItem,
                                     ILanvemexCloneable<ClampItem>,
                                     IStorableXml
    {
        #region Construction

        #region Public methods

        public ClampItem()
        { }

        #endregion

        #region Private methods

        #endregion

        #endregion
        
        #region Properties

        #region Public properties

        /// <summary>
        /// None of the setters validate their input: any integer, double or string is stored as
        /// given, including negative counts and null comments.
        /// </summary>
        public Int32 ConfigID
        {
            get { return _configID; }
            set { _configID = value; }
        }

        public Int32 CountYcTracks
        {
            get { return _countYcTracks; }
            set { _countYcTracks = value; }
        }

        public Int32 MaxCountYcPerTrack
        {
            get { return _maxCountYcPerTrack; }
            set { _maxCountYcPerTrack = value; }
        }

        public Int32 CountClampPosLeft
        {
            get { return _countClampPosLeft; }
            set { _countClampPosLeft = value; }
        }

        public Int32 CountClampPosRight
        {
            get { return _countClampPosRight; }
            set { _countClampPosRight = value; }
        }

        public Int32 MotorClampPosLeft
        {
            get { return _motorClampPosLeft; }
            set { _motorClampPosLeft = value; }
        }

        public Int32 MotorClampPosRight
        {
            get { return _motorClampPosRight; }
            set { _motorClampPosRight = value; }
        }

        public Int32 AttribClampCutter { get; set; }

        public Int32 NrLowerClamp { get; set; }

        /// <summary>
        /// IsMotorDrivenClamp is derived rather than stored, so it changes whenever either position
        /// count changes. It is true only when the left count exceeds MinClampPosLeft and the right
        /// count also exceeds MinClampPosRight; if either side fails, the result is false.
        /// </summary>
        public Boolean IsMotorDrivenClamp
        {
            get { return (CountClampPosLeft > MinClampPosLeft) && (CountClampPosRight > MinClampPosRight); }
        }

        public Boolean UseOnlyEverySecondClamp
        {
            get { return _useOnlyEverySecondClamp; }
            set { _useOnlyEverySecondClamp = value; }
        }

        public Double DistanceBetweenClampPos
        {
            get { return _distanceBetweenClampPos; }
            set { _distanceBetweenClampPos = value; }
        }

        public StrokeClampType StrokeClampSettingsID
        {
            get { return _strokeClampSettingsID; }
            set { _strokeClampSettingsID = value; }
        }

        public Double DistanceClampToOuterNeedle
        {
            get { return _distanceClampToOuterNeedle; }
            set { _distanceClampToOuterNeedle = value; }
        }

        public Double DistanceCatchhook1Clamp1
        {
            get { return _distanceCatchhook1Clamp1; }
            set { _distanceCatchhook1Clamp1 = value; }
        }

        public Int32 PositionCatchhook2
        {
            get { return _positionCatchhook2; }
            set { _positionCatchhook2 = value; }
        }

        public String Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        #region ICloneable

        /// <summary>
        /// A shallow copy is enough here because every field is a value type or a string, and
        /// strings are immutable, so changes to the clone never reach the original.
        /// </summary>
        public ClampItem LanvemexClone()
        {
            return (ClampItem)MemberwiseClone();
        }

        #endregion

        #endregion

        #endregion

        #region IStorableXml

        /// <summary>
        /// This always returns null, whatever the schema or parent, and leaves the parent
        /// unchanged.
        /// </summary>
        public XElement CreateElement(IStorageSchema schema, XElement parent)
        {
            return null;
        }

        /// <summary>
        /// This returns true without reading the element, so none of the current values are changed
        /// by loading.
        /// </summary>
        public Boolean FillFrom(XElement value)
        {
            return true;
        }
        
        #endregion

        #region Variable Attributes
        private Int32 _configID;
        private Int32 _countYcTracks;
        private Int32 _maxCountYcPerTrack;
        private Int32 _countClampPosLeft;
        private Int32 _countClampPosRight;
        private Int32 _motorClampPosLeft;
        private Int32 _motorClampPosRight;
        private Boolean _useOnlyEverySecondClamp;
        private Double _distanceBetweenClampPos;
        private StrokeClampType _strokeClampSettingsID;
        private Double _distanceClampToOuterNeedle;
        private Double _distanceCatchhook1Clamp1;
        private Int32 _positionCatchhook2;
        private String _comment;
        #endregion
    }
}
