/*
 * Finds devices on the network through UdpHelper's broadcast search and lets the user pick one.
 * Construction starts Proc_SearchDevice on a background thread, and the Search button runs the
 * same routine on the UI thread. DisplayFoundModule reads each found module by its 1-based index
 * into a row of listView_udp. The row's eighth subitem holds that index and has no column, so it
 * is not shown; the configuration dialog uses it. OK copies the selected name and IP into public
 * fields, and OK, Cancel and FormClosed all close the search session. The static
 * UdpHelper.IsUdpInited flag tells every path whether USearch_Init must run again.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PowerMeterUtility.Helps;
using WISERuleUtility.PluginCore.Localization;
using PowerMeterUtility.Utility;
using WISERuleUtility.Helps;

namespace WISERuleUtility
{
    public partial class UdpSearchDialog : Form
    {
        /// <summary>
        /// Runs Proc_SearchDevice once, from InitializeCustomization; UdpSearchDialog_FormClosed
        /// joins it or aborts it.
        /// </summary>
        Thread autoSearchThread = null;
        /// <summary>
        /// Set as the list's ListViewItemSorter; listView_udp_ColumnClick changes its column and
        /// order before calling Sort.
        /// </summary>
        ListViewColumnSorter lvwColumnSorter = null;

        /// <summary>
        /// Set in this class only by btn_OK_Click, from the trimmed IP Address column of the
        /// selected row, together with SelectName.
        /// </summary>
        public string SelectIP;
        public string SelectName;

        /// <summary>
        /// The order matters: localization overwrites the designer texts, and customization starts
        /// the search thread, which needs the controls built by InitializeComponent.
        /// </summary>
        public UdpSearchDialog()
        {
            InitializeComponent();
            InitializeLocalization();
            InitializeCustomization();
        }

        /// <summary>
        /// Initializes the component's localization.
        /// </summary>
        public void InitializeLocalization()
        {
            this.Text = TextHelper.GetString("CommunicationInterfaceSetting");
            label_selectServer.Text = TextHelper.GetString("SelectServer");
            btn_Search.Text = TextHelper.GetString("Search");
            btn_configuration.Text = TextHelper.GetString("Configuration");
            btn_OK.Text = TextHelper.GetString("Ok");
            btn_Cancel.Text = TextHelper.GetString("Cancel");
        }

        /// <summary>
        /// Initializes the component's default behavior
        /// </summary>
        public void InitializeCustomization()
        {
            // The search starts from the constructor, before the form is shown, so
            // Proc_SearchDevice and UdpStatusText reach the controls through Invoke when
            // InvokeRequired. The handle is created first, as InvokeRequired is false without it.
            autoSearchThread = new Thread(this.Proc_SearchDevice);
            Thread.Sleep(200);
            CreateHandle();
            autoSearchThread.Start();
            lvwColumnSorter = new ListViewColumnSorter();
            // The sorter starts with Order None, so its Compare returns 0 for every pair and rows
            // keep the order they were added in until a header is clicked.
            this.listView_udp.ListViewItemSorter = lvwColumnSorter;
            this.listView_udp.View = View.Details;
            this.listView_udp.ColumnClick += new ColumnClickEventHandler(this.listView_udp_ColumnClick);
        }

        /// <summary>
        /// Write-only. It marshals to the UI thread when needed, and Update repaints at once so the
        /// text appears even while a search blocks the UI thread.
        /// </summary>
        private string UdpStatusText
        {
            set
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        this.toolStripStatusLabel_udp.Text = value;
                        this.Update();
                    }));
                }
                else
                {
                    this.toolStripStatusLabel_udp.Text = value;
                    this.Update();
                }
            }
        }

        private void btn_Search_Click(object sender, EventArgs e)
        {
            listView_udp.Sorting = SortOrder.None;
            // Runs the whole search synchronously on the UI thread. The dialog does not respond
            // until the loop ends, and every InvokeRequired check takes the direct branch.
            this.Proc_SearchDevice();
        }

        private void Proc_SearchDevice()
        {
            int ret, findModuleCount, idlePassCount, scanTimeOutCount;
            string msg;
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                        {
                            btn_Search.Enabled = false;
                            btn_Cancel.Enabled = false;
                            btn_configuration.Enabled = false;
                            btn_OK.Enabled = false;
                            listView_udp.Items.Clear();
                        }));
                }
                else
                {
                    btn_Search.Enabled = false;
                    btn_Cancel.Enabled = false;
                    btn_configuration.Enabled = false;
                    btn_OK.Enabled = false;
                    listView_udp.Items.Clear();
                }

                // The flag is cleared by OK, Cancel, FormClosed and a failed broadcast, so the
                // next search after any of them calls USearch_Init again. A nonzero return is an
                // error code.
                if (!UdpHelper.IsUdpInited)
                {
                    ret = UdpHelper.USearch_Init(54321);
                    if (ret != 0)
                    {
                        msg = TextHelper.GetString("SearchInitialFailed");
                        // The error code is formatted into the localized message. The message
                        // stays visible because the return skips the line that clears the status.
                        this.UdpStatusText = string.Format(msg, ret.ToString());
                        return;
                    }
                    UdpHelper.IsUdpInited = true;
                }
                UdpHelper.USearch_SetOptions(3000UL, 0);
                Thread.Sleep(100);
                msg = TextHelper.GetString("SearchAvailableDevice");
                this.UdpStatusText = msg;
                ret = UdpHelper.USearch_BroadcastStart("255.255.255.255", 57188, "LANNOTRA7188E,00\r");
                // A negative return is a failure. The init flag is cleared here so the next search
                // starts over with USearch_Init.
                if (ret < 0)
                {
                    msg = TextHelper.GetString("SearchModulesFailed");
                    this.UdpStatusText = string.Format(msg, ret.ToString());
                    UdpHelper.IsUdpInited = false;
                    return;
                }

                // findModuleCount is the number of modules already shown, and module indexes are
                // 1-based. scanTimeOutCount is never reset, and idlePassCount counts the passes
                // since the last new module.
                findModuleCount = 0;
                scanTimeOutCount = 0;
                idlePassCount = 0;
                while (true)
                {
                    // count found modules
                    int count = UdpHelper.USearch_GetCount();
                    // Only one new module is shown per pass. If the count jumps from 0 to 3, three
                    // passes in a row take the continue and show modules 1, 2 and 3, about 100 ms
                    // apart.
                    if (findModuleCount < count)
                    {
                        findModuleCount++;
                        idlePassCount = 0;
                        ret = DisplayFoundModule(findModuleCount);
                        if (ret < 0)
                        {
                            // The increment is undone so the counter again matches the rows shown,
                            // and the search ends. The broadcast is still stopped below.
                            findModuleCount--;
                            break;
                        }
                        Thread.Sleep(100);
                        continue;
                    }
                    else
                       Thread.Sleep(100);


                    // Because scanTimeOutCount never resets, the loop ends on the fourth pass,
                    // counted over the whole search, where the state is not 1.
                    if (UdpHelper.USearch_GetState() != 1)
                        scanTimeOutCount++;

                    // timeout
                    if (scanTimeOutCount > 3) break;

                    // Reached only when no new module was shown. At 100 ms of sleep per pass, 51
                    // such passes in a row, about 5.1 s with no new module, end the search.
                    if (count == findModuleCount)
                    {
                        idlePassCount++;
                        if (idlePassCount > 50) break;
                    }
                }
                UdpHelper.USearch_BroadcastStop();
                this.UdpStatusText = "";
            }
            catch { }
            finally
            {
                // Only Search and Cancel are turned back on. OK and Configuration stay off until a
                // row is selected again. Invoke can throw if the form's handle is gone while the
                // thread finishes, and that exception is swallowed here.
                if(this.InvokeRequired)
                {
                    try
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            btn_Search.Enabled = true;
                            btn_Cancel.Enabled = true;
                        }));
                    }
                    catch (Exception) { }
                }
                else
                {
                    btn_Search.Enabled = true;
                    btn_Cancel.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Returns the negative code from USearch_GetModuleInfo, or 0. Module idx goes to row idx -
        /// 1: for idx 3 with two rows, 2 &gt;= 2 and a row is appended; with three or more rows,
        /// row 2 is rewritten in place and its index subitem is left unchanged.
        /// </summary>
        private int DisplayFoundModule(int idx)
        {
            int ret, dhcp;
            StringBuilder nameSb, aliasSb, ipSb, maskSb, gatewaySb, macSb;
            string nameStr, aliasStr, ipStr, maskStr, gatewayStr, macStr;
            string dhcpStr;
            ListViewItem udpItem;
            int updateItemIndex;

            dhcp = 0;
            nameSb = new StringBuilder(30);
            aliasSb = new StringBuilder(40);
            ipSb = new StringBuilder(20);
            maskSb = new StringBuilder(20);
            gatewaySb = new StringBuilder(20);
            macSb = new StringBuilder(20);

            ret = UdpHelper.USearch_GetModuleInfo(idx, nameSb, aliasSb, ipSb, maskSb, gatewaySb, macSb, ref dhcp);
            if (ret < 0) return ret;

            nameStr = nameSb.ToString();
            aliasStr = aliasSb.ToString();
            // An empty alias is shown as N/A.
            if (String.IsNullOrEmpty(aliasStr)) aliasStr = "N/A";
            ipStr = ipSb.ToString();
            maskStr = maskSb.ToString();
            gatewayStr = gatewaySb.ToString();
            macStr = macSb.ToString();
            // Only the value 1 shows as ON; any other value shows OFF.
            dhcpStr = (dhcp == 1) ? "ON" : "OFF";
            // The eighth string is the module index, read back by btn_configuration_Click.
            udpItem = new ListViewItem(new string[] {
                nameStr,
                aliasStr, 
                ipStr, 
                maskStr, 
                gatewayStr, 
                macStr, 
                dhcpStr, 
                idx.ToString() });
            updateItemIndex = idx - 1;
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                    {
                        if (updateItemIndex >= listView_udp.Items.Count)
                        {
                            listView_udp.Items.Add(udpItem);
                        }
                        else
                        {
                            ListViewItem updateItem = listView_udp.Items[updateItemIndex];
                            updateItem.SubItems[0].Text = nameStr;
                            updateItem.SubItems[1].Text = aliasStr;
                            updateItem.SubItems[2].Text = ipStr;
                            updateItem.SubItems[3].Text = maskStr;
                            updateItem.SubItems[4].Text = gatewayStr;
                            updateItem.SubItems[5].Text = macStr;
                            updateItem.SubItems[6].Text = dhcpStr;
                        }
                        this.Update();
                    }));
            }
            else
            {
                if (updateItemIndex >= listView_udp.Items.Count)
                {
                    listView_udp.Items.Add(udpItem);
                }
                else
                {
                    ListViewItem updateItem = listView_udp.Items[updateItemIndex];
                    updateItem.SubItems[0].Text = nameStr;
                    updateItem.SubItems[1].Text = aliasStr;
                    updateItem.SubItems[2].Text = ipStr;
                    updateItem.SubItems[3].Text = maskStr;
                    updateItem.SubItems[4].Text = gatewayStr;
                    updateItem.SubItems[5].Text = macStr;
                    updateItem.SubItems[6].Text = dhcpStr;
                }
                this.Update();
            }

            return 0;
        }

        private void listView_udp_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Header clicks are ignored while a search runs, that is while Search is disabled.
            if (!this.btn_Search.Enabled) return;
            // Clicking the current column again toggles the order: Ascending becomes Descending,
            // and Descending or None becomes Ascending. A different column always starts
            // Ascending. On the first click on column 0, the order goes from None to Ascending.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            this.listView_udp.Sort();
        }

        private void listView_udp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected.
            bool hasSelected = (listView_udp.SelectedIndices.Count > 0);
            btn_OK.Enabled = hasSelected;
            btn_configuration.Enabled = hasSelected;
        }

        private void btn_configuration_Click(object sender, EventArgs e)
        {
            ConfigServerDialog sub;
            int idx = -1;
            if (listView_udp.SelectedIndices.Count > 0)
            {
                // The module index comes from the row's hidden subitem, not its position, so it
                // stays correct after sorting.
                idx = Int32.Parse(listView_udp.SelectedItems[0].SubItems[7].Text);

                sub = new ConfigServerDialog();
                sub.SetProject(idx);
                sub.ShowDialog();
                if (sub.PropertiesChanged)
                {
                    // Runs the search again on the UI thread so the list shows the changed
                    // settings.
                    Proc_SearchDevice();
                }
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (listView_udp.SelectedIndices.Count > 0)
            {
                ListViewItem selectItem = listView_udp.Items[listView_udp.SelectedIndices[0]];
                this.SelectName = selectItem.SubItems[0].Text.Trim();
                this.SelectIP = selectItem.SubItems[2].Text.Trim();
                // The flag is cleared first, so that UdpSearchDialog_FormClosed, raised by Close,
                // only waits for the thread and does not close the session a second time.
                UdpHelper.IsUdpInited = false;
                UdpHelper.USearch_BroadcastStop();
                Thread.Sleep(500);
                UdpHelper.USearch_Close();
                Close();
            }
            else
            {
                string title = TextHelper.GetString("InfoDialog");
                string msg = TextHelper.GetString("SelectServer");
                MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void UdpSearchDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Waits up to 500 ms for the auto-search thread and aborts it if it is still running.
            // The session is torn down here too unless OK or Cancel has done it already.
            if (!autoSearchThread.Join(500) || UdpHelper.IsUdpInited)
            {
                try
                {
                    // This runs when the thread has not ended within 500 ms or the session is
                    // still open, for example after the window is closed from its title bar.
                    autoSearchThread.Abort();
                    UdpHelper.IsUdpInited = false;
                    UdpHelper.USearch_BroadcastStop();
                    Thread.Sleep(500);
                    UdpHelper.USearch_Close();
                    Close();
                }
                catch { }
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Same teardown as OK, but SelectName and SelectIP are not set.
            UdpHelper.IsUdpInited = false;
            UdpHelper.USearch_BroadcastStop();
            Thread.Sleep(500);
            UdpHelper.USearch_Close();
            Close();
        }
    }
}
