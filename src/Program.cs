using System;
using System.IO;
using System.Windows.Forms;

namespace RansomGuard
{
    static class Program
    {
        public static NetManager nm;
        public static SafeCaseManager sm;
        public static PdInfo pdInfo;

        /// <summary>
        /// No argument opens the network window, "safecase" the create window, and the path of a
        /// safe case file that safe case's settings.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Start();
            // ShowDialog rather than Application.Run: under Mono, a main form closed through Invoke
            // while a WaitingForm's ShowDialog still runs (a settings save) leaves Application.Run
            // waiting for ever, and End would never detach the safe case. ShowDialog leaves the
            // form undisposed, so it is disposed here as Application.Run would.
            using (Form form = CreateMainForm(args))
                form.ShowDialog();
            End();
        }

        /// <summary>
        /// Creates pdInfo, nm and sm and loads what they keep; the safe case set to open at start
        /// is attached when its password is saved on this PC.
        /// </summary>
        public static void Start()
        {
            pdInfo = new PdInfo();

            nm = new NetManager();
            nm.LoadForceNetList();

            sm = new SafeCaseManager();
            sm.LoadPwList();
            sm.AttachSavedSafeCase(Properties.Settings.Default.SafeCaseImage);
        }

        /// <summary>
        /// Detaches the loaded safe case, so its disk is back in the safe case file, and saves the
        /// settings.
        /// </summary>
        public static void End()
        {
            sm.DetachLoadedSafeCase();
            Properties.Settings.Default.Save();
        }

        public static Form CreateMainForm(string[] args)
        {
            if (args.Length == 0)
                return new NetPreferences();

            if (args[0] == "safecase")
                return new SafecaseForm();

            sm.LoadSafeCase(Path.GetFullPath(args[0]));
            return new SafecaseSetForm(sm.GetLoadedHeader());
        }
    }
}
