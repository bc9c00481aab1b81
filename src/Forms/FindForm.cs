/*
 * Shows a DataTable in a read-only, single-row-select grid and lets the user pick one row. A
 * double-click, Enter or the Select button sets SelectedItem and sets DialogResult to OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace VELVOVEX.Desktop.Forms
{
    public class FindForm : Form
    {
        private DataGridView dgvItems;
        private Button btnSelect;

        public DataRow SelectedItem { get; private set; }

        public FindForm(DataTable dt)
        {
            InitializeComponent();
            dgvItems.DataSource = dt;
        }

        private void SelectItem(object sender, EventArgs e)
        {
            // When no row is current, nothing happens: SelectedItem stays null and DialogResult is
            // unchanged.
            if (dgvItems.CurrentRow?.DataBoundItem is DataRowView rowView)
            {
                SelectedItem = rowView.Row;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void dgvItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marks Enter as handled, so the key is not also processed as a key press.
                e.SuppressKeyPress = true;
                SelectItem(sender, e);
            }
        }

        private void InitializeComponent()
        {
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.btnSelect = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItems.MultiSelect = false;
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.ReadOnly = true;
            this.dgvItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.TabIndex = 0;
            this.dgvItems.CellDoubleClick += SelectItem;
            this.dgvItems.KeyDown += dgvItems_KeyDown;
            // 
            // btnSelect
            // 
            this.btnSelect.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 29);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "&Select";
            this.btnSelect.Click += SelectItem;
            // 
            // FindForm
            // 
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.dgvItems);
            this.Controls.Add(this.btnSelect);
            this.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F);
            this.Name = "FindForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find";
            this.ResumeLayout(false);
        }
    }
}
