/*
 * Shows a fixed-size login dialog. Enter presses Login and Escape presses Cancel. A filled-in
 * email and password pair is checked through UserData, and a match loads the session and closes
 * the dialog with OK.
 */
using System;
using System.Windows.Forms;
using VELVOVEX.Desktop.DataAccess;
using VELVOVEX.Desktop.Logics;

namespace VELVOVEX.Desktop
{
    public class LoginForm : Form
    {
        private Label label1;
        private Label label2;
        private TextBox tbEmail;
        private TextBox tbPassword;
        private Button btnLogin;
        private Button btnCancel;

        public LoginForm()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The email is trimmed before the check and before validation, so spaces alone count
            // as empty. The password is checked and passed untrimmed.
            if (tbEmail.Text.Trim() == string.Empty)
            {
                FormHelper.ShowErrorMessage(tbEmail, "Email is required.");
                return;
            }

            if (tbPassword.Text == string.Empty)
            {
                FormHelper.ShowErrorMessage(tbPassword, "Password is required.");
                return;
            }

            var user = new UserData().ValidateUser(tbEmail.Text.Trim(), tbPassword.Text);
            if (user == null)
            {
                MessageBox.Show("Invalid email or password.", "Login Failed",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbPassword.Clear();
                tbPassword.Select();
                return;
            }

            // The session must load first, because setting DialogResult ends the modal dialog, and
            // Program then builds MainForm, whose title reads ClientBusiness.
            Program.LoadSession(user);
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Text = "Email:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Text = "Password:";
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(80, 12);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(220, 22);
            this.tbEmail.TabIndex = 0;
            this.tbEmail.TextChanged += FormHelper.TextChanged;
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(80, 40);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(220, 22);
            this.tbPassword.TabIndex = 1;
            this.tbPassword.UseSystemPasswordChar = true;
            this.tbPassword.TextChanged += FormHelper.TextChanged;
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(144, 72);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(75, 29);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "&Login";
            this.btnLogin.Click += btnLogin_Click;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(225, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 29);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            // 
            // LoginForm
            // 
            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(314, 113);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VELVOVEX - Login";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
