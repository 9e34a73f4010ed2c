/*
 * Shows and edits the settings of the loaded safe case, then saves them and reopens the case so
 * they take effect. The constructor keeps the passed header, fills the checkboxes from its integer
 * flags and loads texts from resources. On a confirmed save, saveSettings checks the current
 * password and, when required, the computer id. It then writes the checkbox states into the header
 * and updates the stored password and startup image. A background task detaches the case, applies
 * the header and attaches it again while a WaitingForm is shown modally, and the form closes only
 * if reattaching succeeds.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Management;

using System.Runtime.Serialization.Json;

using System.Security.Cryptography;


namespace RansomGuard
{
    public partial class SafecaseSetForm : Form
    {
        /// <summary>
        /// The header is edited in place: saveSettings writes flags and password data into it, and
        /// SafeCaseReOpen hands this same object to SetSafeCaseHeader.
        /// </summary>
        private SafeCaseHeader safeCaseHeader = null;
        private string savedPassword = null;
        /// <summary>
        /// Compared with the loaded image path in initControls to decide whether cbStartOpen starts
        /// checked.
        /// </summary>
        private string savedImage = null;


        public SafecaseSetForm(SafeCaseHeader header)
        {
            safeCaseHeader = header;

            savedPassword = Properties.Settings.Default.SafeCasePassword;
            savedImage = Properties.Settings.Default.SafeCaseImage;


            // Must run before initControls and initTexts, which touch the controls it creates;
            // initTexts runs last, so its resource strings overwrite any text set earlier.
            InitializeComponent();

            initControls();

            initTexts();
        }

        private void initTexts()
        {
            label_title.Text = Properties.Resources.F_Sfs_Title;
            label_sfName.Text = Properties.Resources.F_Sfs_Label;
            label1.Text = Properties.Resources.F_Sfs_CurPw;

            groupBox1.Text = Properties.Resources.F_Sfs_Settings; 
            cbPwOption.Text = Properties.Resources.F_Sfs_OpNoPw;
            cbStartOpen.Text = Properties.Resources.F_Sfs_OpStOpen;
            cbReadOnly.Text = Properties.Resources.F_Sfs_OpReadOnly;
            cbLog.Text = Properties.Resources.F_Sfs_OpLog;
            cbCopyPrt.Text = Properties.Resources.F_Sfs_OpCopyPrt;
            cbSettingRes.Text = Properties.Resources.F_Sfs_OpSettingRes;
            cbExDate.Text = Properties.Resources.F_Sfs_OpcbExDate;

            groupBox2.Text = Properties.Resources.F_Sfs_ChPassword;
            label_pw.Text = Properties.Resources.F_Sfs_NewPw; 
            label_pw_confirm.Text = Properties.Resources.F_Sfs_NewPwConfirm;
            label_pw_hint.Text = Properties.Resources.F_Sfs_NewPwHint;

            labelWarning.Text = Properties.Resources.F_Sfs_Warning;
            btnSave.Text = Properties.Resources.F_Sfs_Save;
            btnClose.Text = Properties.Resources.F_Sfs_Close;
        }


        /// <summary>
        /// Five option checkboxes are disabled, so the user can only toggle cbPwOption and
        /// cbStartOpen and, in setup mode, the password group. Header flags are ints, and
        /// Convert.ToBoolean maps 0 to false and any other value to true.
        /// </summary>
        private void initControls()
        {
            //쓰기 금지 여부
            cbLog.Enabled = false;       //공용 파일 로그 기록 저장 
            cbCopyPrt.Enabled = false;   //윈도우에서의 파일 복사 방지
            cbExDate.Enabled = false;    //세이프케이스 만료일 설정 허용
            cbReadOnly.Enabled = false;   //임시 컨트롤 활성화,비활성화

            cbSettingRes.Enabled = false;//임시 컨트롤 활성화,비활성화

            //해당 Safecase 에 저장된 비밀번호 데이터가 있으면
            if (Program.sm.IsExistPwData(safeCaseHeader.gh) == true)
            {
                cbPwOption.Checked = true;
            }

            //비밀번호 입력없이 열기
            if (savedImage == Program.sm.GetLoadedImage())
            {
                cbStartOpen.Checked = true;
            }

            //읽기 전용
            cbReadOnly.Checked = Convert.ToBoolean(safeCaseHeader.rd);

            //로그 저장
            cbLog.Checked = Convert.ToBoolean(safeCaseHeader.lg);
            
            //파일 복사 방지
            cbCopyPrt.Checked = Convert.ToBoolean(safeCaseHeader.cp);
         
            //현재 컴퓨터에서만 설정 변경 가능
            cbSettingRes.Checked = Convert.ToBoolean(safeCaseHeader.sp);

            //만료일 설정
            cbExDate.Checked = Convert.ToBoolean(safeCaseHeader.ue);


            // The new-password group stays usable only when the header mode equals
            // SafecaseSetMode.setupPW, which in turn gates the password branch in saveSettings.
            if (safeCaseHeader.md != (int)SafecaseSetMode.setupPW)
            {
                groupBox2.Enabled = false;
            }

            label_sfName.Text = safeCaseHeader.nm;
        }



        //현재 Password 유효성 검증
        private bool currPwValidation()
        {
            // Checks against the header returned by GetLoadedHeader, not the safeCaseHeader field,
            // by comparing the string form of the typed text's hash code with the stored ph.
            if(tbPwCurrent.Text.GetHashCode().ToString() != Program.sm.GetLoadedHeader().ph) 
            {
                MessageBox.Show(Properties.Resources.F_Sfs_Msg_NotCurPw);
                return false;
            }
            return true;
        }

        //현재 PC ID 유효성 검증
        private bool currPcValidation()
        {
            //현재 PC에서만 설정변경 가능 설정일 때만 유효성 체크
            if ( Program.sm.GetLoadedHeader().sp == 1 )
            {
                // Reached only when the loaded header's sp equals 1; any other value skips the
                // computer check entirely.
                if (Program.pdInfo.GetComputerId() != Program.sm.GetLoadedHeader().id)
                {
                    MessageBox.Show(Properties.Resources.F_Sfs_Msg_NotCurPc);
                    return false;
                }
                else
                    RgDebug.WriteLine(RgDebug.DebugType.SafeCaseLog, "currPcValidation - true : {0}", Program.sm.GetLoadedHeader().id);
            }
            return true;
        }

        //Password 유효성 검증
        private bool newPwValidation()
        {
            // A mismatch is reported before the policy check, so only one message is shown.
            if (tbPassword.Text != tbPwConfirm.Text)
            {
                MessageBox.Show(Properties.Resources.F_Sfs_Msg_NotPw);
                return false;
            }
            //영문 포함, 숫자 또는 특수문자 포함 8~32자리
            Regex PASSWORD_PLICY = new Regex(@"^(?=.*[a-zA-Z])((?=.*\d)|(?=.*\W)).{8,32}$");
            // The pattern needs an ASCII letter, plus a digit or a non-word character, and 8 to 32
            // characters in total: "abcdefg1" passes, while "abcdefgh" and "12345678" fail.
            Match m1 = PASSWORD_PLICY.Match(tbPassword.Text);

            if (!m1.Success)
            {
                MessageBox.Show(Properties.Resources.F_Sfs_Msg_InvalidPw);
                return false;
            }
            
            return true;
        }

        //설정 저장하기
        private bool saveSettings()
        {
            // Both checks run before any header field is written, so a failure here leaves
            // safeCaseHeader unchanged.
            if (currPwValidation() == false)
                return false;

            if (currPcValidation() == false)
                return false;
        
            //로그 저장하기
            safeCaseHeader.lg = Convert.ToInt32(cbLog.Checked);
            //읽기 전용
            safeCaseHeader.rd = Convert.ToInt32(cbReadOnly.Checked);
            //파일 복사 방지
            safeCaseHeader.cp = Convert.ToInt32(cbCopyPrt.Checked);
            //현재 컴퓨터에서만 설정 변경 가능
            safeCaseHeader.sp = Convert.ToInt32(cbSettingRes.Checked);

            //password 변경 설정이면
            if (groupBox2.Enabled == true && !string.IsNullOrEmpty(tbPassword.Text))
            {
                // Reached only when the group is enabled and a new password was typed; otherwise
                // the current password is kept and the else branch handles the stored copy.
                if (newPwValidation() == true)
                {
                    safeCaseHeader.ph = tbPassword.Text.GetHashCode().ToString();
                    safeCaseHeader.ht = tbHint.Text;
                    // The new password is now the current one, which SafeCaseReOpen attaches with.
                    tbPwCurrent.Text = tbPassword.Text;
                                            
                    // The old stored entry for this gh is removed first, so at most the new
                    // password remains stored, and only if cbPwOption is checked.
                    Program.sm.RemovePassword(safeCaseHeader.gh);
                    //저장
                    if (cbPwOption.Checked == true)
                    {
                        Program.sm.AddPassword(tbPassword.Text, safeCaseHeader.gh, false);
                    }
                }
                else
                {
                    // The flags assigned above have already been written into safeCaseHeader when
                    // this returns.
                    return false;
                }
            }
            else
            {
                // Without a new password, cbPwOption alone decides whether the current password is
                // stored under gh or removed.
                if (cbPwOption.Checked == true)
                {
                    Program.sm.AddPassword(tbPwCurrent.Text, safeCaseHeader.gh, false);
                }
                else
                {
                    Program.sm.RemovePassword(safeCaseHeader.gh);
                }
            }

            //서버에 보낼 내용을 즉시 바뀌도록 처리
            if (cbStartOpen.Checked == true)
            {
                // An empty string here means no image is opened at startup.
                Properties.Settings.Default.SafeCaseImage = Program.sm.GetLoadedImage();
            }
            else
            {
                Properties.Settings.Default.SafeCaseImage = "";
            }

            //패스워드 저장
            Program.sm.SavePwList();
            
            return true;
        }

 
        /// <summary>
        /// Runs on a worker thread, so UI updates go through Invoke. The file name is read before
        /// detaching, and reattaching uses tbPwCurrent, which saveSettings set to the new password
        /// if one was changed.
        /// </summary>
        void SafeCaseReOpen(WaitingForm wf)
        {
            bool res = false;

            string fileName = Program.sm.GetLoadedImage();
            //close
            Program.sm.DetachLoadedSafeCase();
            //연결
            Program.sm.SetSafeCaseHeader(safeCaseHeader, fileName);

            res = Program.sm.AttachSafeCaseWhenCreate(fileName, tbPwCurrent.Text);

            wf.Invoke(new MethodInvoker(delegate ()
            {
                wf.SafeCaseSetDone(res,Program.sm.GetDriveLetter());
            }));
                

            // On failure the settings form stays open, so the user can try again.
            if (res == true)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    this.Close();
                }));
            }
            
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show(Properties.Resources.F_Sfs_Msg_Confrim, "RansomGuard", MessageBoxButtons.YesNo);

            if(res == DialogResult.Yes)
            {
                if (saveSettings() == true)
                {
                    // The task is started before ShowDialog blocks this thread, so the reopen runs
                    // while the wait dialog is displayed.
                    WaitingForm wf = new WaitingForm();
                        
                    //processbar
                    Task.Factory.StartNew(() => SafeCaseReOpen(wf));
                    wf.ShowDialog();
                }
            }
        }

        /// <summary>
        /// The designer also gives btnClose DialogResult.Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        
    }
}
