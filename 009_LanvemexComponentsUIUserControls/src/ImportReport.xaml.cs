using System.Windows.Documents;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// The file report tool window's content: shows the report document it is given.
    /// </summary>
    [HelpTopic(HelpTopicId.Control_ImportReport)]
    public partial class ImportReport : UserControlBase, IImportReport
    {
        public ImportReport()
        {
            this.InitializeComponent();
        }

        public FlowDocument ReportText
        {
            get => this.reportViewer.Document;
            set => this.reportViewer.Document = value;
        }
    }
}
