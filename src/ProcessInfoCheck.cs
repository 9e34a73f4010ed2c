/*
 * Shows a topmost dialog that lists what is known about one process and lets the user rate it,
 * then posts the rating to a cloud API. The constructor fills the level combo with five Items
 * (values 1 to 5) and selects the first, which fills the info combo for that level; changing the
 * level refills it. On Load, the list view gets one row per non-empty ProcessData field. The send
 * button reads the Value of both selected Items, sends them with the process's name, path, hash
 * and the machine MAC through ApiHelper.sendFileInfo, reports the outcome and closes. CloudInfo
 * turns numeric level and info codes into resource text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Management;
using RansomGuard.Properties;
using RansomGuard.Helpers;

namespace RansomGuard
{
    public class ProcessInfoSend :Form
    {
        /// <summary>
        /// Set once in the constructor and read both when the list view is built on Load and when
        /// the report is sent.
        /// </summary>
        private ProcessData processData;
        private Panel panel1;
        private Button sendBtn;
        private ListView listView1;
        private Label label3;
        private GroupBox groupBox1;
        private Label label1;
        private Label langLabel;
        private ComboBox comboBoxLevel;
        private ComboBox comboBoxInfo;
        /// <summary>
        /// 필요한 디자이너 변수입니다.
        /// </summary>
        private IContainer components = null;

        public ProcessInfoSend(ProcessData prData)
        {
            InitializeComponent();

            processData = prData;

            // Must run before the index is set on the next line, or the level combo would have no
            // items and index 0 would throw.
            initText();

            // Since the change handler is already wired by InitializeComponent, this assignment
            // itself fires comboBoxLevel_SelectedIndexChanged, so the info list is built here and
            // again on the next line.
            comboBoxLevel.SelectedIndex = 0;
            setComboInfo(comboBoxLevel.SelectedIndex);
        }

        private void initText()
        {
            comboBoxLevel.Items.Add(new Item(CloudInfo.getLevelText(1), 1));
            comboBoxLevel.Items.Add(new Item(CloudInfo.getLevelText(2), 2));
            comboBoxLevel.Items.Add(new Item(CloudInfo.getLevelText(3), 3));
            comboBoxLevel.Items.Add(new Item(CloudInfo.getLevelText(4), 4));
            comboBoxLevel.Items.Add(new Item(CloudInfo.getLevelText(5), 5));
        }

        /// <summary>
        /// Maps a level combo index (0 to 4) to that level's info codes, whose tens digit equals
        /// the level value, e.g. index 2 is level 3 and offers codes 31, 32 and 33.
        /// </summary>
        private void setComboInfo(int levelIndex)
        {
            // Clearing first keeps repeated calls, such as the two made from the constructor, from
            // stacking duplicate entries.
            comboBoxInfo.Items.Clear();
            switch(levelIndex)
            {
                case 0:
                    comboBoxInfo.Items.Add(new Item(CloudInfo.getInfoText(11), 11));
                    comboBoxInfo.Items.Add(new Item(CloudInfo.getInfoText(12), 12));
                    break;
                case 1:
                    comboBoxInfo.Items.Add(new Item(CloudInfo.getInfoText(21), 21));
                    break;
                case 2:
                    comboBoxInfo.Items.Add(new Item(CloudInfo.getInfoText(31), 31));
                    comboBoxInfo.Items.Add(new Item(CloudInfo.getInfoText(32), 32));
                    comboBoxInfo.Items.Add(new Item(CloudInfo.getInfoText(33), 33));
                    break;
                case 3:
                    comboBoxInfo.Items.Add(new Item(CloudInfo.getInfoText(41), 41));
                    comboBoxInfo.Items.Add(new Item(CloudInfo.getInfoText(42), 42));
                    comboBoxInfo.Items.Add(new Item(CloudInfo.getInfoText(43), 43));
                    break;
                case 4:
                    comboBoxInfo.Items.Add(new Item(CloudInfo.getInfoText(51), 51));
                    comboBoxInfo.Items.Add(new Item(CloudInfo.getInfoText(52), 52));
                    comboBoxInfo.Items.Add(new Item(CloudInfo.getInfoText(53), 53));
                    break;
            }
            // Each case adds at least one item, so index 0 exists for indexes 0 to 4; any other
            // index leaves the list empty and this assignment throws.
            comboBoxInfo.SelectedIndex = 0;
        }

        private void comboBoxLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            setComboInfo(comboBoxLevel.SelectedIndex);
        }

        private void ProcessInfoSend_Load(object sender, EventArgs e)
        {
            listView1.View = View.Details;

            // Batches the row additions so the list view redraws once at EndUpdate.
            listView1.BeginUpdate();

            listView1.Columns.Add(Properties.Resources.F_Warn_Pr_Title, 120, HorizontalAlignment.Left);
            listView1.Columns.Add(Properties.Resources.F_Warn_Pr_Content, 1000, HorizontalAlignment.Left);

            // Incremented only when a row is added, so each row's image index follows its position
            // in the list rather than which field it shows.
            int imgIndex = 0;
            if (!string.IsNullOrEmpty(processData.processName))
            {
                ListViewItem lvi = new ListViewItem(Properties.Resources.F_Warn_Pr_Name);
                lvi.ImageIndex = imgIndex++;
                lvi.SubItems.Add(processData.processName);
                lvi.SubItems[1].ForeColor = Color.Green;
                // Needed for the per-subitem ForeColor set just above to show; otherwise the
                // item's own style is used for the whole row.
                lvi.UseItemStyleForSubItems = false;
                listView1.Items.Add(lvi);
            }
            if (!string.IsNullOrEmpty(processData.ExecutablePath))
            {
                ListViewItem lvi = new ListViewItem(Properties.Resources.F_Warn_Pr_Path);
                lvi.ImageIndex = imgIndex++;
                lvi.SubItems.Add(processData.ExecutablePath);
                listView1.Items.Add(lvi);
            }
            if (!string.IsNullOrEmpty(processData.processHash))
            {
                ListViewItem lvi = new ListViewItem(Properties.Resources.F_Send_Signature);
                lvi.ImageIndex = imgIndex++;
                lvi.SubItems.Add(processData.processHash);
                lvi.SubItems[1].ForeColor = Color.Green;
                lvi.UseItemStyleForSubItems = false;
                listView1.Items.Add(lvi);
            }
            if (!string.IsNullOrEmpty(processData.processDesFromWeb))
            {
                // Expects at least two '&'-separated parts: the first is shown as the level and
                // the second as the cloud info; with no '&' present, buf[1] throws.
                string[] buf = processData.processDesFromWeb.Split('&');

                ListViewItem lvi = new ListViewItem(Properties.Resources.F_Send_Level);
                lvi.ImageIndex = imgIndex++;
                lvi.SubItems.Add(buf[0]);
                lvi.SubItems[1].ForeColor = Color.Blue;
                lvi.UseItemStyleForSubItems = false;
                listView1.Items.Add(lvi);

                ListViewItem lvi2 = new ListViewItem(Properties.Resources.F_Send_CloudInfo);
                lvi2.ImageIndex = imgIndex++;
                lvi2.SubItems.Add(buf[1]);
                lvi2.SubItems[1].ForeColor = Color.Blue;
                lvi2.UseItemStyleForSubItems = false;
                listView1.Items.Add(lvi2);
            }
            // The description row is left out when it just repeats the process name.
            if (!string.IsNullOrEmpty(processData.processDescription) && processData.processDescription != processData.processName)
            {
                ListViewItem lvi = new ListViewItem(Properties.Resources.F_Warn_Pr_Des);
                lvi.ImageIndex = imgIndex++;
                lvi.SubItems.Add(processData.processDescription);
                listView1.Items.Add(lvi);
            }
            if (!string.IsNullOrEmpty(processData.installDate))
            {
                ListViewItem lvi = new ListViewItem(Properties.Resources.F_Warn_Pr_Install);
                lvi.ImageIndex = imgIndex++;
                lvi.SubItems.Add(processData.installDate);
                listView1.Items.Add(lvi);
            }

            listView1.EndUpdate();
        }

        /// <summary>
        /// Any exception, including a null selection or failed cast, lands in the catch and shows
        /// the send-error message; the dialog closes in every case.
        /// </summary>
        private void applyBtn_Click(object sender, EventArgs e)
        {
            try
            {
                Item seLevel = (Item)comboBoxLevel.SelectedItem;
                Item seInfo = (Item)comboBoxInfo.SelectedItem;
                // Level and info go out as decimal strings of the chosen Item values, e.g. level
                // "3" and info "32".
                bool bRet = ApiHelper.sendFileInfo(new CloudSendInfo { name = processData.processName, path = processData.ExecutablePath, pc_mac = Program.pdInfo.mac, signature = processData.processHash, level = seLevel.Value.ToString(), info = seInfo.Value.ToString() });

                //클라우드에 전송
                if (bRet)
                    MessageBox.Show(Properties.Resources.F_Send_Thanks);
                else
                    MessageBox.Show(Properties.Resources.F_Send_SendError);
            }
            catch
            {
                MessageBox.Show(Properties.Resources.F_Send_SendError);
            }
            this.Close();
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// Releases the designer container's components when disposing from code, then lets Form
        /// finish disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the send button to applyBtn_Click, the level combo to its
        /// change handler and the form's Load to ProcessInfoSend_Load; both combos are
        /// DropDownList, so the user can only pick listed Items.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.sendBtn = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.langLabel = new System.Windows.Forms.Label();
            this.comboBoxLevel = new System.Windows.Forms.ComboBox();
            this.comboBoxInfo = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.sendBtn);
            this.panel1.Location = new System.Drawing.Point(-2, 454);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(604, 53);
            this.panel1.TabIndex = 2;
            // 
            // sendBtn
            // 
            this.sendBtn.Location = new System.Drawing.Point(445, 10);
            this.sendBtn.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.sendBtn.Name = "sendBtn";
            this.sendBtn.Size = new System.Drawing.Size(122, 32);
            this.sendBtn.TabIndex = 0;
            this.sendBtn.Text = "보내기 && 닫기";
            this.sendBtn.UseVisualStyleBackColor = true;
            this.sendBtn.Click += new System.EventHandler(this.applyBtn_Click);
            // 
            // listView1
            // 
            this.listView1.Location = new System.Drawing.Point(29, 52);
            this.listView1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(536, 182);
            this.listView1.TabIndex = 30;
            this.listView1.UseCompatibleStateImageBehavior = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Meiryo", 8.25F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(24, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(114, 17);
            this.label3.TabIndex = 29;
            this.label3.Text = "알려진 파일 정보";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.comboBoxInfo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.langLabel);
            this.groupBox1.Controls.Add(this.comboBoxLevel);
            this.groupBox1.Font = new System.Drawing.Font("Meiryo", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupBox1.Location = new System.Drawing.Point(29, 251);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(536, 186);
            this.groupBox1.TabIndex = 31;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "내가 작성한 정보";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Meiryo", 9.75F);
            this.label1.Location = new System.Drawing.Point(26, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "파일 정보";
            // 
            // langLabel
            // 
            this.langLabel.AutoSize = true;
            this.langLabel.Font = new System.Drawing.Font("Meiryo", 9.75F);
            this.langLabel.Location = new System.Drawing.Point(26, 30);
            this.langLabel.Name = "langLabel";
            this.langLabel.Size = new System.Drawing.Size(83, 20);
            this.langLabel.TabIndex = 5;
            this.langLabel.Text = "파일 위험성";
            // 
            // comboBoxLevel
            // 
            this.comboBoxLevel.BackColor = System.Drawing.Color.White;
            this.comboBoxLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLevel.Font = new System.Drawing.Font("Meiryo", 8.25F);
            this.comboBoxLevel.FormattingEnabled = true;
            this.comboBoxLevel.Location = new System.Drawing.Point(30, 55);
            this.comboBoxLevel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.comboBoxLevel.Name = "comboBoxLevel";
            this.comboBoxLevel.Size = new System.Drawing.Size(332, 25);
            this.comboBoxLevel.TabIndex = 4;
            this.comboBoxLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxLevel_SelectedIndexChanged);
            // 
            // comboBoxInfo
            // 
            this.comboBoxInfo.BackColor = System.Drawing.Color.White;
            this.comboBoxInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInfo.Font = new System.Drawing.Font("Meiryo", 8.25F);
            this.comboBoxInfo.FormattingEnabled = true;
            this.comboBoxInfo.Location = new System.Drawing.Point(30, 127);
            this.comboBoxInfo.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.comboBoxInfo.Name = "comboBoxInfo";
            this.comboBoxInfo.Size = new System.Drawing.Size(477, 25);
            this.comboBoxInfo.TabIndex = 7;
            // 
            // ProcessInfoSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(595, 506);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Meiryo", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcessInfoSend";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Send ProcessInfo";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ProcessInfoSend_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

    /// <summary>
    /// Pairs the text shown in a combo box with the numeric code sent to the cloud.
    /// </summary>
    public class Item
    {
        public string Name;
        public int Value;
        public Item(string name, int value)
        {
            this.Name = name;
            this.Value = value;
        }
        public override string ToString()
        {
            // Generates the text shown in the combo box
            return Name;
        }
    }

    public class CloudInfo
    {
        /// <summary>
        /// Values 1 to 5 are the ones offered in the dialog; None (0) is never listed there.
        /// </summary>
        public enum Level
        {
            None = 0, Unknown = 1,LooksSafe = 2,Safe = 3, LooksMalware = 4, Malware = 5
        }

        /// <summary>
        /// The levels the network list colours rows by.
        /// </summary>
        public enum cloudLevel
        {
            SAFE = Level.Safe, DAGERIOUS = Level.Malware
        }

        /// <summary>
        /// Codes 11 to 53 group under the Level whose value is their tens digit; codes 0, 1 and 2
        /// are not offered by the dialog.
        /// </summary>
        public enum Info
        {
            None = 0, None_allowed = 1,None_denied = 2, Unknown = 11, UnknownPubliher = 12, LooksNotMalware = 21, WindowsFile =31 ,Trustworthy =32, KnownPubliher =33 , WeiredBehavior = 41,LooksMalware =42,NotMalwareBut = 43, Ransomware = 51, Virus = 52 ,CriticalVirus = 53
        }

        /// <summary>
        /// Any number outside 1 to 5, including Level.None, falls through to the fixed "Unknown
        /// Level" text.
        /// </summary>
        public static string getLevelText(int num)
        {
            string retStr = "Unknown Level";
            switch (num)
            {
                case 1:
                    retStr = Properties.Resources.Level_Unknown;
                    break;
                case 2:
                    retStr = Properties.Resources.Level_LooksSafe;
                    break;
                case 3:
                    retStr = Properties.Resources.Level_Safe;
                    break;
                case 4:
                    retStr = Properties.Resources.Level_LooksMalware;
                    break;
                case 5:
                    retStr = Properties.Resources.Level_Malware;
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// Codes not listed below, such as 0, 1 and 2, give back an empty string.
        /// </summary>
        public static string getInfoText(int num)
        {
            string retStr = "";
            switch (num)
            {
                case 11:
                    retStr = Properties.Resources.Info_Unknown;
                    break;
                case 12:
                    retStr = Properties.Resources.Info_UnknownPubliher;
                    break;
                case 21:
                    retStr = Properties.Resources.Info_LooksNotMalware;
                    break;
                case 31:
                    retStr = Properties.Resources.Info_WindowsFile;
                    break;
                case 32:
                    retStr = Properties.Resources.Info_Trustworthy;
                    break;
                case 33:
                    retStr = Properties.Resources.Info_KnownPubliher;
                    break;
                case 41:
                    retStr = Properties.Resources.Info_WeiredBehavior;
                    break;
                case 42:
                    retStr = Properties.Resources.Info_LooksMalware;
                    break;
                case 43:
                    retStr = Properties.Resources.Info_NotMalwareBut;
                    break;
                case 51:
                    retStr = Properties.Resources.Info_Ransomware;
                    break;
                case 52:
                    retStr = Properties.Resources.Info_Virus;
                    break;
                case 53:
                    retStr = Properties.Resources.Info_CriticalVirus;
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// Returns false for any num; the argument is not read.
        /// </summary>
        public static bool isTrustedProcess(int num)
        {
            return false;
        }
        /// <summary>
        /// Besides the static helpers, an instance holds one cloud record, with every field kept as
        /// a string.
        /// </summary>
        public string num { get; set; }
        public string name { get; set; }
        public string path { get; set; }
        public string signature { get; set; }
        public string level { get; set; }
        public string info { get; set; }
        public string modified { get; set; }
        public string enable { get; set; }
        public string modifier { get; set; }
    }

    /// <summary>
    /// Payload built by the send button and passed to ApiHelper.sendFileInfo; pc_mac comes from
    /// Program.pdInfo.mac.
    /// </summary>
    public class CloudSendInfo
    {
        public string pc_mac { get; set; }
        public string name { get; set; }
        public string path { get; set; }
        public string signature { get; set; }
        public string level { get; set; }
        public string info { get; set; }
    }
}
