namespace RansomGuard
{
    partial class SafecaseForm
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_create = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.subTitle = new System.Windows.Forms.Label();
            this.title = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_none = new System.Windows.Forms.RadioButton();
            this.radioButton_aes256 = new System.Windows.Forms.RadioButton();
            this.radioButton_rc4 = new System.Windows.Forms.RadioButton();
            this.label_sf_method = new System.Windows.Forms.Label();
            this.cbSize = new System.Windows.Forms.ComboBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label_sf_name = new System.Windows.Forms.Label();
            this.tbDesPath = new System.Windows.Forms.TextBox();
            this.button_path = new System.Windows.Forms.Button();
            this.Label_maxSize = new System.Windows.Forms.Label();
            this.label_sf_path = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbHint = new System.Windows.Forms.TextBox();
            this.label_pw_hint = new System.Windows.Forms.Label();
            this.label_pw_confirm = new System.Windows.Forms.Label();
            this.label_pw = new System.Windows.Forms.Label();
            this.tbPwConfirm = new System.Windows.Forms.TextBox();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.labelWanrning = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.button_create);
            this.panel1.Controls.Add(this.button_Close);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 587);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(585, 58);
            this.panel1.TabIndex = 5;
            // 
            // button_create
            // 
            this.button_create.Location = new System.Drawing.Point(302, 12);
            this.button_create.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_create.Name = "button_create";
            this.button_create.Size = new System.Drawing.Size(155, 37);
            this.button_create.TabIndex = 0;
            this.button_create.Text = "세이프 케이스 만들기";
            this.button_create.UseVisualStyleBackColor = true;
            this.button_create.Click += new System.EventHandler(this.button_create_Click);
            // 
            // button_Close
            // 
            this.button_Close.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Close.Location = new System.Drawing.Point(463, 12);
            this.button_Close.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(105, 37);
            this.button_Close.TabIndex = 1;
            this.button_Close.Text = "닫기";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // subTitle
            // 
            this.subTitle.AutoSize = true;
            this.subTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.subTitle.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.subTitle.Location = new System.Drawing.Point(14, 48);
            this.subTitle.Name = "subTitle";
            this.subTitle.Size = new System.Drawing.Size(502, 15);
            this.subTitle.TabIndex = 1;
            this.subTitle.Text = "세이프 케이스는 가상 드라이브 파일로  파일을 실시간 암호화 및 복호화를 해주는 기능입니다.";
            // 
            // title
            // 
            this.title.AutoSize = true;
            this.title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.title.Location = new System.Drawing.Point(12, 20);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(126, 16);
            this.title.TabIndex = 0;
            this.title.Text = "세이프 케이스 생성하기";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.radioButton_none);
            this.groupBox1.Controls.Add(this.radioButton_aes256);
            this.groupBox1.Controls.Add(this.radioButton_rc4);
            this.groupBox1.Controls.Add(this.label_sf_method);
            this.groupBox1.Controls.Add(this.cbSize);
            this.groupBox1.Controls.Add(this.tbName);
            this.groupBox1.Controls.Add(this.label_sf_name);
            this.groupBox1.Controls.Add(this.tbDesPath);
            this.groupBox1.Controls.Add(this.button_path);
            this.groupBox1.Controls.Add(this.Label_maxSize);
            this.groupBox1.Controls.Add(this.label_sf_path);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.groupBox1.Location = new System.Drawing.Point(20, 79);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(548, 324);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "세이프 케이스 정보 설정";
            // 
            // radioButton_none
            // 
            this.radioButton_none.AutoSize = true;
            this.radioButton_none.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioButton_none.Location = new System.Drawing.Point(42, 224);
            this.radioButton_none.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButton_none.Name = "radioButton_none";
            this.radioButton_none.Size = new System.Drawing.Size(214, 17);
            this.radioButton_none.TabIndex = 8;
            this.radioButton_none.TabStop = true;
            this.radioButton_none.Text = "암호화 하지 않음( 비밀 번호 변경 가능)";
            this.radioButton_none.UseVisualStyleBackColor = true;
            this.radioButton_none.CheckedChanged += new System.EventHandler(this.radioButton_none_CheckedChanged);
            // 
            // radioButton_aes256
            // 
            this.radioButton_aes256.AutoSize = true;
            this.radioButton_aes256.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioButton_aes256.Location = new System.Drawing.Point(42, 197);
            this.radioButton_aes256.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButton_aes256.Name = "radioButton_aes256";
            this.radioButton_aes256.Size = new System.Drawing.Size(267, 17);
            this.radioButton_aes256.TabIndex = 7;
            this.radioButton_aes256.TabStop = true;
            this.radioButton_aes256.Text = "AES256( 강력한 암호화 방식, 문서 파일들에 적합)";
            this.radioButton_aes256.UseVisualStyleBackColor = true;
            this.radioButton_aes256.CheckedChanged += new System.EventHandler(this.radioButton_aes256_CheckedChanged);
            // 
            // radioButton_rc4
            // 
            this.radioButton_rc4.AutoSize = true;
            this.radioButton_rc4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.radioButton_rc4.Location = new System.Drawing.Point(42, 170);
            this.radioButton_rc4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButton_rc4.Name = "radioButton_rc4";
            this.radioButton_rc4.Size = new System.Drawing.Size(238, 17);
            this.radioButton_rc4.TabIndex = 6;
            this.radioButton_rc4.TabStop = true;
            this.radioButton_rc4.Text = "RC4( 빠른 암호화 방식, 미디어 파일에 적합)";
            this.radioButton_rc4.UseVisualStyleBackColor = true;
            this.radioButton_rc4.CheckedChanged += new System.EventHandler(this.radioButton_rc4_CheckedChanged);
            // 
            // label_sf_method
            // 
            this.label_sf_method.AutoSize = true;
            this.label_sf_method.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label_sf_method.Location = new System.Drawing.Point(26, 144);
            this.label_sf_method.Name = "label_sf_method";
            this.label_sf_method.Size = new System.Drawing.Size(188, 16);
            this.label_sf_method.TabIndex = 5;
            this.label_sf_method.Text = "세이프 케이스 안의 파일 암호화 방식";
            // 
            // cbSize
            // 
            this.cbSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cbSize.FormattingEnabled = true;
            this.cbSize.Location = new System.Drawing.Point(30, 283);
            this.cbSize.MaxLength = 128;
            this.cbSize.Name = "cbSize";
            this.cbSize.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbSize.Size = new System.Drawing.Size(85, 21);
            this.cbSize.TabIndex = 10;
            // 
            // tbName
            // 
            this.tbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbName.Location = new System.Drawing.Point(30, 50);
            this.tbName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbName.MaxLength = 32;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(256, 20);
            this.tbName.TabIndex = 1;
            // 
            // label_sf_name
            // 
            this.label_sf_name.AutoSize = true;
            this.label_sf_name.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label_sf_name.Location = new System.Drawing.Point(26, 26);
            this.label_sf_name.Name = "label_sf_name";
            this.label_sf_name.Size = new System.Drawing.Size(102, 16);
            this.label_sf_name.TabIndex = 0;
            this.label_sf_name.Text = "세이프 케이스 이름";
            // 
            // tbDesPath
            // 
            this.tbDesPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbDesPath.Location = new System.Drawing.Point(30, 107);
            this.tbDesPath.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbDesPath.Name = "tbDesPath";
            this.tbDesPath.ReadOnly = true;
            this.tbDesPath.Size = new System.Drawing.Size(359, 20);
            this.tbDesPath.TabIndex = 3;
            // 
            // button_path
            // 
            this.button_path.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.button_path.Location = new System.Drawing.Point(404, 106);
            this.button_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button_path.Name = "button_path";
            this.button_path.Size = new System.Drawing.Size(118, 27);
            this.button_path.TabIndex = 4;
            this.button_path.Text = "파일 경로 설정";
            this.button_path.UseVisualStyleBackColor = true;
            this.button_path.Click += new System.EventHandler(this.button_path_Click);
            // 
            // Label_maxSize
            // 
            this.Label_maxSize.AutoSize = true;
            this.Label_maxSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.Label_maxSize.Location = new System.Drawing.Point(26, 260);
            this.Label_maxSize.Name = "Label_maxSize";
            this.Label_maxSize.Size = new System.Drawing.Size(113, 16);
            this.Label_maxSize.TabIndex = 9;
            this.Label_maxSize.Text = "최대 사용가능한 용량";
            // 
            // label_sf_path
            // 
            this.label_sf_path.AutoSize = true;
            this.label_sf_path.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label_sf_path.Location = new System.Drawing.Point(26, 85);
            this.label_sf_path.Name = "label_sf_path";
            this.label_sf_path.Size = new System.Drawing.Size(80, 16);
            this.label_sf_path.TabIndex = 2;
            this.label_sf_path.Text = "파일 생성 경로";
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
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.groupBox2.Location = new System.Drawing.Point(20, 415);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(548, 138);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "세이프 케이스 비밀 번호 설정";
            // 
            // tbHint
            // 
            this.tbHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbHint.Location = new System.Drawing.Point(133, 99);
            this.tbHint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbHint.MaxLength = 32;
            this.tbHint.Name = "tbHint";
            this.tbHint.Size = new System.Drawing.Size(256, 20);
            this.tbHint.TabIndex = 5;
            // 
            // label_pw_hint
            // 
            this.label_pw_hint.AutoSize = true;
            this.label_pw_hint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label_pw_hint.Location = new System.Drawing.Point(26, 101);
            this.label_pw_hint.Name = "label_pw_hint";
            this.label_pw_hint.Size = new System.Drawing.Size(80, 16);
            this.label_pw_hint.TabIndex = 4;
            this.label_pw_hint.Text = "비밀 번호 힌트";
            // 
            // label_pw_confirm
            // 
            this.label_pw_confirm.AutoSize = true;
            this.label_pw_confirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label_pw_confirm.Location = new System.Drawing.Point(26, 65);
            this.label_pw_confirm.Name = "label_pw_confirm";
            this.label_pw_confirm.Size = new System.Drawing.Size(80, 16);
            this.label_pw_confirm.TabIndex = 2;
            this.label_pw_confirm.Text = "비밀 번호 확인";
            // 
            // label_pw
            // 
            this.label_pw.AutoSize = true;
            this.label_pw.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label_pw.Location = new System.Drawing.Point(26, 32);
            this.label_pw.Name = "label_pw";
            this.label_pw.Size = new System.Drawing.Size(55, 16);
            this.label_pw.TabIndex = 0;
            this.label_pw.Text = "비밀 번호";
            // 
            // tbPwConfirm
            // 
            this.tbPwConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbPwConfirm.Location = new System.Drawing.Point(133, 63);
            this.tbPwConfirm.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbPwConfirm.MaxLength = 32;
            this.tbPwConfirm.Name = "tbPwConfirm";
            this.tbPwConfirm.Size = new System.Drawing.Size(256, 20);
            this.tbPwConfirm.TabIndex = 3;
            this.tbPwConfirm.UseSystemPasswordChar = true;
            // 
            // tbPassword
            // 
            this.tbPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbPassword.Location = new System.Drawing.Point(133, 28);
            this.tbPassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tbPassword.MaxLength = 32;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(256, 20);
            this.tbPassword.TabIndex = 1;
            this.tbPassword.UseSystemPasswordChar = true;
            // 
            // labelWanrning
            // 
            this.labelWanrning.AutoSize = true;
            this.labelWanrning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.labelWanrning.ForeColor = System.Drawing.Color.LightCoral;
            this.labelWanrning.Location = new System.Drawing.Point(17, 563);
            this.labelWanrning.Name = "labelWanrning";
            this.labelWanrning.Size = new System.Drawing.Size(421, 15);
            this.labelWanrning.TabIndex = 4;
            this.labelWanrning.Text = "주의 : 비밀 번호 분실시 세이프 케이스 안에 있는 파일은 복구가 불가능 합니다.";
            // 
            // SafecaseForm
            // 
            this.AcceptButton = this.button_create;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(585, 645);
            this.Controls.Add(this.labelWanrning);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.subTitle);
            this.Controls.Add(this.title);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SafecaseForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SafeCase";
            this.Load += new System.EventHandler(this.SafecaseForm_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.Button button_create;
        private System.Windows.Forms.Label subTitle;
        private System.Windows.Forms.Label title;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label_sf_path;
        private System.Windows.Forms.Label Label_maxSize;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label_sf_name;
        private System.Windows.Forms.TextBox tbDesPath;
        private System.Windows.Forms.Button button_path;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.TextBox tbHint;
        private System.Windows.Forms.Label label_pw_hint;
        private System.Windows.Forms.Label label_pw_confirm;
        private System.Windows.Forms.Label label_pw;
        private System.Windows.Forms.TextBox tbPwConfirm;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label labelWanrning;
        private System.Windows.Forms.ComboBox cbSize;
        private System.Windows.Forms.Label label_sf_method;
        private System.Windows.Forms.RadioButton radioButton_aes256;
        private System.Windows.Forms.RadioButton radioButton_rc4;
        private System.Windows.Forms.RadioButton radioButton_none;
    }
}
