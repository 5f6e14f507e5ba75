/*
 * Opens the search dialog the way the main window does, while the modules.py process that
 * ProgramSession starts answers the search. A script on a second thread then checks the listed
 * rows, sorting, OK and Cancel, Configuration, and the port the search listens on. Modules is the
 * expected list in discovery order. The tests select rows by index and compare whole rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using WISERuleUtility.Helps;
using WISERuleUtility.PluginCore.Localization;
using Xunit;

namespace WISERuleUtility.Tests
{
    /// <summary>
    /// The search dialog as the main window opens it, against the USearch and module stand-ins
    /// (stubs/modules.csv).
    /// </summary>
    public class UdpSearchDialogTests
    {
        /// <summary>
        /// Columns 0, 2, 3, 4 and 5 are the name, IP, mask, gateway and MAC that the Configuration
        /// dialog shows. The last column holds 1 to 3, so index 4 in the DeviceNotFound test
        /// matches no module.
        /// </summary>
        static readonly string[][] Modules =
        {
            new[] { "PM-3133", "Meter-A", "192.168.1.21", "255.255.255.0", "192.168.1.1", "00-0D-E0-00-00-21", "OFF", "1" },
            new[] { "PM-2133", "N/A", "192.168.1.22", "255.255.255.0", "192.168.1.1", "00-0D-E0-00-00-22", "OFF", "2" },
            new[] { "PM-3114", "Meter-C", "192.168.1.23", "255.255.255.0", "192.168.1.1", "00-0D-E0-00-00-23", "ON", "3" },
        };

        /// <summary>
        /// Returns only the first column of each row, so tests can compare row orders by name.
        /// </summary>
        static string[] Names(string[][] rows)
        {
            return rows.Select(row => row[0]).ToArray();
        }

        /// <summary>
        /// Calls the protected OnColumnClick through reflection, which raises ColumnClick as a
        /// header click would. It touches the control, so callers wrap it in session.Ui.
        /// </summary>
        static void ClickColumn(UdpSearchDialog dialog, int column)
        {
            ListView list = ProgramSession.Find<ListView>(dialog, "listView_udp");
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(list, new object[] { new ColumnClickEventArgs(column) });
        }

        /// <summary>Waits for the search, then opens Configuration on the given row.</summary>
        static ConfigServerDialog OpenConfiguration(ProgramSession session, UdpSearchDialog dialog, int row)
        {
            // Waits for all three rows and for Search to be enabled again, so the selected row
            // exists when Configuration is clicked.
            session.SearchResult(dialog, 3);
            session.Select(dialog, row);
            // Click only queues the click, because Configuration opens a modal dialog and a
            // blocking Invoke would not return until that dialog closed.
            session.Click(dialog, "btn_configuration");
            return session.WaitFor(() => ProgramSession.OpenForm<ConfigServerDialog>());
        }

        static void ListenPortIsFree()
        {
            // Binding throws if another socket still holds loopback port 54321, so each call
            // checks that the closed dialog released the port.
            new UdpClient(new IPEndPoint(IPAddress.Loopback, 54321)).Close();
        }

        [Fact]
        public void Search_lists_every_module_in_discovery_order_and_Search_runs_it_again()
        {
            using (ProgramSession session = new ProgramSession())
            {
                session.OpenSearchDialog(dialog =>
                {
                    // No click comes before this: the first search starts by itself when the
                    // dialog opens.
                    Assert.Equal(Modules, session.SearchResult(dialog, 3));

                    session.StopModules();
                    session.Click(dialog, "btn_Search");
                    // With the modules process stopped, the new search shows zero rows. The
                    // earlier rows are not kept.
                    Assert.Empty(session.SearchResult(dialog, 0));

                    session.StartModules();
                    session.Click(dialog, "btn_Search");
                    // After the restart, the rows come back in the same discovery order.
                    Assert.Equal(Modules, session.SearchResult(dialog, 3));
                    session.Click(dialog, "btn_Cancel");
                });
            }
        }

        [Fact]
        public void Column_click_sorts_ascending_then_descending_and_is_ignored_while_a_search_runs()
        {
            using (ProgramSession session = new ProgramSession())
            {
                session.OpenSearchDialog(dialog =>
                {
                    // Search is disabled while the first search runs, so the column click below
                    // falls within that search.
                    session.WaitUntil(() => !ProgramSession.Find<Button>(dialog, "btn_Search").Enabled);
                    session.Ui(() => ClickColumn(dialog, 0));
                    // The click during the search was ignored, and the rows stay in discovery
                    // order.
                    Assert.Equal(Modules, session.SearchResult(dialog, 3));

                    session.Ui(() => ClickColumn(dialog, 0));
                    // The first click on column 0 sorts by name, ascending.
                    Assert.Equal(new[] { "PM-2133", "PM-3114", "PM-3133" }, Names(session.Rows(dialog)));
                    // A new column starts ascending, whatever the order before.
                    session.Ui(() => ClickColumn(dialog, 2));
                    // Column 2 holds the IPs, so ascending order is .21, .22, .23, which gives
                    // PM-3133, PM-2133, PM-3114.
                    Assert.Equal(new[] { "PM-3133", "PM-2133", "PM-3114" }, Names(session.Rows(dialog)));
                    session.Ui(() => ClickColumn(dialog, 2));
                    // A second click on the same column reverses the order: .23, .22, .21.
                    Assert.Equal(new[] { "PM-3114", "PM-2133", "PM-3133" }, Names(session.Rows(dialog)));
                    session.Click(dialog, "btn_Cancel");
                });
            }
        }

        [Fact]
        public void Ok_hands_the_selected_module_to_the_main_window_and_Cancel_hands_nothing()
        {
            using (ProgramSession session = new ProgramSession())
            {
                // The label is found before any dialog opens, so it can be checked after each
                // dialog ends.
                Label selected = ProgramSession.Find<Label>(session.Main, "label_selectedDevice");
                UdpSearchDialog chosen = null;
                session.OpenSearchDialog(dialog =>
                {
                    // The dialog is kept so its properties can be read after OpenSearchDialog
                    // returns, which happens once the modal loop has ended.
                    chosen = dialog;
                    session.SearchResult(dialog, 3);
                    session.Select(dialog, 1);
                    session.Click(dialog, "btn_OK");
                });
                Assert.Equal("PM-2133", chosen.SelectName);
                Assert.Equal("192.168.1.22", chosen.SelectIP);
                // SelectName comes from column 0 of row 1 and SelectIP from column 2. MainForm
                // builds the label text from the two.
                Assert.Equal("Device Name: PM-2133    IP Address: 192.168.1.22", selected.Text);
                ListenPortIsFree();

                session.OpenSearchDialog(dialog =>
                {
                    chosen = dialog;
                    session.SearchResult(dialog, 3);
                    session.Select(dialog, 0);
                    // A row is selected, but Cancel still leaves this new dialog's SelectName and
                    // SelectIP null, and the label keeps the text from the OK above.
                    session.Click(dialog, "btn_Cancel");
                });
                Assert.Null(chosen.SelectName);
                Assert.Null(chosen.SelectIP);
                Assert.Equal("Device Name: PM-2133    IP Address: 192.168.1.22", selected.Text);
                ListenPortIsFree();
            }
        }

        [Fact]
        public void Configuration_gives_the_module_a_new_IP_that_the_list_then_shows()
        {
            using (ProgramSession session = new ProgramSession())
            {
                session.OpenSearchDialog(dialog =>
                {
                    ConfigServerDialog config = OpenConfiguration(session, dialog, 1);
                    string[] shown = session.Ui(() => new[] { "deviceNameTextBox", "macTextBox", "ipTextBox", "maskTextBox", "gatewayTextBox" }
                        .Select(name => ProgramSession.Find<TextBox>(config, name).Text).ToArray());
                    // The Configuration dialog is filled from row 1.
                    Assert.Equal(new[] { "PM-2133", "00-0D-E0-00-00-22", "192.168.1.22", "255.255.255.0", "192.168.1.1" }, shown);

                    // The spaces around the address never reach the list, which later shows plain
                    // 192.168.1.77.
                    session.Ui(() => { ProgramSession.Find<TextBox>(config, "ipTextBox").Text = " 192.168.1.77 "; });
                    session.Click(config, "btnOK");
                    Assert.Equal(TextHelper.GetString("ConfigModuleOK"), session.DismissMessageBox());
                    // The list is refreshed after the change: still three rows, with the new IP in
                    // row 1, column 2.
                    session.WaitUntil(() => session.Rows(dialog).Length == 3 && session.Rows(dialog)[1][2] == "192.168.1.77");
                    // After the success message, the Configuration dialog has closed itself.
                    Assert.Null(session.Ui(() => ProgramSession.OpenForm<ConfigServerDialog>()));
                    session.Click(dialog, "btn_Cancel");
                });
            }
        }

        [Fact]
        public void Configuration_refuses_empty_and_reserved_IPs_itself_and_shows_the_modules_refusal()
        {
            using (ProgramSession session = new ProgramSession())
            {
                session.OpenSearchDialog(dialog =>
                {
                    ConfigServerDialog config = OpenConfiguration(session, dialog, 0);
                    // Blank input and the .255 and .0 addresses are refused by the dialog, and
                    // their messages name the address. The .300 address does reach the module, and
                    // the message carries the module's code.
                    var refusals = new[]
                    {
                        new { IP = "  ", Message = TextHelper.GetString("NameIsEmpty") },
                        new { IP = "192.168.1.255", Message = string.Format(TextHelper.GetString("ReservedIpAddresses"), "192.168.1.255") },
                        new { IP = "192.168.1.0", Message = string.Format(TextHelper.GetString("ReservedIpAddresses"), "192.168.1.0") },
                        // The module stand-in answers code 1 to an address that is not four numbers 0-255.
                        new { IP = "192.168.1.300", Message = string.Format(TextHelper.GetString("ConfigModuleFailed"), "1") },
                    };
                    foreach (var refusal in refusals)
                    {
                        session.Ui(() => { ProgramSession.Find<TextBox>(config, "ipTextBox").Text = refusal.IP; });
                        session.Click(config, "btnOK");
                        Assert.Equal(refusal.Message, session.DismissMessageBox());
                        // After each refusal the same Configuration dialog stays open, so the next
                        // address can be tried.
                        Assert.Same(config, session.Ui(() => ProgramSession.OpenForm<ConfigServerDialog>()));
                    }

                    session.Click(config, "btnCancel");
                    // The module still has its IP: the reserved ones, which it would take, never reached it.
                    session.Click(dialog, "btn_Search");
                    // A fresh search still shows all three original IPs.
                    Assert.Equal(Modules, session.SearchResult(dialog, 3));
                    session.Click(dialog, "btn_Cancel");
                });
            }
        }

        [Fact]
        public void Configuration_of_an_index_the_search_did_not_find_says_DeviceNotFound_and_closes()
        {
            // No modules process runs, so no search result holds index 4.
            using (ProgramSession session = new ProgramSession(withModules: false))
            using (ConfigServerDialog config = new ConfigServerDialog())
            {
                bool closed = false;
                session.Drive(() =>
                {
                    // SetProject is called before ShowDialog, so the dialog gets the index before
                    // it is shown.
                    config.SetProject(4);
                    config.ShowDialog();
                    // closed only becomes true after ShowDialog returns, that is, after the dialog
                    // has closed itself.
                    closed = true;
                }, () =>
                {
                    // The DeviceNotFound box appears without any click, and the script then waits
                    // for the dialog to close.
                    Assert.Equal(TextHelper.GetString("DeviceNotFound"), session.DismissMessageBox());
                    session.WaitUntil(() => closed);
                });
                // A dialog that found no module reports no change.
                Assert.False(config.PropertiesChanged);
            }
        }

        [Fact]
        public void The_search_started_before_the_dialog_is_shown_sets_the_status_on_the_window_thread()
        {
            // The dialog is built directly, not through MainForm, so its search starts before
            // ShowDialog.
            using (ProgramSession session = new ProgramSession())
            using (UdpSearchDialog dialog = new UdpSearchDialog())
            {
                List<int> threads = new List<int>();
                ToolStripItem status = ProgramSession.Find<StatusStrip>(dialog, "udpStatusStrip").Items["toolStripStatusLabel_udp"];
                // Records the thread of every change to the status text, including changes made
                // before the dialog is shown.
                status.TextChanged += (sender, e) => { lock (threads) threads.Add(Thread.CurrentThread.ManagedThreadId); };
                // The search sets the status within a second, while the dialog is not yet shown.
                Thread.Sleep(1000);
                session.Drive(() => dialog.ShowDialog(), () =>
                {
                    session.SearchResult(dialog, 3);
                    session.Click(dialog, "btn_Cancel");
                });
                Assert.NotEmpty(threads);
                // Every status change ran on the test thread, which created the dialog and runs
                // its modal loop.
                Assert.All(threads, thread => Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread));
            }
        }

        [Fact]
        public void Search_shows_SearchInitialFailed_with_the_code_when_the_listen_port_is_taken()
        {
            using (ProgramSession session = new ProgramSession(withModules: false))
            using (new UdpClient(new IPEndPoint(IPAddress.Loopback, 54321)))
            {
                // This needs exactly one {0} in the localized text: the parts before and after it.
                string[] parts = TextHelper.GetString("SearchInitialFailed").Split(new[] { "{0}" }, System.StringSplitOptions.None);
                // Matches the text with a nonzero whole number, which may be negative, in place of
                // {0}. For a format "A{0}B", "A-7B" matches, while "A0B" and "AB" do not.
                Regex failed = new Regex("^" + Regex.Escape(parts[0]) + "-?[1-9][0-9]*" + Regex.Escape(parts[1]) + "$");
                session.OpenSearchDialog(dialog =>
                {
                    StatusStrip status = ProgramSession.Find<StatusStrip>(dialog, "udpStatusStrip");
                    // The status label shows the failure text once the search fails to bind the
                    // port.
                    session.WaitUntil(() => failed.IsMatch(status.Items["toolStripStatusLabel_udp"].Text));
                    session.Click(dialog, "btn_Cancel");
                });
            }
        }
    }
}
