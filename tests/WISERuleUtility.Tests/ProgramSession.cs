using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The USearch library, its listen port and the module stand-in's port are one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WISERuleUtility.Tests
{
    /// <summary>
    /// Starts the module stand-in and shows the main window as Program does. While this thread
    /// runs the modal loops of the dialogs that the main window opens, a script on a second thread
    /// drives them through the main window's Invoke.
    /// </summary>
    sealed class ProgramSession : IDisposable
    {
        public readonly MainForm Main = new MainForm();
        Process modules;

        public ProgramSession(bool withModules = true)
        {
            if (withModules) StartModules();
            Main.Show();
        }

        public void StartModules()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "modules.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            ProcessStartInfo start = new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "modules.py") + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            modules = Process.Start(start);
            Assert.Equal("ready", modules.StandardOutput.ReadLine());
        }

        public void StopModules()
        {
            modules.Kill();
            modules.WaitForExit();
            modules = null;
        }

        public void Dispose()
        {
            if (modules != null) StopModules();
            Main.Dispose();
        }

        /// <summary>
        /// Clicks the main window's button, which shows the search dialog modally, and runs the
        /// script on it meanwhile; the script ends by closing the dialog.
        /// </summary>
        public void OpenSearchDialog(Action<UdpSearchDialog> script)
        {
            Drive(() => Find<Button>(Main, "btn_communication").PerformClick(), () => script(WaitFor(() => OpenForm<UdpSearchDialog>())));
        }

        /// <summary>Runs show, which opens modal windows, on this thread and the script on a second.</summary>
        public void Drive(Action show, Action script)
        {
            Exception failure = null;
            Thread driver = new Thread(() =>
            {
                try
                {
                    script();
                }
                catch (Exception e)
                {
                    failure = e;
                    Ui(() => { foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToArray()) if (form != Main) form.Close(); });
                }
            });
            driver.Start();
            try
            {
                show();
            }
            finally
            {
                // Should show fail, the script may still be waiting on this thread.
                while (!driver.Join(50)) Application.DoEvents();
            }
            if (failure != null) throw new Exception("The dialog script failed.", failure);
        }

        public T Ui<T>(Func<T> call)
        {
            return (T)Main.Invoke(call);
        }

        public void Ui(Action call)
        {
            Main.Invoke(call);
        }

        /// <summary>Queues a click, which may open a modal window, without waiting for it.</summary>
        public void Click(Form form, string button)
        {
            Main.BeginInvoke(new Action(() => Find<Button>(form, button).PerformClick()));
        }

        public T WaitFor<T>(Func<T> probe) where T : class
        {
            DateTime deadline = DateTime.Now.AddSeconds(20);
            T found;
            while ((found = Ui(probe)) == null)
            {
                if (DateTime.Now > deadline) throw new TimeoutException();
                Thread.Sleep(50);
            }
            return found;
        }

        public void WaitUntil(Func<bool> condition)
        {
            WaitFor(() => condition() ? "" : null);
        }

        public static T OpenForm<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Rows of the search dialog's list, each with its hidden eighth column.</summary>
        public string[][] Rows(UdpSearchDialog dialog)
        {
            return Ui(() => Find<ListView>(dialog, "listView_udp").Items.Cast<ListViewItem>()
                .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text).ToArray())
                .ToArray());
        }

        /// <summary>Waits for the search to list that many rows and end, and returns them.</summary>
        public string[][] SearchResult(UdpSearchDialog dialog, int count)
        {
            WaitUntil(() => Find<Button>(dialog, "btn_Search").Enabled && Rows(dialog).Length == count);
            return Rows(dialog);
        }

        public void Select(UdpSearchDialog dialog, int row)
        {
            Ui(() => { Find<ListView>(dialog, "listView_udp").Items[row].Selected = true; });
        }

        /// <summary>Waits for a MessageBox (a Form under Mono), closes it and returns its text.</summary>
        public string DismissMessageBox()
        {
            Form box = WaitFor(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm"));
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            Ui(() => box.Close());
            return text;
        }
    }
}
