/*
 * Collects the settings for a new safe case (name, target file, encryption method, maximum size
 * and password) and starts creating it. The constructor and Load handler set up the controls and
 * the starting encryption method, and the radio-button handlers keep `selectedMethod` current. On
 * the create button, `validation` checks the inputs, and `getSizeMB` converts the chosen size into
 * a megabyte count. `Program.sm` then builds a header and runs `CreateSafeCase` on a worker task,
 * while `WaitingForm` blocks the UI until creation ends.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Security.Principal;
using System.Dynamic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using RansomGuard.Properties;
using System.Management;
using System.Management.Automation;


namespace RansomGuard
{
    public partial class SafecaseForm : Form
    {
        /// <summary>
        /// Must equal one of the strings added in InitComboBox exactly, because selection is
        /// matched by item value.
        /// </summary>
        private const string defaultMaxSize = "2 GB";
        private const string defaultSfName = "MySafeCase";

        /// <summary>
        /// Cast to int and passed to CreateHeader; the radio CheckedChanged handlers are the only
        /// code that changes it after construction.
        /// </summary>
        private SafeCaseManager.EncryptionMethod selectedMethod;

        public SafecaseForm()
        {
            InitializeComponent();
            // Runs before initRadioBtn so RC4 and AES256 start unchecked and disabled, which
            // leaves the "none" option as the only one a user can click.
            initControls();            
            initText();
            InitComboBox(defaultMaxSize);
            // Checks the disabled RC4 button anyway, which raises its CheckedChanged handler and
            // sets selectedMethod to RC4 for now.
            initRadioBtn(SafeCaseManager.EncryptionMethod.RC4);
        }

        private void SafecaseForm_Load(object sender, EventArgs e)
        {
            // Clicking "none" at load moves the check from RC4 to "none", so the form opens with
            // no encryption selected.
            radioButton_none.PerformClick();
        }

        private void initText()
        {
            tbName.Text = defaultSfName;
            title.Text = Resources.F_Sfc_Title;
            subTitle.Text = Resources.F_Sfc_SubTitle;
            label_sf_name.Text = Resources.F_Sfc_Name;
            groupBox1.Text = Resources.F_Sfc_Settings;
            label_sf_path.Text = Resources.F_Sfc_Path;
            button_path.Text = Resources.F_Sfc_Btn_Path;
            label_sf_method.Text = Resources.F_Sfc_Method;
            radioButton_rc4.Text = Resources.F_Sfc_RC4;
            radioButton_aes256.Text = Resources.F_Sfc_AES256;
            radioButton_none.Text = Resources.F_Sfc_None;
            Label_maxSize.Text = Resources.F_Sfc_MaxSize;
            groupBox2.Text = Resources.F_Sfc_PwSettings;
            label_pw.Text = Resources.F_Sfc_Pw;
            label_pw_confirm.Text = Resources.F_Sfc_PwConfirm;
            label_pw_hint.Text = Resources.F_Sfc_PwHint;
            labelWanrning.Text = Resources.F_Sfc_Warning;
            button_create.Text = Resources.F_Sfc_Btn_Create;
            button_Close.Text = Resources.F_Sfc_Btn_Close;
        }

        private void initControls()
        {
            radioButton_aes256.Checked = false;// false
            radioButton_aes256.Enabled = false;
            radioButton_rc4.Checked = false;
            radioButton_rc4.Enabled = false;
            selectedMethod = SafeCaseManager.EncryptionMethod.NONE;
        }

        public void InitComboBox(string strSel)
        {
            // combobox 에 디폴트 사이즈 추가하기.
            cbSize.Items.Add("100 MB");
            cbSize.Items.Add("200 MB");
            cbSize.Items.Add("500 MB");
            cbSize.Items.Add("1 GB");
            cbSize.Items.Add(defaultMaxSize);
            cbSize.Items.Add("5 GB");
            cbSize.Items.Add("10 GB");
            cbSize.Items.Add("20 GB");
            cbSize.Items.Add("50 GB");
            cbSize.Items.Add("100 GB");
            cbSize.Items.Add("200 GB");
            cbSize.Items.Add("500 GB");
            cbSize.Items.Add("1 TB");
            cbSize.Items.Add("2 TB");

            // With DropDownList style, a string that matches no item leaves nothing selected.
            cbSize.SelectedItem = strSel;
        }

        private void initRadioBtn(SafeCaseManager.EncryptionMethod selected)
        {
            switch (selected)
            {
                case SafeCaseManager.EncryptionMethod.RC4:
                    radioButton_rc4.Checked = true;
                    break;
                case SafeCaseManager.EncryptionMethod.AES256:
                    radioButton_aes256.Checked = true;
                    break;
                case SafeCaseManager.EncryptionMethod.NONE:
                    radioButton_none.Checked = true;
                    break;
                default:
                    radioButton_rc4.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// These handlers run on every Checked change, including unchecking, and ignore the new
        /// state, so selectedMethod holds whichever button raised the event last.
        /// </summary>
        private void radioButton_rc4_CheckedChanged(object sender, EventArgs e)
        {
            selectedMethod = SafeCaseManager.EncryptionMethod.RC4;
        }

        private void radioButton_aes256_CheckedChanged(object sender, EventArgs e)
        {
            selectedMethod = SafeCaseManager.EncryptionMethod.AES256;
        }

        private void radioButton_none_CheckedChanged(object sender, EventArgs e)
        {
            selectedMethod = SafeCaseManager.EncryptionMethod.NONE;
        }

        private bool validation()
        {
            if (string.IsNullOrEmpty(tbName.Text))
            {
                MessageBox.Show(Resources.F_Sfc_Msg_InputSfName);
                return false;
            }

            if (string.IsNullOrEmpty(tbDesPath.Text))
            {
                MessageBox.Show(Resources.F_Sfc_Msg_InputPath);
                return false;
            }

            // SafeCase 이름이 숫자, 영문, (), -, _, ., :, 공백, 경로 구분자( \ 또는 / )로만 되어있는지 체크
            String pattern = @"^[a-zA-Z0-9 ()\\/_:.\-]*$";

            // Both fields use the same character set; for example "C:\Data\My Case.rgsf" passes,
            // but a path containing Korean characters fails.
            Regex NameRegex = new Regex(pattern);
            Regex pathRegex = new Regex(pattern);

            Match mcName = NameRegex.Match(tbName.Text);
            Match mcPath = pathRegex.Match(tbDesPath.Text);

            if (!mcPath.Success || !mcName.Success)
            {
                MessageBox.Show(Resources.F_Sfc_Msg_InvalidNamePath);
                return false;
            }

            // The confirmation is compared before the strength rule, so a mismatch is reported
            // even for a weak password.
            if (tbPassword.Text != tbPwConfirm.Text)
            {
                MessageBox.Show(Resources.F_Sfc_Msg_NotPwConfirm);
                return false;
            }

            // 비밀 번호 유효성 체크
            String pwPattern = @"^(?=.*[a-zA-Z])((?=.*\d)|(?=.*\W)).{8,32}$";
            // The password needs 8–32 characters, at least one letter, and a digit or non-word
            // character: "abcdefg1" passes, "abcdefgh" fails, and "abcdefg_" fails because
            // underscore counts as a word character.
            Regex pwRegex = new Regex(pwPattern);
            Match mcPw = pwRegex.Match(tbPassword.Text);
            if (!mcPw.Success)
            {
                MessageBox.Show(Resources.F_Sfc_Msg_InvaildPw);
                return false;
            }

            return true;
        }

        private void button_path_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = "rgsf"; // 기본 확장자
            // A file name typed with no extension gets ".rgsf".
            sfd.AddExtension = true;
            sfd.Filter = "SafeCase(*.rgsf)|*.rgsf"; // 기본 파일 형식
            sfd.FileName = tbName.Text;
            // tbDesPath is read-only, so this dialog is the only way to fill the path that
            // validation requires.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                tbDesPath.Text = sfd.FileName;
            }
        }

        /// <summary>
        /// 세이프 케이스 생성 버튼
        /// 실제 가상 드라이브 파일을 생성하는 부분 호출
        /// 생성 중에 WaitingForm 을 띄워서 생성이 끝날 때까지 기다림
        /// </summary>
        private void button_create_Click(object sender, EventArgs e)
        {
            if (!validation()) return;

            string vhdPath = tbDesPath.Text;// 파일 생성 경로
            // The .vhd file sits beside the target file, e.g. "D:\x\MySafeCase.rgsf" →
            // "D:\x\MySafeCase.vhd".
            string tempPath = Path.ChangeExtension(vhdPath, ".vhd");// 가상 디스크 파일 vhd 경로

            // max Size
            string maxSize = getSizeMB(cbSize.SelectedItem.ToString());

            // 가상 드라이브 파일 생성에 필요한 정보(헤더)들 정리하기.
            string id = Guid.NewGuid().GetHashCode().ToString(); // 신규 SC 생성하므로 id 신규 생성해서 넘겨주기
            WaitingForm wf = new WaitingForm();

            // The header is built on the UI thread from the current field values and the method
            // selected at this moment.
            SafeCaseHeader header = Program.sm.CreateHeader((int)selectedMethod, (int)SafecaseSetMode.setupPW, tbName.Text, 
                                                tbHint.Text, tbPassword.Text, id);

            // 가상 드라이브 파일 생성
            string name = tbName.Text, password = tbPassword.Text; // read here, not on the worker thread
            // The task gets wf so it can close the dialog; ShowDialog below blocks this handler
            // until that happens.
            Task.Factory.StartNew(() => Program.sm.CreateSafeCase(wf, header, tempPath, 
                                            vhdPath, maxSize, name, password));

            wf.ShowDialog(); // 가상 드라이브 파일이 생성되는 동안 WaitingForm 폼 출력해줌

            // 가상 드라이브 파일 생성이 끝나면 WaitingForm이 closed 됨.
            if (Program.sm.isSafeCaseAttached())
                Close();

        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        ///  combobox 에 들어가 있는 item 을 convert 해줌.
        ///  ex) "2 GB" -> "2000" 로 만들어 줌.
        /// </summary>
        /// <param name="sizeText"> "2 GB"  </param>
        public string getSizeMB(string sizeText)
        {
            // "2 GB" splits into "2" and "GB". Text without a space throws
            // IndexOutOfRangeException, and a non-numeric first part throws FormatException.
            string[] splitText = sizeText.Split(' ');
            string number = splitText[0];
            string unit = splitText[1];

            long convert;
            // Uses decimal multiples: "2 GB" → 2000, "1 TB" → 1000000, and any other unit, such as
            // "500 MB", is kept as 500.
            if (unit == "GB")
                convert = Convert.ToInt64(number) * 1000;
            else if (unit == "TB")
                convert = Convert.ToInt64(number) * 1000 * 1000;
            else
                convert = Convert.ToInt64(number);

            return convert.ToString();
        }
    }
}
