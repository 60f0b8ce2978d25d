using System;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// The hashes a state keeps over its rows' control and needle data, one entry a needle
    /// (the state data base creates the array for its needle count, and a copy of the state tells
    /// the copy how many rows it covers). Copied with the state (<see cref="Clone"/>).
    /// </summary>
    internal sealed class HashRowDataOfControlDataAndNeedleData : ICloneable
    {
        private int[] needleHashes = new int[0];

        /// <summary>The number of rows the hashes cover.</summary>
        public int HashedMRow { get; set; }

        /// <summary>Whether changes of the hashes are recorded for undo.</summary>
        public bool IsUndoAble { get; set; } = true;

        /// <summary>The number of needles the hashes cover.</summary>
        public int NrOfNeedles => this.needleHashes.Length;

        /// <summary>Creates the hash array for the given number of needles, every hash cleared.</summary>
        public void CreateArrayWithNeedles(int needleCount)
        {
            this.needleHashes = new int[needleCount];
        }

        public object Clone()
        {
            var copy = (HashRowDataOfControlDataAndNeedleData)this.MemberwiseClone();
            copy.needleHashes = (int[])this.needleHashes.Clone();
            return copy;
        }
    }
}
