using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Holds the shape data that the shape properties view shows.
    /// </summary>
    public class ShapePropertiesViewModel : BindingBase
    {
        private IShapeData shapeData;

        public IShapeData ShapeData
        {
            get { return this.shapeData; }
            set
            {
                if (this.shapeData != value)
                {
                    this.shapeData = value;
                    this.OnPropertyChanged(() => this.ShapeData);
                }
            }
        }
    }
}
