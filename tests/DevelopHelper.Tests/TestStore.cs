using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DevelopHelper.Tests
{
    /// <summary>
    /// Temporary folders, a local store made from the shipped schema, and reaching private members.
    /// </summary>
    public static class TestStore
    {
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dh" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Points the program at a new store file and returns its path.
        /// </summary>
        public static string Open()
        {
            string file = Path.Combine(NewFolder(), "DevelopHelper.db");
            Program.OpenStore(file);
            return file;
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static T Field<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>
        /// Acts on the next form that shows and matches, from inside its modal loop; a form the act
        /// leaves open is closed.
        /// </summary>
        public static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible && match(form))
                    {
                        timer.Stop();
                        timer.Dispose();
                        try
                        {
                            act(form);
                        }
                        finally
                        {
                            if (form.Visible) form.Close();
                        }
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Clicks the first button whose text is one of the given ones.
        /// </summary>
        public static void ClickButton(Control parent, params string[] texts)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button && Array.IndexOf(texts, c.Text) >= 0)
                {
                    ((Button)c).PerformClick();
                    return;
                }
                ClickButton(c, texts);
            }
        }
    }
}
