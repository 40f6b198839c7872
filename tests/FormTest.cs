using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EbootServerRetriever;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Opens the real Form1 for each test, with a folder for the files that the test makes.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        protected readonly Form1 form = new Form1();
        protected readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        protected FormTest()
        {
            Directory.CreateDirectory(dir);
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>Calls a control's protected On... method, as Windows Forms does for an event.</summary>
        protected static void Raise(object target, string method, EventArgs e)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { e });
        }

        protected string MakeFile(string name, string content)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>Runs the action and returns the text of the message box that it shows, closing the box.</summary>
        protected string MessageOf(Action action)
        {
            string text = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    FieldInfo field = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (field != null)
                    {
                        text = (string)field.GetValue(open);
                        timer.Stop();
                        open.Close();
                        break;
                    }
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return text;
        }
    }
}
