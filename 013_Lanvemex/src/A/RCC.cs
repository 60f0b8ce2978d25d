using System.Globalization;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// A row of a yarn table page (PrintingYarnTableEngine.YarnTablePage.Rows): the yarn entry it
    /// shows, or none in the summary row, the yarn's texts that the engine measures for the column
    /// widths, and the percentage and weight texts that the page sets from the shape's yarn
    /// consumption (GXA, UXA).
    /// </summary>
    internal sealed class RCC
    {
        private readonly ITableItemYarnViewModel yarn;

        public RCC(ITableItemYarnViewModel yarn)
        {
            this.yarn = yarn;
        }

        public ITableItemYarnViewModel Yarn
        {
            get { return this.yarn; }
        }

        public string Description
        {
            get { return this.yarn == null ? null : this.yarn.Description; }
        }

        public string Quality
        {
            get { return this.yarn == null ? null : this.yarn.Quality.ToString(CultureInfo.CurrentCulture); }
        }

        public string Percentage { get; set; }

        public string Weight { get; set; }
    }
}
