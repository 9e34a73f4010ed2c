using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Xunit;

namespace RansomGuard.Tests
{
    public class CloudTests : ProgramTest
    {
        // A program file of its own, so its signature is new to the cloud.
        static NetData newProgram(string remoteIp)
        {
            // A new file whose content is its own unique path, so its hash has never been reported
            // before.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            File.WriteAllText(path, path);

            // Entry does not set lastAccessIp, so the next line sets it.
            NetData data = Ui.Entry(path, TcpState.Established, DateTime.Now, DateTime.Now, remoteIp);
            data.lastAccessIp = remoteIp + ":443";
            Program.nm.netList.Add(data);
            return data;
        }

        static List<string> report(NetPreferences form, NetData data, int levelIndex)
        {
            ListView list = Ui.Find<ListView>(form, "listView1");
            Ui.Row(list, data.prData.ExecutablePath).Checked = true;
            Ui.Find<Button>(form, "button_send").PerformClick();

            ProcessInfoSend send = Ui.OpenForm<ProcessInfoSend>();
            // Index 4 comes back from the cloud as level 5 and info 51; index 2 comes back rated
            // safe.
            Ui.Find<ComboBox>(send, "comboBoxLevel").SelectedIndex = levelIndex;
            // Clicking send shows a single box: the thanks message, or the error message.
            return Ui.Answer(() => Ui.Find<Button>(send, "sendBtn").PerformClick());
        }

        [Fact]
        public void AReportedProgramGetsTheCloudsLevelAndInfoAndItsRowTurnsRed()
        {
            NetData data = newProgram("8.8.8.8");
            NetPreferences form = new NetPreferences();
            form.Show();

            Assert.Equal(new[] { Properties.Resources.F_Send_Thanks }, report(form, data, 4));

            // The send does not change the entry; only RefreshCloudInfo reads the new rating back.
            Program.nm.RefreshCloudInfo();
            Assert.Equal(5, data.prData.cloudLevel);
            Assert.Equal(51, data.prData.cloudInfo);
            Assert.Equal(Properties.Resources.Level_Malware + "&" + Properties.Resources.Info_Ransomware, data.prData.processDesFromWeb);

            // Rebuilds the rows, so the row is looked up again after this call.
            form.showNetInfo();
            ListViewItem row = Ui.Row(Ui.Find<ListView>(form, "listView1"), data.prData.ExecutablePath);
            Assert.Equal(Color.Red, row.ForeColor);
            // Column 8 shows the info text.
            Assert.Equal(Properties.Resources.Info_Ransomware, row.SubItems[8].Text);
        }

        [Fact]
        public void AProgramTheCloudRatesSafeIsTrusted()
        {
            NetData data = newProgram("8.8.8.8");
            NetPreferences form = new NetPreferences();
            form.Show();
            report(form, data, 2);

            Program.nm.RefreshCloudInfo();

            Assert.Contains(Program.nm.GettrustedProcessStr(), data.prData.caption);
        }

        [Fact]
        public void SendShowsTheErrorWhenTheServiceIsDown()
        {
            NetData data = newProgram("8.8.8.8");
            NetPreferences form = new NetPreferences();
            form.Show();
            string url = Properties.Settings.Default.CloudServerUrl;
            // Port 9 on the loopback address, where nothing is expected to answer, so the send
            // fails. It is restored in finally because the settings are shared by every test.
            Properties.Settings.Default.CloudServerUrl = "http://127.0.0.1:9/";
            try
            {
                Assert.Equal(new[] { Properties.Resources.F_Send_SendError }, report(form, data, 4));
            }
            finally
            {
                Properties.Settings.Default.CloudServerUrl = url;
            }
        }

        static List<string> location(NetPreferences form, NetData data)
        {
            ListViewItem row = Ui.Row(Ui.Find<ListView>(form, "listView1"), data.prData.ExecutablePath);
            row.Selected = true;
            row.Checked = true;
            ContextMenuStrip menu = Ui.Field<ContextMenuStrip>(form, "itemMenu");
            // The first menu item is the location lookup for the selected row.
            return Ui.Answer(() => menu.Items[0].PerformClick());
        }

        [Fact]
        public void LocationShowsWhereAnAddressInTheTableIs()
        {
            NetData data = newProgram("8.8.8.8");
            NetPreferences form = new NetPreferences();
            form.Show();
            form.showNetInfo();

            // A successful lookup shows no message box and opens the location window instead.
            Assert.Empty(location(form, data));

            GeoLocationForm geo = Ui.OpenForm<GeoLocationForm>();
            List<string> values = Ui.Find<ListView>(geo, "listView1").Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToList();
            Assert.Contains("Mountain View", values);
            Assert.Contains("8.8.8.8", values);

        }

        [Fact]
        public void LocationOfAnAddressOutsideTheTableShowsTheServerError()
        {
            // A private address, which the lookup service cannot place.
            NetData data = newProgram("10.1.2.3");
            NetPreferences form = new NetPreferences();
            form.Show();
            form.showNetInfo();

            Assert.Equal(new[] { Properties.Resources.F_Net_Msg_ServerErr }, location(form, data));
        }
    }
}
