/*
 * Runs a popup alarm timer window. The user either sets a duration or a clock time in the hour,
 * minute and second lists, or clicks a saved preset button, and a worker thread sleeps for the
 * computed interval before showing a popup form on the UI thread. Preset buttons are read from an
 * XML file into two panels, one for durations and one for clock times. Each button's Tag is a
 * BtnInfo that points back to its XML element, so creating, reordering and removing buttons edit
 * the document, which is saved at quit only if it changed. The tray icon's menu repeats the
 * presets of the checked mode. eBtn_Stop.Enabled acts as the shared "timer running" flag for the
 * menus. Closing the window only hides it; quitting goes through eToQuit.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Xml;

using Bradanex.Com.Forms;
using Bradanex.Util;

namespace Bradanex.PopupTimer
{
	/// <summary>
	/// PTMainForm の概要の説明です。
	/// </summary>
	public class PTMainForm : System.Windows.Forms.Form
	{

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Button eBtn_Span_MakeBtn;
		private System.Windows.Forms.MenuItem eMenu_File;
		private System.Windows.Forms.MenuItem eMenu_File_Quit;
		private System.Windows.Forms.Button eBtn_Stop;
		private System.Windows.Forms.MenuItem eMenu_Ope;
		private System.Windows.Forms.MenuItem eMenu_Ope_Stop;
		private System.Windows.Forms.Button eBtn_Span_Set;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem eCmi_RemoveBtn;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.ContextMenu contextMenu2;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem eCmi_Open;
		private System.Windows.Forms.MenuItem eCmi_Quit;
		private System.Windows.Forms.MenuItem eCmi_Stop;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem eCmi_Opt;
		private System.Windows.Forms.MenuItem eMenu_Tool;
		private System.Windows.Forms.MenuItem eMenu_Tool_Opt;
		private System.Windows.Forms.Timer eTmr_NotifyIcon;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton eRb_Span;
		private System.Windows.Forms.ComboBox eCb_Span_H;
		private System.Windows.Forms.ComboBox eCb_Span_M;
		private System.Windows.Forms.ComboBox eCb_Span_S;
		private System.Windows.Forms.Panel ePnl_Span_Btns;
		private System.Windows.Forms.Panel ePnl_Span;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton eRb_Time;
		private System.Windows.Forms.Panel ePnl_Time;
		private System.Windows.Forms.Panel ePnl_Time_Btns;
		private System.Windows.Forms.Label label1111;
		private System.Windows.Forms.Label label1112;
		private System.Windows.Forms.Label label1113;
		private System.Windows.Forms.Label label1114;
		private System.Windows.Forms.Button eBtn_Time_Set;
		private System.Windows.Forms.ComboBox eCb_Time_M;
		private System.Windows.Forms.Label label1211;
		private System.Windows.Forms.Label label1212;
		private System.Windows.Forms.Label label1213;
		private System.Windows.Forms.Button eBtn_Time_MakeBtn;
		private System.Windows.Forms.ComboBox eCb_Time_S;
		private System.Windows.Forms.Label label1214;
		private System.Windows.Forms.ComboBox eCb_Time_H;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.MenuItem eMenu_Help;
		private System.Windows.Forms.MenuItem eMenu_Help_Version;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Windows sends this message when the user logs off or shuts down. WndProc then sets
		/// eToQuit, so the Closing that follows quits instead of hiding the window.
		/// </summary>
		private const int WM_QUERYENDSESSION = 0x0011;
		/// <summary>
		/// Count of fixed items in contextMenu2: Quit, separator, Stop, separator, Open, separator
		/// and Options, at indices 0 to 6. Items generated from preset buttons start at this index.
		/// </summary>
		private const int CM2_ADD_INDEX = 7;
		/// <summary>
		/// These three delegates are passed to Invoke from the timer thread so the methods they
		/// wrap run on the UI thread.
		/// </summary>
		private delegate void SetAllCtrlsEnabledDelegate(bool b);
		private delegate void SetNotifyIconOpeTimerDelegate();
		private delegate void SetControlsOffTimerDelegate();
		/// <summary>
		/// Marks the button that started the running timer. AddCm2ItemsByBtns compares against this
		/// color to tick the matching tray item.
		/// </summary>
		private static System.Drawing.Color BTN_PUSHED_BACKCOLOR = Color.YellowGreen;
		private SetAllCtrlsEnabledDelegate    eSetAllCtrlsEnabled;
		private SetNotifyIconOpeTimerDelegate eSetNotifyIconOpeTimer;
		private SetControlsOffTimerDelegate   eSetControlsOffTimer;

		/// <summary>
		/// In-memory preset file with root btns and the child elements span and time. Each child
		/// btn element holds text and val and is referenced from a button's BtnInfo.BtnTag.
		/// </summary>
		private XmlDocument eXmlDoc;
		private System.Drawing.Icon eIcn_TimerOff;
		private System.Drawing.Icon eIcn_TimerOn;
		private System.Drawing.Icon eIcn_TimerOpe;
		/// <summary>
		/// Set by every create, remove or reorder; QuitApplicationOpe writes the XML file only when
		/// it is true.
		/// </summary>
		private bool eBtnsWereModified = false;
		/// <summary>
		/// Written on the UI thread by SetInterval before the timer thread starts, then read by
		/// TimerOpe for its sleep.
		/// </summary>
		private System.TimeSpan eInterval;
		private System.Threading.Thread eTimerThread;
		/// <summary>
		/// Non-null only while the options dialog is open, so a left click on the tray icon can
		/// close it.
		/// </summary>
		private PTSetPopupForm eSetPopupForm;
		/// <summary>
		/// Created by TimerOpe through Invoke and cleared to null when the alert ends; the tray
		/// click handler checks it for null.
		/// </summary>
		private PTPopupForm    ePopupForm;
		/// <summary>
		/// True means the next Closing runs the quit steps; false means Closing only hides the form
		/// to the tray.
		/// </summary>
		private bool eToQuit = false;
		

		//フォームコンストラクタ
		public PTMainForm(string[] args)
		{
			InitializeComponent();
			this.eSetAllCtrlsEnabled = new SetAllCtrlsEnabledDelegate(this.SetAllCtrlsEnabled);
			this.eSetNotifyIconOpeTimer = new SetNotifyIconOpeTimerDelegate(this.SetNotifyIconOpeTimer);
			this.eSetControlsOffTimer   = new SetControlsOffTimerDelegate(this.SetControlsOffTimer);

			// label11's Tag holds the idle status text, which is reused whenever the timer returns
			// to the idle state.
			this.label11.Text = (string)this.label11.Tag;
			// Must come before MakeBtns and PTInitToCtrls, because LineupBtns, which both reach,
			// reads the width baselines that GetSize stores in Tag.
			this.GetSize();
			this.SetIcons();
			this.SetCtrlsInit();
			this.MakeBtns();
			// Both radio buttons come out of InitializeComponent checked. This call therefore
			// raises CheckedChanged only for the one being cleared, which hides that panel and
			// shrinks the form by its height.
			this.PTInitToCtrls();
			// Runs last, so a timer started from the command line finds the controls and buttons
			// already set up.
			this.StartTimer(args);
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ePnl_Span = new System.Windows.Forms.Panel();
			this.eCb_Span_M = new System.Windows.Forms.ComboBox();
			this.label1111 = new System.Windows.Forms.Label();
			this.label1112 = new System.Windows.Forms.Label();
			this.label1113 = new System.Windows.Forms.Label();
			this.eBtn_Span_Set = new System.Windows.Forms.Button();
			this.eBtn_Span_MakeBtn = new System.Windows.Forms.Button();
			this.eCb_Span_S = new System.Windows.Forms.ComboBox();
			this.ePnl_Span_Btns = new System.Windows.Forms.Panel();
			this.label1114 = new System.Windows.Forms.Label();
			this.eCb_Span_H = new System.Windows.Forms.ComboBox();
			this.eRb_Span = new System.Windows.Forms.RadioButton();
			this.eBtn_Time_Set = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.eMenu_File = new System.Windows.Forms.MenuItem();
			this.eMenu_File_Quit = new System.Windows.Forms.MenuItem();
			this.eMenu_Ope = new System.Windows.Forms.MenuItem();
			this.eMenu_Ope_Stop = new System.Windows.Forms.MenuItem();
			this.eMenu_Tool = new System.Windows.Forms.MenuItem();
			this.eMenu_Tool_Opt = new System.Windows.Forms.MenuItem();
			this.eMenu_Help = new System.Windows.Forms.MenuItem();
			this.eMenu_Help_Version = new System.Windows.Forms.MenuItem();
			this.eBtn_Stop = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.eCmi_RemoveBtn = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenu2 = new System.Windows.Forms.ContextMenu();
			this.eCmi_Quit = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.eCmi_Stop = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.eCmi_Open = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.eCmi_Opt = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel11 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.ePnl_Time = new System.Windows.Forms.Panel();
			this.eCb_Time_M = new System.Windows.Forms.ComboBox();
			this.label1211 = new System.Windows.Forms.Label();
			this.label1212 = new System.Windows.Forms.Label();
			this.label1213 = new System.Windows.Forms.Label();
			this.eBtn_Time_MakeBtn = new System.Windows.Forms.Button();
			this.eCb_Time_S = new System.Windows.Forms.ComboBox();
			this.ePnl_Time_Btns = new System.Windows.Forms.Panel();
			this.label1214 = new System.Windows.Forms.Label();
			this.eCb_Time_H = new System.Windows.Forms.ComboBox();
			this.eRb_Time = new System.Windows.Forms.RadioButton();
			this.eTmr_NotifyIcon = new System.Windows.Forms.Timer(this.components);
			this.groupBox1.SuspendLayout();
			this.ePnl_Span.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel11.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.ePnl_Time.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.ePnl_Span);
			this.groupBox1.Controls.Add(this.eRb_Span);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(336, 92);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// ePnl_Span
			// 
			this.ePnl_Span.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ePnl_Span.Controls.Add(this.eCb_Span_M);
			this.ePnl_Span.Controls.Add(this.label1111);
			this.ePnl_Span.Controls.Add(this.label1112);
			this.ePnl_Span.Controls.Add(this.label1113);
			this.ePnl_Span.Controls.Add(this.eBtn_Span_Set);
			this.ePnl_Span.Controls.Add(this.eBtn_Span_MakeBtn);
			this.ePnl_Span.Controls.Add(this.eCb_Span_S);
			this.ePnl_Span.Controls.Add(this.ePnl_Span_Btns);
			this.ePnl_Span.Controls.Add(this.label1114);
			this.ePnl_Span.Controls.Add(this.eCb_Span_H);
			this.ePnl_Span.Location = new System.Drawing.Point(10, 22);
			this.ePnl_Span.Name = "ePnl_Span";
			this.ePnl_Span.Size = new System.Drawing.Size(315, 58);
			this.ePnl_Span.TabIndex = 1;
			// 
			// eCb_Span_M
			// 
			this.eCb_Span_M.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.eCb_Span_M.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.eCb_Span_M.Items.AddRange(new object[] {
															"00",
															"01",
															"02",
															"03",
															"04",
															"05",
															"06",
															"07",
															"08",
															"09",
															"10",
															"11",
															"12",
															"13",
															"14",
															"15",
															"16",
															"17",
															"18",
															"19",
															"20",
															"21",
															"22",
															"23",
															"24",
															"25",
															"26",
															"27",
															"28",
															"29",
															"30",
															"31",
															"32",
															"33",
															"34",
															"35",
															"36",
															"37",
															"38",
															"39",
															"40",
															"41",
															"42",
															"43",
															"44",
															"45",
															"46",
															"47",
															"48",
															"49",
															"50",
															"51",
															"52",
															"53",
															"54",
															"55",
															"56",
															"57",
															"58",
															"59"});
			this.eCb_Span_M.Location = new System.Drawing.Point(69, 32);
			this.eCb_Span_M.MaxDropDownItems = 10;
			this.eCb_Span_M.Name = "eCb_Span_M";
			this.eCb_Span_M.Size = new System.Drawing.Size(40, 24);
			this.eCb_Span_M.TabIndex = 3;
			// 
			// label1111
			// 
			this.label1111.Location = new System.Drawing.Point(40, 32);
			this.label1111.Name = "label1111";
			this.label1111.Size = new System.Drawing.Size(32, 24);
			this.label1111.TabIndex = 2;
			this.label1111.Text = "時間";
			this.label1111.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1112
			// 
			this.label1112.Location = new System.Drawing.Point(109, 32);
			this.label1112.Name = "label1112";
			this.label1112.Size = new System.Drawing.Size(16, 24);
			this.label1112.TabIndex = 4;
			this.label1112.Text = "分";
			this.label1112.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1113
			// 
			this.label1113.Location = new System.Drawing.Point(165, 32);
			this.label1113.Name = "label1113";
			this.label1113.Size = new System.Drawing.Size(16, 24);
			this.label1113.TabIndex = 6;
			this.label1113.Text = "秒";
			this.label1113.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// eBtn_Span_Set
			// 
			this.eBtn_Span_Set.Location = new System.Drawing.Point(183, 32);
			this.eBtn_Span_Set.Name = "eBtn_Span_Set";
			this.eBtn_Span_Set.Size = new System.Drawing.Size(33, 24);
			this.eBtn_Span_Set.TabIndex = 7;
			this.eBtn_Span_Set.Text = "後";
			this.eBtn_Span_Set.Click += new System.EventHandler(this.eBtn_Span_Set_Click);
			// 
			// eBtn_Span_MakeBtn
			// 
			this.eBtn_Span_MakeBtn.Location = new System.Drawing.Point(248, 32);
			this.eBtn_Span_MakeBtn.Name = "eBtn_Span_MakeBtn";
			this.eBtn_Span_MakeBtn.Size = new System.Drawing.Size(67, 24);
			this.eBtn_Span_MakeBtn.TabIndex = 9;
			this.eBtn_Span_MakeBtn.Text = "ボタン作成";
			this.eBtn_Span_MakeBtn.Click += new System.EventHandler(this.eBtn_Span_MakeBtn_Click);
			// 
			// eCb_Span_S
			// 
			this.eCb_Span_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.eCb_Span_S.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.eCb_Span_S.Items.AddRange(new object[] {
															"00",
															"01",
															"02",
															"03",
															"04",
															"05",
															"06",
															"07",
															"08",
															"09",
															"10",
															"11",
															"12",
															"13",
															"14",
															"15",
															"16",
															"17",
															"18",
															"19",
															"20",
															"21",
															"22",
															"23",
															"24",
															"25",
															"26",
															"27",
															"28",
															"29",
															"30",
															"31",
															"32",
															"33",
															"34",
															"35",
															"36",
															"37",
															"38",
															"39",
															"40",
															"41",
															"42",
															"43",
															"44",
															"45",
															"46",
															"47",
															"48",
															"49",
															"50",
															"51",
															"52",
															"53",
															"54",
															"55",
															"56",
															"57",
															"58",
															"59"});
			this.eCb_Span_S.Location = new System.Drawing.Point(125, 32);
			this.eCb_Span_S.MaxDropDownItems = 10;
			this.eCb_Span_S.Name = "eCb_Span_S";
			this.eCb_Span_S.Size = new System.Drawing.Size(40, 24);
			this.eCb_Span_S.TabIndex = 5;
			// 
			// ePnl_Span_Btns
			// 
			this.ePnl_Span_Btns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ePnl_Span_Btns.Location = new System.Drawing.Point(0, 0);
			this.ePnl_Span_Btns.Name = "ePnl_Span_Btns";
			this.ePnl_Span_Btns.Size = new System.Drawing.Size(315, 24);
			this.ePnl_Span_Btns.TabIndex = 0;
			// 
			// label1114
			// 
			this.label1114.Location = new System.Drawing.Point(224, 32);
			this.label1114.Name = "label1114";
			this.label1114.Size = new System.Drawing.Size(20, 24);
			this.label1114.TabIndex = 8;
			this.label1114.Text = "⇒";
			this.label1114.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// eCb_Span_H
			// 
			this.eCb_Span_H.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.eCb_Span_H.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.eCb_Span_H.Items.AddRange(new object[] {
															"00",
															"01",
															"02",
															"03",
															"04",
															"05",
															"06",
															"07",
															"08",
															"09",
															"10",
															"11",
															"12",
															"13",
															"14",
															"15",
															"16",
															"17",
															"18",
															"19",
															"20",
															"21",
															"22",
															"23"});
			this.eCb_Span_H.Location = new System.Drawing.Point(0, 32);
			this.eCb_Span_H.MaxDropDownItems = 10;
			this.eCb_Span_H.Name = "eCb_Span_H";
			this.eCb_Span_H.Size = new System.Drawing.Size(40, 24);
			this.eCb_Span_H.TabIndex = 1;
			// 
			// eRb_Span
			// 
			this.eRb_Span.Checked = true;
			this.eRb_Span.Location = new System.Drawing.Point(8, -5);
			this.eRb_Span.Name = "eRb_Span";
			this.eRb_Span.Size = new System.Drawing.Size(72, 24);
			this.eRb_Span.TabIndex = 0;
			this.eRb_Span.TabStop = true;
			this.eRb_Span.Text = "時間指定";
			this.eRb_Span.CheckedChanged += new System.EventHandler(this.eRb_Span_CheckedChanged);
			// 
			// eBtn_Time_Set
			// 
			this.eBtn_Time_Set.Location = new System.Drawing.Point(183, 32);
			this.eBtn_Time_Set.Name = "eBtn_Time_Set";
			this.eBtn_Time_Set.Size = new System.Drawing.Size(33, 24);
			this.eBtn_Time_Set.TabIndex = 7;
			this.eBtn_Time_Set.Text = "時";
			this.eBtn_Time_Set.Click += new System.EventHandler(this.eBtn_Time_Set_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.eMenu_File,
																					  this.eMenu_Ope,
																					  this.eMenu_Tool,
																					  this.eMenu_Help});
			// 
			// eMenu_File
			// 
			this.eMenu_File.Index = 0;
			this.eMenu_File.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.eMenu_File_Quit});
			this.eMenu_File.Text = "ファイル(&F)";
			// 
			// eMenu_File_Quit
			// 
			this.eMenu_File_Quit.Index = 0;
			this.eMenu_File_Quit.Text = "終了(&X)";
			this.eMenu_File_Quit.Click += new System.EventHandler(this.eMenu_File_Quit_Click);
			// 
			// eMenu_Ope
			// 
			this.eMenu_Ope.Index = 1;
			this.eMenu_Ope.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.eMenu_Ope_Stop});
			this.eMenu_Ope.Text = "操作(&O)";
			this.eMenu_Ope.Popup += new System.EventHandler(this.eMenu_Ope_Popup);
			// 
			// eMenu_Ope_Stop
			// 
			this.eMenu_Ope_Stop.Index = 0;
			this.eMenu_Ope_Stop.Text = "中止(&S)";
			this.eMenu_Ope_Stop.Click += new System.EventHandler(this.eMenu_Ope_Stop_Click);
			// 
			// eMenu_Tool
			// 
			this.eMenu_Tool.Index = 2;
			this.eMenu_Tool.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.eMenu_Tool_Opt});
			this.eMenu_Tool.Text = "ツール(&T)";
			this.eMenu_Tool.Popup += new System.EventHandler(this.eMenu_Tool_Popup);
			// 
			// eMenu_Tool_Opt
			// 
			this.eMenu_Tool_Opt.Index = 0;
			this.eMenu_Tool_Opt.Text = "オプション(&P)...";
			this.eMenu_Tool_Opt.Click += new System.EventHandler(this.eMenu_Tool_Opt_Click);
			// 
			// eMenu_Help
			// 
			this.eMenu_Help.Index = 3;
			this.eMenu_Help.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.eMenu_Help_Version});
			this.eMenu_Help.Text = "ヘルプ(&H)";
			// 
			// eMenu_Help_Version
			// 
			this.eMenu_Help_Version.Index = 0;
			this.eMenu_Help_Version.Text = "バージョン情報(&A)...";
			this.eMenu_Help_Version.Click += new System.EventHandler(this.eMenu_Help_Version_Click);
			// 
			// eBtn_Stop
			// 
			this.eBtn_Stop.Enabled = false;
			this.eBtn_Stop.Location = new System.Drawing.Point(0, 0);
			this.eBtn_Stop.Name = "eBtn_Stop";
			this.eBtn_Stop.Size = new System.Drawing.Size(40, 24);
			this.eBtn_Stop.TabIndex = 0;
			this.eBtn_Stop.Text = "中止";
			this.eBtn_Stop.Click += new System.EventHandler(this.eBtn_Stop_Click);
			// 
			// label11
			// 
			this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label11.Location = new System.Drawing.Point(48, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(288, 24);
			this.label11.TabIndex = 1;
			this.label11.Tag = "タイマー停止中";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.eCmi_RemoveBtn});
			// 
			// eCmi_RemoveBtn
			// 
			this.eCmi_RemoveBtn.Index = 0;
			this.eCmi_RemoveBtn.Text = "ボタン削除(&D)";
			this.eCmi_RemoveBtn.Click += new System.EventHandler(this.eCmi_RemoveBtn_Click);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenu = this.contextMenu2;
			this.notifyIcon1.Text = "";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDown);
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// contextMenu2
			// 
			this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.eCmi_Quit,
																						 this.menuItem5,
																						 this.eCmi_Stop,
																						 this.menuItem2,
																						 this.eCmi_Open,
																						 this.menuItem1,
																						 this.eCmi_Opt});
			this.contextMenu2.Popup += new System.EventHandler(this.contextMenu2_Popup);
			// 
			// eCmi_Quit
			// 
			this.eCmi_Quit.Index = 0;
			this.eCmi_Quit.Text = "終了(&X)";
			this.eCmi_Quit.Click += new System.EventHandler(this.eMenu_File_Quit_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "-";
			// 
			// eCmi_Stop
			// 
			this.eCmi_Stop.Index = 2;
			this.eCmi_Stop.Text = "中止(&S)";
			this.eCmi_Stop.Click += new System.EventHandler(this.eMenu_Ope_Stop_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 3;
			this.menuItem2.Text = "-";
			// 
			// eCmi_Open
			// 
			this.eCmi_Open.Index = 4;
			this.eCmi_Open.Text = "開く(&O)";
			this.eCmi_Open.Click += new System.EventHandler(this.eCmi_Open_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 5;
			this.menuItem1.Text = "-";
			// 
			// eCmi_Opt
			// 
			this.eCmi_Opt.Index = 6;
			this.eCmi_Opt.Text = "オプション(&P)...";
			this.eCmi_Opt.Click += new System.EventHandler(this.eMenu_Tool_Opt_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel11);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(352, 251);
			this.panel1.TabIndex = 0;
			// 
			// panel11
			// 
			this.panel11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel11.Controls.Add(this.label11);
			this.panel11.Controls.Add(this.eBtn_Stop);
			this.panel11.Location = new System.Drawing.Point(8, 213);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(337, 24);
			this.panel11.TabIndex = 2;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.ePnl_Time);
			this.groupBox2.Controls.Add(this.eRb_Time);
			this.groupBox2.Location = new System.Drawing.Point(8, 108);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(336, 92);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			// 
			// ePnl_Time
			// 
			this.ePnl_Time.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ePnl_Time.Controls.Add(this.eCb_Time_M);
			this.ePnl_Time.Controls.Add(this.label1211);
			this.ePnl_Time.Controls.Add(this.label1212);
			this.ePnl_Time.Controls.Add(this.label1213);
			this.ePnl_Time.Controls.Add(this.eBtn_Time_MakeBtn);
			this.ePnl_Time.Controls.Add(this.eCb_Time_S);
			this.ePnl_Time.Controls.Add(this.ePnl_Time_Btns);
			this.ePnl_Time.Controls.Add(this.label1214);
			this.ePnl_Time.Controls.Add(this.eCb_Time_H);
			this.ePnl_Time.Controls.Add(this.eBtn_Time_Set);
			this.ePnl_Time.Location = new System.Drawing.Point(10, 22);
			this.ePnl_Time.Name = "ePnl_Time";
			this.ePnl_Time.Size = new System.Drawing.Size(315, 58);
			this.ePnl_Time.TabIndex = 1;
			// 
			// eCb_Time_M
			// 
			this.eCb_Time_M.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.eCb_Time_M.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.eCb_Time_M.Items.AddRange(new object[] {
															"00",
															"01",
															"02",
															"03",
															"04",
															"05",
															"06",
															"07",
															"08",
															"09",
															"10",
															"11",
															"12",
															"13",
															"14",
															"15",
															"16",
															"17",
															"18",
															"19",
															"20",
															"21",
															"22",
															"23",
															"24",
															"25",
															"26",
															"27",
															"28",
															"29",
															"30",
															"31",
															"32",
															"33",
															"34",
															"35",
															"36",
															"37",
															"38",
															"39",
															"40",
															"41",
															"42",
															"43",
															"44",
															"45",
															"46",
															"47",
															"48",
															"49",
															"50",
															"51",
															"52",
															"53",
															"54",
															"55",
															"56",
															"57",
															"58",
															"59"});
			this.eCb_Time_M.Location = new System.Drawing.Point(69, 32);
			this.eCb_Time_M.MaxDropDownItems = 10;
			this.eCb_Time_M.Name = "eCb_Time_M";
			this.eCb_Time_M.Size = new System.Drawing.Size(40, 24);
			this.eCb_Time_M.TabIndex = 3;
			// 
			// label1211
			// 
			this.label1211.Location = new System.Drawing.Point(40, 32);
			this.label1211.Name = "label1211";
			this.label1211.Size = new System.Drawing.Size(32, 24);
			this.label1211.TabIndex = 2;
			this.label1211.Text = "時";
			this.label1211.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1212
			// 
			this.label1212.Location = new System.Drawing.Point(109, 32);
			this.label1212.Name = "label1212";
			this.label1212.Size = new System.Drawing.Size(16, 24);
			this.label1212.TabIndex = 4;
			this.label1212.Text = "分";
			this.label1212.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1213
			// 
			this.label1213.Location = new System.Drawing.Point(165, 32);
			this.label1213.Name = "label1213";
			this.label1213.Size = new System.Drawing.Size(16, 24);
			this.label1213.TabIndex = 6;
			this.label1213.Text = "秒";
			this.label1213.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// eBtn_Time_MakeBtn
			// 
			this.eBtn_Time_MakeBtn.Location = new System.Drawing.Point(248, 32);
			this.eBtn_Time_MakeBtn.Name = "eBtn_Time_MakeBtn";
			this.eBtn_Time_MakeBtn.Size = new System.Drawing.Size(67, 24);
			this.eBtn_Time_MakeBtn.TabIndex = 9;
			this.eBtn_Time_MakeBtn.Text = "ボタン作成";
			this.eBtn_Time_MakeBtn.Click += new System.EventHandler(this.eBtn_Time_MakeBtn_Click);
			// 
			// eCb_Time_S
			// 
			this.eCb_Time_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.eCb_Time_S.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.eCb_Time_S.Items.AddRange(new object[] {
															"00",
															"01",
															"02",
															"03",
															"04",
															"05",
															"06",
															"07",
															"08",
															"09",
															"10",
															"11",
															"12",
															"13",
															"14",
															"15",
															"16",
															"17",
															"18",
															"19",
															"20",
															"21",
															"22",
															"23",
															"24",
															"25",
															"26",
															"27",
															"28",
															"29",
															"30",
															"31",
															"32",
															"33",
															"34",
															"35",
															"36",
															"37",
															"38",
															"39",
															"40",
															"41",
															"42",
															"43",
															"44",
															"45",
															"46",
															"47",
															"48",
															"49",
															"50",
															"51",
															"52",
															"53",
															"54",
															"55",
															"56",
															"57",
															"58",
															"59"});
			this.eCb_Time_S.Location = new System.Drawing.Point(125, 32);
			this.eCb_Time_S.MaxDropDownItems = 10;
			this.eCb_Time_S.Name = "eCb_Time_S";
			this.eCb_Time_S.Size = new System.Drawing.Size(40, 24);
			this.eCb_Time_S.TabIndex = 5;
			// 
			// ePnl_Time_Btns
			// 
			this.ePnl_Time_Btns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ePnl_Time_Btns.Location = new System.Drawing.Point(0, 0);
			this.ePnl_Time_Btns.Name = "ePnl_Time_Btns";
			this.ePnl_Time_Btns.Size = new System.Drawing.Size(315, 24);
			this.ePnl_Time_Btns.TabIndex = 0;
			// 
			// label1214
			// 
			this.label1214.Location = new System.Drawing.Point(224, 32);
			this.label1214.Name = "label1214";
			this.label1214.Size = new System.Drawing.Size(20, 24);
			this.label1214.TabIndex = 8;
			this.label1214.Text = "⇒";
			this.label1214.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// eCb_Time_H
			// 
			this.eCb_Time_H.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.eCb_Time_H.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.eCb_Time_H.Items.AddRange(new object[] {
															"00",
															"01",
															"02",
															"03",
															"04",
															"05",
															"06",
															"07",
															"08",
															"09",
															"10",
															"11",
															"12",
															"13",
															"14",
															"15",
															"16",
															"17",
															"18",
															"19",
															"20",
															"21",
															"22",
															"23"});
			this.eCb_Time_H.Location = new System.Drawing.Point(0, 32);
			this.eCb_Time_H.MaxDropDownItems = 10;
			this.eCb_Time_H.Name = "eCb_Time_H";
			this.eCb_Time_H.Size = new System.Drawing.Size(40, 24);
			this.eCb_Time_H.TabIndex = 1;
			// 
			// eRb_Time
			// 
			this.eRb_Time.Checked = true;
			this.eRb_Time.Location = new System.Drawing.Point(8, -5);
			this.eRb_Time.Name = "eRb_Time";
			this.eRb_Time.Size = new System.Drawing.Size(72, 24);
			this.eRb_Time.TabIndex = 0;
			this.eRb_Time.TabStop = true;
			this.eRb_Time.Text = "時刻指定";
			this.eRb_Time.CheckedChanged += new System.EventHandler(this.eRb_Time_CheckedChanged);
			// 
			// eTmr_NotifyIcon
			// 
			this.eTmr_NotifyIcon.Interval = 500;
			this.eTmr_NotifyIcon.Tick += new System.EventHandler(this.eTmr_NotifyIcon_Tick);
			// 
			// PTMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(352, 251);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "PTMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CasAlarm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PTMainForm_Closing);
			this.groupBox1.ResumeLayout(false);
			this.ePnl_Span.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel11.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ePnl_Time.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion



		// フォーム処理：WndProc
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// At logoff or shutdown, marks the following Closing as a real quit.
			if( m.Msg == WM_QUERYENDSESSION)
				eToQuit = true;
			base.WndProc (ref m);
		}

		//システムメニュー：ファイル＞終了
		private void eMenu_File_Quit_Click(object sender, System.EventArgs e)
		{
			// Shared by the main menu and the tray menu. Setting the flag makes PTMainForm_Closing
			// run the quit steps instead of hiding the form.
			this.eToQuit = true;
			this.Close();
		}

		//システムメニュー：操作
		private void eMenu_Ope_Popup(object sender, System.EventArgs e)
		{
			// Stop is offered only while a timer runs, which is exactly when eBtn_Stop is enabled.
			this.eMenu_Ope_Stop.Enabled = this.eBtn_Stop.Enabled;
		}

		//システムメニュー：操作＞中止
		private void eMenu_Ope_Stop_Click(object sender, System.EventArgs e)
		{
			this.TimerStopOpe();
		}

		//システムメニュー：ツール
		private void eMenu_Tool_Popup(object sender, System.EventArgs e)
		{
			// Options are available only while no timer runs.
			this.eMenu_Tool_Opt.Enabled = !this.eBtn_Stop.Enabled;
		}

		//システムメニュー：ツール＞オプション
		private void eMenu_Tool_Opt_Click(object sender, System.EventArgs e)
		{
			this.SetPopupOpe();
		}

		//システムメニュー：ヘルプ＞バージョン情報
		private void eMenu_Help_Version_Click(object sender, System.EventArgs e)
		{
			this.DispVersionInfoBox();
		}

		//バージョン情報ボックスのRichTextBoxのLinkClickedイベントハンドラ
		private void Rtb_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
			// Hands the clicked link text to the shell, which opens it with the default handler.
			System.Diagnostics.Process.Start(e.LinkText);
		}

		//RadioButton：時間指定：変更後
		private void eRb_Span_CheckedChanged(object sender, System.EventArgs e)
		{
			int h = this.ePnl_Span.Height;
			if(this.eRb_Span.Checked){
				this.eRb_Time.Checked = false;
				this.Height           += h;
				this.panel11.Top      += h;
				this.groupBox2.Top    += h;
				this.groupBox1.Height += h;
				// Lays out this mode's buttons before the panel is shown; this also resets the
				// form width to fit them.
				this.LineupBtns(PTConst.ALARM_SPECTYPE_SPAN);
				this.ePnl_Span.Visible = true;
			}else{
				this.ePnl_Span.Visible = false;
				this.groupBox1.Height -= h;
				this.groupBox2.Top    -= h;
				this.panel11.Top      -= h;
				this.Height           -= h;
			}
		}

		//RadioButton：時刻指定：変更後
		private void eRb_Time_CheckedChanged(object sender, System.EventArgs e)
		{
			int h = this.ePnl_Time.Height;
			if(this.eRb_Time.Checked){
				this.eRb_Span.Checked = false;
				this.Height           += h;
				this.panel11.Top      += h;
				this.groupBox2.Height += h;
				this.LineupBtns(PTConst.ALARM_SPECTYPE_TIME);
				this.ePnl_Time.Visible = true;
			}else{
				this.ePnl_Time.Visible = false;
				this.groupBox2.Height -= h;
				this.panel11.Top      -= h;
				this.Height           -= h;
			}
		}

		//タイマー起動ボタン
		private void TimerStartBtn_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Stores the press point in the button's BtnInfo so MouseMove can tell a drag from a
			// plain click.
			if(e.Button == MouseButtons.Left){
				BtnInfo info = (BtnInfo) ((Button)sender).Tag;
				info.Mpt = new Point(e.X, e.Y);
			}
		}

		//タイマー起動ボタン
		private void TimerStartBtn_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left){
				Button btn  = (Button) sender;
				Point mpt0  = ((BtnInfo) btn.Tag).Mpt;
				Point mpt1  = new Point(e.X, e.Y);
				// Any move of even one pixel with the left button held starts a drag that carries
				// the Button itself. DoDragDrop does not return until the drop ends.
				if(mpt1 != mpt0)
					btn.DoDragDrop(sender, DragDropEffects.Move);
			}
		}

		//タイマー起動ボタン
		private void TimerStartBtn_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// A move is offered only while the left mouse button is held and the data is a Button.
			// The button is read from Control.MouseButtons, because Mono leaves KeyState at 0.
			bool b0 = (Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left;
			bool b1 = e.Data.GetDataPresent(typeof(System.Windows.Forms.Button));
			e.Effect = b0 && b1 ? DragDropEffects.Move : DragDropEffects.None;
		}

		//タイマー起動ボタン
		private void TimerStartBtn_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Source and target may be the same button when the drag ends where it began;
			// DropButtonOpe turns that case into a click.
			Button srcBtn = (Button) e.Data.GetData(typeof(System.Windows.Forms.Button));
			Button dstBtn = (Button) sender;
			this.DropButtonOpe(srcBtn, dstBtn);
		}

		//タイマー起動ボタン
		private void TimerStartBtn_Click(object sender, System.EventArgs e)
		{
			// A preset click starts the timer with the value stored in that button's BtnInfo.
			this.StartTimer((Button)sender);
		}

		//時間指定RadioBurron「後」ボタンクリック
		private void eBtn_Span_Set_Click(object sender, System.EventArgs e)
		{
			// Joins the two-digit list texts into a value such as "00:05:30" and stores it in the
			// fixed button's BtnInfo. StartTimer can then read it the same way as a preset's
			// value.
			string[] vals = new string[] {this.eCb_Span_H.Text, this.eCb_Span_M.Text, this.eCb_Span_S.Text};
			string val = string.Join(":", vals);
			((BtnInfo)this.eBtn_Span_Set.Tag).Val = val;
			this.StartTimer(this.eBtn_Span_Set);
		}

		//時刻指定RadioBurron「時」ボタンクリック
		private void eBtn_Time_Set_Click(object sender, System.EventArgs e)
		{
			// Same as the duration case, but the value is a clock time such as "07:00:00".
			string[] vals = new string[] {this.eCb_Time_H.Text, this.eCb_Time_M.Text, this.eCb_Time_S.Text};
			string val = string.Join(":", vals);
			((BtnInfo)this.eBtn_Time_Set.Tag).Val = val;
			this.StartTimer(this.eBtn_Time_Set);
		}

		//時間指定「ボタン作成」ボタンクリック
		private void eBtn_Span_MakeBtn_Click(object sender, System.EventArgs e)
		{
			this.MakeSpanBtn();
		}

		//時刻指定「ボタン作成」ボタンクリック
		private void eBtn_Time_MakeBtn_Click(object sender, System.EventArgs e)
		{
			this.MakeTimeBtn();
		}

		//「中止」ボタンクリック
		private void eBtn_Stop_Click(object sender, System.EventArgs e)
		{
			this.TimerStopOpe();
		}

		//ContextMenu：「削除」メニュー
		private void eCmi_RemoveBtn_Click(object sender, System.EventArgs e)
		{
			// contextMenu1 is shared by all preset buttons, so SourceControl is how the handler
			// finds which button was right-clicked.
			ContextMenu cmu = (ContextMenu) ((MenuItem)sender).Parent;
			Button btn      = (Button) cmu.SourceControl;
			this.RemoveBtn(btn);
		}

		//ContextMenu：ポップアップ前
		private void contextMenu2_Popup(object sender, System.EventArgs e)
		{
			// Open is enabled only while the window is hidden. Stop and Options swap their enabled
			// state with the running flag.
			bool onTimer = this.eBtn_Stop.Enabled;
			this.eCmi_Open.Enabled = !this.Visible;
			this.eCmi_Stop.Enabled = onTimer;
			this.eCmi_Opt.Enabled  = !onTimer;
			// The preset items are rebuilt on every popup, so they always match the current
			// buttons and state.
			this.AddCm2ItemsByBtns(onTimer);
		}

		//ContextMenu：ポップアップ前：追加項目のイベントハンドラ
		private void cm2i_Click(object sender, System.EventArgs e)
		{
			MenuItem cmi = (MenuItem) sender;
			// The button is found again by matching text, because the menu item holds no reference
			// to it.
			this.PushBtnOfCmItem(cmi);
		}

		//ContextMenu（トレイアイコン）＞開く
		private void eCmi_Open_Click(object sender, System.EventArgs e)
		{
			// Shows the window again after Closing has hidden it.
			this.Visible = true;
		}

		//トレイアイコンをダブルクリック
		private void notifyIcon1_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking the tray icon behaves like the Open item.
			this.eCmi_Open_Click(null, null);
		}

		//トレイアイコンをクリック
		private void notifyIcon1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A left click on the tray icon closes whichever popup form is open; the null checks
			// cover the case where none is.
			if(e.Button == MouseButtons.Left){
				if(this.ePopupForm    != null) this.ePopupForm.ClosePopup();
				if(this.eSetPopupForm != null) this.eSetPopupForm.ClosePopup();
			}
		}

		//トレイアイコン点滅
		private void eTmr_NotifyIcon_Tick(object sender, System.EventArgs e)
		{
			// On each 500 ms tick the icon swaps between the On and Ope images, so the tray icon
			// blinks while the alert shows.
			this.notifyIcon1.Icon = this.notifyIcon1.Icon == this.eIcn_TimerOn ? this.eIcn_TimerOpe : this.eIcn_TimerOn;
		}

		//メインフォームClosing
		private void PTMainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The flag is reset first, so after a cancelled quit the next close only hides the
			// window.
			if(this.eToQuit){
				this.eToQuit  = false;
				// QuitApplicationOpe returns false when the user declines to stop a running timer,
				// so the close is cancelled. The message loop is ended with ExitThread, because
				// Application.Exit would raise this Closing again, now hiding the form instead.
				e.Cancel = !this.QuitApplicationOpe();
				if(!e.Cancel)
					Application.ExitThread();
			}else{
				// A plain close, such as the title-bar button, hides the form to the tray and
				// keeps the application running.
				e.Cancel      = true;
				this.Visible  = false;
			}
		}

		//引数の値をコントロールに設定して起動
		//概要: 追加のアプリからショートカットを起動するときの引数 str "S-H:m:s" とか "T-H:m:s"
		private void StartTimer(string[] args)
		{
			// Only args[0] is used. Its first character, upper-cased, picks the mode, and the rest
			// is split on colons. For example, "s1:5:0" becomes mode S with "01", "05" and "00".
			// Fewer than three parts, or any other first character, starts nothing.
			if(args.Length <= 0) return;
			char flag = args[0].ToUpper().ToCharArray()[0];
			switch(flag){
			case 'S':
			case 'T':
				string hms   = args[0].Substring(1).Trim();
				string[] hmss= hms.Split(':');
				if(hmss.Length < 3) return;
				// Pads one-digit parts to two digits so the text matches an item in the drop-down
				// lists.
				string h = hmss[0].Length < 2 ? "0" + hmss[0] : hmss[0];
				string m = hmss[1].Length < 2 ? "0" + hmss[1] : hmss[1];
				string s = hmss[2].Length < 2 ? "0" + hmss[2] : hmss[2];
				if(flag == 'S'){
					this.eRb_Span.Checked  = true;
					this.eCb_Span_H.Text = h;
					this.eCb_Span_M.Text = m;
					this.eCb_Span_S.Text = s;
					// Starts the timer through the same click handler the "後" button uses.
					this.eBtn_Span_Set_Click(null, null);
				}else if(flag == 'T'){
					this.eRb_Time.Checked = true;
					this.eCb_Time_H.Text = h;
					this.eCb_Time_M.Text = m;
					this.eCb_Time_S.Text = s;
					this.eBtn_Time_Set_Click(null, null);
				}
				return;
			}
		}

		//ボタン作成エリアの幅・高さ取得
		private void GetSize()
		{
			// Screen.GetBounds(this) creates the window handle on Windows, but not on Mono. Without a
			// handle, Close from the tray menu before the window is first shown only disposes the
			// form, skipping Closing and the quit steps.
			this.CreateHandle();
			// Screen size of the display that holds this form, stored in the static PTConst
			// fields.
			PTConst.SCREEN_W = Screen.GetBounds(this).Width;
			PTConst.SCREEN_H = Screen.GetBounds(this).Height;

			// Stores the designer widths of the form and both button panels as baselines.
			// LineupBtns widens the form from these when buttons overflow, and restores them when
			// the buttons fit.
			this.Tag = this.Width;
			this.ePnl_Span_Btns.Tag = this.ePnl_Span_Btns.Width;
			this.ePnl_Time_Btns.Tag = this.ePnl_Time_Btns.Width;
		}

		//アイコン生成
		private void SetIcons()
		{
			// Loads the fail bitmap and the three timer icons from the assembly's embedded
			// resources.
			ResourceManager res = new ResourceManager("Bradanex.PopupTimer.PopupTimer", typeof(PTMainForm).Assembly);
			PTUtil.FailBm = (System.Drawing.Bitmap) res.GetObject("PTBmFail");
			this.eIcn_TimerOff = (System.Drawing.Icon)res.GetObject("PTIconOff");
			this.eIcn_TimerOn  = (System.Drawing.Icon)res.GetObject("PTIconOn");
			this.eIcn_TimerOpe = (System.Drawing.Icon)res.GetObject("PTIconOpe");
			this.Icon = this.eIcn_TimerOff;
			this.notifyIcon1.Icon = this.eIcn_TimerOff;
			// The tray tooltip starts with the idle status text.
			this.notifyIcon1.Text = (string)this.label11.Tag;
		}

		//コントロールの初期設定
		private void SetCtrlsInit()
		{
			// Index 0 is "00" in every list, so both modes start at zero.
			this.eCb_Span_H.SelectedIndex = 0;
			this.eCb_Span_M.SelectedIndex = 0;
			this.eCb_Span_S.SelectedIndex = 0;
			this.eCb_Time_H.SelectedIndex = 0;
			this.eCb_Time_M.SelectedIndex = 0;
			this.eCb_Time_S.SelectedIndex = 0;

			// The fixed Set buttons get a BtnInfo with no XML element; their Val is filled in on
			// each click.
			this.eBtn_Span_Set.Tag = new BtnInfo(PTConst.ALARM_SPECTYPE_SPAN);
			this.eBtn_Time_Set.Tag = new BtnInfo(PTConst.ALARM_SPECTYPE_TIME);
		}

		//コントロールにPTINITの値を設定
		void PTInitToCtrls()
		{
			// If the stored type is neither constant, both radio buttons end up cleared and both
			// panels hidden.
			this.eRb_Span.Checked = PTInit.Alarm_SpecType == PTConst.ALARM_SPECTYPE_SPAN;
			this.eRb_Time.Checked = PTInit.Alarm_SpecType == PTConst.ALARM_SPECTYPE_TIME;
		}

		//ボタン作成
		private void MakeBtns()
		{
			this.eXmlDoc = new XmlDocument();
			// With no resolver, the load fetches no external DTDs or entities.
			this.eXmlDoc.XmlResolver = null;
			string path = PTInit.BtnInfo_Folder + '\\' + PTConst.BTNINFO_FILE_NAME;
			try{
				this.eXmlDoc.Load(path);
			}catch(Exception e){
				// If the file is missing or cannot be parsed, no preset buttons are built and
				// eXmlDoc starts empty, so buttons made now are saved to a new file at quit.
				Bradanex.Util.ComUtil.WriteLog("ボタン情報ファイル：" + path + "\r\n" + e.ToString(), 0);
				// An empty skeleton keeps the span and time elements present, so later appends and
				// removals have a parent.
				this.eXmlDoc.LoadXml("<btns><span /><time /></btns>");
				return;
			}

			XmlElement xmlBtns = this.eXmlDoc.DocumentElement;

			XmlElement xmlSpans = (XmlElement) xmlBtns["span"];
			this.MakeBtns(xmlSpans, PTConst.ALARM_SPECTYPE_SPAN);
			
			XmlElement xmlTimes = (XmlElement) xmlBtns["time"];
			this.MakeBtns(xmlTimes, PTConst.ALARM_SPECTYPE_TIME);
			
			// Lays out only the buttons of the saved mode. The other panel is laid out when its
			// radio button is checked.
			this.LineupBtns(PTInit.Alarm_SpecType);
		}

		//ボタン作成：xml情報に従ってボタン作成
		private void MakeBtns(XmlElement tag, int specType)
		{
			// Skips non-element nodes such as whitespace and comments. Each element must contain
			// text and val children.
			foreach(XmlNode node in tag){
				if(node.NodeType == XmlNodeType.Element){
					XmlElement xmlBtn = (XmlElement) node;

					string text = xmlBtn["text"].InnerText;			
					string val  = xmlBtn["val"].InnerText;

					this.MakeBtn(text, val, xmlBtn, specType);
				}
			}
		}

		//ボタン作成：時間指定
		private void MakeSpanBtn()
		{
			// Leaves out zero parts of the label. For example, 01:00:30 gives "1時間30秒後" with value
			// "01:00:30". If all three parts are zero, an error box is shown and no button is
			// made.
			string[] vals = new string[] {this.eCb_Span_H.Text, this.eCb_Span_M.Text, this.eCb_Span_S.Text};

			int h = Convert.ToInt32(vals[0]);
			int m = Convert.ToInt32(vals[1]);
			int s = Convert.ToInt32(vals[2]);
			string hs = h > 0 ? h.ToString() + "時間" : string.Empty;
			string ms = m > 0 ? m.ToString() + "分" : string.Empty;
			string ss = s > 0 ? s.ToString() + "秒" : string.Empty;
			string text = hs + ms + ss;

			if(text == string.Empty){
				MessageBox.Show("時間を指定してください。", "時間指定ボタン作成", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			text += "後";

			string val = string.Join(":", vals);
			// The new element is appended to span in the document, so it is saved, and it becomes
			// the last button.
			XmlElement xmlBtn = this.eXmlDoc.CreateElement("btn");
			XmlElement xmlText = this.eXmlDoc.CreateElement("text");
			XmlElement xmlVal  = this.eXmlDoc.CreateElement("val");

			xmlText.InnerText = text;
			xmlVal.InnerText  = val;

			xmlBtn.AppendChild(xmlText);
			xmlBtn.AppendChild(xmlVal);
			XmlElement xmlSpan = (XmlElement) this.eXmlDoc.DocumentElement["span"];
			xmlSpan.AppendChild(xmlBtn);

			this.MakeBtn(text, val, xmlBtn, PTConst.ALARM_SPECTYPE_SPAN);
			this.LineupBtns(PTConst.ALARM_SPECTYPE_SPAN);

			this.eBtnsWereModified = true;
		}

		//ボタン作成：時刻指定
		private void MakeTimeBtn()
		{
			// Unlike a duration, every part is shown and zero is accepted. For example, 07:00:00
			// gives "7時0分0秒", and 00:00:00 is a valid clock time.
			string[] vals = new string[] {this.eCb_Time_H.Text, this.eCb_Time_M.Text, this.eCb_Time_S.Text};

			int h = Convert.ToInt32(vals[0]);
			int m = Convert.ToInt32(vals[1]);
			int s = Convert.ToInt32(vals[2]);
			string hs = h.ToString() + "時";
			string ms = m.ToString() + "分";
			string ss = s.ToString() + "秒";
			string text = hs + ms + ss;

			string val = string.Join(":", vals);
			XmlElement xmlBtn = this.eXmlDoc.CreateElement("btn");
			XmlElement xmlText = this.eXmlDoc.CreateElement("text");
			XmlElement xmlVal  = this.eXmlDoc.CreateElement("val");

			xmlText.InnerText = text;
			xmlVal.InnerText  = val;

			xmlBtn.AppendChild(xmlText);
			xmlBtn.AppendChild(xmlVal);
			XmlElement xmlTime = (XmlElement) this.eXmlDoc.DocumentElement["time"];
			xmlTime.AppendChild(xmlBtn);

			this.MakeBtn(text, val, xmlBtn, PTConst.ALARM_SPECTYPE_TIME);
			this.LineupBtns(PTConst.ALARM_SPECTYPE_TIME);

			this.eBtnsWereModified = true;
		}

		//ボタン作成
		private void MakeBtn(string label, string val, XmlElement btnTag, int specType)
		{
			// The BtnInfo ties the new button to its XML element, so removing or reordering the
			// button can update the document.
			BtnInfo btnInfo   = new BtnInfo(specType);
			btnInfo.Val     = val;
			btnInfo.BtnTag   = btnTag;

			Button btn        = new Button();
			btn.Text          = label;
			btn.Tag           = btnInfo;

			btn.AllowDrop     = true;

			// Sizes the button to its measured text width plus 10 pixels of padding.
			Graphics grf      = btn.CreateGraphics();
			SizeF    size     = grf.MeasureString(label, btn.Font);
			grf.Dispose();
			btn.Width         = (int)size.Width + 10;
            btn.MouseDown    += TimerStartBtn_MouseDown;
            btn.MouseMove    += TimerStartBtn_MouseMove;
            btn.DragOver     += TimerStartBtn_DragOver;
            btn.DragDrop     += TimerStartBtn_DragDrop;
            btn.Click        += TimerStartBtn_Click;
			btn.ContextMenu   = this.contextMenu1;

			// Appends the button to the end of the panel's Controls. Callers must run LineupBtns
			// afterwards to position it.
			if(specType == PTConst.ALARM_SPECTYPE_SPAN)
				this.ePnl_Span_Btns.Controls.Add(btn);
			else if(specType == PTConst.ALARM_SPECTYPE_TIME)
				this.ePnl_Time_Btns.Controls.Add(btn);
		}

		//ボタン作成：CMに項目を追加：
		private void AddCm2ItemsByBtns(bool onTimer)
		{
			MenuItem.MenuItemCollection cmItems = this.contextMenu2.MenuItems;
			// Removes the previously generated items from the end backwards, so the indices still
			// to be visited stay valid.
			for(int i=cmItems.Count-1; i>=CM2_ADD_INDEX; i--)
				cmItems.Remove(cmItems[i]);

			int cnt = CM2_ADD_INDEX;
			foreach(Button btn in this.ePnl_Span_Btns.Controls){
				// A separator goes before the first duration item only; an empty panel adds
				// neither a separator nor items.
				if(cnt == CM2_ADD_INDEX){
					MenuItem cmi = new MenuItem("-");
					cmi.Visible  = this.eRb_Span.Checked;
					this.contextMenu2.MenuItems.Add(cmi);
				}
				MenuItem mi  = new MenuItem();
				mi.Text      = btn.Text;
				// MergeOrder is used only to carry the mode, so PushBtnOfCmItem knows which panel
				// to search. Items of the unchecked mode are added but hidden.
				mi.MergeOrder= PTConst.ALARM_SPECTYPE_SPAN;
				mi.Checked   = btn.BackColor == BTN_PUSHED_BACKCOLOR;
				mi.Enabled   = !onTimer;
				mi.Visible   = this.eRb_Span.Checked;
				mi.Click     += new System.EventHandler(this.cm2i_Click);
				this.contextMenu2.MenuItems.Add(mi);
				cnt++;
			}

			// Records where the time items begin, so the separator is added only before the first
			// of them.
			int spanEdgeIndex = cnt;
			foreach(Button btn in this.ePnl_Time_Btns.Controls){
				if(cnt == spanEdgeIndex){
					MenuItem cmi = new MenuItem("-");
					cmi.Visible  = this.eRb_Time.Checked;
					this.contextMenu2.MenuItems.Add(cmi);
				}
				MenuItem mi  = new MenuItem();
				mi.Text      = btn.Text;
				mi.MergeOrder= PTConst.ALARM_SPECTYPE_TIME;
				mi.Checked   = btn.BackColor == BTN_PUSHED_BACKCOLOR;
				mi.Enabled   = !onTimer;
				mi.Visible   = this.eRb_Time.Checked;
				mi.Click     += new System.EventHandler(this.cm2i_Click);
				this.contextMenu2.MenuItems.Add(mi);
				cnt++;
			}
		}

		//ボタン削除
		private void RemoveBtn(Button btn)
		{
			// Removes the element from the matching span or time parent, then removes and disposes
			// the button and lays the panel out again.
			BtnInfo info = (BtnInfo) btn.Tag;
			string eltName = null;
			Panel pnl = null;
			if(info.SpecType == PTConst.ALARM_SPECTYPE_SPAN){
				eltName = "span";
				pnl     = this.ePnl_Span_Btns;
			}else if(info.SpecType == PTConst.ALARM_SPECTYPE_TIME){
				eltName = "time";
				pnl     = this.ePnl_Time_Btns;
			}
			((XmlElement)this.eXmlDoc.DocumentElement[eltName]).RemoveChild(info.BtnTag);
			pnl.Controls.Remove(btn);
			btn.Dispose();
			this.LineupBtns(info.SpecType);			
			this.eBtnsWereModified = true;
		}

		//ボタン再配置
		private void LineupBtns(int specType)
		{		
			Panel pnl = null;
			if(specType == PTConst.ALARM_SPECTYPE_SPAN)
				pnl = this.ePnl_Span_Btns;
			else if(specType == PTConst.ALARM_SPECTYPE_TIME)
				pnl = this.ePnl_Time_Btns;

			// Places the buttons left to right in Controls order with a 9-pixel gap, and tab order
			// follows that order.
			int tabIdx = 0;
			int left = 0;
			int wb = 9;
			foreach(Button btn in pnl.Controls){
				btn.TabIndex = tabIdx;
				btn.Left     = left;
				btn.Top      = 0;
				tabIdx++;
				left += btn.Width + wb;
			}

			// left minus one gap is the total row width. For example, buttons of 100, 120 and 110
			// pixels give 348; against a 315 baseline that is -33, so the form grows by 33 pixels.
			int delW = (int) pnl.Tag - (left - wb);
			if(delW < 0) this.Width = (int)this.Tag + (-delW);
			else         this.Width = (int)this.Tag;
		}

		//ボタン配置のドラッグドロップ処理
		private void DropButtonOpe(Button srcBtn, Button dstBtn)
		{
			// Dropping a button onto itself counts as a click and starts its timer.
			if(srcBtn == dstBtn) srcBtn.PerformClick();
			else{
				int specType = ((BtnInfo)srcBtn.Tag).SpecType;
				Panel pnl = null;
				string eltName = null;
				if(specType == PTConst.ALARM_SPECTYPE_SPAN){
					pnl     = this.ePnl_Span_Btns;
					eltName = "span";
				}else if(specType == PTConst.ALARM_SPECTYPE_TIME){
					pnl     = this.ePnl_Time_Btns;
					eltName = "time";
				}	

				// Reads both positions before the move, because their comparison decides the XML
				// insert direction.
				int srcIdx = pnl.Controls.GetChildIndex(srcBtn);
				int dstIdx = pnl.Controls.GetChildIndex(dstBtn);
				// Reorders the panel's Controls, which LineupBtns uses as left-to-right order. The
				// XML elements are then moved the same way so the saved order matches what is
				// shown: a button dropped on one to its right goes after it, to its left before it.
				pnl.Controls.SetChildIndex(srcBtn, dstIdx);
				this.LineupBtns(specType);

				XmlElement src = ((BtnInfo)srcBtn.Tag).BtnTag;
				XmlElement dst = ((BtnInfo)dstBtn.Tag).BtnTag;
				if(srcIdx < dstIdx) ((XmlElement)this.eXmlDoc.DocumentElement[eltName]).InsertAfter(src, dst);
				else                ((XmlElement)this.eXmlDoc.DocumentElement[eltName]).InsertBefore(src, dst);
				this.eBtnsWereModified = true;
			}
		}

		//ポップアップ対象フォーム設定オプションボックス表示
		private void SetPopupOpe()
		{
			// The field is set while the modal dialog is open, so a tray click can close it. After
			// the dialog returns, the form is disposed and the field cleared.
			this.eSetPopupForm       = new PTSetPopupForm();
			this.eSetPopupForm.Owner = this;
			this.eSetPopupForm.ShowDialog();
			this.eSetPopupForm.Dispose();
			this.eSetPopupForm = null;
		}

		//バージョン情報ボックス表示
		private void DispVersionInfoBox()
		{
			// If reading the version fails, the text shows an empty version.
			string sVer = string.Empty;
			try{
				sVer = Application.ProductVersion;
            } catch { }
			// The box is shown modelessly, and clicked links go to Rtb_LinkClicked.
			RTBConfirmBox box = new RTBConfirmBox();
			box.Owner                      = this;
			box.Text                       = "CasAlarmのバージョン情報";
            box.ClientSize                 = new System.Drawing.Size(380, 150);
			box.Rtb.SelectionAlignment     = HorizontalAlignment.Center;
			box.Rtb.LinkClicked            += new LinkClickedEventHandler(this.Rtb_LinkClicked);
			box.Rtb.Text = "\r\nVersion ： " + sVer + "\r\n\r\nホームページ ： http://homepage.example/CasAlarm.html";
			box.Show();
		}

		//時間をセットしてタイマー起動
		private void StartTimer(Button btn)
		{
			// Fixes the interval and switches the controls to the running state before starting a
			// fresh worker thread for this run. While it runs, the group boxes and the tray preset
			// items stay disabled.
			this.SetInterval(btn);
			this.SetControlsOnTimer(btn);

			this.eTimerThread = new Thread(new ThreadStart(this.TimerOpe));
			this.eTimerThread.Start();
		}

		//インターバルセット
		private void SetInterval(Button btn)
		{
			BtnInfo info = (BtnInfo) btn.Tag;
			// BtnInfo.GetInterval turns the button's value into the wait time, and the status
			// label shows the time the popup is due.
			this.eInterval = BtnInfo.GetInterval(info);
			this.label11.Text = info.PopupTimeStr;
		}

		//タイマー中止
		private void TimerStopOpe()
		{
			// Answering No leaves the timer running. QuitApplicationOpe relies on this to cancel
			// the quit.
			DialogResult res = MessageBox.Show("タイマーを中止してよろしいですか？",
				"タイマー中止", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(res != DialogResult.Yes) return;
			
			// Aborts only a thread that is still running. If the popup has already started, the
			// abort lands in TimerOpe's wait for Popup and skips the re-enable and cleanup steps
			// that follow it.
			if(this.eTimerThread != null && this.eTimerThread.IsAlive)
				this.eTimerThread.Abort();
			this.ePopupForm.Dispose();
			// Returns the icons, label, Stop button and group boxes to the idle state.
			this.SetControlsOffTimer();
		}

		//時間開始時のコントロール設定
		private void SetControlsOnTimer(Button btn)
		{
			// Sets the running icon, shows the due time in the tray tooltip, and remembers the
			// pressed button in eBtn_Stop.Tag.
			this.Icon = this.eIcn_TimerOn;
			this.notifyIcon1.Icon = this.eIcn_TimerOn;
			this.notifyIcon1.Text = this.label11.Text;

			this.eBtn_Stop.Tag    = btn;
			this.eBtn_Stop.Enabled   = true;
			btn.BackColor = BTN_PUSHED_BACKCOLOR;				
			this.groupBox1.Enabled = false;
			this.groupBox2.Enabled = false;
		}

		//時間終了時のコントロール設定
		private void SetControlsOffTimer()
		{
			// Stops the blinking and restores the idle text and icons.
			this.eTmr_NotifyIcon.Stop();
			this.label11.Text     = (string)this.label11.Tag;
			this.Icon             = this.eIcn_TimerOff;
			this.notifyIcon1.Icon = this.eIcn_TimerOff;
			this.notifyIcon1.Text = this.label11.Text;

			// Tag is null until the first timer starts, hence the check before restoring the
			// button's color.
			Button btn            = (Button) this.eBtn_Stop.Tag;
			this.eBtn_Stop.Enabled   = false;
			if(btn != null)
				btn.BackColor         = System.Drawing.SystemColors.Control;

			this.groupBox1.Enabled = true;
			this.groupBox2.Enabled = true;		
		}

		//フォームそのものとシステムメニューのEnable制御
		private void SetAllCtrlsEnabled(bool b)
		{
			// While the alert shows, the main panel, the main menus and the tray Quit item are
			// disabled. The tray Stop item is not.
			this.panel1.Enabled      = b;
			this.eMenu_File.Enabled  = b;
			this.eMenu_Ope.Enabled   = b;
			this.eMenu_Tool.Enabled  = b;
			this.eCmi_Quit.Enabled   = b;
		}

		//トレイアイコン点滅付け
		private void SetNotifyIconOpeTimer()
		{
			// Starts blinking the tray icon and tells the user that a click stops the popup.
			this.eTmr_NotifyIcon.Start();
			this.label11.Text     = "ポップアップ中(クリックで停止)";
			this.notifyIcon1.Text = this.label11.Text;
		}

		//コンテキスト２のボタン追加項目のボタンを押す操作
		private void PushBtnOfCmItem(MenuItem mi)
		{
			// The mode stored in MergeOrder picks the panel. The first button whose text matches
			// is started, so among duplicate labels the leftmost wins.
			Panel pnl = null;
			if(mi.MergeOrder == PTConst.ALARM_SPECTYPE_SPAN)
				pnl = this.ePnl_Span_Btns;
			else if(mi.MergeOrder == PTConst.ALARM_SPECTYPE_TIME)
				pnl = this.ePnl_Time_Btns;

			foreach(Button btn in pnl.Controls){
				if(btn.Text == mi.Text){
					this.StartTimer(btn);
					break;
				}
			}
		}

		//アプリケーション終了
		private bool QuitApplicationOpe()
		{
			// If a timer runs, the user is asked to stop it. If they decline, eBtn_Stop stays
			// enabled and the quit is refused.
			if(this.eBtn_Stop.Enabled)
				this.TimerStopOpe();

			if(this.eBtn_Stop.Enabled) return false;

			// Hides the tray icon before exit, so it is removed from the tray.
			this.notifyIcon1.Visible = false;

			if(this.eBtnsWereModified){
				string path = PTInit.BtnInfo_Folder + '\\' + PTConst.BTNINFO_FILE_NAME;
				try{
					// A failed save is only logged, and the quit still proceeds.
					this.eXmlDoc.Save(path);
				}catch(Exception e){
					Bradanex.Util.ComUtil.WriteLog("ボタン情報ファイル：" + path + "\r\n" + e.ToString(), 0);
				}
			}

			this.CtrlsToPTInit();
			// Copies the selected mode into PTInit, then writes the settings.
			Bradanex.Util.IniSetter.WriteInitVals();

			return true;
		}

		//コントロールの値をPTINITに設定
		private void CtrlsToPTInit()
		{
			// Stays -1 when neither radio button is checked.
			int alarmSpecType = -1;
			if(this.eRb_Span.Checked) alarmSpecType = PTConst.ALARM_SPECTYPE_SPAN;
			else if(this.eRb_Time.Checked) alarmSpecType = PTConst.ALARM_SPECTYPE_TIME;
			PTInit.Alarm_SpecType = alarmSpecType;
		}

		//タイマーのスレッド：ポップアップフォーム設定を参照してポップアップ開始
		private void TimerOpe()
		{
			// Runs on a worker thread. The popup form is built, shown and closed on the UI thread,
			// and every change to main-form controls is marshalled through Invoke because controls
			// may only be touched from the thread that created them.
			this.Invoke((MethodInvoker)delegate{ this.ePopupForm = new PTPopupForm(); });
			// Blocks the worker thread for the whole interval; for example, "00:05:30" waits 330
			// seconds.
			Thread.Sleep(this.eInterval);

			// When the wait ends, starts the blinking and disables the main controls before
			// showing the popup.
			this.Invoke(this.eSetNotifyIconOpeTimer);
			this.Invoke(this.eSetAllCtrlsEnabled, false);
			// Runs on the UI thread, which pumps the messages until the alert ends. This worker
			// thread waits in Invoke until then.
			this.Invoke(new MethodInvoker(this.ePopupForm.Popup));
			// Runs after Popup returns and restores the controls and idle state.
			this.Invoke(this.eSetAllCtrlsEnabled, true);				
			this.Invoke(this.eSetControlsOffTimer);

			this.Invoke(new MethodInvoker(this.ePopupForm.Close));
			this.Invoke(new MethodInvoker(this.ePopupForm.Dispose));
			// Clears the reference, so the tray click handler no longer targets a disposed form.
			this.ePopupForm = null;
		}
	}
}
