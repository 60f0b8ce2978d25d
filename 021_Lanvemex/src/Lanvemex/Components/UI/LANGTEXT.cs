namespace Lanvemex.Components.UI
{
    /// <summary>
    /// A word that a context menu command's text is formatted with (LanvemexCommands.ContextMenuAndTemplateEditCommands.cs); each is its own name.
    /// Stands for true where it holds a word.
    /// </summary>
    public class LANGTEXT
    {
        public static readonly LANGTEXT ANCHOR_POINT = new LANGTEXT("ANCHOR_POINT");
        public static readonly LANGTEXT ANCHOR_POINTS = new LANGTEXT("ANCHOR_POINTS");
        public static readonly LANGTEXT YARN_TRACK = new LANGTEXT("YARN_TRACK");

        public readonly string value;

        private LANGTEXT(string value)
        {
            this.value = value;
        }

        public static implicit operator bool(LANGTEXT text) => !string.IsNullOrEmpty(text?.value);
    }
}
