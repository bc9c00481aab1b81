/*
 * Walks a control tree recursively to reset input values, lock inputs, or unlock them again. Each
 * method handles its known input types on a control, then descends into any control that has
 * children, so inputs inside panels or group boxes at any depth are reached. EnableForm also
 * re-enables NumericUpDown controls, which the other two methods do not touch.
 */
using System;
using System.Windows.Forms;

namespace VELVOVEX.Desktop.Logics
{
    public class FormLogic
    {
        public static void ClearForm(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                // Resetting means empty text, no combo selection (index -1), unchecked boxes and
                // radio buttons, and the current date and time on date pickers.
                if (control is TextBox)
                {
                    ((TextBox)control).Clear();
                }

                else if (control is ComboBox)
                {
                    ((ComboBox)control).SelectedIndex = -1;
                }

                else if (control is CheckBox)
                {
                    ((CheckBox)control).Checked = false;
                }

                else if (control is RadioButton)
                {
                    ((RadioButton)control).Checked = false;
                }

                else if (control is DateTimePicker)
                {
                    ((DateTimePicker)control).Value = System.DateTime.Now;
                }

                // Runs after the type checks, so containers such as panels, which match none of
                // them, are only descended into.
                if (control.HasChildren)
                {
                    ClearForm(control);
                }
            }
        }

        public static void MakeFormReadOnly(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                // TextBoxes become read-only rather than disabled, so their text can still be
                // selected; the other input types have no ReadOnly setting and are disabled
                // instead.
                if (control is TextBox)
                {
                    ((TextBox)control).ReadOnly = true;
                }

                else if (control is ComboBox)
                {
                    ((ComboBox)control).Enabled = false;
                }

                else if (control is CheckBox)
                {
                    ((CheckBox)control).Enabled = false;
                }

                else if (control is RadioButton)
                {
                    ((RadioButton)control).Enabled = false;
                }

                else if (control is DateTimePicker)
                {
                    ((DateTimePicker)control).Enabled = false;
                }

                if (control.HasChildren)
                {
                    MakeFormReadOnly(control);
                }
            }
        }

        public static void EnableForm(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is TextBox)
                {
                    ((TextBox)control).ReadOnly = false;
                }

                else if (control is ComboBox)
                {
                    // The base Control.Enabled property is set directly, so no cast is needed for
                    // these types.
                    control.Enabled = true;
                }

                else if (control is CheckBox)
                {
                    control.Enabled = true;
                }

                else if (control is RadioButton)
                {
                    control.Enabled = true;
                }

                else if (control is DateTimePicker)
                {
                    control.Enabled = true;
                }
                else if (control is NumericUpDown)
                {
                    control.Enabled = true;
                }

                if (control.HasChildren)
                {
                    EnableForm(control);
                }
            }
        }
    }
}
