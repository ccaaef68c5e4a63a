using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XRE.Tests
{
    /// <summary>
    /// A registry key of its own under HKCU\Software\XRE\Tests and an XML file whose Settings point at it; both go on Dispose.
    /// </summary>
    sealed class TestSetup : IDisposable
    {
        internal readonly string KeyName = @"Software\XRE\Tests\" + Guid.NewGuid().ToString("N");
        internal readonly RegistryKey Key;
        internal readonly string XmlFile = Path.GetTempFileName();

        internal TestSetup(string sections, bool hideDisclaimer = true, string settings = "")
        {
            Key = Registry.CurrentUser.CreateSubKey(KeyName);
            File.WriteAllText(XmlFile, "<XRE><Settings>" + settings + "<AppTitle>Test</AppTitle><RegistryRoot>HKCU\\" + KeyName + "</RegistryRoot>"
                + "<HideDisclaimer>" + hideDisclaimer + "</HideDisclaimer></Settings><Sections>" + sections + "</Sections></XRE>");
        }

        /// <summary>
        /// Opens the main form on the file, as XRE.exe does with it as its argument.
        /// </summary>
        internal MainForm Show()
        {
            MainForm form = new MainForm(new[] { XmlFile });
            form.Show();
            return form;
        }

        public void Dispose()
        {
            Key.Close();
            Registry.CurrentUser.DeleteSubKeyTree(KeyName);
            File.Delete(XmlFile);
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs open, answering the modal window (a message box, a dialog) that it shows with the given result, after handing the window to look.
        /// </summary>
        internal static void Answer(Action open, DialogResult result, Action<Form> look = null)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in new ArrayList(Application.OpenForms))
                {
                    if (form.Modal)
                    {
                        timer.Stop();
                        look?.Invoke(form);
                        form.DialogResult = result;
                    }
                }
            };
            timer.Start();
            try
            {
                open();
            }
            finally
            {
                timer.Dispose();
            }
        }
    }
}
