/*
 * Runs the main MDI window. Its menu opens child forms, shows Crystal reports and moves product
 * data in and out of Excel. Each report path fetches DataTables, converts them to typed lists with
 * DataConverter, passes the result to the report's SetDataSource, and lets ReportHelper show it
 * with this form. The Products handlers catch any exception and show only its message.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VELVOVEX.Desktop.DataAccess;
using VELVOVEX.Desktop.Forms;
using VELVOVEX.Desktop.Logics;
using VELVOVEX.Desktop.Models;
using VELVOVEX.Desktop.ReportModels;
using VELVOVEX.Desktop.Reports;
using VELVOVEX.Desktop.SetupForms;

namespace VELVOVEX.Desktop
{
    public class MainForm : Form
    {
        private MenuStrip menuStrip1;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigning MdiParent keeps the form inside this window. It relies on IsMdiContainer,
        /// which InitializeComponent sets in the constructor.
        /// </summary>
        private void ShowChild(Form form)
        {
            form.MdiParent = this;
            form.Show();
        }

        public void ShowStockReport()
        {
            var dt = new StockDataAccess().GetStockReportDataDt();
            var rep = new StockReport();
            rep.SetDataSource(new DataConverter().ConvertToList<StockReportModel>(dt));
            ReportHelper.ShowReport(rep, this);
        }

        private void mnuSaleInvoiceReport_Click(object sender, EventArgs e)
        {
            // FindForm lists the table from SaleInvoiceData.GetDataDt. The chosen row's InvoiceId
            // is converted to int, and the using block disposes the dialog afterwards.
            using (FindForm frm = new FindForm(new SaleInvoiceData().GetDataDt()))
            {
                frm.Text = "Find Sale Invoice";
                if (frm.ShowDialog() == DialogResult.OK)
                    ShowSaleInvoiceReport(Convert.ToInt32(frm.SelectedItem["InvoiceId"]));
            }
        }

        public void ShowSaleInvoiceReport(int invoiceId)
        {
            var converter = new DataConverter();
            var mainData = new MainData(ConnString.VELVOVEX);
            var header = converter.ConvertToList<InvoiceReportModel>(new SaleInvoiceData().GetDataForInvoiceRepDt(invoiceId));
            var items = converter.ConvertToList<SaleInvoiceItemModel>(new SaleInvoiceItemData().GetDataForInvoiceItemRepDt(invoiceId));

            // The header and item lists go back into DataTables in one DataSet, header first, so
            // the report gets both tables through a single SetDataSource call.
            var ds = new DataSet();
            ds.Tables.Add(mainData.ToDataTable(header));
            ds.Tables.Add(mainData.ToDataTable(items));
            var rep = new DigitalSalesTaxInvoiceRep();
            rep.SetDataSource(ds);
            ReportHelper.ShowReport(rep, this);
        }

        public int UploadProducts(string filePath)
        {
            // The count returned is the number of rows read from the file, not a value from
            // BulkInsert. Read or insert errors propagate to the menu handler.
            var list = UploadMgr.ReadExcelFile(filePath);
            new MainData(ConnString.VELVOVEX).BulkInsert(list, "Products");
            return list.Count;
        }

        private void mnuUploadProducts_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog { Filter = "Excel files|*.xlsx;*.xls" })
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    int count = UploadProducts(dlg.FileName);
                    MessageBox.Show(count + " product(s) were uploaded successfully.", "Information",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    FormHelper.ShowErrorMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// Using async void lets the handler await the download without blocking the UI. The
        /// surrounding try is the only place the task's exceptions can be observed.
        /// </summary>
        private async void mnuDownloadFormat_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog { Filter = "Excel files|*.xlsx", FileName = "FBR_Sales_Data_Uploader_Format.XLSX" })
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    await FileDownloadMgr.DownloadExcelDataFormatFileAsync(dlg.FileName);
                    MessageBox.Show("The upload format was saved.", "Information",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    FormHelper.ShowErrorMessage(ex.Message);
                }
            }
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            var mnuSetup = new ToolStripMenuItem("&Setup");
            mnuSetup.DropDownItems.Add("&Clients", null, (s, e) => ShowChild(new ClientForm()));
            var mnuProducts = new ToolStripMenuItem("&Products");
            mnuProducts.DropDownItems.Add("&Upload Products", null, mnuUploadProducts_Click);
            mnuProducts.DropDownItems.Add("&Download Upload Format", null, mnuDownloadFormat_Click);
            var mnuReports = new ToolStripMenuItem("&Reports");
            mnuReports.DropDownItems.Add("S&tock Report", null, (s, e) => ShowStockReport());
            mnuReports.DropDownItems.Add("Sale &Invoice Report", null, mnuSaleInvoiceReport_Click);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                mnuSetup, mnuProducts, mnuReports, new ToolStripMenuItem("E&xit", null, (s, e) => Close()) });
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "VELVOVEX - " + Program.ClientBusiness?.BusinessName;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        }
    }
}
