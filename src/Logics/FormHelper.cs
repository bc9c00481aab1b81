/*
 * Shows WinForms message boxes and handles form keyboard events. The control overloads of
 * ShowErrorMessage mark the failing input. TextChanged removes the TextBox mark once the user
 * edits. SelectNextControl lets Enter move focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVOVEX.Desktop.Logics
{
    public static class FormHelper
    {
        public static void ShowLoadingMessage()
        {
            MessageBox.Show("Please wait while fetching data.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static void ShowErrorMessage(string errorMessage)
        {
            MessageBox.Show("Error: " + errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Shows the message, turns the box yellow and focuses it. Returning false lets a
        /// validation method end with return ShowErrorMessage(...).
        /// </summary>
        public static bool ShowErrorMessage(TextBox tb, string errorMessage)
        {
            MessageBox.Show(errorMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            tb.BackColor = Color.Yellow;
            tb.Select();
            return false;
        }

        public static bool ShowErrorMessage(ComboBox cb, string errorMessage)
        {
            MessageBox.Show(errorMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            cb.Select();
            return false;
        }

        /// <summary>
        /// Wire this to the TextChanged event of boxes that ShowErrorMessage may mark. Only the
        /// yellow set there is reset to the normal window colour. The sender must be a TextBox.
        /// </summary>
        public static void TextChanged(object sender, EventArgs e)
        {
            if (((TextBox)sender).BackColor == Color.Yellow)
                ((TextBox)sender).BackColor = SystemColors.Window;
        }

        public static void SelectNextControl(object sender, KeyEventArgs e)
        {
            // The sender is cast to Form, so attach this to a form's key event, not a control's.
            // The arguments move forward through tab stops, enter nested containers and wrap
            // around.
            if (e.KeyCode == Keys.Return)
            {
                // Stops the Enter key from also reaching the focused control.
                e.SuppressKeyPress = true;
                ((Form)sender).SelectNextControl(((Form)sender).ActiveControl, true, true, true, true);
            }
        }
    }
}
