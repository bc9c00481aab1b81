/*
 * Provides KeyPress handlers that filter typed characters, plus a GUID check. Each handler lets
 * control keys such as Backspace pass. It rejects a key by setting Handled to true. The NTN and HS
 * code handlers shape input into the forms the validators expect.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace VELVOVEX.Desktop.Logics
{
    public static class InputValidationMgr
    {
        public static void NumbersOnly(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
        }

        public static void DecimalNumbersOnly(object sender, KeyPressEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Uses only the first character of the current culture's decimal separator.
            char decChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];

            if (Char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar))
                return;

            // The separator is accepted only when the text has none yet, so at most one is typed.
            if (e.KeyChar == decChar && !tb.Text.Contains(decChar))
                return;

            e.Handled = true;
        }

        public static void NtnNumberOnly(object sender, KeyPressEventArgs e)
        {
            TextBox tb = sender as TextBox;

            if (char.IsControl(e.KeyChar))
                return;

            if (Char.IsDigit(e.KeyChar))
            {
                // The 9-character cap counts the hyphen. With a selection, a digit replaces the
                // selection, so it is allowed.
                if (tb.Text.Length >= 9 && tb.SelectionLength == 0)
                    e.Handled = true;

                return;
            }

            if (e.KeyChar == '-')
            {
                // A hyphen is accepted only at caret position 7 and only once. Typing 1234567-8
                // matches the form ValidateNtn accepts.
                if (tb.Text.Contains("-") || tb.SelectionStart != 7)
                    e.Handled = true;

                return;
            }

            e.Handled = true;
        }

        public static void HsCodeOnly(object sender, KeyPressEventArgs e)
        {
            TextBox tb = sender as TextBox;

            if (char.IsControl(e.KeyChar))
                return;

            if (Char.IsDigit(e.KeyChar))
            {
                if (tb.Text.Length >= 9 && tb.SelectionLength == 0)
                    e.Handled = true;

                return;
            }

            if (e.KeyChar == '.')
            {
                // A dot is accepted only at caret position 4 and only once, as in 1234.5678,
                // within the same 9-character cap.
                if (tb.Text.Contains(".") || tb.SelectionStart != 4)
                    e.Handled = true;

                return;
            }

            e.Handled = true;
        }

        public static bool IsValidGuid(string input)
        {
            Guid result;
            return Guid.TryParse(input, out result);
        }
    }
}
