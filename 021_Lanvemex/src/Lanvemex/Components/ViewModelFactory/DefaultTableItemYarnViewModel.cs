/*
 * Holds the values of one yarn table row for display: colour, texts, image key, quality and unit,
 * thread count, vendor and yarn number. Each property reads and writes only its own field, and
 * ItemChanged fires only when OnItemChanged is called, from this class or a subclass.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Windows.Media;

namespace Lanvemex.Components.ViewModelFactory
{
    public class DefaultTableItemYarnViewModel :
        DefaultTableItemRefBaseViewModel<ITableItemRefYarn>,
        ITableItemYarnViewModel
    {
        private Color color;
        private string description;
        private Key16 imageKey;
        private DataColor itemColor;
        private double quality;
        private YarnQualityUnit qualityUnit;
        private int threadsInYarn;
        private string vendor;
        private string shortDescription;
        private string yarnNumber;

        public DefaultTableItemYarnViewModel()
        {
        }

        /// <summary>
        /// Setters here only store the value; ItemChanged listeners hear of a change only if code
        /// also calls OnItemChanged.
        /// </summary>
        public Color Color
        {
            get => this.color;
            set => this.color = value;
        }

        public string Description
        {
            get => this.description;
            set => this.description = value;
        }

        public Key16 ImageKey
        {
            get => this.imageKey;
            set => this.imageKey = value;
        }

        public DataColor ItemColor
        {
            get => this.itemColor;
            set => this.itemColor = value;
        }

        /// <summary>
        /// Quality carries no unit of its own and is read with QualityUnit; nothing here keeps the
        /// two in step when either is set.
        /// </summary>
        public double Quality
        {
            get => this.quality;
            set => this.quality = value;
        }

        public YarnQualityUnit QualityUnit
        {
            get => this.qualityUnit;
            set => this.qualityUnit = value;
        }

        public int ThreadsInYarn
        {
            get => this.threadsInYarn;
            set => this.threadsInYarn = value;
        }

        public string Vendor
        {
            get => this.vendor;
            set => this.vendor = value;
        }

        public string ShortDescription
        {
            get => this.shortDescription;
            set => this.shortDescription = value;
        }

        public string YarnNumber
        {
            get => this.yarnNumber;
            set => this.yarnNumber = value;
        }

        public event EventHandler<EventArgs<TableItemRefYarnProperties>> ItemChanged;

        /// <summary>
        /// Copying the delegate to a local before the null test stops a handler removed on another
        /// thread in between from turning the call into a NullReferenceException.
        /// </summary>
        protected virtual void OnItemChanged(EventArgs<TableItemRefYarnProperties> e)
        {
            var eve = ItemChanged;
            if (eve == null)
                return;
            eve(this, e);
        }
    }
}
