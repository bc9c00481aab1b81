using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VELVOVEX.Desktop;
using VELVOVEX.Desktop.DataAccess;
using VELVOVEX.Desktop.Logics;

namespace VELVOVEX.Desktop.Tests
{
    // Under Mono a MessageBox or ShowDialog form is an open form: a timer answers each as it opens.
    public static class Dialogs
    {
        /// <summary>
        /// Runs action on this thread. A WinForms timer ticks while a modal form pumps messages,
        /// and it answers each new modal form with the next answer in order; forms beyond the
        /// answers get Ok. Returns the message of each form in the order they opened.
        /// </summary>
        public static List<string> Run(Action action, params Action<Form>[] answers)
        {
            var seen = new List<string>();
            var queue = new Queue<Action<Form>>(answers);
            // A form can stay open across several ticks; without this set it would be recorded and
            // answered twice.
            var handled = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies the matches first, because setting DialogResult can close a
                    // form and change OpenForms while it is being walked.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !handled.Contains(f)).ToList())
                    {
                        handled.Add(form);
                        seen.Add(Message(form));
                        (queue.Count > 0 ? queue.Dequeue() : Ok)(form);
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }

        public static void Ok(Form form) => form.DialogResult = DialogResult.OK;

        public static void Yes(Form form) => form.DialogResult = DialogResult.Yes;

        static string Message(Form form)
        {
            // Message boxes keep their text in the private field msgbox_text. Any other form falls
            // back to its caption.
            var field = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return field?.GetValue(form)?.ToString() ?? form.Text;
        }

        /// <summary>
        /// Searches nested controls too. The name must match exactly one control, otherwise Single
        /// throws.
        /// </summary>
        public static T Find<T>(this Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        public static void Press(this Control parent, string name) => parent.Find<Button>(name).PerformClick();
    }

    // The start as Program joins it: the seeded administrator logs in through UserData and the session is loaded.
    public static class Session
    {
        public const string AdminEmail = "admin@velvovex.pk";
        public const string AdminPassword = "Admin@123";

        public static void Start()
        {
            // Logs in only once per process; later calls keep whatever session is already loaded.
            if (Program.LoggedInUser == null)
                Program.LoadSession(new UserData().ValidateUser(AdminEmail, AdminPassword));
        }

        // A row the program has no data class to add (invoices, warehouses): its new id.
        public static int Insert(string sql) => new MainData(ConnString.VELVOVEX).ExecuteScalar(sql + " SELECT LAST_INSERT_ID();");
    }
}
