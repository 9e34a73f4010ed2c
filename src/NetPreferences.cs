/*
 * Shows the TCP connections held in the shared Program.nm.netList as a table that redraws itself,
 * and lets the user act on checked rows: allow, block or remove a network rule, look up where a
 * remote address is, or send process details. The constructor sets the texts, the context menu and
 * the columns. Load starts a 5-second timer and tells nm to track network state. The timer redraws
 * only while no row is checked, so the user's check marks survive until an action runs. Every
 * action finds the executable path at column index 9, so the column order in initListView must
 * stay in step with those reads.
 */
using RansomGuard.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RansomGuard
{
    public partial class NetPreferences : Form
    {
        /// <summary>
        /// Rows whose caption contains this text are hidden whenever showTrustedProcess is false.
        /// </summary>
        string trustedProcessStr;
        /// <summary>
        /// Holds the NetShowTrustedPr setting, which is always the inverse of the hide_winPr
        /// checkbox.
        /// </summary>
        bool showTrustedProcess;

        private Timer ShowListTimer;

        const string geoLocationUrl = "http://ip-api.com/json/";
        const string geoSuccessStr = "success";

        /// <summary>
        /// In milliseconds, this is both the timer period and the value passed to EnableNetState.
        /// </summary>
        const int showInterval = 5000;
        /// <summary>
        /// A row whose data was last updated at least this many minutes ago shows the state Closed
        /// instead of its TCP state.
        /// </summary>
        const int disconnectedMin = 1;

        /// <summary>
        /// Running image index while showNetInfo builds rows; it is reset to 0 on each rebuild.
        /// </summary>
        int listIndex = 0;

        ImageList imgList;

        ContextMenuStrip itemMenu;

        public NetPreferences()
        {
            InitializeComponent();

            trustedProcessStr = Program.nm.GettrustedProcessStr();

            initText();

            // Must be read before initListView, which copies it into the checkbox.
            showTrustedProcess = Properties.Settings.Default.NetShowTrustedPr;

            initContextMenu();
            initListView();
        }

        private void NetPreferences_Load(object sender, EventArgs e)
        {
            // This is a Windows Forms timer, so Tick runs on the UI thread and may touch listView1
            // directly.
            ShowListTimer = new Timer();
            ShowListTimer.Interval = showInterval;
            ShowListTimer.Tick += new EventHandler(OnTimedEvent);
            ShowListTimer.Start();

            Program.nm.GetNetState();
            
            // This runs on a pool thread and is not awaited, so the first showNetInfo below may
            // draw rows before the cloud information arrives; later ticks show it.
            Task.Factory.StartNew(() => Program.nm.RefreshCloudInfo());

            Program.nm.EnableNetState(showInterval);

            showNetInfo();
            
            // Replaces the designer's placeholder text; this becomes empty when no established
            // connection exists.
            IpLocal.Text = GetLocalIPAddress();
        }

        void initText()
        {
            title.Text = Properties.Resources.F_Net_Title;
            desc.Text = Properties.Resources.F_Net_Desc;
            hide_winPr.Text = Properties.Resources.F_Net_Hide;

            button_remove.Text = Properties.Resources.F_Net_Bt_Remove;
            button_send.Text = Properties.Resources.F_Net_Bt_Send;
            button_allow.Text = Properties.Resources.F_Net_Bt_Allow;
            button_block.Text = Properties.Resources.F_Net_Bt_Block;
        }

        /// <summary>
        /// The menu items reuse the button handlers, so a menu action works on the checked rows
        /// exactly as the matching button does.
        /// </summary>
        void initContextMenu()
        {
            itemMenu = new ContextMenuStrip();
            itemMenu.Opened += new EventHandler(itemMenu_Opened);

            ToolStripMenuItem menuLocation = new ToolStripMenuItem(Properties.Resources.F_Net_Bt_Geo);
            menuLocation.Click += new System.EventHandler(this.menuLocation_Click);
            itemMenu.Items.Add(menuLocation);

            ToolStripMenuItem menuAllow = new ToolStripMenuItem(Properties.Resources.F_Net_Bt_Allow);
            menuAllow.Click += new System.EventHandler(this.button_allow_Click);
            itemMenu.Items.Add(menuAllow);

            ToolStripMenuItem menuBlock = new ToolStripMenuItem(Properties.Resources.F_Net_Bt_Block);
            menuBlock.Click += new System.EventHandler(this.button_block_Click);
            itemMenu.Items.Add(menuBlock);

            ToolStripMenuItem menuSend = new ToolStripMenuItem(Properties.Resources.F_Net_Bt_Send);
            menuSend.Click += new System.EventHandler(this.button_send_Click);
            itemMenu.Items.Add(menuSend);

            ToolStripMenuItem menuRemove = new ToolStripMenuItem(Properties.Resources.F_Net_Bt_Remove);
            menuRemove.Click += new System.EventHandler(this.button_remove_Click);
            itemMenu.Items.Add(menuRemove);
        }

        void initListView()
        {
            ListViewHelper.SetExtendedStyle(listView1, ListViewHelper.ListViewExtendedStyles.FullRowSelect);
            ListViewHelper.EnableDoubleBuffer(listView1);

            listView1.View = View.Details;
            imgList = new ImageList();
            imgList.ImageSize = new Size(14, 14);
            imgList.ColorDepth = ColorDepth.Depth32Bit;

            listView1.SmallImageList = imgList;

            // Setting Checked can raise hide_winPr_CheckedChanged, which calls showNetInfo and
            // clears imgList; imgList is therefore created and attached first.
            hide_winPr.Checked = !showTrustedProcess;

            // The order here fixes the SubItems indexes read elsewhere: 3 is the remote IP, 4 the
            // last access time and 9 the executable path.
            listView1.Columns.Add(Properties.Resources.F_Net_List_Col_Pr, 180, HorizontalAlignment.Left);
            listView1.Columns.Add(Properties.Resources.F_Net_List_Col_Au, 100, HorizontalAlignment.Left);
            listView1.Columns.Add(Properties.Resources.F_Net_List_Col_State, 110, HorizontalAlignment.Left);
            listView1.Columns.Add(Properties.Resources.F_Net_List_Col_Ip, 150, HorizontalAlignment.Left);
            listView1.Columns.Add(Properties.Resources.F_Net_List_Col_LtAc, 120, HorizontalAlignment.Left);
            listView1.Columns.Add(Properties.Resources.F_Net_List_Col_PcPort, 90, HorizontalAlignment.Left);
            listView1.Columns.Add(Properties.Resources.F_Net_List_Col_RePort, 90, HorizontalAlignment.Left);
            listView1.Columns.Add(Properties.Resources.F_Net_List_Col_Cer, 200, HorizontalAlignment.Left);
            listView1.Columns.Add(Properties.Resources.F_Net_List_Col_Cloud, 300, HorizontalAlignment.Left);
            listView1.Columns.Add(Properties.Resources.F_Net_List_Col_Path, 500, HorizontalAlignment.Left);
        }

        private void OnTimedEvent(Object source, EventArgs e)
        {
            int checkedItemCount = listView1.CheckedItems.Count;

            // Skipping the redraw while rows are checked keeps the user's check marks, because
            // showNetInfo clears every item.
            if (checkedItemCount == 0)
            {
                showNetInfo();
            }
        }

        /// <summary>
        /// Takes the local address from the first established TCP entry and cuts it at the last
        /// colon; with no established entry the result stays empty, and any failure also yields an
        /// empty string.
        /// </summary>
        public string GetLocalIPAddress()
        {
            List<NetData> netList = Program.nm.netList;

            string localIp = "";
            string result = "";

            try
            {
                NetData data = netList.Find(n => n.tcpData.State == TcpState.Established);

                if (data != null)
                {
                    string localAddr = data.tcpData.LocalEndPoint.ToString();
                    localIp = localAddr.Substring(0, localAddr.LastIndexOf(':')).Trim('[', ']');
                }

                if (!String.IsNullOrEmpty(localIp))
                    result = Properties.Resources.F_Net_IpInfo + " : " + localIp + " (" + Program.pdInfo.mac + ")";
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Rebuilds every row in two passes: listening sockets first, then all others. Within each
        /// pass, rows run from the newest lastAccesstTime to the oldest.
        /// </summary>
        public void showNetInfo()
        {
            listIndex = 0;

            imgList.Images.Clear();

            listView1.BeginUpdate();
            listView1.Items.Clear();

            // Sorting a copy leaves the order of the shared netList unchanged.
            List<NetData> copiedList = Program.nm.netList.ToList();
            copiedList.Sort(delegate (NetData n1, NetData n2)
            {
                return n2.lastAccesstTime.CompareTo(n1.lastAccesstTime);
            });

            foreach (NetData data in copiedList)
            {
                // The first pass keeps only Listen entries; the second loop below keeps the rest,
                // so each entry is drawn once.
                if (data.tcpData.State != TcpState.Listen) continue;
                else
                {
                    // Entries whose executable no longer exists are skipped before an icon is
                    // added, so they do not use an image index.
                    if (!File.Exists(data.prData.ExecutablePath))
                        continue;

                    Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(data.prData.ExecutablePath);
                    // The icon is added even when addListRow then hides the row, so listIndex
                    // always equals the number of images and each row's ImageIndex points at its
                    // own icon.
                    imgList.Images.Add(icon);
                    icon.Dispose(); // the image list keeps its own copy

                    addListRow(listView1, data, listIndex++);
                }
            }

            foreach (NetData data in copiedList)
            {
                if (data.tcpData.State == TcpState.Listen) continue;
                else
                {
                    if (!File.Exists(data.prData.ExecutablePath))
                        continue;

                    Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(data.prData.ExecutablePath);
                    imgList.Images.Add(icon);
                    icon.Dispose(); // the image list keeps its own copy

                    addListRow(listView1, data, listIndex++);
                }
            }

            listView1.EndUpdate();
        }


        public void addListRow(ListView lView, NetData data, int imgIndex)
        {
            // Rows hidden by the trusted-process filter are dropped here, after their icon has
            // already been stored.
            if (isRowNeedToHide(data.prData.caption))
                return;

            if (data == null)
                return;

            string sTime;
            string remoteAddr;

            string localAddr;
            // A recorded last-access address is preferred over the socket's current remote
            // endpoint.
            if (String.IsNullOrEmpty(data.lastAccessIp))
                remoteAddr = data.tcpData.RemoteEndPoint.ToString();
            else
                remoteAddr = data.lastAccessIp;

            localAddr = data.tcpData.LocalEndPoint.ToString();

            if (data.lastAccesstTime != DateTime.MinValue)
                sTime = data.lastAccesstTime.ToString("MM/dd HH:mm", Properties.Resources.Culture);
            else
                sTime = "";

            TimeSpan sinceUpdate = DateTime.Now.Subtract(data.lastUpdateTime);

            TcpState state = TcpState.Closed;

            // For example, data updated 90 seconds ago gives TotalMinutes 1.5, which is not below
            // 1, so the row shows Closed.
            if (sinceUpdate.TotalMinutes < disconnectedMin)
            {
                state = data.tcpData.State;
            }

            ListViewItem item = new ListViewItem(data.prData.processName);
            item.ImageIndex = imgIndex;
            setRowColor(item, data);


            item.SubItems.Add(data.netPermision.ToString());
            item.SubItems.Add(state.ToString());
            // The port follows the last colon; an IPv6 address is shown without its brackets.
            item.SubItems.Add(remoteAddr.Substring(0, remoteAddr.LastIndexOf(':')).Trim('[', ']'));
            item.SubItems.Add(sTime);
            item.SubItems.Add(localAddr.Remove(0, localAddr.LastIndexOf(':')+1));
            item.SubItems.Add(remoteAddr.Remove(0, remoteAddr.LastIndexOf(':')+1));
            item.SubItems.Add(data.prData.certficate);

            item.SubItems.Add(CloudInfo.getInfoText(data.prData.cloudInfo));

            item.SubItems.Add(data.prData.ExecutablePath);

            lView.Items.Add(item);
        }

        public bool isRowNeedToHide(string caption)
        {
            bool isResult = false;

            if (!String.IsNullOrEmpty(caption))
            {
                if (!showTrustedProcess)
                {
                    if (caption.Contains(trustedProcessStr))
                        isResult = true;
                }
            }

            return isResult;
        }

        public void setRowColor(ListViewItem item, NetData data)
        {
            // Black marks a SAFE cloud level, red a DAGERIOUS one, and dark orange any other
            // level.
            if (data.prData.cloudLevel == (int)CloudInfo.cloudLevel.SAFE)
                item.ForeColor = Color.Black;
            else if (data.prData.cloudLevel == (int)CloudInfo.cloudLevel.DAGERIOUS)
                item.ForeColor = Color.Red;
            else
                item.ForeColor = Color.DarkOrange;

            // A blocked permission overrides the cloud colour, so blocked rows are always tomato.
            if (data.netPermision == NetData.NetPermision.Blocked)
                item.ForeColor = Color.Tomato;
        }

        /// <summary>
        /// Opening the menu checks the selected row so that the menu actions, which work on checked
        /// rows, include it; the row stays checked afterwards, which also pauses the timer's
        /// redraw.
        /// </summary>
        void itemMenu_Opened(object sender, System.EventArgs e)
        {
            int selectedIndex = listView1.SelectedIndices[0];
            listView1.Items[selectedIndex].Checked = true;
        }

        void menuLocation_Click(object sender, System.EventArgs e)
        {
            bool isResult = false;
            int checkedItemCount = listView1.CheckedItems.Count;
            
            // Exactly one row must be checked; the address and time are then read from the first
            // selected row, using columns 3 and 4.
            if (checkedItemCount != 1)
            {
                MessageBox.Show(Properties.Resources.F_Net_Msg_Sel_One);
                return;
            }

            int selectedIndex = listView1.SelectedIndices[0];
            string sIpAddress = listView1.Items[selectedIndex].SubItems[3].Text;

            string lastAccessTime = listView1.Items[selectedIndex].SubItems[4].Text;
            string caption = listView1.Items[selectedIndex].Text;

            if (!String.IsNullOrEmpty(sIpAddress))
            {
                // The request URL is geoLocationUrl plus the address. Only a response whose status
                // equals "success" opens the form; a null response or any other status shows the
                // server error message.
                GeoLocation geoLocation = ApiHelper.getGeoLocation(geoLocationUrl + sIpAddress);

                if (geoLocation != null)
                {
                    if (geoLocation.status == geoSuccessStr)
                    {
                        isResult = true;
                        GeoLocationForm geoForm = new GeoLocationForm(geoLocation, caption, lastAccessTime);
                        geoForm.Show();
                    }
                }

                if(!isResult)
                    MessageBox.Show(Properties.Resources.F_Net_Msg_ServerErr);
            }
            else
            {
                MessageBox.Show(Properties.Resources.F_Net_Msg_IpErr);
            }

        }

        private void button_allow_Click(object sender, EventArgs e)
        {
            int checkedItemCount = listView1.CheckedItems.Count;

            // Nothing happens without at least one checked row; the list is redrawn whether the
            // user answers Yes or No.
            if (checkedItemCount == 0)
            {
                MessageBox.Show(Properties.Resources.F_Net_Msg_Sel_Pr);
                return;
            }

            DialogResult result = MessageBox.Show(Properties.Resources.F_Net_Msg_NetAllow, "RansomGuard", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                foreach (ListViewItem item in listView1.CheckedItems)
                {
                    if (!String.IsNullOrEmpty(item.Text))
                    {
                        // Passes the executable path from column 9 together with the process name
                        // from the first column.
                        Program.nm.FirewallAllowApp(item.SubItems[9].Text, item.Text);
                    }
                }
            }

            showNetInfo();
        }

        private void button_block_Click(object sender, EventArgs e)
        {
            int checkedItemCount = listView1.CheckedItems.Count;

            if (checkedItemCount == 0)
            {
                MessageBox.Show(Properties.Resources.F_Net_Msg_Sel_Pr);
                return;
            }

            DialogResult result = MessageBox.Show(Properties.Resources.F_Net_Msg_NetDeny, "RansomGuard", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                foreach (ListViewItem item in listView1.CheckedItems)
                {
                    // Blocking also requires a non-empty path, unlike allow and remove, which
                    // check only the name.
                    if (!String.IsNullOrEmpty(item.Text) && !String.IsNullOrEmpty(item.SubItems[9].Text))
                    {
                        Program.nm.FirewallBlockApp(item.SubItems[9].Text, item.Text);
                    }
                }
            }

            showNetInfo();
            // The list is saved after the redraw, so it records the firewall calls made above.
            Program.nm.SaveForceNetList();
        }

        private void button_remove_Click(object sender, EventArgs e)
        {
            int checkedItemCount = listView1.CheckedItems.Count;

            if (checkedItemCount == 0)
            {
                MessageBox.Show(Properties.Resources.F_Net_Msg_Sel_Pr);
                return;
            }

            DialogResult result = MessageBox.Show(Properties.Resources.F_Net_Msg_NetRev, "RansomGuard", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                foreach (ListViewItem item in listView1.CheckedItems)
                {
                    if (!String.IsNullOrEmpty(item.Text))
                    {
                        Program.nm.FirewallRemoveApp(item.SubItems[9].Text, item.Text);
                    }
                }
            }

            showNetInfo();
            Program.nm.SaveForceNetList();
        }

        private void NetPreferences_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stopping the timer first keeps a tick from redrawing into the list view that is
            // disposed below.
            ShowListTimer.Stop();

            ListViewHelper.DisableDoubleBuffer(listView1);
            // Stops nm's state tracking started in Load, then saves the list.
            Program.nm.DisableNetState();
            Program.nm.SaveForceNetList();

            ShowListTimer.Dispose();

            listView1.Dispose();
            imgList.Dispose();
        }

        private void hide_winPr_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox means "hide", so its checked state is stored inverted.
            if (hide_winPr.Checked)
                showTrustedProcess = false;
            else
                showTrustedProcess = true;

            // Only the in-memory setting changes here; isRowNeedToHide reads the field during the
            // redraw that follows.
            Properties.Settings.Default.NetShowTrustedPr = showTrustedProcess;
            
            showNetInfo();

            Program.nm.SaveForceNetList();
        }

        private void button_send_Click(object sender, EventArgs e)
        {
            int checkedItemCount = listView1.CheckedItems.Count;
            // Sending needs exactly one checked row. That row's path is looked up in nm, and only
            // an entry with a non-empty processHash opens the send form; otherwise an error
            // message is shown.
            if (checkedItemCount != 1)
            {
                MessageBox.Show(Properties.Resources.F_Net_Msg_Sel_One);
                return;
            }

            foreach (ListViewItem item in listView1.CheckedItems)
            {
                if (!String.IsNullOrEmpty(item.Text))
                {
                    NetData tempData = Program.nm.GetNetDataByPath(item.SubItems[9].Text);

                    if (tempData != null && !String.IsNullOrEmpty(tempData.prData.processHash))
                    {
                        ProcessInfoSend piForm = new ProcessInfoSend(tempData.prData);

                        piForm.Show();
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.F_Net_Msg_ErrGetPr);
                    }
                }
            }
        }
        
        private void listView1_MouseClick(object sender, MouseEventArgs e)
        {
            // The context menu opens only on a right click when exactly one row is selected and
            // the pointer lies within the focused row's bounds.
            if (e.Button == MouseButtons.Right)
            {
                int selectedCount = listView1.SelectedItems.Count;
                if (selectedCount == 1)
                {
                    if (listView1.FocusedItem.Bounds.Contains(e.Location))
                        itemMenu.Show(Cursor.Position);
                }
            }
        }
    }
}
