/*
 * Shows a small fixed dialog asking whether a purchase is an import or a local purchase; Import
 * starts checked, Go (also the Enter-key accept button) sets an OK result, and the caller reads
 * PurchaseType afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVOVEX.Desktop.Logics;

namespace VELVOVEX.Desktop.Forms
{
    public class PurchaseTypeSelectionForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnGo;
        private Panel panel1;
        private RadioButton rbLocal;
        private RadioButton rbImport;

        public PurchaseTypeSelectionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both radio buttons share one panel, so at most one is checked; None comes back only if
        /// neither is.
        /// </summary>
        public Enums.PurchaseType PurchaseType =>
            rbImport.Checked ? Enums.PurchaseType.Import : rbLocal.Checked ? Enums.PurchaseType.Local : Enums.PurchaseType.None;

        private void btnGo_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnGo = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbImport = new System.Windows.Forms.RadioButton();
            this.rbLocal = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnGo
            // 
            this.btnGo.Location = new System.Drawing.Point(251, 12);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(46, 33);
            this.btnGo.TabIndex = 5;
            this.btnGo.Text = "&Go";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbLocal);
            this.panel1.Controls.Add(this.rbImport);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(233, 33);
            this.panel1.TabIndex = 6;
            // 
            // rbImport
            // 
            this.rbImport.AutoSize = true;
            this.rbImport.Checked = true;
            this.rbImport.Location = new System.Drawing.Point(18, 8);
            this.rbImport.Name = "rbImport";
            this.rbImport.Size = new System.Drawing.Size(60, 17);
            this.rbImport.TabIndex = 7;
            this.rbImport.TabStop = true;
            this.rbImport.Text = "Import";
            this.rbImport.UseVisualStyleBackColor = true;
            // 
            // rbLocal
            // 
            this.rbLocal.AutoSize = true;
            this.rbLocal.Location = new System.Drawing.Point(99, 8);
            this.rbLocal.Name = "rbLocal";
            this.rbLocal.Size = new System.Drawing.Size(98, 17);
            this.rbLocal.TabIndex = 7;
            this.rbLocal.Text = "Local Purchase";
            this.rbLocal.UseVisualStyleBackColor = true;
            // 
            // PurchaseTypeSelectionForm
            // 
            this.AcceptButton = this.btnGo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 57);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnGo);
            this.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PurchaseTypeSelectionForm";
            this.Opacity = 0.25D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Purchase Type";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
