namespace Bradanex.PopupTimer
{
	partial class PTSetPopupForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.eChk_Image = new System.Windows.Forms.CheckBox();
            this.ePnl_Image = new System.Windows.Forms.Panel();
            this.eBtn_Image_BClr = new System.Windows.Forms.Button();
            this.eBtn_Image_FClr = new System.Windows.Forms.Button();
            this.eBtn_Image_Font = new System.Windows.Forms.Button();
            this.eTb_Image_Text = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ePnl_Image_DispType = new System.Windows.Forms.Panel();
            this.eRb_Image_GrayIn = new System.Windows.Forms.RadioButton();
            this.eRb_Image_Sud = new System.Windows.Forms.RadioButton();
            this.eRb_Image_Grad = new System.Windows.Forms.RadioButton();
            this.eTb_Image_File = new System.Windows.Forms.TextBox();
            this.eBtn_Image_Ref = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.ePnl_Image_Sec = new System.Windows.Forms.Panel();
            this.eTrb_Image_Sec = new System.Windows.Forms.TrackBar();
            this.label131 = new System.Windows.Forms.Label();
            this.ePnl_Image_Pos = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.eBtn_Popup_Test = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ePnl_Sound = new System.Windows.Forms.Panel();
            this.ePnl_Sound_Type = new System.Windows.Forms.Panel();
            this.eRb_Sound_File = new System.Windows.Forms.RadioButton();
            this.eRb_Sound_Beep = new System.Windows.Forms.RadioButton();
            this.ePnl_Sound_Beep = new System.Windows.Forms.Panel();
            this.eTrb_Sound_Len = new System.Windows.Forms.TrackBar();
            this.label22 = new System.Windows.Forms.Label();
            this.eTrb_Sound_Pitch = new System.Windows.Forms.TrackBar();
            this.label21 = new System.Windows.Forms.Label();
            this.ePnl_Sound_File = new System.Windows.Forms.Panel();
            this.ePnl_Sound_Sec = new System.Windows.Forms.Panel();
            this.eTrb_Sound_Sec = new System.Windows.Forms.TrackBar();
            this.label24 = new System.Windows.Forms.Label();
            this.eTrb_Sound_Vol = new System.Windows.Forms.TrackBar();
            this.label23 = new System.Windows.Forms.Label();
            this.eChk_Sound_Loop = new System.Windows.Forms.CheckBox();
            this.eBtn_Sound_Ref = new System.Windows.Forms.Button();
            this.eTb_Sound_File = new System.Windows.Forms.TextBox();
            this.eChk_Sound = new System.Windows.Forms.CheckBox();
            this.eBtn_Ok = new System.Windows.Forms.Button();
            this.eBtn_Cancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ePnl_App = new System.Windows.Forms.Panel();
            this.eTb_App_Param = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.eTb_App_File = new System.Windows.Forms.TextBox();
            this.eBtn_App_Ref = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.eChk_App = new System.Windows.Forms.CheckBox();
            this.ePnl_Btns = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.ePnl_Image.SuspendLayout();
            this.ePnl_Image_DispType.SuspendLayout();
            this.ePnl_Image_Sec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eTrb_Image_Sec)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.ePnl_Sound.SuspendLayout();
            this.ePnl_Sound_Type.SuspendLayout();
            this.ePnl_Sound_Beep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eTrb_Sound_Len)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eTrb_Sound_Pitch)).BeginInit();
            this.ePnl_Sound_File.SuspendLayout();
            this.ePnl_Sound_Sec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eTrb_Sound_Sec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eTrb_Sound_Vol)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.ePnl_App.SuspendLayout();
            this.ePnl_Btns.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.eChk_Image);
            this.groupBox1.Controls.Add(this.ePnl_Image);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(397, 264);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // eChk_Image
            // 
            this.eChk_Image.Checked = true;
            this.eChk_Image.CheckState = System.Windows.Forms.CheckState.Checked;
            this.eChk_Image.Location = new System.Drawing.Point(8, -5);
            this.eChk_Image.Name = "eChk_Image";
            this.eChk_Image.Size = new System.Drawing.Size(48, 24);
            this.eChk_Image.TabIndex = 0;
            this.eChk_Image.Text = "画像";
            this.eChk_Image.CheckedChanged += new System.EventHandler(this.eChk_Image_CheckedChanged);
            // 
            // ePnl_Image
            // 
            this.ePnl_Image.Controls.Add(this.eBtn_Image_BClr);
            this.ePnl_Image.Controls.Add(this.eBtn_Image_FClr);
            this.ePnl_Image.Controls.Add(this.eBtn_Image_Font);
            this.ePnl_Image.Controls.Add(this.eTb_Image_Text);
            this.ePnl_Image.Controls.Add(this.label14);
            this.ePnl_Image.Controls.Add(this.ePnl_Image_DispType);
            this.ePnl_Image.Controls.Add(this.eTb_Image_File);
            this.ePnl_Image.Controls.Add(this.eBtn_Image_Ref);
            this.ePnl_Image.Controls.Add(this.label11);
            this.ePnl_Image.Controls.Add(this.ePnl_Image_Sec);
            this.ePnl_Image.Controls.Add(this.ePnl_Image_Pos);
            this.ePnl_Image.Controls.Add(this.label13);
            this.ePnl_Image.Controls.Add(this.label12);
            this.ePnl_Image.Location = new System.Drawing.Point(10, 19);
            this.ePnl_Image.Name = "ePnl_Image";
            this.ePnl_Image.Size = new System.Drawing.Size(379, 233);
            this.ePnl_Image.TabIndex = 1;
            // 
            // eBtn_Image_BClr
            // 
            this.eBtn_Image_BClr.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.eBtn_Image_BClr.Location = new System.Drawing.Point(337, 212);
            this.eBtn_Image_BClr.Name = "eBtn_Image_BClr";
            this.eBtn_Image_BClr.Size = new System.Drawing.Size(39, 20);
            this.eBtn_Image_BClr.TabIndex = 12;
            this.eBtn_Image_BClr.Text = "背景色";
            this.eBtn_Image_BClr.Click += new System.EventHandler(this.eBtn_Image_Clr_Click);
            // 
            // eBtn_Image_FClr
            // 
            this.eBtn_Image_FClr.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.eBtn_Image_FClr.Location = new System.Drawing.Point(337, 188);
            this.eBtn_Image_FClr.Name = "eBtn_Image_FClr";
            this.eBtn_Image_FClr.Size = new System.Drawing.Size(39, 20);
            this.eBtn_Image_FClr.TabIndex = 11;
            this.eBtn_Image_FClr.Text = "前景色";
            this.eBtn_Image_FClr.Click += new System.EventHandler(this.eBtn_Image_Clr_Click);
            // 
            // eBtn_Image_Font
            // 
            this.eBtn_Image_Font.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.eBtn_Image_Font.Location = new System.Drawing.Point(337, 164);
            this.eBtn_Image_Font.Name = "eBtn_Image_Font";
            this.eBtn_Image_Font.Size = new System.Drawing.Size(39, 20);
            this.eBtn_Image_Font.TabIndex = 10;
            this.eBtn_Image_Font.Text = "フォント";
            this.eBtn_Image_Font.Click += new System.EventHandler(this.eBtn_Image_Font_Click);
            // 
            // eTb_Image_Text
            // 
            this.eTb_Image_Text.Location = new System.Drawing.Point(64, 164);
            this.eTb_Image_Text.Multiline = true;
            this.eTb_Image_Text.Name = "eTb_Image_Text";
            this.eTb_Image_Text.Size = new System.Drawing.Size(268, 68);
            this.eTb_Image_Text.TabIndex = 9;
            this.eTb_Image_Text.Text = "";
            this.eTb_Image_Text.WordWrap = false;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(0, 160);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(64, 24);
            this.label14.TabIndex = 8;
            this.label14.Text = "テキスト    ：";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ePnl_Image_DispType
            // 
            this.ePnl_Image_DispType.Controls.Add(this.eRb_Image_GrayIn);
            this.ePnl_Image_DispType.Controls.Add(this.eRb_Image_Sud);
            this.ePnl_Image_DispType.Controls.Add(this.eRb_Image_Grad);
            this.ePnl_Image_DispType.Location = new System.Drawing.Point(64, 48);
            this.ePnl_Image_DispType.Name = "ePnl_Image_DispType";
            this.ePnl_Image_DispType.Size = new System.Drawing.Size(100, 64);
            this.ePnl_Image_DispType.TabIndex = 6;
            // 
            // eRb_Image_GrayIn
            // 
            this.eRb_Image_GrayIn.Location = new System.Drawing.Point(0, 40);
            this.eRb_Image_GrayIn.Name = "eRb_Image_GrayIn";
            this.eRb_Image_GrayIn.Size = new System.Drawing.Size(100, 23);
            this.eRb_Image_GrayIn.TabIndex = 2;
            this.eRb_Image_GrayIn.Tag = "";
            this.eRb_Image_GrayIn.Text = "だんだんはっきり";
            this.eRb_Image_GrayIn.CheckedChanged += new System.EventHandler(this.eRb_Image_Items_CheckedChanged);
            // 
            // eRb_Image_Sud
            // 
            this.eRb_Image_Sud.Location = new System.Drawing.Point(0, 0);
            this.eRb_Image_Sud.Name = "eRb_Image_Sud";
            this.eRb_Image_Sud.Size = new System.Drawing.Size(60, 23);
            this.eRb_Image_Sud.TabIndex = 0;
            this.eRb_Image_Sud.Tag = "";
            this.eRb_Image_Sud.Text = "いきなり";
            this.eRb_Image_Sud.CheckedChanged += new System.EventHandler(this.eRb_Image_Items_CheckedChanged);
            // 
            // eRb_Image_Grad
            // 
            this.eRb_Image_Grad.Location = new System.Drawing.Point(0, 20);
            this.eRb_Image_Grad.Name = "eRb_Image_Grad";
            this.eRb_Image_Grad.Size = new System.Drawing.Size(92, 23);
            this.eRb_Image_Grad.TabIndex = 1;
            this.eRb_Image_Grad.Tag = "";
            this.eRb_Image_Grad.Text = "だんだん大きく";
            this.eRb_Image_Grad.CheckedChanged += new System.EventHandler(this.eRb_Image_Items_CheckedChanged);
            // 
            // eTb_Image_File
            // 
            this.eTb_Image_File.AutoSize = false;
            this.eTb_Image_File.Location = new System.Drawing.Point(64, 2);
            this.eTb_Image_File.Name = "eTb_Image_File";
            this.eTb_Image_File.Size = new System.Drawing.Size(268, 19);
            this.eTb_Image_File.TabIndex = 1;
            this.eTb_Image_File.Text = "";
            // 
            // eBtn_Image_Ref
            // 
            this.eBtn_Image_Ref.Location = new System.Drawing.Point(337, 2);
            this.eBtn_Image_Ref.Name = "eBtn_Image_Ref";
            this.eBtn_Image_Ref.Size = new System.Drawing.Size(39, 20);
            this.eBtn_Image_Ref.TabIndex = 2;
            this.eBtn_Image_Ref.Text = "参照";
            this.eBtn_Image_Ref.Click += new System.EventHandler(this.eBtn_Image_Ref_Click);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(0, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 24);
            this.label11.TabIndex = 0;
            this.label11.Text = "ファイル     ：";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ePnl_Image_Sec
            // 
            this.ePnl_Image_Sec.Controls.Add(this.eTrb_Image_Sec);
            this.ePnl_Image_Sec.Controls.Add(this.label131);
            this.ePnl_Image_Sec.Location = new System.Drawing.Point(58, 107);
            this.ePnl_Image_Sec.Name = "ePnl_Image_Sec";
            this.ePnl_Image_Sec.Size = new System.Drawing.Size(148, 53);
            this.ePnl_Image_Sec.TabIndex = 7;
            // 
            // eTrb_Image_Sec
            // 
            this.eTrb_Image_Sec.AutoSize = false;
            this.eTrb_Image_Sec.LargeChange = 1;
            this.eTrb_Image_Sec.Location = new System.Drawing.Point(0, 20);
            this.eTrb_Image_Sec.Maximum = 5;
            this.eTrb_Image_Sec.Minimum = 1;
            this.eTrb_Image_Sec.Name = "eTrb_Image_Sec";
            this.eTrb_Image_Sec.Size = new System.Drawing.Size(146, 27);
            this.eTrb_Image_Sec.TabIndex = 1;
            this.eTrb_Image_Sec.Value = 1;
            // 
            // label131
            // 
            this.label131.Location = new System.Drawing.Point(5, 0);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(140, 24);
            this.label131.TabIndex = 0;
            this.label131.Text = "既定画像になるまでの時間";
            this.label131.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ePnl_Image_Pos
            // 
            this.ePnl_Image_Pos.BackColor = System.Drawing.Color.AliceBlue;
            this.ePnl_Image_Pos.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ePnl_Image_Pos.Location = new System.Drawing.Point(208, 30);
            this.ePnl_Image_Pos.Name = "ePnl_Image_Pos";
            this.ePnl_Image_Pos.Size = new System.Drawing.Size(168, 125);
            this.ePnl_Image_Pos.TabIndex = 4;
            this.ePnl_Image_Pos.Paint += new System.Windows.Forms.PaintEventHandler(this.ePnl_Image_Pos_Paint);
            this.ePnl_Image_Pos.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ePnl_Image_Pos_MouseDown);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(0, 48);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(64, 24);
            this.label13.TabIndex = 5;
            this.label13.Text = "表示方法 ：";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(0, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(180, 24);
            this.label12.TabIndex = 3;
            this.label12.Text = "表示位置 ： （右の画面内をクリック）";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // eBtn_Popup_Test
            // 
            this.eBtn_Popup_Test.Location = new System.Drawing.Point(0, 0);
            this.eBtn_Popup_Test.Name = "eBtn_Popup_Test";
            this.eBtn_Popup_Test.Size = new System.Drawing.Size(60, 24);
            this.eBtn_Popup_Test.TabIndex = 0;
            this.eBtn_Popup_Test.Text = "テスト";
            this.eBtn_Popup_Test.Click += new System.EventHandler(this.eBtn_Popup_Test_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ePnl_Sound);
            this.groupBox2.Controls.Add(this.eChk_Sound);
            this.groupBox2.Location = new System.Drawing.Point(8, 280);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(397, 138);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // ePnl_Sound
            // 
            this.ePnl_Sound.Controls.Add(this.ePnl_Sound_Type);
            this.ePnl_Sound.Controls.Add(this.ePnl_Sound_Beep);
            this.ePnl_Sound.Controls.Add(this.ePnl_Sound_File);
            this.ePnl_Sound.Location = new System.Drawing.Point(10, 19);
            this.ePnl_Sound.Name = "ePnl_Sound";
            this.ePnl_Sound.Size = new System.Drawing.Size(385, 109);
            this.ePnl_Sound.TabIndex = 1;
            // 
            // ePnl_Sound_Type
            // 
            this.ePnl_Sound_Type.Controls.Add(this.eRb_Sound_File);
            this.ePnl_Sound_Type.Controls.Add(this.eRb_Sound_Beep);
            this.ePnl_Sound_Type.Location = new System.Drawing.Point(0, 0);
            this.ePnl_Sound_Type.Name = "ePnl_Sound_Type";
            this.ePnl_Sound_Type.Size = new System.Drawing.Size(72, 53);
            this.ePnl_Sound_Type.TabIndex = 0;
            // 
            // eRb_Sound_File
            // 
            this.eRb_Sound_File.Location = new System.Drawing.Point(0, 29);
            this.eRb_Sound_File.Name = "eRb_Sound_File";
            this.eRb_Sound_File.Size = new System.Drawing.Size(71, 24);
            this.eRb_Sound_File.TabIndex = 1;
            this.eRb_Sound_File.Text = "ファイル  ：";
            this.eRb_Sound_File.CheckedChanged += new System.EventHandler(this.eRb_Sound_Items_CheckedChanged);
            // 
            // eRb_Sound_Beep
            // 
            this.eRb_Sound_Beep.Location = new System.Drawing.Point(0, 0);
            this.eRb_Sound_Beep.Name = "eRb_Sound_Beep";
            this.eRb_Sound_Beep.Size = new System.Drawing.Size(71, 24);
            this.eRb_Sound_Beep.TabIndex = 0;
            this.eRb_Sound_Beep.Text = "Beep音 ：";
            this.eRb_Sound_Beep.CheckedChanged += new System.EventHandler(this.eRb_Sound_Items_CheckedChanged);
            // 
            // ePnl_Sound_Beep
            // 
            this.ePnl_Sound_Beep.Controls.Add(this.eTrb_Sound_Len);
            this.ePnl_Sound_Beep.Controls.Add(this.label22);
            this.ePnl_Sound_Beep.Controls.Add(this.eTrb_Sound_Pitch);
            this.ePnl_Sound_Beep.Controls.Add(this.label21);
            this.ePnl_Sound_Beep.Location = new System.Drawing.Point(69, 0);
            this.ePnl_Sound_Beep.Name = "ePnl_Sound_Beep";
            this.ePnl_Sound_Beep.Size = new System.Drawing.Size(315, 28);
            this.ePnl_Sound_Beep.TabIndex = 1;
            // 
            // eTrb_Sound_Len
            // 
            this.eTrb_Sound_Len.AutoSize = false;
            this.eTrb_Sound_Len.LargeChange = 1;
            this.eTrb_Sound_Len.Location = new System.Drawing.Point(206, 0);
            this.eTrb_Sound_Len.Maximum = 5;
            this.eTrb_Sound_Len.Minimum = 1;
            this.eTrb_Sound_Len.Name = "eTrb_Sound_Len";
            this.eTrb_Sound_Len.Size = new System.Drawing.Size(109, 27);
            this.eTrb_Sound_Len.TabIndex = 4;
            this.eTrb_Sound_Len.Value = 1;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(186, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(32, 24);
            this.label22.TabIndex = 3;
            this.label22.Text = "長さ";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // eTrb_Sound_Pitch
            // 
            this.eTrb_Sound_Pitch.AutoSize = false;
            this.eTrb_Sound_Pitch.LargeChange = 1000;
            this.eTrb_Sound_Pitch.Location = new System.Drawing.Point(24, 0);
            this.eTrb_Sound_Pitch.Maximum = 5000;
            this.eTrb_Sound_Pitch.Minimum = 100;
            this.eTrb_Sound_Pitch.Name = "eTrb_Sound_Pitch";
            this.eTrb_Sound_Pitch.Size = new System.Drawing.Size(160, 27);
            this.eTrb_Sound_Pitch.TabIndex = 2;
            this.eTrb_Sound_Pitch.TickStyle = System.Windows.Forms.TickStyle.None;
            this.eTrb_Sound_Pitch.Value = 100;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(0, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(32, 24);
            this.label21.TabIndex = 1;
            this.label21.Text = "音程";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ePnl_Sound_File
            // 
            this.ePnl_Sound_File.Controls.Add(this.ePnl_Sound_Sec);
            this.ePnl_Sound_File.Controls.Add(this.eTrb_Sound_Vol);
            this.ePnl_Sound_File.Controls.Add(this.label23);
            this.ePnl_Sound_File.Controls.Add(this.eChk_Sound_Loop);
            this.ePnl_Sound_File.Controls.Add(this.eBtn_Sound_Ref);
            this.ePnl_Sound_File.Controls.Add(this.eTb_Sound_File);
            this.ePnl_Sound_File.Location = new System.Drawing.Point(69, 31);
            this.ePnl_Sound_File.Name = "ePnl_Sound_File";
            this.ePnl_Sound_File.Size = new System.Drawing.Size(315, 77);
            this.ePnl_Sound_File.TabIndex = 2;
            // 
            // ePnl_Sound_Sec
            // 
            this.ePnl_Sound_Sec.Controls.Add(this.eTrb_Sound_Sec);
            this.ePnl_Sound_Sec.Controls.Add(this.label24);
            this.ePnl_Sound_Sec.Location = new System.Drawing.Point(0, 48);
            this.ePnl_Sound_Sec.Name = "ePnl_Sound_Sec";
            this.ePnl_Sound_Sec.Size = new System.Drawing.Size(316, 28);
            this.ePnl_Sound_Sec.TabIndex = 5;
            // 
            // eTrb_Sound_Sec
            // 
            this.eTrb_Sound_Sec.AutoSize = false;
            this.eTrb_Sound_Sec.LargeChange = 1;
            this.eTrb_Sound_Sec.Location = new System.Drawing.Point(137, 0);
            this.eTrb_Sound_Sec.Maximum = 5;
            this.eTrb_Sound_Sec.Name = "eTrb_Sound_Sec";
            this.eTrb_Sound_Sec.Size = new System.Drawing.Size(178, 27);
            this.eTrb_Sound_Sec.TabIndex = 1;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(0, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(138, 24);
            this.label24.TabIndex = 0;
            this.label24.Text = "設定音量になるまでの時間";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // eTrb_Sound_Vol
            // 
            this.eTrb_Sound_Vol.AutoSize = false;
            this.eTrb_Sound_Vol.LargeChange = 13107;
            this.eTrb_Sound_Vol.Location = new System.Drawing.Point(28, 24);
            this.eTrb_Sound_Vol.Maximum = 65535;
            this.eTrb_Sound_Vol.Name = "eTrb_Sound_Vol";
            this.eTrb_Sound_Vol.Size = new System.Drawing.Size(207, 24);
            this.eTrb_Sound_Vol.TabIndex = 3;
            this.eTrb_Sound_Vol.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(0, 24);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(32, 24);
            this.label23.TabIndex = 2;
            this.label23.Text = "音量";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // eChk_Sound_Loop
            // 
            this.eChk_Sound_Loop.Location = new System.Drawing.Point(241, 27);
            this.eChk_Sound_Loop.Name = "eChk_Sound_Loop";
            this.eChk_Sound_Loop.Size = new System.Drawing.Size(73, 19);
            this.eChk_Sound_Loop.TabIndex = 4;
            this.eChk_Sound_Loop.Text = "連続再生";
            // 
            // eBtn_Sound_Ref
            // 
            this.eBtn_Sound_Ref.Location = new System.Drawing.Point(268, 0);
            this.eBtn_Sound_Ref.Name = "eBtn_Sound_Ref";
            this.eBtn_Sound_Ref.Size = new System.Drawing.Size(39, 20);
            this.eBtn_Sound_Ref.TabIndex = 1;
            this.eBtn_Sound_Ref.Text = "参照";
            this.eBtn_Sound_Ref.Click += new System.EventHandler(this.eBtn_Sound_Ref_Click);
            // 
            // eTb_Sound_File
            // 
            this.eTb_Sound_File.AutoSize = false;
            this.eTb_Sound_File.Location = new System.Drawing.Point(3, 0);
            this.eTb_Sound_File.Name = "eTb_Sound_File";
            this.eTb_Sound_File.Size = new System.Drawing.Size(260, 19);
            this.eTb_Sound_File.TabIndex = 0;
            this.eTb_Sound_File.Text = "";
            // 
            // eChk_Sound
            // 
            this.eChk_Sound.Checked = true;
            this.eChk_Sound.CheckState = System.Windows.Forms.CheckState.Checked;
            this.eChk_Sound.Location = new System.Drawing.Point(8, -5);
            this.eChk_Sound.Name = "eChk_Sound";
            this.eChk_Sound.Size = new System.Drawing.Size(36, 24);
            this.eChk_Sound.TabIndex = 0;
            this.eChk_Sound.Text = "音";
            this.eChk_Sound.CheckedChanged += new System.EventHandler(this.eChk_Sound_CheckedChanged);
            // 
            // eBtn_Ok
            // 
            this.eBtn_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.eBtn_Ok.Location = new System.Drawing.Point(272, 0);
            this.eBtn_Ok.Name = "eBtn_Ok";
            this.eBtn_Ok.Size = new System.Drawing.Size(60, 24);
            this.eBtn_Ok.TabIndex = 1;
            this.eBtn_Ok.Text = "OK";
            // 
            // eBtn_Cancel
            // 
            this.eBtn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.eBtn_Cancel.Location = new System.Drawing.Point(336, 0);
            this.eBtn_Cancel.Name = "eBtn_Cancel";
            this.eBtn_Cancel.Size = new System.Drawing.Size(60, 24);
            this.eBtn_Cancel.TabIndex = 2;
            this.eBtn_Cancel.Text = "キャンセル";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.ePnl_Btns);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(413, 562);
            this.panel1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ePnl_App);
            this.groupBox3.Controls.Add(this.eChk_App);
            this.groupBox3.Location = new System.Drawing.Point(8, 426);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(397, 90);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // ePnl_App
            // 
            this.ePnl_App.Controls.Add(this.eTb_App_Param);
            this.ePnl_App.Controls.Add(this.label33);
            this.ePnl_App.Controls.Add(this.eTb_App_File);
            this.ePnl_App.Controls.Add(this.eBtn_App_Ref);
            this.ePnl_App.Controls.Add(this.label31);
            this.ePnl_App.Controls.Add(this.label32);
            this.ePnl_App.Location = new System.Drawing.Point(10, 19);
            this.ePnl_App.Name = "ePnl_App";
            this.ePnl_App.Size = new System.Drawing.Size(379, 61);
            this.ePnl_App.TabIndex = 1;
            // 
            // eTb_App_Param
            // 
            this.eTb_App_Param.AutoSize = false;
            this.eTb_App_Param.Location = new System.Drawing.Point(79, 39);
            this.eTb_App_Param.Name = "eTb_App_Param";
            this.eTb_App_Param.Size = new System.Drawing.Size(297, 19);
            this.eTb_App_Param.TabIndex = 5;
            this.eTb_App_Param.Text = "";
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(0, 36);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(80, 24);
            this.label33.TabIndex = 4;
            this.label33.Text = "パラメータ      ：";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // eTb_App_File
            // 
            this.eTb_App_File.AutoSize = false;
            this.eTb_App_File.Location = new System.Drawing.Point(79, 2);
            this.eTb_App_File.Name = "eTb_App_File";
            this.eTb_App_File.Size = new System.Drawing.Size(253, 19);
            this.eTb_App_File.TabIndex = 2;
            this.eTb_App_File.Text = "";
            // 
            // eBtn_App_Ref
            // 
            this.eBtn_App_Ref.Location = new System.Drawing.Point(337, 2);
            this.eBtn_App_Ref.Name = "eBtn_App_Ref";
            this.eBtn_App_Ref.Size = new System.Drawing.Size(39, 20);
            this.eBtn_App_Ref.TabIndex = 3;
            this.eBtn_App_Ref.Text = "参照";
            this.eBtn_App_Ref.Click += new System.EventHandler(this.eBtn_App_Ref_Click);
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(0, 3);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(83, 16);
            this.label31.TabIndex = 0;
            this.label31.Text = "アプリケーション：";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(0, 20);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(100, 16);
            this.label32.TabIndex = 1;
            this.label32.Text = "(または 開くファイル)";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // eChk_App
            // 
            this.eChk_App.Checked = true;
            this.eChk_App.CheckState = System.Windows.Forms.CheckState.Checked;
            this.eChk_App.Location = new System.Drawing.Point(8, -5);
            this.eChk_App.Name = "eChk_App";
            this.eChk_App.Size = new System.Drawing.Size(120, 24);
            this.eChk_App.TabIndex = 0;
            this.eChk_App.Text = "アプリケーション実行";
            this.eChk_App.CheckedChanged += new System.EventHandler(this.eChk_App_CheckedChanged);
            // 
            // ePnl_Btns
            // 
            this.ePnl_Btns.Controls.Add(this.eBtn_Cancel);
            this.ePnl_Btns.Controls.Add(this.eBtn_Popup_Test);
            this.ePnl_Btns.Controls.Add(this.eBtn_Ok);
            this.ePnl_Btns.Location = new System.Drawing.Point(8, 527);
            this.ePnl_Btns.Name = "ePnl_Btns";
            this.ePnl_Btns.Size = new System.Drawing.Size(396, 24);
            this.ePnl_Btns.TabIndex = 3;
            // 
            // PTSetPopupForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(413, 562);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PTSetPopupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ポップアップ設定";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PTSetPopupForm_Closing);
            this.Load += new System.EventHandler(this.PTSetPopupForm_Load);
            this.Closed += new System.EventHandler(this.PTSetPopupForm_Closed);
            this.groupBox1.ResumeLayout(false);
            this.ePnl_Image.ResumeLayout(false);
            this.ePnl_Image_DispType.ResumeLayout(false);
            this.ePnl_Image_Sec.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eTrb_Image_Sec)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ePnl_Sound.ResumeLayout(false);
            this.ePnl_Sound_Type.ResumeLayout(false);
            this.ePnl_Sound_Beep.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eTrb_Sound_Len)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eTrb_Sound_Pitch)).EndInit();
            this.ePnl_Sound_File.ResumeLayout(false);
            this.ePnl_Sound_Sec.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eTrb_Sound_Sec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eTrb_Sound_Vol)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ePnl_App.ResumeLayout(false);
            this.ePnl_Btns.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
