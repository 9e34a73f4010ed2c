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
    public class NetworkWindowTests : ProgramTest
    {
        /// <summary>
        /// The netsh used by the tests writes its rules to this JSON file, which the tests read
        /// back.
        /// </summary>
        static string rulesFile = Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".config/netsh-stub/rules.json");

        static NetPreferences openWindow()
        {
            // With no arguments, the program opens the network window.
            NetPreferences form = (NetPreferences)Program.CreateMainForm(new string[0]);
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void TheWindowListsAListenerAndAConnectionWithTheirProgramsStatesAndPorts()
        {
            // Disposing kills both processes at the end of the test.
            using (Connection connection = new Connection())
            {
                NetPreferences form = openWindow();
                ListView list = Ui.Find<ListView>(form, "listView1");

                ListViewItem listener = Ui.Row(list, connection.ListenerPath);
                // Columns: 2 is the state, 3 the remote address, 5 the local port, 6 the remote
                // port.
                Assert.Equal("Listen", listener.SubItems[2].Text);
                Assert.Equal(connection.Port.ToString(), listener.SubItems[5].Text);
                Assert.Equal(Path.GetFileNameWithoutExtension(connection.Listener.ProcessName), listener.Text);

                ListViewItem client = Ui.Row(list, connection.ClientPath);
                Assert.Equal("Established", client.SubItems[2].Text);
                Assert.Equal("127.0.0.1", client.SubItems[3].Text);
                Assert.Equal(connection.Port.ToString(), client.SubItems[6].Text);
                // Listeners are listed before connections.
                Assert.True(list.Items.IndexOf(listener) < list.Items.IndexOf(client));

                // The local address label ends with the MAC address in parentheses.
                Assert.Contains("(" + Program.pdInfo.mac + ")", Ui.Find<Label>(form, "IpLocal").Text);
            }
        }

        [Fact]
        public void ListenersComeFirstAndAnEntryNotUpdatedForAMinuteShowsClosed()
        {
            DateTime now = DateTime.Now;
            // The list is set directly, and showNetInfo below draws it without reading the TCP
            // table.
            Program.nm.netList = new List<NetData>
            {
                Ui.Entry("/bin/sh", TcpState.Established, now, now),
                Ui.Entry("/bin/ls", TcpState.Listen, now.AddMinutes(-2), DateTime.MinValue),
                Ui.Entry("/bin/cat", TcpState.Established, now.AddSeconds(-30), now.AddMinutes(-1), "2001:db8::1"),
            };
            NetPreferences form = new NetPreferences();
            form.showNetInfo();

            ListView list = Ui.Find<ListView>(form, "listView1");
            Assert.Equal(new[] { "/bin/ls", "/bin/sh", "/bin/cat" }, list.Items.Cast<ListViewItem>().Select(item => item.SubItems[9].Text));
            Assert.Equal(new[] { "Closed", "Established", "Established" }, list.Items.Cast<ListViewItem>().Select(item => item.SubItems[2].Text));
            Assert.Equal("8.8.8.8", list.Items[1].SubItems[3].Text);
            Assert.Equal(new[] { "2001:db8::1", "443" }, new[] { list.Items[2].SubItems[3].Text, list.Items[2].SubItems[6].Text });
        }

        [Fact]
        public void HideHidesTrustedProgramsAndIsKeptInTheSetting()
        {
            DateTime now = DateTime.Now;
            NetData trusted = Ui.Entry("/bin/sh", TcpState.Established, now, now);
            // Adds the marker by hand, the way setCaption does for a trusted program.
            trusted.prData.caption += " " + Program.nm.GettrustedProcessStr();
            Program.nm.netList = new List<NetData> { trusted, Ui.Entry("/bin/ls", TcpState.Established, now, now) };
            NetPreferences form = new NetPreferences();
            ListView list = Ui.Find<ListView>(form, "listView1");
            CheckBox hide = Ui.Find<CheckBox>(form, "hide_winPr");

            // Changing the checkbox redraws the list without a call to showNetInfo.
            hide.Checked = true;
            Assert.Equal(new[] { "/bin/ls" }, list.Items.Cast<ListViewItem>().Select(item => item.SubItems[9].Text));
            // The setting holds the opposite of the checkbox: hiding stores false.
            Assert.False(Properties.Settings.Default.NetShowTrustedPr);

            hide.Checked = false;
            Assert.Equal(2, list.Items.Count);
            Assert.True(Properties.Settings.Default.NetShowTrustedPr);
        }

        [Fact]
        public void BlockAndAllowSetTheFirewallRuleAndThePermissionAndABlockedRowIsTomato()
        {
            using (Connection connection = new Connection())
            {
                NetPreferences form = openWindow();
                ListView list = Ui.Find<ListView>(form, "listView1");

                Ui.Row(list, connection.ListenerPath).Checked = true;
                List<string> texts = Ui.Answer(() => Ui.Find<Button>(form, "button_block").PerformClick());

                // Blocking shows one box, the deny notice.
                Assert.Equal(new[] { Properties.Resources.F_Net_Msg_NetDeny }, texts);
                Assert.Contains("\"action\": \"block\"", File.ReadAllText(rulesFile));
                Assert.Equal(NetData.NetPermision.Blocked, Program.nm.GetNetDataByPath(connection.ListenerPath).netPermision);
                ListViewItem row = Ui.Row(list, connection.ListenerPath);
                Assert.Equal("Blocked", row.SubItems[1].Text);
                // Blocked rows are tomato, while a program rated malware is red.
                Assert.Equal(Color.Tomato, row.ForeColor);

                row.Checked = true;
                Ui.Answer(() => Ui.Find<Button>(form, "button_allow").PerformClick());

                string rules = File.ReadAllText(rulesFile);
                Assert.Contains("\"action\": \"allow\"", rules);
                // The allow rule replaced the block rule instead of being added next to it.
                Assert.DoesNotContain("\"action\": \"block\"", rules);
                Assert.Equal("Allowed", Ui.Row(list, connection.ListenerPath).SubItems[1].Text);
            }
        }

        [Fact]
        public void RemoveDropsTheProgramsRulesAndEntries()
        {
            using (Connection connection = new Connection())
            {
                NetPreferences form = openWindow();
                ListView list = Ui.Find<ListView>(form, "listView1");
                // Blocked first, so there is a rule to remove.
                Program.nm.FirewallBlockApp(connection.ClientPath, "python3");

                Ui.Row(list, connection.ClientPath).Checked = true;
                Ui.Answer(() => Ui.Find<Button>(form, "button_remove").PerformClick());

                Assert.DoesNotContain(connection.ClientPath, File.ReadAllText(rulesFile));
                Assert.Null(Program.nm.GetNetDataByPath(connection.ClientPath));
                Assert.Null(Ui.Row(list, connection.ClientPath));
            }
        }

        [Fact]
        public void TheListWithItsPermissionsIsBackAfterANewStart()
        {
            using (Connection connection = new Connection())
            {
                NetPreferences form = openWindow();
                Program.nm.FirewallBlockApp(connection.ListenerPath, "perl");
                form.Close();
            }
            Program.End();
            Program.Start();

            // The saved entry still holds its Blocked permission and its last Listen row.
            NetData data = Program.nm.GetNetDataByPath(Program.nm.netList.Select(n => n.prData.ExecutablePath).First(p => p.Contains("perl")));
            Assert.Equal(NetData.NetPermision.Blocked, data.netPermision);
            Assert.Equal(TcpState.Listen, data.tcpData.State);
        }
    }
}
