/*
 * Turns a fixed item count and a step offset into a percentage.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
    public class JobProgressedEventArgs : JobEventArgsBase
    {
        private double _progress = 0;
        private double _count = 0;
        private double _offset = 0;

        public JobProgressedEventArgs(string jobId, int count)
            : base(jobId)
        {
            _count = count;
        }

        public double Progress
        {
            get { return _progress; }
        }

        public double Offset
        {
            get { return _offset; }
        }

        /// <summary>
        /// Progress uses the offset from before the increment, so it lags one step: with a count of
        /// 4, four calls give 0, 25, 50 and 75. A count of 0 gives NaN, then infinity.
        /// </summary>
        public void ResetProgress()
        {
            _progress = (_offset / _count) * 100;
            _offset += 1;
        }
    }
}
