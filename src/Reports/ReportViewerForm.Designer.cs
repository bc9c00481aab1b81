namespace VELVOVEX.Desktop.Reports
{
    partial class ReportViewerForm
    {
        private System.ComponentModel.IContainer components = null;
        public CrystalDecisions.Windows.Forms.CrystalReportViewer ProductionReportViewer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ProductionReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            this.ProductionReportViewer.ActiveViewIndex = -1;
            this.ProductionReportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ProductionReportViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.ProductionReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProductionReportViewer.Location = new System.Drawing.Point(0, 0);
            this.ProductionReportViewer.Name = "ProductionReportViewer";
            this.ProductionReportViewer.ReuseParameterValuesOnRefresh = true;
            this.ProductionReportViewer.ShowLogo = false;
            this.ProductionReportViewer.Size = new System.Drawing.Size(784, 561);
            this.ProductionReportViewer.TabIndex = 0;
            this.ProductionReportViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.ProductionReportViewer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(800, 597);
            this.Name = "ReportViewerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DIS Report Viewer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
    }
}
