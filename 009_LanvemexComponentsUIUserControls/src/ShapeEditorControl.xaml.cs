using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The shape editor dialog's content: the single shape it is handed (Init, null clears it),
    /// its name, description, article code, size, stitch density and mirror flag.
    /// </summary>
    [HelpTopic(HelpTopicId.Control_ShapeEditorControl)]
    public partial class ShapeEditorControl : UserControlBase, IShapeEditorControl
    {
        private ISingleShape data;

        public ShapeEditorControl()
        {
            this.InitializeComponent();
        }

        public object Data => this.data;

        public void Init(ISingleShape data)
        {
            this.data = data;
            this.DataContext = data;
        }
    }
}
