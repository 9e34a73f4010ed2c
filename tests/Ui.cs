using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;

namespace RansomGuard.Tests
{
    /// <summary>
    /// Each test starts the program's parts as Program.Main does and ends them the same way.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        protected ProgramTest()
        {
            // Every test starts the program's parts fresh; Dispose closes the forms before ending
            // them.
            Program.Start();
        }

        public void Dispose()
        {
            // Iterates over a copy, since closing a form changes OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            Program.End();
        }
    }

    static class Ui
    {
        /// <summary>
        /// Runs action, answering each message box it shows; returns the boxes' texts.
        /// </summary>
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.Yes)
        {
            List<string> texts = new List<string>();
            // A WinForms timer ticks only on a running message loop, so each box is answered from
            // inside its own modal loop, checked every 50 ms.
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    // The program's own box type is matched by name, and its text is read from a
                    // private field.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                        // Setting DialogResult closes the modal box.
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches every nested control and throws if none has that name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static T OpenForm<T>() where T : Form
        {
            // Returns the most recently opened form of that type.
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// A net list entry of the program at path, its TCP row connected to remoteIp:443.
        /// </summary>
        public static NetData Entry(string path, TcpState state, DateTime updated, DateTime accessed, string remoteIp = "8.8.8.8")
        {
            NetData data = new NetData();
            // The process data comes from the test's own process, with path as its executable
            // path.
            data.prData = new ProcessData(Process.GetCurrentProcess(), path);
            data.tcpData = new TcpRow(state, new IPEndPoint(IPAddress.Parse("127.0.0.1"), 5000), new IPEndPoint(IPAddress.Parse(remoteIp), 443), 1);
            data.lastUpdateTime = updated;
            data.lastAccesstTime = accessed;
            return data;
        }

        public static ListViewItem Row(ListView list, string path)
        {
            // Column 9 holds the executable path.
            return list.Items.Cast<ListViewItem>().FirstOrDefault(item => item.SubItems[9].Text == path);
        }
    }

    /// <summary>
    /// A perl listener on 127.0.0.1 and a python3 connection to it, each in a process of its own.
    /// </summary>
    sealed class Connection : IDisposable
    {
        public Process Listener, Client;
        public string ListenerPath, ClientPath;
        public int Port;

        public Connection()
        {
            // LocalPort 0 lets the system pick a free port, which perl prints; $|=1 flushes the
            // print so the ReadLine below returns.
            Listener = start("perl", "-MIO::Socket::INET -e \"$|=1; $s=IO::Socket::INET->new(Listen=>5,LocalAddr=>'127.0.0.1',LocalPort=>0) or die; print $s->sockport, qq(\\n); sleep 60\"");
            Port = int.Parse(Listener.StandardOutput.ReadLine());
            Client = start("python3", "-c \"import socket,time; s=socket.create_connection(('127.0.0.1'," + Port + ")); print(1, flush=True); time.sleep(60)\"");
            // Waits for the "1", so the connection exists before any window reads the table.
            Client.StandardOutput.ReadLine();

            // The interpreter's resolved path, which is the same path GetNetState uses as the key.
            ListenerPath = Listener.MainModule.FileName;
            ClientPath = Client.MainModule.FileName;
        }

        static Process start(string file, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            return Process.Start(info);
        }

        public void Dispose()
        {
            Client.Kill();
            Listener.Kill();
        }
    }
}
