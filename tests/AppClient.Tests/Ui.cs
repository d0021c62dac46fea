using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppClient.Tests
{
    /// <summary>
    /// Reaches the designer's private controls and runs a dialog the way the start does.
    /// </summary>
    internal static class Ui
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Members).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, Members).Invoke(owner, args);
        }

        /// <summary>
        /// Shows the dialog modally and runs the script once it is on screen. The script must
        /// close the dialog through its own buttons; one still open afterwards fails the test.
        /// </summary>
        public static DialogResult Show(Form dialog, Action script)
        {
            Exception error = null;
            dialog.Shown += (s, e) =>
            {
                try
                {
                    script();
                    if (dialog.Visible) error = new Exception("The dialog is still open.");
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                if (dialog.Visible) dialog.Close();
            };
            DialogResult result = dialog.ShowDialog();
            if (error != null) throw new Exception("Dialog script failed", error);
            return result;
        }
    }
}
