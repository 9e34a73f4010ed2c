using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Xunit;

namespace RansomGuard.Tests
{
    public class SafeCaseTests : ProgramTest
    {
        /// <summary>
        /// Long enough for the create window, which refuses "secret".
        /// </summary>
        const string password = "secret123";
        /// <summary>
        /// xUnit builds a new instance for every test, so each test has a folder of its own.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public SafeCaseTests()
        {
            Directory.CreateDirectory(folder);
        }

        List<string> create(string name, string path, string pw, string confirm)
        {
            // The "safecase" argument opens the create window.
            SafecaseForm form = (SafecaseForm)Program.CreateMainForm(new[] { "safecase" });
            form.Show();
            Ui.Find<TextBox>(form, "tbName").Text = name;
            Ui.Find<TextBox>(form, "tbDesPath").Text = path;
            Ui.Find<ComboBox>(form, "cbSize").SelectedItem = "100 MB";
            Ui.Find<TextBox>(form, "tbPassword").Text = pw;
            Ui.Find<TextBox>(form, "tbPwConfirm").Text = confirm;
            return Ui.Answer(() => Ui.Find<Button>(form, "button_create").PerformClick());
        }

        // A safe case made through the create window, then the program ended and started again.
        string created()
        {
            string file = Path.Combine(folder, "Vault.rgsf");
            create("Vault", file, password, password);
            // After End and Start the case is not attached; the next test checks this.
            Program.End();
            Program.Start();
            return file;
        }

        static List<string> save(SafecaseSetForm form, string current, string newPassword, bool noPassword, bool startOpen)
        {
            form.Show();
            Ui.Find<TextBox>(form, "tbPwCurrent").Text = current;
            Ui.Find<TextBox>(form, "tbPassword").Text = newPassword;
            Ui.Find<TextBox>(form, "tbPwConfirm").Text = newPassword;
            // noPassword and startOpen are what let the next start open the case without asking.
            Ui.Find<CheckBox>(form, "cbPwOption").Checked = noPassword;
            Ui.Find<CheckBox>(form, "cbStartOpen").Checked = startOpen;
            return Ui.Answer(() => Ui.Find<Button>(form, "btnSave").PerformClick());
        }

        [Fact]
        public void CreateMakesTheFileWithItsHeaderAndAttachesIt()
        {
            string file = Path.Combine(folder, "My Case.rgsf");

            List<string> texts = create("My Case", file, password, password);

            Assert.True(Program.sm.isSafeCaseAttached());
            Assert.Equal(new[] { "SafeCase is open at drive " + Program.sm.GetDriveLetter() + ":" }, texts);
            // The case is attached at one of the letters D to Z.
            Assert.Matches("^[D-Z]$", Program.sm.GetDriveLetter());

            SafeCaseManager reader = new SafeCaseManager();
            reader.LoadSafeCase(file);
            Assert.Equal("My Case", reader.GetLoadedHeader().nm);
            Assert.Equal(password.GetHashCode().ToString(), reader.GetLoadedHeader().ph);
            Assert.Equal(Program.pdInfo.GetComputerId(), reader.GetLoadedHeader().id);
            // A new case starts in setupPW mode.
            Assert.Equal((int)SafecaseSetMode.setupPW, reader.GetLoadedHeader().md);
        }

        [Theory]
        [InlineData("", "/tmp/a.rgsf", password, password, "F_Sfc_Msg_InputSfName")]
        [InlineData("Vault", "", password, password, "F_Sfc_Msg_InputPath")]
        [InlineData("Vault", "/tmp/a*b.rgsf", password, password, "F_Sfc_Msg_InvalidNamePath")]
        [InlineData("Vault", "/tmp/a.rgsf", password, "secret124", "F_Sfc_Msg_NotPwConfirm")]
        [InlineData("Vault", "/tmp/a.rgsf", "secret", "secret", "F_Sfc_Msg_InvaildPw")]
        public void CreateStopsAWrongEntryWithItsMessage(string name, string path, string pw, string confirm, string message)
        {
            Assert.Equal(new[] { Properties.Resources.ResourceManager.GetString(message) }, create(name, path, pw, confirm));
            Assert.False(Program.sm.isSafeCaseAttached());
        }

        [Fact]
        public void SaveWithAWrongCurrentPasswordIsRefused()
        {
            string file = created();
            SafecaseSetForm form = (SafecaseSetForm)Program.CreateMainForm(new[] { file });

            List<string> texts = save(form, "wrong1234", "", true, true);

            // Two boxes: the confirmation, answered Yes by Answer, then the wrong-password notice.
            Assert.Equal(new[] { Properties.Resources.F_Sfs_Msg_Confrim, Properties.Resources.F_Sfs_Msg_NotCurPw }, texts);
            Assert.False(Program.sm.isSafeCaseAttached());
            // No password data is stored for the case's gh.
            Assert.False(Program.sm.IsExistPwData(Program.sm.GetLoadedHeader().gh));
        }

        // Program.Main on a thread of its own, with the settings of file saved through its window.
        static List<string> runSaving(string file, string newPassword)
        {
            List<string> texts = null;
            // Main runs the message loop until the program ends, so it needs its own STA thread.
            Thread main = new Thread(() =>
            {
                Timer timer = new Timer();
                // A WinForms timer ticks on Main's loop, once that loop is running.
                timer.Tick += delegate
                {
                    // Stopped first, because the boxes that save opens run their own loops and
                    // would otherwise fire this tick again.
                    timer.Stop();
                    texts = save(Ui.OpenForm<SafecaseSetForm>(), password, newPassword, true, true);
                };
                timer.Start();
                // Main is not public, so it is called through reflection.
                typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new[] { file } });
            });
            main.SetApartmentState(ApartmentState.STA);
            // A background thread, so a Main that never returns cannot keep the test process
            // alive.
            main.IsBackground = true;
            main.Start();
            Assert.True(main.Join(TimeSpan.FromSeconds(60)), "the program did not end");
            return texts;
        }

        [Fact]
        public void APasswordChangeIsSavedAndTheNextStartOpensTheSafeCaseWithIt()
        {
            string file = created();
            // Ends the run that created() started, so Main can start the program from scratch.
            Program.End();

            List<string> texts = runSaving(file, "newsecret456");

            // Example: Vault.rgsf would leave Vault.vhd next to it.
            Assert.False(File.Exists(Path.ChangeExtension(file, ".vhd")));
            // The old password no longer attaches the case.
            Assert.False(new SafeCaseManager().AttachSafeCaseWhenCreate(file, password));

            Program.Start();

            Assert.True(Program.sm.isSafeCaseAttached());
            // The second box is the drive message; the first is the confirmation.
            Assert.Equal("SafeCase is open at drive " + Program.sm.GetDriveLetter() + ":", texts[1]);
            Assert.Equal("newsecret456".GetHashCode().ToString(), Program.sm.GetLoadedHeader().ph);
            SafecaseSetForm reopened = (SafecaseSetForm)Program.CreateMainForm(new[] { file });
            Assert.True(Ui.Find<CheckBox>(reopened, "cbPwOption").Checked);
            Assert.True(Ui.Find<CheckBox>(reopened, "cbStartOpen").Checked);
        }
    }
}
