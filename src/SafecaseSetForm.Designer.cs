namespace RansomGuard
{
    partial class SafecaseSetForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_title = new System.Windows.Forms.Label();
            this.cbPwOption = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dateTimePickerExDate = new System.Windows.Forms.DateTimePicker();
            this.cbSettingRes = new System.Windows.Forms.CheckBox();
            this.cbExDate = new System.Windows.Forms.CheckBox();
            this.cbCopyPrt = new System.Windows.Forms.CheckBox();
            this.cbReadOnly = new System.Windows.Forms.CheckBox();
            this.cbStartOpen = new System.Windows.Forms.CheckBox();
            this.cbLog = new System.Windows.Forms.CheckBox();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.tbPwConfirm = new System.Windows.Forms.TextBox();
            this.label_pw = new System.Windows.Forms.Label();
            this.label_pw_confirm = new System.Windows.Forms.Label();
            this.label_pw_hint = new System.Windows.Forms.Label();
            this.tbHint = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label_sfName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbPwCurrent = new System.Windows.Forms.TextBox();
            this.labelWarning = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(438, 12);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(105, 37);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "닫기";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSave.Location = new System.Drawing.Point(278, 12);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(155, 37);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "설정 저장하기";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 546);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(556, 58);
            this.panel1.TabIndex = 7;
            // 
            // label_title
            // 
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.75F, System.Drawing.FontStyle.Bold);
            this.label_title.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_title.Location = new System.Drawing.Point(12, 14);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(147, 18);
            this.label_title.TabIndex = 0;
            this.label_title.Text = "SafeCase Settings";
            // 
            // cbPwOption
            // 
            this.cbPwOption.AutoSize = true;
            this.cbPwOption.Location = new System.Drawing.Point(28, 26);
            this.cbPwOption.Name = "cbPwOption";
            this.cbPwOption.Size = new System.Drawing.Size(214, 17);
            this.cbPwOption.TabIndex = 0;
            this.cbPwOption.Text = "현재 컴퓨터에서는 비밀번호 묻지 않기";
            this.cbPwOption.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dateTimePickerExDate);
            this.groupBox1.Controls.Add(this.cbSettingRes);
            this.groupBox1.Controls.Add(this.cbExDate);
            this.groupBox1.Controls.Add(this.cbCopyPrt);
            this.groupBox1.Controls.Add(this.cbReadOnly);
            this.groupBox1.Controls.Add(this.cbStartOpen);
            this.groupBox1.Controls.Add(this.cbLog);
            this.groupBox1.Controls.Add(this.cbPwOption);
            this.groupBox1.Location = new System.Drawing.Point(16, 120);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(527, 253);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "세이프 케이스 옵션 설정";
            // 
            // dateTimePickerExDate
            // 
            this.dateTimePickerExDate.Enabled = false;
            this.dateTimePickerExDate.Location = new System.Drawing.Point(28, 218);
            this.dateTimePickerExDate.Name = "dateTimePickerExDate";
            this.dateTimePickerExDate.Size = new System.Drawing.Size(200, 20);
            this.dateTimePickerExDate.TabIndex = 7;
            // 
            // cbSettingRes
            // 
            this.cbSettingRes.AutoSize = true;
            this.cbSettingRes.Location = new System.Drawing.Point(28, 110);
            this.cbSettingRes.Name = "cbSettingRes";
            this.cbSettingRes.Size = new System.Drawing.Size(239, 17);
            this.cbSettingRes.TabIndex = 6;
            this.cbSettingRes.Text = "현재 컴퓨터에서만 설정 변경 가능하게 하기";
            this.cbSettingRes.UseVisualStyleBackColor = true;
            // 
            // cbExDate
            // 
            this.cbExDate.AutoSize = true;
            this.cbExDate.Location = new System.Drawing.Point(28, 195);
            this.cbExDate.Name = "cbExDate";
            this.cbExDate.Size = new System.Drawing.Size(164, 17);
            this.cbExDate.TabIndex = 5;
            this.cbExDate.Text = "세이프케이스 만료기간 설정";
            this.cbExDate.UseVisualStyleBackColor = true;
            // 
            // cbCopyPrt
            // 
            this.cbCopyPrt.AutoSize = true;
            this.cbCopyPrt.Location = new System.Drawing.Point(28, 166);
            this.cbCopyPrt.Name = "cbCopyPrt";
            this.cbCopyPrt.Size = new System.Drawing.Size(98, 17);
            this.cbCopyPrt.TabIndex = 4;
            this.cbCopyPrt.Text = "파일 복사 방지";
            this.cbCopyPrt.UseVisualStyleBackColor = true;
            // 
            // cbReadOnly
            // 
            this.cbReadOnly.AutoSize = true;
            this.cbReadOnly.Location = new System.Drawing.Point(28, 82);
            this.cbReadOnly.Name = "cbReadOnly";
            this.cbReadOnly.Size = new System.Drawing.Size(276, 17);
            this.cbReadOnly.TabIndex = 2;
            this.cbReadOnly.Text = "읽기 전용 (파일 수정이나 삭제, 쓰기가 금지됩니다.)";
            this.cbReadOnly.UseVisualStyleBackColor = true;
            // 
            // cbStartOpen
            // 
            this.cbStartOpen.AutoSize = true;
            this.cbStartOpen.Location = new System.Drawing.Point(28, 54);
            this.cbStartOpen.Name = "cbStartOpen";
            this.cbStartOpen.Size = new System.Drawing.Size(342, 17);
            this.cbStartOpen.TabIndex = 1;
            this.cbStartOpen.Text = "윈도우 시작시 자동으로 열기 (파일 경로가 변경되면 무시됩니다.)";
            this.cbStartOpen.UseVisualStyleBackColor = true;
            // 
            // cbLog
            // 
            this.cbLog.AutoSize = true;
            this.cbLog.Location = new System.Drawing.Point(28, 138);
            this.cbLog.Name = "cbLog";
            this.cbLog.Size = new System.Drawing.Size(214, 17);
            this.cbLog.TabIndex = 3;
            this.cbLog.Text = "세이프케이스 안의 파일 로그기록 저장";
            this.cbLog.UseVisualStyleBackColor = true;
            // 
            // tbPassword
            // 
            this.tbPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbPassword.Location = new System.Drawing.Point(147, 27);
            this.tbPassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbPassword.MaxLength = 32;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(282, 20);
            this.tbPassword.TabIndex = 1;
            this.tbPassword.UseSystemPasswordChar = true;
            // 
            // tbPwConfirm
            // 
            this.tbPwConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbPwConfirm.Location = new System.Drawing.Point(147, 62);
            this.tbPwConfirm.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbPwConfirm.MaxLength = 32;
            this.tbPwConfirm.Name = "tbPwConfirm";
            this.tbPwConfirm.Size = new System.Drawing.Size(282, 20);
            this.tbPwConfirm.TabIndex = 3;
            this.tbPwConfirm.UseSystemPasswordChar = true;
            // 
            // label_pw
            // 
            this.label_pw.AutoSize = true;
            this.label_pw.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label_pw.Location = new System.Drawing.Point(28, 29);
            this.label_pw.Name = "label_pw";
            this.label_pw.Size = new System.Drawing.Size(91, 16);
            this.label_pw.TabIndex = 0;
            this.label_pw.Text = "새로운 비밀 번호";
            // 
            // label_pw_confirm
            // 
            this.label_pw_confirm.AutoSize = true;
            this.label_pw_confirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label_pw_confirm.Location = new System.Drawing.Point(28, 62);
            this.label_pw_confirm.Name = "label_pw_confirm";
            this.label_pw_confirm.Size = new System.Drawing.Size(80, 16);
            this.label_pw_confirm.TabIndex = 2;
            this.label_pw_confirm.Text = "비밀 번호 확인";
            // 
            // label_pw_hint
            // 
            this.label_pw_hint.AutoSize = true;
            this.label_pw_hint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label_pw_hint.Location = new System.Drawing.Point(28, 98);
            this.label_pw_hint.Name = "label_pw_hint";
            this.label_pw_hint.Size = new System.Drawing.Size(80, 16);
            this.label_pw_hint.TabIndex = 4;
            this.label_pw_hint.Text = "비밀 번호 힌트";
            // 
            // tbHint
            // 
            this.tbHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbHint.Location = new System.Drawing.Point(147, 97);
            this.tbHint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbHint.MaxLength = 32;
            this.tbHint.Name = "tbHint";
            this.tbHint.Size = new System.Drawing.Size(282, 20);
            this.tbHint.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.tbHint);
            this.groupBox2.Controls.Add(this.label_pw_hint);
            this.groupBox2.Controls.Add(this.label_pw_confirm);
            this.groupBox2.Controls.Add(this.label_pw);
            this.groupBox2.Controls.Add(this.tbPwConfirm);
            this.groupBox2.Controls.Add(this.tbPassword);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.groupBox2.Location = new System.Drawing.Point(14, 383);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(529, 134);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "세이프 케이스 비밀 번호 변경";
            // 
            // label_sfName
            // 
            this.label_sfName.AutoSize = true;
            this.label_sfName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.75F, System.Drawing.FontStyle.Bold);
            this.label_sfName.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label_sfName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_sfName.Location = new System.Drawing.Point(16, 48);
            this.label_sfName.Name = "label_sfName";
            this.label_sfName.Size = new System.Drawing.Size(81, 18);
            this.label_sfName.TabIndex = 1;
            this.label_sfName.Text = "SafeCase";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label1.Location = new System.Drawing.Point(16, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "현재 비밀 번호";
            // 
            // tbPwCurrent
            // 
            this.tbPwCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbPwCurrent.Location = new System.Drawing.Point(123, 83);
            this.tbPwCurrent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbPwCurrent.MaxLength = 32;
            this.tbPwCurrent.Name = "tbPwCurrent";
            this.tbPwCurrent.Size = new System.Drawing.Size(282, 20);
            this.tbPwCurrent.TabIndex = 3;
            this.tbPwCurrent.UseSystemPasswordChar = true;
            // 
            // labelWarning
            // 
            this.labelWarning.AutoSize = true;
            this.labelWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.labelWarning.ForeColor = System.Drawing.Color.LightCoral;
            this.labelWarning.Location = new System.Drawing.Point(13, 522);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(337, 15);
            this.labelWarning.TabIndex = 6;
            this.labelWarning.Text = "주의 : 설정 변경시 세이프케이스를 닫았다가 다시 열게 됩니다.";
            // 
            // SafecaseSetForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(556, 604);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.tbPwCurrent);
            this.Controls.Add(this.label_sfName);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SafecaseSetForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SafeCase Password";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.CheckBox cbPwOption;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbStartOpen;
        private System.Windows.Forms.CheckBox cbLog;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.TextBox tbPwConfirm;
        private System.Windows.Forms.Label label_pw;
        private System.Windows.Forms.Label label_pw_confirm;
        private System.Windows.Forms.Label label_pw_hint;
        private System.Windows.Forms.TextBox tbHint;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label_sfName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbPwCurrent;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.CheckBox cbReadOnly;
        private System.Windows.Forms.DateTimePicker dateTimePickerExDate;
        private System.Windows.Forms.CheckBox cbSettingRes;
        private System.Windows.Forms.CheckBox cbExDate;
        private System.Windows.Forms.CheckBox cbCopyPrt;
    }
}
