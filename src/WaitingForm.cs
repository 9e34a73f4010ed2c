using System.Drawing;
using System.Windows.Forms;

namespace RansomGuard
{
    /// <summary>
    /// Shown while a worker creates or reopens a safe case; SafeCaseSetDone tells the outcome and
    /// closes it.
    /// </summary>
    public class WaitingForm : Form
    {
        private Label label_wait;

        public WaitingForm()
        {
            label_wait = new Label();
            label_wait.Dock = DockStyle.Fill;
            label_wait.TextAlign = ContentAlignment.MiddleCenter;
            label_wait.Text = "Please wait...";
            Controls.Add(label_wait);

            ClientSize = new Size(300, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "SafeCase";

            // The handle is made now, so the worker's Invoke works even when it ends before
            // ShowDialog has shown the form.
            CreateHandle();
        }

        public void SafeCaseSetDone(bool result, string driveLetter)
        {
            if (result)
                MessageBox.Show("SafeCase is open at drive " + driveLetter + ":", "SafeCase");
            else
                MessageBox.Show("SafeCase could not be opened.", "SafeCase");

            Close();
        }
    }
}
