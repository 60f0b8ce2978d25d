using Lanvemex.Components.Data;
using Lanvemex.Components.UI;
using System;
using System.Windows.Forms;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    /// <summary>
    /// Zwischenablage-Objekt für ein ShapeElement
    /// </summary>
    [Serializable]
    class ClipboardDataShapeElement
    {
        /// <summary>
        /// ID des Schnittteils, von dem das ShapeElement stammt
        /// </summary>
        public Key16 FabricPieceKey { get; set; }

        /// <summary>
        /// Id des Elements, welches auf die Zwischenablage kopiert werden soll.
        /// </summary>
        public Key16 ShapeElementKey { get; set; }

        /// <summary>
        /// Kopiert das Objekt in die Zwischenablage
        /// </summary>
        public void CopyToClipboard()
        {
            // Format für unsere Daten ermitteln (muss die Daten beinhalten)
            var dataFormat = DataFormats.GetFormat(typeof(ClipboardDataShapeElement).FullName);

            // DataObject mit den zu kopierenden Daten anlegen
            var dataObject = new DataObject();
            // The false argument stores this object without automatic conversion to other formats,
            // so a paste has to ask for exactly this format name.
            dataObject.SetData(dataFormat.Name, false, this);

            // DataObject in die Zwischenablage kopieren
            Clipboard.SetDataObject(dataObject, false);
        }
    }
}
