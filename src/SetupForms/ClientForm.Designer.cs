using System.Drawing;
using System.Windows.Forms;

namespace VELVOVEX.Desktop.SetupForms
{
    partial class ClientForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btnClose = new Button();
            tbEmail = new TextBox();
            label9 = new Label();
            btnNew = new Button();
            cbProvince = new ComboBox();
            btnSave = new Button();
            btnDelete = new Button();
            tbAddress = new TextBox();
            label5 = new Label();
            label4 = new Label();
            tbName = new TextBox();
            label2 = new Label();
            tbId = new TextBox();
            label11 = new Label();
            btnUpdate = new Button();
            groupBox1 = new GroupBox();
            checkActive = new CheckBox();
            label8 = new Label();
            label1 = new Label();
            cbCity = new ComboBox();
            btnFind = new Button();
            tbMobileNo = new TextBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.Location = new Point(443, 275);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 29);
            btnClose.TabIndex = 6;
            btnClose.Text = "&Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // tbEmail
            // 
            tbEmail.Location = new Point(238, 85);
            tbEmail.MaxLength = 30;
            tbEmail.Name = "tbEmail";
            tbEmail.Size = new Size(255, 22);
            tbEmail.TabIndex = 3;
            tbEmail.Text = " ";
            tbEmail.TextChanged += tbEmail_TextChanged;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(196, 88);
            label9.Name = "label9";
            label9.Size = new Size(41, 13);
            label9.TabIndex = 6;
            label9.Text = "Email: ";
            // 
            // btnNew
            // 
            btnNew.Location = new Point(12, 275);
            btnNew.Name = "btnNew";
            btnNew.Size = new Size(75, 29);
            btnNew.TabIndex = 4;
            btnNew.Text = "&New";
            btnNew.UseVisualStyleBackColor = true;
            btnNew.Click += btnNew_Click;
            // 
            // cbProvince
            // 
            cbProvince.DropDownStyle = ComboBoxStyle.DropDownList;
            cbProvince.FormattingEnabled = true;
            cbProvince.Location = new Point(88, 113);
            cbProvince.Name = "cbProvince";
            cbProvince.Size = new Size(405, 21);
            cbProvince.TabIndex = 4;
            cbProvince.SelectedIndexChanged += cbProvince_SelectedIndexChanged;
            // 
            // btnSave
            // 
            btnSave.Location = new Point(93, 275);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 29);
            btnSave.TabIndex = 1;
            btnSave.Text = "&Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnDelete
            // 
            btnDelete.Enabled = false;
            btnDelete.Location = new Point(255, 275);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(75, 29);
            btnDelete.TabIndex = 3;
            btnDelete.Text = "&Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            // 
            // tbAddress
            // 
            tbAddress.Location = new Point(88, 167);
            tbAddress.MaxLength = 150;
            tbAddress.Multiline = true;
            tbAddress.Name = "tbAddress";
            tbAddress.Size = new Size(405, 59);
            tbAddress.TabIndex = 6;
            tbAddress.Text = " ";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(28, 170);
            label5.Name = "label5";
            label5.Size = new Size(54, 13);
            label5.TabIndex = 2;
            label5.Text = "Address: ";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(26, 116);
            label4.Name = "label4";
            label4.Size = new Size(56, 13);
            label4.TabIndex = 2;
            label4.Text = "Province: ";
            // 
            // tbName
            // 
            tbName.Location = new Point(88, 57);
            tbName.MaxLength = 100;
            tbName.Name = "tbName";
            tbName.Size = new Size(405, 22);
            tbName.TabIndex = 1;
            tbName.TextChanged += tbName_TextChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(7, 60);
            label2.Name = "label2";
            label2.Size = new Size(75, 13);
            label2.TabIndex = 2;
            label2.Text = "Client Name: ";
            // 
            // tbId
            // 
            tbId.Location = new Point(88, 29);
            tbId.MaxLength = 50;
            tbId.Name = "tbId";
            tbId.ReadOnly = true;
            tbId.Size = new Size(405, 22);
            tbId.TabIndex = 0;
            tbId.Text = "0";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(26, 32);
            label11.Name = "label11";
            label11.Size = new Size(56, 13);
            label11.TabIndex = 2;
            label11.Text = "Client ID: ";
            // 
            // btnUpdate
            // 
            btnUpdate.Enabled = false;
            btnUpdate.Location = new Point(174, 275);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new Size(75, 29);
            btnUpdate.TabIndex = 2;
            btnUpdate.Text = "&Update";
            btnUpdate.UseVisualStyleBackColor = true;
            btnUpdate.Click += btnUpdate_Click;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tbMobileNo);
            groupBox1.Controls.Add(checkActive);
            groupBox1.Controls.Add(tbEmail);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(cbCity);
            groupBox1.Controls.Add(cbProvince);
            groupBox1.Controls.Add(tbAddress);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(tbName);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(tbId);
            groupBox1.Controls.Add(label11);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(506, 257);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Client Information:-";
            // 
            // checkActive
            // 
            checkActive.AutoSize = true;
            checkActive.Checked = true;
            checkActive.CheckState = CheckState.Checked;
            checkActive.Location = new Point(88, 232);
            checkActive.Name = "checkActive";
            checkActive.Size = new Size(57, 17);
            checkActive.TabIndex = 11;
            checkActive.Text = "Active";
            checkActive.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(49, 143);
            label8.Name = "label8";
            label8.Size = new Size(33, 13);
            label8.TabIndex = 6;
            label8.Text = "City: ";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(15, 88);
            label1.Name = "label1";
            label1.Size = new Size(67, 13);
            label1.TabIndex = 6;
            label1.Text = "Mobile No: ";
            // 
            // cbCity
            // 
            cbCity.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCity.FormattingEnabled = true;
            cbCity.Location = new Point(88, 140);
            cbCity.Name = "cbCity";
            cbCity.Size = new Size(405, 21);
            cbCity.TabIndex = 5;
            // 
            // btnFind
            // 
            btnFind.Location = new Point(346, 275);
            btnFind.Name = "btnFind";
            btnFind.Size = new Size(91, 29);
            btnFind.TabIndex = 5;
            btnFind.Text = "&Find";
            btnFind.UseVisualStyleBackColor = true;
            btnFind.Click += btnFind_Click;
            // 
            // tbMobileNo
            // 
            tbMobileNo.Location = new Point(88, 85);
            tbMobileNo.MaxLength = 11;
            tbMobileNo.Name = "tbMobileNo";
            tbMobileNo.Size = new Size(100, 22);
            tbMobileNo.TabIndex = 2;
            tbMobileNo.KeyPress += tbMobileNo_KeyPress;
            // 
            // ClientForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlLight;
            ClientSize = new Size(530, 314);
            Controls.Add(btnFind);
            Controls.Add(btnClose);
            Controls.Add(btnNew);
            Controls.Add(btnSave);
            Controls.Add(btnDelete);
            Controls.Add(btnUpdate);
            Controls.Add(groupBox1);
            Font = new Font("Segoe UI Semibold", 8F);
            MaximizeBox = false;
            Name = "ClientForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Client Form";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private Button btnClose;
        private TextBox tbEmail;
        private Label label9;
        private Button btnNew;
        private ComboBox cbProvince;
        private Button btnSave;
        private Button btnDelete;
        private TextBox tbAddress;
        private Label label5;
        private Label label4;
        private TextBox tbName;
        private Label label2;
        private TextBox tbId;
        private Label label11;
        private Button btnUpdate;
        private GroupBox groupBox1;
        private Label label8;
        private ComboBox cbCity;
        private Label label1;
        private CheckBox checkActive;
        private Button btnFind;
        private TextBox tbMobileNo;
    }
}
