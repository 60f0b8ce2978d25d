/*
 * Draws a FormattedText object at the element's own top-left corner whenever WPF renders it. The
 * text is held in a plain field and set through Text.
 */
using System.Windows;
using System.Windows.Media;

namespace LorveLin.ViewModel.PrintTool
{
    internal sealed class FormattedTextElement : FrameworkElement
    {
        private FormattedText m_text;

        public FormattedTextElement()
        {
        }

        public FormattedText Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawText(Text, new Point(0, 0));
        }
    }
}
