/*
 * Covers helper classes that need no login or database: field validators, key-press filters, FBR
 * formatting, string trimming, DataTable-to-model conversion, form-wide control helpers, file
 * paths and the file cache. Each check feeds a value to a static or new helper and asserts the
 * result. The key filters are called directly with a TextBox and KeyPressEventArgs, with no form
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VELVOVEX.Desktop.Logics;
using VELVOVEX.Desktop.Models;
using Xunit;

namespace VELVOVEX.Desktop.Tests
{
    public class RulesTests
    {
        [Fact]
        public void ValidationMgr_AcceptsOnlyWellFormedEmailPhoneNtnAndCnic()
        {
            // Leading and trailing spaces are ignored, while a domain with no dot and a local part
            // with two dots in a row are refused.
            Assert.True(ValidationMgr.ValidateEmail(" info@velvovex.pk "));
            Assert.False(ValidationMgr.ValidateEmail("info@velvovex"));
            Assert.False(ValidationMgr.ValidateEmail("info..x@velvovex.pk"));

            // Both the 11-digit local form and the +92 form are accepted; 10 digits or a trailing
            // letter are not.
            Assert.True(ValidationMgr.ValidatePhoneOrMobileNo("03001234567"));
            Assert.True(ValidationMgr.ValidatePhoneOrMobileNo("+923001234567"));
            Assert.False(ValidationMgr.ValidatePhoneOrMobileNo("0300123456"));
            Assert.False(ValidationMgr.ValidatePhoneOrMobileNo("0300123456x"));

            // An NTN must carry its dash before the last digit, while a CNIC must be 13 plain
            // digits with no dashes.
            Assert.True(ValidationMgr.ValidateNtn("1234567-8"));
            Assert.False(ValidationMgr.ValidateNtn("12345678"));
            Assert.True(ValidationMgr.ValidateCnic("3520212345671"));
            Assert.False(ValidationMgr.ValidateCnic("35202-1234567-1"));
        }

        /// <summary>
        /// Places the caret at the end of the text unless a position is given, then calls the
        /// handler directly. The key is refused when the handler sets Handled to true.
        /// </summary>
        static bool Refused(KeyPressEventHandler handler, string text, char key, int selectionStart = -1)
        {
            var tb = new TextBox { Text = text };
            tb.SelectionStart = selectionStart < 0 ? text.Length : selectionStart;
            var e = new KeyPressEventArgs(key);
            handler(tb, e);
            return e.Handled;
        }

        [Fact]
        public void InputValidationMgr_FiltersKeysByField()
        {
            Assert.False(Refused(InputValidationMgr.NumbersOnly, "", '7'));
            Assert.True(Refused(InputValidationMgr.NumbersOnly, "", 'a'));
            // Backspace gets through the digit filter so typed input can still be corrected.
            Assert.False(Refused(InputValidationMgr.NumbersOnly, "12", '\b'));

            // The decimal separator comes from the current culture, so these checks hold under any
            // regional setting; a second separator is refused.
            char dec = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            Assert.False(Refused(InputValidationMgr.DecimalNumbersOnly, "12", dec));
            Assert.True(Refused(InputValidationMgr.DecimalNumbersOnly, "12" + dec + "5", dec));
            Assert.True(Refused(InputValidationMgr.DecimalNumbersOnly, "12", 'x'));

            // A dash is allowed only after exactly seven digits, and nothing may follow the single
            // check digit.
            Assert.False(Refused(InputValidationMgr.NtnNumberOnly, "1234567", '-'));
            Assert.True(Refused(InputValidationMgr.NtnNumberOnly, "123456", '-'));
            Assert.True(Refused(InputValidationMgr.NtnNumberOnly, "1234567-8", '9'));
            Assert.True(Refused(InputValidationMgr.NtnNumberOnly, "123", 'a'));

            // A dot is allowed only after four digits, and no key is taken once the code reaches
            // its full "####.####" length.
            Assert.False(Refused(InputValidationMgr.HsCodeOnly, "7217", '.'));
            Assert.True(Refused(InputValidationMgr.HsCodeOnly, "721", '.'));
            Assert.True(Refused(InputValidationMgr.HsCodeOnly, "7217.1010", '1'));

            Assert.True(InputValidationMgr.IsValidGuid(Guid.NewGuid().ToString()));
            Assert.False(InputValidationMgr.IsValidGuid("not-a-guid"));
        }

        [Fact]
        public void FBRLogic_FormatsDatesAmountsAndRegistrationNumbers()
        {
            // The input is the culture's DateTime text and the output is always yyyy-MM-dd. Text
            // that does not parse comes back unchanged.
            Assert.Equal("2026-12-11", FBRLogic.GetFormattedDate(new DateTime(2026, 12, 11).ToString()));
            Assert.Equal("not a date", FBRLogic.GetFormattedDate("not a date"));
            // Both decimal and double inputs give exactly two places: 1250.5 becomes "1250.50" and
            // 1/3 becomes "0.33".
            Assert.Equal("1250.50", FBRLogic.GetValueWithTwoDecimalPlaces(1250.5m));
            Assert.Equal("0.33", FBRLogic.GetValueWithTwoDecimalPlaces(1d / 3));
            // For an NTN the dash and check digit are dropped, leaving seven digits; for a CNIC
            // only the dashes go, leaving thirteen digits.
            Assert.Equal("1234567", FBRLogic.GetValidNtnOrCnic("1234567-8"));
            Assert.Equal("3520212345671", FBRLogic.GetValidNtnOrCnic("35202-1234567-1"));
        }

        [Fact]
        public void DataTrimmer_TrimsAndCleansStrings()
        {
            var model = new ClientModel { ClientName = "  ACME  ", Address = "line1\r\nline2 ", Email = null };
            // TrimAll trims every string property and leaves a null one null rather than turning
            // it into "".
            DataTrimmer.TrimAll(model);
            Assert.Equal("ACME", model.ClientName);
            Assert.Null(model.Email);

            // CleanStringProperties removes the CR and LF characters inside the text, joining
            // "line1" and "line2".
            DataTrimmer.CleanStringProperties(model);
            Assert.Equal("line1line2", model.Address);
        }

        [Fact]
        public void DataConverter_SetsPropertiesFromColumnsAndDBNullAsNull()
        {
            var dt = new DataTable();
            dt.Columns.Add("CLIENTID", typeof(int));
            dt.Columns.Add("ClientName", typeof(string));
            dt.Columns.Add("UpdatedBy", typeof(int));
            dt.Columns.Add("Unknown", typeof(string));
            dt.Rows.Add(5, "ACME", DBNull.Value, "x");

            // Column names match properties without regard to case, columns with no matching
            // property are skipped, and DBNull becomes null in a nullable property.
            var one = new DataConverter().Convert<ClientModel>(dt);
            Assert.Equal(5, one.ClientId);
            Assert.Equal("ACME", one.ClientName);
            Assert.Null(one.UpdatedBy);

            dt.Rows.Add(6, DBNull.Value, 3, "y");
            var list = new DataConverter().ConvertToList<ClientModel>(dt);
            Assert.Equal(2, list.Count);
            Assert.Null(list[1].ClientName);
            Assert.Equal(3, list[1].UpdatedBy);
            // With two rows in the table, Convert throws instead of picking one; ConvertToList is
            // the call for several rows.
            Assert.Throws<InvalidOperationException>(() => new DataConverter().Convert<ClientModel>(dt));
        }

        [Fact]
        public void FormLogic_ClearsLocksAndEnablesNestedControls()
        {
            var group = new GroupBox();
            var tb = new TextBox { Text = "x" };
            var cb = new ComboBox();
            cb.Items.AddRange(new object[] { "a", "b" });
            cb.SelectedIndex = 1;
            var check = new CheckBox { Checked = true };
            group.Controls.AddRange(new Control[] { tb, cb, check });
            var form = new Form();
            form.Controls.Add(group);

            // The controls sit inside a GroupBox, so the clear, lock and enable calls must reach
            // nested controls. Clearing empties text, unselects the combo and unchecks the box.
            FormLogic.ClearForm(form);
            Assert.Equal("", tb.Text);
            Assert.Equal(-1, cb.SelectedIndex);
            Assert.False(check.Checked);

            // TextBoxes are locked through ReadOnly, while combos and check boxes are disabled.
            FormLogic.MakeFormReadOnly(form);
            Assert.True(tb.ReadOnly);
            Assert.False(cb.Enabled);
            Assert.False(check.Enabled);

            FormLogic.EnableForm(form);
            Assert.False(tb.ReadOnly);
            Assert.True(cb.Enabled);
            Assert.True(check.Enabled);
        }

        [Fact]
        public void FormHelper_TextChangedClearsOnlyTheWarningColour()
        {
            var warned = new TextBox { BackColor = Color.Yellow };
            // Only the yellow warning back colour is reset to the window colour; any other colour
            // is left unchanged.
            FormHelper.TextChanged(warned, EventArgs.Empty);
            Assert.Equal(SystemColors.Window, warned.BackColor);

            var other = new TextBox { BackColor = Color.IndianRed };
            FormHelper.TextChanged(other, EventArgs.Empty);
            Assert.Equal(Color.IndianRed, other.BackColor);
        }

        [Fact]
        public void FileHelper_AndReportHelper_BuildExportPaths()
        {
            // Gives the text after the last dot, even when the name contains other dots.
            Assert.Equal("xlsx", FileHelper.ExtractActualFileName("format.v2.xlsx"));
            // The last segment of the dotted report name becomes the PDF file name in a fixed
            // folder.
            Assert.Equal(@"C:\PDFDocuments\StockReport.pdf", ReportHelper.CreatePDFPathForExport("Reports.StockReport"));

            var path = System.IO.Path.GetTempFileName();
            Assert.True(FileHelper.Delete(path));
            Assert.False(System.IO.File.Exists(path));
            // Deleting a file that no longer exists still returns true.
            Assert.True(FileHelper.Delete(path));
        }

        [Fact]
        public void FileCache_SavesLoadsRemovesAndClears()
        {
            // A GUID key keeps this test from colliding with entries left by other runs. A missing
            // key loads as null.
            var key = "test-" + Guid.NewGuid().ToString("N");
            Assert.False(FileCache.Exists(key));
            Assert.Null(FileCache.Load<List<CityModel>>(key));

            FileCache.Save(key, new List<CityModel> { new CityModel { CityId = 8, ProvinceId = 7, CityName = "Lahore" } });
            Assert.True(FileCache.Exists(key));
            Assert.Equal("Lahore", FileCache.Load<List<CityModel>>(key)[0].CityName);

            FileCache.Remove(key);
            Assert.False(FileCache.Exists(key));

            // Clear removes every key, whatever type was saved under it.
            FileCache.Save(key, 1);
            FileCache.Save(key + "b", 2);
            FileCache.Clear();
            Assert.False(FileCache.Exists(key));
            Assert.False(FileCache.Exists(key + "b"));
        }
    }
}
