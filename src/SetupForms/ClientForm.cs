/*
 * Lets a user create, look up, change and delete client records through a ClientData instance,
 * with Program.Provinces and Program.Cities filling the province and city drop-downs. Save and
 * Update copy the fields into a ClientModel once IsValidated passes; Update and Delete take the
 * client ID from the read-only ID box, which Find fills from the row picked in FindForm. Each
 * successful write locks the form read-only and disables Save, Update, Delete and Find, so New
 * must be pressed to start another entry. Choosing a province narrows the city list to that
 * province's cities.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VELVOVEX.Desktop.DataAccess;
using VELVOVEX.Desktop.Forms;
using VELVOVEX.Desktop.Logics;
using VELVOVEX.Desktop.Models;

namespace VELVOVEX.Desktop.SetupForms
{
    public partial class ClientForm : Form
    {
        public ClientForm()
        {
            InitializeComponent();

            cbProvince.ValueMember = "ProvinceId";
            cbProvince.DisplayMember = "ProvinceDesc";
            // The SelectedIndexChanged handler is wired in InitializeComponent, so binding the
            // provinces and selecting index 0 already runs cbProvince_SelectedIndexChanged before
            // the city binding below.
            cbProvince.DataSource = Program.Provinces;
            cbProvince.SelectedIndex = 0;

            cbCity.ValueMember = "CityId";
            cbCity.DisplayMember = "CityName";
            // Binds the city box to the full city list; later province changes replace it with a
            // filtered list.
            cbCity.DataSource = Program.Cities;

            this.tbName.Select();
        }



        /// <summary>
        /// Shared data access object used by Save, Update, Delete and Find.
        /// </summary>
        ClientData _data = new ClientData();

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (IsValidated())
            {
                // City and Province are stored as the displayed text, not as their IDs.
                ClientModel client = new ClientModel();

                client.ClientName = tbName.Text;
                client.MobileNo = tbMobileNo.Text;
                client.Email = tbEmail.Text;
                client.City = cbCity.Text;
                client.Province = cbProvince.Text;
                client.Address = tbAddress.Text;  
                client.Email = tbEmail.Text;
                client.IsActive = checkActive.Checked;

                if (_data.Add(client))
                {
                    MessageBox.Show("Client information was added successfully.", "Information",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    // Locking the form after a successful add keeps the same entry from being
                    // saved twice; only New reopens editing.
                    FormLogic.MakeFormReadOnly(this);

                    btnSave.Enabled = false;
                    btnUpdate.Enabled = false;
                    btnDelete.Enabled = false;
                    btnFind.Enabled = false;
                }
                else
                {
                    MessageBox.Show("Client information was failed to save.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            FormLogic.ClearForm(this);
            FormLogic.EnableForm(this);

            // Resetting the province to the first item also refilters the city list through the
            // SelectedIndexChanged handler.
            cbProvince.SelectedIndex = 0;
            checkActive.Checked = true;

            btnSave.Enabled = true;
            btnUpdate.Enabled = false;
            btnDelete.Enabled = false;
            btnFind.Enabled = true;
            // The ID stays read-only so that it only ever comes from a record loaded by Find.
            tbId.ReadOnly = true;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (IsValidated())
            {
                ClientModel client = new ClientModel();

                // Convert.ToInt32 throws FormatException if tbId does not hold a whole number, so
                // Update relies on Find having loaded a record; for example, after Find loads
                // client 42, tbId holds "42" and ClientId becomes 42.
                client.ClientId = Convert.ToInt32(tbId.Text);

                client.ClientName = tbName.Text;
                client.MobileNo = tbMobileNo.Text;
                client.Email = tbEmail.Text;
                client.City = cbCity.Text;
                client.Province = cbProvince.Text;
                client.Address = tbAddress.Text;
                client.Email = tbEmail.Text;
                client.IsActive = checkActive.Checked;

                if (_data.Update(client))
                {
                    MessageBox.Show("Client information was updated successfully.", "Information",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    FormLogic.MakeFormReadOnly(this);

                    btnSave.Enabled = false;
                    btnUpdate.Enabled = false;
                    btnDelete.Enabled = false;
                    btnFind.Enabled = false;
                }
                else
                {
                    MessageBox.Show("client information was failed to update.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to delete this?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                ClientModel client = new ClientModel();

                // Only the ID is needed for deletion; the other fields of the model are left at
                // their defaults.
                client.ClientId = Convert.ToInt32(tbId.Text);

                if (_data.Delete(client))
                {
                    MessageBox.Show("Client was deleted successfully.", "Information",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    FormLogic.MakeFormReadOnly(this);

                    btnSave.Enabled = false;
                    btnUpdate.Enabled = false;
                    btnDelete.Enabled = false;
                    btnFind.Enabled = false;
                }
                else
                {
                    MessageBox.Show("Client information was failed to delete.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, which shows a warning,
        /// colours that control IndianRed and moves focus to it; name and mobile number are
        /// required, while an empty email passes.
        /// </summary>
        private bool IsValidated()
        {
            if (tbName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Client Name is required.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                tbName.BackColor = Color.IndianRed;
                this.tbName.Select();

                return false;
            }

            if (tbMobileNo.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Mobile number is required.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                tbMobileNo.BackColor = Color.IndianRed;
                tbMobileNo.Focus();

                return false;
            }

            if (!string.IsNullOrEmpty(tbMobileNo.Text.Trim()) && ValidationMgr.ValidatePhoneOrMobileNo(tbMobileNo.Text) == false)
            {
                MessageBox.Show("Invalid Mobile number.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                tbMobileNo.BackColor = Color.IndianRed;
                tbMobileNo.Focus();

                return false;
            }

            if (!string.IsNullOrEmpty(tbEmail.Text.Trim()) && ValidationMgr.ValidateEmail(tbEmail.Text) == false)
            {
                MessageBox.Show("Invalid email address.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                tbEmail.BackColor = Color.IndianRed;
                tbEmail.Focus();

                return false;
            }

            // Convert.ToInt32 turns a null SelectedValue into 0, so an empty or unselected list
            // fails this check; for example, a province with no cities leaves cbCity empty, giving
            // 0 and the "City is required." message.
            if (Convert.ToInt32(cbProvince.SelectedValue) <= 0)
            {
                MessageBox.Show("Province is required.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                cbProvince.BackColor = Color.IndianRed;
                this.cbProvince.Select();

                return false;
            }

            if (Convert.ToInt32(cbCity.SelectedValue) <= 0)
            {
                MessageBox.Show("City is required.", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                cbCity.BackColor = Color.IndianRed;
                this.cbCity.Select();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a new list of the cities whose ProvinceId equals the selected province and binds
        /// it to the city box; a province with no cities gives an empty list.
        /// </summary>
        private void cbProvince_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbCity.ValueMember = "CityId";
            cbCity.DisplayMember = "CityName";
            cbCity.DataSource =
            Program.Cities
            .Where(x => x.ProvinceId == Convert.ToInt32(cbProvince.SelectedValue)).ToList();
        }

        /// <summary>
        /// Clears the IndianRed highlight that IsValidated set once the user edits the field.
        /// </summary>
        private void tbName_TextChanged(object sender, EventArgs e)
        {
            tbName.BackColor = Color.WhiteSmoke;
        }

        private void tbMobileNo_TextChanged(object sender, EventArgs e)
        {
            tbMobileNo.BackColor= Color.WhiteSmoke;
        }

        private void tbEmail_TextChanged(object sender, EventArgs e)
        {
            tbEmail.BackColor= Color.WhiteSmoke;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {

            // dt is kept so its schema can be cloned after the dialog closes.
            DataTable dt = _data.GetDataDt();

            FindForm frm = new FindForm(dt);
            frm.Text = "Find Client Form";
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // A row that belongs to one table cannot be added to another, so the schema is
                // cloned and the selected row copied in with ImportRow, giving a one-row table
                // that the converter turns into a single ClientModel.
                DataTable dt2 = dt.Clone();

                DataRow selectedItem = frm.SelectedItem;

                dt2.ImportRow(selectedItem);

                ClientModel client = new DataConverter().ConvertToList<ClientModel>(dt2)[0];

                this.tbId.Text = client.ClientId.ToString();

                tbName.Text = client.ClientName;
                tbMobileNo.Text = client.MobileNo;
                tbEmail.Text =  client.Email;
                // Province is set before City because changing the province refilters the city
                // list, and the city name can only be selected after its list has been loaded.
                cbProvince.Text = client.Province;
                cbCity.Text = client.City; 
                tbAddress.Text = client.Address;
                checkActive.Checked = client.IsActive;

                // With a record loaded, Update and Delete become available and Save is turned off,
                // so changes go through Update.
                btnNew.Enabled = true;
                btnSave.Enabled = false;
                btnUpdate.Enabled = true;
                btnDelete.Enabled = true;
                btnFind.Enabled = false;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here
            // whichever button the user pressed.
            frm.Dispose();
        }

        private void tbMobileNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each keystroke in the mobile number box is passed with its event args to
            // InputValidationMgr.NumbersOnly, which handles any filtering.
            InputValidationMgr.NumbersOnly(sender, e); 
        }
    }
}
