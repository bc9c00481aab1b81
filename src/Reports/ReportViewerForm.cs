/*
 * A Windows form whose constructor only builds its designer-made controls.
 */
using System.Windows.Forms;

namespace VELVOVEX.Desktop.Reports
{
    public partial class ReportViewerForm : Form
    {
        public ReportViewerForm()
        {
            InitializeComponent();
        }
    }
}
