namespace RansomGuard
{
    partial class NetPreferences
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
            this.title = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.button_block = new System.Windows.Forms.Button();
            this.button_allow = new System.Windows.Forms.Button();
            this.button_remove = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_send = new System.Windows.Forms.Button();
            this.hide_winPr = new System.Windows.Forms.CheckBox();
            this.desc = new System.Windows.Forms.Label();
            this.IpLocal = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // title
            // 
            this.title.AutoSize = true;
            this.title.Font = new System.Drawing.Font("Meiryo", 9.75F, System.Drawing.FontStyle.Bold);
            this.title.Location = new System.Drawing.Point(24, 20);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(161, 20);
            this.title.TabIndex = 0;
            this.title.Text = "스파이웨어 탐지 및 설정";
            // 
            // listView1
            // 
            this.listView1.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.CheckBoxes = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new System.Drawing.Point(27, 99);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(666, 374);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
            // 
            // button_block
            // 
            this.button_block.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_block.Location = new System.Drawing.Point(554, 16);
            this.button_block.Name = "button_block";
            this.button_block.Size = new System.Drawing.Size(136, 35);
            this.button_block.TabIndex = 3;
            this.button_block.Text = "네트워크 사용 금지";
            this.button_block.UseVisualStyleBackColor = true;
            this.button_block.Click += new System.EventHandler(this.button_block_Click);
            // 
            // button_allow
            // 
            this.button_allow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_allow.Location = new System.Drawing.Point(407, 16);
            this.button_allow.Name = "button_allow";
            this.button_allow.Size = new System.Drawing.Size(138, 35);
            this.button_allow.TabIndex = 2;
            this.button_allow.Text = "네트워크 사용 허용";
            this.button_allow.UseVisualStyleBackColor = true;
            this.button_allow.Click += new System.EventHandler(this.button_allow_Click);
            // 
            // button_remove
            // 
            this.button_remove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_remove.Location = new System.Drawing.Point(32, 16);
            this.button_remove.Name = "button_remove";
            this.button_remove.Size = new System.Drawing.Size(129, 35);
            this.button_remove.TabIndex = 0;
            this.button_remove.Text = "리스트에서 삭제";
            this.button_remove.UseVisualStyleBackColor = true;
            this.button_remove.Click += new System.EventHandler(this.button_remove_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.button_send);
            this.panel1.Controls.Add(this.button_remove);
            this.panel1.Controls.Add(this.button_block);
            this.panel1.Controls.Add(this.button_allow);
            this.panel1.Location = new System.Drawing.Point(-4, 508);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(729, 66);
            this.panel1.TabIndex = 0;
            // 
            // button_send
            // 
            this.button_send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_send.Location = new System.Drawing.Point(268, 16);
            this.button_send.Name = "button_send";
            this.button_send.Size = new System.Drawing.Size(129, 35);
            this.button_send.TabIndex = 1;
            this.button_send.Text = "프로세스 알리기";
            this.button_send.UseVisualStyleBackColor = true;
            this.button_send.Click += new System.EventHandler(this.button_send_Click);
            // 
            // hide_winPr
            // 
            this.hide_winPr.AutoSize = true;
            this.hide_winPr.Font = new System.Drawing.Font("Meiryo", 9F);
            this.hide_winPr.Location = new System.Drawing.Point(28, 75);
            this.hide_winPr.Name = "hide_winPr";
            this.hide_winPr.Size = new System.Drawing.Size(311, 22);
            this.hide_winPr.TabIndex = 6;
            this.hide_winPr.Text = "윈도우 기본 프로세스 및 안전한 프로세스 숨기기";
            this.hide_winPr.UseVisualStyleBackColor = true;
            this.hide_winPr.CheckedChanged += new System.EventHandler(this.hide_winPr_CheckedChanged);
            // 
            // desc
            // 
            this.desc.AutoSize = true;
            this.desc.Font = new System.Drawing.Font("Meiryo", 9F);
            this.desc.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.desc.Location = new System.Drawing.Point(25, 43);
            this.desc.Name = "desc";
            this.desc.Size = new System.Drawing.Size(599, 18);
            this.desc.TabIndex = 7;
            this.desc.Text = "네트워크 사용 금지를 하면 해당 프로그램은 사용가능 하지만 네트워크(인터넷)을 사용 할수 없습니다.";
            // 
            // IpLocal
            // 
            this.IpLocal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.IpLocal.AutoSize = true;
            this.IpLocal.Font = new System.Drawing.Font("Meiryo", 9F);
            this.IpLocal.ForeColor = System.Drawing.Color.RoyalBlue;
            this.IpLocal.Location = new System.Drawing.Point(28, 480);
            this.IpLocal.Name = "IpLocal";
            this.IpLocal.Size = new System.Drawing.Size(313, 18);
            this.IpLocal.TabIndex = 8;
            this.IpLocal.Text = "IP(Mac address) : 192.168.1.106 (AS:CS:DS:AD:CS)";
            // 
            // NetPreferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(719, 573);
            this.Controls.Add(this.IpLocal);
            this.Controls.Add(this.desc);
            this.Controls.Add(this.hide_winPr);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.title);
            this.Font = new System.Drawing.Font("Meiryo", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "NetPreferences";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NetPreferences";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NetPreferences_FormClosed);
            this.Load += new System.EventHandler(this.NetPreferences_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label title;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Button button_block;
        private System.Windows.Forms.Button button_allow;
        private System.Windows.Forms.Button button_remove;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox hide_winPr;
        private System.Windows.Forms.Label desc;
        private System.Windows.Forms.Label IpLocal;
        private System.Windows.Forms.Button button_send;
    }
}
