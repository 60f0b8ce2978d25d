using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The editor control that the shape editor dialog shows: the dialog's view model resolves it,
    /// hands it the single shape to edit (Init, null clears it) and reads the shape back (Data). No
    /// control implements it.
    /// </summary>
    [Guid("5B0E3F7A-2C41-4D8E-9A67-3F1C0B8D2E54")]
    public interface IShapeEditorControl
    {
        /// <summary>
        /// The shape the editor shows.
        /// </summary>
        object Data { get; }

        void Init(ISingleShape data);
    }
}
