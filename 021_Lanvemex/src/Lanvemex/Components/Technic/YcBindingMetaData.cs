/*
 * Records the current and last knitted binding positions of a yarn carrier, plus a list of capture
 * entries with a separate count; CopyTo clones all of it into another instance.
 */
namespace Lanvemex.Components.Technic
{
    using System;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.State;

    public class YcBindingMetaData
    {
        public YcBindingMetaData()
        {
        }

        /// <summary>
        /// Copies the positions and count by value and gives dst its own new array holding copies
        /// of the CaptureInfo structs; if captureList is null, dst.captureList is left as it was.
        /// </summary>
        public void CopyTo(YcBindingMetaData dst)
        {
            dst.currentBindingPosition = this.currentBindingPosition;
            dst.lastKnittetPosition = this.lastKnittetPosition;
            dst.captureCount = this.captureCount;

            if (this.captureList != null)
            {
                dst.captureList = new CaptureInfo[captureList.Length];
                this.captureList.CopyTo(dst.captureList, 0);
            }
        }

        public YcBindingMetaData.BindingPosition currentBindingPosition;
        public YcBindingMetaData.BindingPosition lastKnittetPosition;

        public CaptureInfo[] captureList;
        /// <summary>
        /// Kept separately from captureList.Length; CopyTo copies both without checking that they
        /// agree.
        /// </summary>
        public int captureCount;

        public struct BindingPosition
        {
            public int needlePos;
            public bool onRearBed;
            public bool rightOfNeedle;
        }

        public struct CaptureInfo
        {
            public BindingPosition bindingPos;
            public Key16 capturingYarnCarrier;
            public bool releaseByTransfer;
            public bool entryValid;
        }
    }
}
