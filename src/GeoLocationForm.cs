/*
 * Shows a fixed dialog with location details for an IP address. The constructor stores a
 * GeoLocation record, a name and an access time. It then sets the labels from localized resources
 * and prepares a two-column list with no header. When the form loads, showNetInfo adds eight
 * label/value rows taken from the stored record. The map button opens the coordinates as a map
 * search through the shell.
 */
using RansomGuard.Helpers;
using RansomGuard.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace RansomGuard
{
	public class GeoLocationForm : Form
	{
		private GeoLocation geoInfo;

		private string prName;

		private string lastAccessTime;

		private ListView listView1;

		private Label title;

		private Label time;

		private Label desc;

		private Panel panel1;

		private Button button_close;

		private Button button_map;

		private IContainer components = null;

		public GeoLocationForm(GeoLocation geolocationInfo, string name, string time)
		{
			this.InitializeComponent();
			this.geoInfo = geolocationInfo;
			this.prName = name;
			this.lastAccessTime = time;
			this.initText();
			this.initListView();
		}

		private void GeoLocationForm_Load(object sender, EventArgs e)
		{
			this.showNetInfo();
		}

		private void initText()
		{
			// These resource strings replace the fixed texts that InitializeComponent put on the
			// labels and buttons.
			this.title.Text = Resources.F_Geo_Title;
			this.desc.Text = Resources.F_Geo_Desc;
			// The resource caption is followed by " : " and the time string exactly as the
			// constructor received it.
			this.time.Text = Resources.F_Geo_Time + " : " + this.lastAccessTime;
			this.button_close.Text = Resources.F_Geo_BtnClose;
			this.button_map.Text = Resources.F_Geo_BtnMap;
		}

		private void initListView()
		{
			ListViewHelper.SetExtendedStyle(this.listView1, ListViewHelper.ListViewExtendedStyles.FullRowSelect);
			this.listView1.View = View.Details;
			ImageList imageList = new ImageList();
			// An image list 1 pixel wide and 25 pixels high makes each Details row 25 pixels tall
			// without showing a visible icon.
			imageList.ImageSize = new Size(1, 25);
			this.listView1.SmallImageList = imageList;
			// Two unnamed columns, 180 and 280 pixels wide, hold the field label and then its
			// value. The header row is hidden in InitializeComponent.
			this.listView1.Columns.Add("", 180, HorizontalAlignment.Left);
			this.listView1.Columns.Add("", 280, HorizontalAlignment.Left);
		}

		public void showNetInfo()
		{
			// Each call adds eight rows without clearing the list, so calling it again after Load
			// repeats them. BeginUpdate holds redrawing until EndUpdate.
			this.listView1.BeginUpdate();
			int imgIndex = 0;
			ListViewItem listViewItem = new ListViewItem("Name");
			listViewItem.ImageIndex = imgIndex++;
			listViewItem.BackColor = Color.FloralWhite;
			listViewItem.ForeColor = Color.DodgerBlue;
			listViewItem.SubItems.Add(this.prName);
			this.listView1.Items.Add(listViewItem);
			ListViewItem listViewItem2 = new ListViewItem("IP");
			listViewItem2.ImageIndex = imgIndex++;
			listViewItem2.SubItems.Add(this.geoInfo.query);
			listViewItem2.ForeColor = Color.Orange;
			this.listView1.Items.Add(listViewItem2);
			ListViewItem listViewItem3 = new ListViewItem("Organization");
			listViewItem3.ImageIndex = imgIndex++;
			listViewItem3.SubItems.Add(this.geoInfo.org);
			this.listView1.Items.Add(listViewItem3);
			ListViewItem listViewItem4 = new ListViewItem("Country");
			listViewItem4.ImageIndex = imgIndex++;
			listViewItem4.SubItems.Add(this.geoInfo.country);
			this.listView1.Items.Add(listViewItem4);
			ListViewItem listViewItem5 = new ListViewItem("Region Name");
			listViewItem5.ImageIndex = imgIndex++;
			listViewItem5.SubItems.Add(this.geoInfo.regionName);
			this.listView1.Items.Add(listViewItem5);
			ListViewItem listViewItem6 = new ListViewItem("City");
			listViewItem6.ImageIndex = imgIndex++;
			listViewItem6.SubItems.Add(this.geoInfo.city);
			this.listView1.Items.Add(listViewItem6);
			ListViewItem listViewItem7 = new ListViewItem("Latitude / Longitude");
			listViewItem7.ImageIndex = imgIndex++;
			// Both coordinates are joined as text around " / ". For example, lat 37.5 and lon 127
			// show as "37.5 / 127".
			listViewItem7.SubItems.Add(this.geoInfo.lat + " / " + this.geoInfo.lon);
			this.listView1.Items.Add(listViewItem7);
			ListViewItem listViewItem8 = new ListViewItem("Time Zone");
			listViewItem8.ImageIndex = imgIndex++;
			listViewItem8.SubItems.Add(this.geoInfo.timezone);
			this.listView1.Items.Add(listViewItem8);
			this.listView1.EndUpdate();
		}

		private void button_map_Click(object sender, EventArgs e)
		{
			// The query is the coordinates joined by a comma. Process.Start hands the address to
			// the shell, which opens it in the default handler.
			Process.Start("http://maps.google.com/maps?q=" + this.geoInfo.lat + "," + this.geoInfo.lon);
		}

		private void button_close_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on an explicit Dispose call, not during
			// finalization. Form then releases its own resources.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.listView1 = new ListView();
			this.title = new Label();
			this.time = new Label();
			this.desc = new Label();
			this.panel1 = new Panel();
			this.button_close = new Button();
			this.button_map = new Button();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.listView1.Alignment = ListViewAlignment.Left;
			this.listView1.Font = new Font("Meiryo", 9f);
			this.listView1.HeaderStyle = ColumnHeaderStyle.None;
			this.listView1.HideSelection = false;
			this.listView1.Location = new Point(12, 90);
			this.listView1.Margin = new Padding(3, 4, 3, 4);
			this.listView1.Name = "listView1";
			this.listView1.Size = new Size(467, 250);
			this.listView1.TabIndex = 0;
			this.listView1.TabStop = false;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.title.AutoSize = true;
			this.title.Font = new Font("Meiryo", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.title.Location = new Point(8, 9);
			this.title.Name = "title";
			this.title.Size = new Size(115, 20);
			this.title.TabIndex = 3;
			this.title.Text = "위치 정보 서비스";
			this.time.AutoSize = true;
			this.time.BackColor = Color.White;
			this.time.Font = new Font("Meiryo", 8f);
			this.time.ForeColor = Color.DarkOrange;
			this.time.Location = new Point(12, 64);
			this.time.Name = "time";
			this.time.RightToLeft = RightToLeft.No;
			this.time.Size = new Size(113, 17);
			this.time.TabIndex = 4;
			this.time.Text = "최근 접속 시간 : ";
			this.desc.AutoSize = true;
			this.desc.Font = new Font("Meiryo", 9f);
			this.desc.ForeColor = SystemColors.ButtonShadow;
			this.desc.Location = new Point(9, 31);
			this.desc.Name = "desc";
			this.desc.Size = new Size(356, 18);
			this.desc.TabIndex = 8;
			this.desc.Text = "위치 정보 서비스는 상황에 따라 정확하지 않을 수 있습니다.";
			this.panel1.BackColor = SystemColors.Control;
			this.panel1.Controls.Add(this.button_close);
			this.panel1.Controls.Add(this.button_map);
			this.panel1.Location = new Point(0, 355);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(492, 57);
			this.panel1.TabIndex = 9;
			this.button_close.Location = new Point(366, 11);
			this.button_close.Margin = new Padding(3, 4, 3, 4);
			this.button_close.Name = "button_close";
			this.button_close.Size = new Size(113, 35);
			this.button_close.TabIndex = 4;
			this.button_close.Text = "닫기";
			this.button_close.UseVisualStyleBackColor = true;
			this.button_close.Click += new EventHandler(this.button_close_Click);
			this.button_map.Location = new Point(247, 12);
			this.button_map.Margin = new Padding(3, 4, 3, 4);
			this.button_map.Name = "button_map";
			this.button_map.Size = new Size(113, 35);
			this.button_map.TabIndex = 3;
			this.button_map.Text = "지도 보기";
			this.button_map.UseVisualStyleBackColor = true;
			this.button_map.Click += new EventHandler(this.button_map_Click);
			base.AutoScaleDimensions = new SizeF(7f, 17f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			base.ClientSize = new Size(491, 411);
			base.Controls.Add(this.panel1);
			base.Controls.Add(this.desc);
			base.Controls.Add(this.time);
			base.Controls.Add(this.title);
			base.Controls.Add(this.listView1);
			this.Font = new Font("Meiryo", 8.25f);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Margin = new Padding(3, 4, 3, 4);
			base.MaximizeBox = false;
			base.Name = "GeoLocationForm";
			base.ShowIcon = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "GeoLocation";
			base.Load += new EventHandler(this.GeoLocationForm_Load);
			this.panel1.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
