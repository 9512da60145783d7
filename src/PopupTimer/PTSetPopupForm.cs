/*
 * Popup settings dialog that copies values from the shared static PTInit store into the image,
 * sound and application controls on load, and writes them back only when the dialog closes with
 * OK. Load calls PTInit.SavePopupInfo before filling the controls. The test button writes the
 * current controls into PTInit, shows a PTPopupForm, and then calls PTInit.ReturnPopupInfo. The
 * display type and sound type reach PTInit through the Tag of their container panels, which the
 * radio buttons' CheckedChanged handlers set. Closing with OK, and testing, are refused while none
 * of the three popup types is checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Bradanex.Util;

namespace Bradanex.PopupTimer
{
	/// <summary>
	/// ポップアップの設定を行うフォーム
	/// </summary>
	public partial class PTSetPopupForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// The Paint handler of the position panel uses this font, brush and pen to draw the "+"
        /// marker and the guide lines.
        /// </summary>
        private Font eFont = new System.Drawing.Font("MS UI Gothic", 10.0F);
        private SolidBrush eBrushT = new SolidBrush(Color.Black);
        private Pen ePenD = new Pen(Color.LightGray);
        /// <summary>
        /// Set only while PopupTestOpe runs a test and null otherwise, so ClosePopup can tell
        /// whether a test popup exists.
        /// </summary>
        private PTPopupForm eTestPopupForm;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button eBtn_Ok;
		private System.Windows.Forms.Button eBtn_Cancel;
		private System.Windows.Forms.CheckBox eChk_Image;
		private System.Windows.Forms.CheckBox eChk_Sound;
		private System.Windows.Forms.Panel ePnl_Image;
		private System.Windows.Forms.Panel ePnl_Image_Pos;
		private System.Windows.Forms.RadioButton eRb_Image_Sud;
		private System.Windows.Forms.RadioButton eRb_Image_Grad;
		private System.Windows.Forms.RadioButton eRb_Image_GrayIn;
		private System.Windows.Forms.Panel ePnl_Sound;
		private System.Windows.Forms.RadioButton eRb_Sound_Beep;
		private System.Windows.Forms.Panel ePnl_Image_Sec;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TrackBar eTrb_Sound_Pitch;
		private System.Windows.Forms.Panel ePnl_Sound_Beep;
		private System.Windows.Forms.TrackBar eTrb_Sound_Len;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.RadioButton eRb_Sound_File;
		private System.Windows.Forms.Panel ePnl_Sound_File;
		private System.Windows.Forms.TextBox eTb_Sound_File;
		private System.Windows.Forms.Button eBtn_Sound_Ref;
		private System.Windows.Forms.TrackBar eTrb_Image_Sec;
		private System.Windows.Forms.TrackBar eTrb_Sound_Sec;
		private System.Windows.Forms.CheckBox eChk_Sound_Loop;
		private System.Windows.Forms.Label label131;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox eTb_Image_File;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button eBtn_Image_Ref;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Panel ePnl_Image_DispType;
		private System.Windows.Forms.Panel ePnl_Sound_Type;
		private System.Windows.Forms.Button eBtn_Popup_Test;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TrackBar eTrb_Sound_Vol;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox eTb_Image_Text;
		private System.Windows.Forms.Button eBtn_Image_Font;
		private System.Windows.Forms.Button eBtn_Image_FClr;
		private System.Windows.Forms.Button eBtn_Image_BClr;
		private System.Windows.Forms.Panel ePnl_Sound_Sec;
		private System.Windows.Forms.Panel ePnl_Btns;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox eChk_App;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Panel ePnl_App;
		private System.Windows.Forms.TextBox eTb_App_File;
		private System.Windows.Forms.Button eBtn_App_Ref;
		private System.Windows.Forms.TextBox eTb_App_Param;
		///****************************************
		/// コンストラクタ
		///****************************************
		public PTSetPopupForm()
		{
			// This must come first, because it creates the controls whose Tags are set next and
			// replaces the empty Tag strings the designer gave them.
			InitializeComponent();
			// Each radio button's Tag holds the int that CtrlsToPTInit stores for it.
			eRb_Image_Sud.Tag = PTConst.POPUP_DISPTYPE_SUD;
			eRb_Image_Grad.Tag = PTConst.POPUP_DISPTYPE_GRAD;
			eRb_Image_GrayIn.Tag = PTConst.POPUP_DISPTYPE_GRAYIN;
			eRb_Sound_Beep.Tag = PTConst.POPUP_SOUND_BEEP;
			eRb_Sound_File.Tag = PTConst.POPUP_SOUND_FILE;
			// [0] the chosen position, [1]-[2] and [3]-[4] the ends of the two guide lines
			ePnl_Image_Pos.Tag = new PointF[5];
		}
		///****************************************
		/// フォームの設定
		///****************************************
		//▼フォームロード
		private void PTSetPopupForm_Load(object sender, System.EventArgs e)
		{
			// The form must be shown with an owner, because its icon is copied from Owner and a
			// null Owner would throw here.
			Icon = Owner.Icon;
			// The store's popup info is saved before anything can change PTInit; PopupTestOpe
			// overwrites PTInit and then calls ReturnPopupInfo after each test.
			PTInit.SavePopupInfo();
			PTInitToCtrls();
		}
		///****************************************
		/// 情報の設定
		///****************************************
		//▼画像使用の有無
		private void eChk_Image_CheckedChanged(object sender, System.EventArgs e)
		{
			// Disabling the panel disables every child control but keeps their values, and
			// CtrlsToPTInit still saves them.
			if( eChk_Image.Checked ) ePnl_Image.Enabled = true;
			else ePnl_Image.Enabled = false;
		}
		//▼音使用の有無
		private void eChk_Sound_CheckedChanged(object sender, System.EventArgs e)
		{
			if( eChk_Sound.Checked ) ePnl_Sound.Enabled = true;
			else ePnl_Sound.Enabled = false;
		}
		//▼アプリケーション使用の有無
		private void eChk_App_CheckedChanged(object sender, System.EventArgs e)
		{
			if( eChk_App.Checked ) ePnl_App.Enabled = true;
			else ePnl_App.Enabled = false;
		}
		//▼参照： 画像ファイル
		private void eBtn_Image_Ref_Click(object sender, System.EventArgs e)
		{
			// SelectFile returns null when the dialog is cancelled, so the text box keeps its old
			// path.
			string wkFile = SelectFile("画像");
			if( wkFile == null ) return;
			eTb_Image_File.Text = wkFile;
		}
		//▼参照： フォント
		private void eBtn_Image_Font_Click(object sender, System.EventArgs e)
		{
			// Null means the dialog was cancelled or failed, so the text box keeps its current
			// font.
			Font wkFont = SelectFont();
			if( wkFont == null ) return;
			eTb_Image_Text.Font = wkFont;
		}
		//▼参照： 色
		private void eBtn_Image_Clr_Click(object sender, System.EventArgs e)
		{
			// Both colour buttons share this handler, and the button caption picks which colour of
			// the text box changes. The captions must match the strings compared here and in
			// SelectColor. Color.Empty means the dialog was cancelled.
			string wkLabel = ((Button)sender).Text;
			Color wkColor = SelectColor(wkLabel);
			if( wkColor == Color.Empty ) return;
			if( wkLabel == "前景色" ) eTb_Image_Text.ForeColor = wkColor;
			else if( wkLabel == "背景色" ) eTb_Image_Text.BackColor = wkColor;
		}
		//▼参照： 音ファイル
		private void eBtn_Sound_Ref_Click(object sender, System.EventArgs e)
		{
			string wkFile = SelectFile("音");
			if( wkFile == null ) return;
			eTb_Sound_File.Text = wkFile;
		}
		//▼参照： アプリケーション
		private void eBtn_App_Ref_Click(object sender, System.EventArgs e)
		{
			string wkFile = SelectFile("アプリケーション実行");
			if( wkFile == null ) return;
			eTb_App_File.Text = wkFile;
		}
		//▼画像表示方法
		private void eRb_Image_Items_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires for the button losing the check as well as the one gaining it,
			// so only the newly checked one is handled. Its Tag goes to the panel Tag that
			// CtrlsToPTInit reads. The sudden type uses no transition time, so the seconds slider
			// is disabled for it.
			RadioButton wkRadioButton = (RadioButton)sender;
			if( ! wkRadioButton.Checked ) return;
			ePnl_Image_DispType.Tag = wkRadioButton.Tag;
			ePnl_Image_Sec.Enabled = wkRadioButton!=eRb_Image_Sud;
		}
		//▼音タイプ
		private void eRb_Sound_Items_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the newly checked button counts. Its Tag goes to the panel Tag, and only the
			// matching settings panel (Beep or File) stays enabled.
			RadioButton wkRadioButton = (RadioButton)sender;
			if( ! wkRadioButton.Checked ) return;
			ePnl_Sound_Type.Tag = wkRadioButton.Tag;
			if( wkRadioButton==eRb_Sound_Beep ){
				ePnl_Sound_Beep.Enabled = true;
				ePnl_Sound_File.Enabled = false;
			}else if( wkRadioButton==eRb_Sound_File ){
				ePnl_Sound_File.Enabled = true;
				ePnl_Sound_Beep.Enabled = false;
			}
		}
		//▼位置
		private void ePnl_Image_Pos_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Until MouseDown first runs, all five points are the default (0,0). Moving the string
			// origin up and left by 7 pixels puts the "+" glyph over the point rather than below
			// and to the right of it.
			PointF[] points = (PointF[])ePnl_Image_Pos.Tag;
			e.Graphics.DrawLine(ePenD, points[1], points[2]);
			e.Graphics.DrawLine(ePenD, points[3], points[4]);
			PointF wkPoint = new PointF(points[0].X - 7, points[0].Y - 7);
			e.Graphics.DrawString("+", eFont, eBrushT, wkPoint);
		}
		private void ePnl_Image_Pos_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The clicked point and a horizontal and a vertical guide line across the panel
			// through it.
			PointF[] points = (PointF[])ePnl_Image_Pos.Tag;
			points[0] = new PointF(e.X, e.Y);
			points[1] = new PointF(0, e.Y);
			// Click at (40,30): the lines run from (0,30) to (POPUP_SET_PANEL_W,30) and from
			// (40,0) to (40,POPUP_SET_PANEL_H). Invalidate then makes Paint redraw them.
			points[2] = new PointF(PTConst.POPUP_SET_PANEL_W, e.Y);
			points[3] = new PointF(e.X, 0);
			points[4] = new PointF(e.X, PTConst.POPUP_SET_PANEL_H);
			ePnl_Image_Pos.Invalidate();
		}
		//▼ポップアップテスト
		private void eBtn_Popup_Test_Click(object sender, System.EventArgs e)
		{
			// If no type is checked, AnyWasSelected shows an error and no test runs.
			if( AnyWasSelected() ) PopupTestOpe();
		}
		private void PTSetPopupForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Setting Cancel keeps the dialog open after an OK press with no type checked.
			// Cancel-button closes are never blocked.
			if( DialogResult == DialogResult.OK ) e.Cancel = ! AnyWasSelected();
		}
		//▼コントロールから保存領域へ転送
		private void PTSetPopupForm_Closed(object sender, System.EventArgs e)
		{
			// Only an OK close writes the controls into PTInit. A Cancel close writes nothing.
			if( DialogResult == DialogResult.OK ) CtrlsToPTInit();
		}
		//▼テスト中のウィンドウの強制終了
		public void ClosePopup()
		{
			// Ends a running test popup from outside this form. It does nothing when no test is
			// running.
			if( eTestPopupForm != null ) eTestPopupForm.ClosePopup();
		}
		///****************************************
		/// 共通メソッド
		///****************************************
		//▼ファイルダイアログ
		private string SelectFile(string type)
		{
			// Returns null when the dialog is cancelled. A type other than the three known strings
			// gets an empty filter.
			string wkSelectedPath = null;
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = type + "ファイルを選択する";
			dlg.InitialDirectory = Application.StartupPath;
			string filter = string.Empty;
			if( type == "画像" ) filter = "JPGファイル(*.jpg;*.jpeg)|*.jpg;*.jpeg|GIFファイル(*.gif)|*.gif|PNGファイル(*.png)|*.png|ビットマップ ファイル(*.bmp)|*.bmp";
			else if( type == "音" ) filter = "WAVファイル(*.wav)|*.wav|すべてのファイル(*.*)|*.*";
			else if( type == "アプリケーション実行" ) filter = "すべてのファイル(*.*)|*.*";
			dlg.Filter = filter;
			// The FileNames check makes sure OK with no file selected also returns null.
			if( dlg.ShowDialog() == DialogResult.OK && 0 < dlg.FileNames.Length ) wkSelectedPath = dlg.FileName;
			dlg.Dispose();
			return wkSelectedPath;
		}
		//▼フォントダイアログ
		private Font SelectFont()
		{
			Font wkFont = null;
			try{
				// The dialog starts from the text box's current font. Any exception is logged and
				// shown to the user, and the method then returns null.
				using( FontDialog dlg = new FontDialog() ){
					dlg.ScriptsOnly = true;
					dlg.Font = eTb_Image_Text.Font;
					if( dlg.ShowDialog() == DialogResult.OK ) wkFont = dlg.Font;
				}
			}catch( Exception eEx ){
				ComUtil.WriteLog("フォント選択：\r\n" + eEx.ToString(), 0);
				MessageBox.Show("フォントの選択ができませんでした。\r\n　理由： " + eEx.Message, "フォント選択", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return wkFont;
		}
		//▼色ダイアログ
		private Color SelectColor(string label)
		{
			// Color.Empty is returned on cancel and acts as the no-choice signal for the caller.
			Color wkColor = Color.Empty;
			ColorDialog dlg = new ColorDialog();
			dlg.AnyColor = true;
			dlg.FullOpen = true;
			if( label == "前景色" ) dlg.Color = eTb_Image_Text.ForeColor;
			else if( label == "背景色" ) dlg.Color = eTb_Image_Text.BackColor;
			if( dlg.ShowDialog() == DialogResult.OK ) wkColor = dlg.Color;
			dlg.Dispose();
			return wkColor;
		}
		//▼保存領域からコントロールへ転送
		private void PTInitToCtrls()
		{
			//▼画像
			eChk_Image.Checked = PTInit.Popup_UseImage;
			eTb_Image_File.Text = PTInit.Popup_ImageFile;
			// The MouseDown handler is reused with a made-up event at the saved coordinates, so
			// the marker and both guide lines are placed just as a click would place them.
			ePnl_Image_Pos_MouseDown(null, new MouseEventArgs(MouseButtons.None, 0, PTInit.Popup_ImagePosX, PTInit.Popup_ImagePosY, 0));
			// Checking a radio button hands its Tag on through eRb_Image_Items_CheckedChanged.
			foreach( RadioButton wkRb in ePnl_Image_DispType.Controls ) wkRb.Checked = ( (int)wkRb.Tag == PTInit.Popup_DispType );
			// A TrackBar throws if Value is outside its range, so the saved values must fit the
			// designer ranges: image seconds 1–5, pitch 100–5000, length 1–5, volume 0–65535,
			// sound seconds 0–5.
			eTrb_Image_Sec.Value = PTInit.Popup_ImageSec;
			// Saved text is converted by ComUtil into real line breaks for the multiline box.
			// CtrlsToPTInit converts it back.
			eTb_Image_Text.Text = ComUtil.ACodeToNewLineCode(PTInit.Popup_Text);
			eTb_Image_Text.Font = PTInit.Popup_TextFont;
			eTb_Image_Text.ForeColor = PTInit.Popup_TextForeColor;
			eTb_Image_Text.BackColor = PTInit.Popup_TextBackColor;
			//▼音
			eChk_Sound.Checked = PTInit.Popup_UseSound;
			// If no Tag matches the saved type, no button is checked and the panel Tag is never
			// set. The unboxing cast in CtrlsToPTInit needs that Tag to hold an int.
			foreach( RadioButton wkRb in ePnl_Sound_Type.Controls ) wkRb.Checked = ( (int)wkRb.Tag == PTInit.Popup_SoundType );
			eTrb_Sound_Pitch.Value = PTInit.Popup_BeepPitch;
			eTrb_Sound_Len.Value = PTInit.Popup_BeepLen;
			eTb_Sound_File.Text = PTInit.Popup_SoundFile;
			eTrb_Sound_Vol.Value = PTInit.Popup_SoundVol;
			eTrb_Sound_Sec.Value = PTInit.Popup_SoundSec;
			eChk_Sound_Loop.Checked = PTInit.Popup_SoundLoop;
			//▼アプリケーション
			eChk_App.Checked = PTInit.Popup_UseApp;
			eTb_App_File.Text = PTInit.Popup_AppFile;
			eTb_App_Param.Text = PTInit.Popup_AppParam;
		}
		//▼コントロールから保存領域へ転送
		private void CtrlsToPTInit()
		{
			//▼画像
			PTInit.Popup_UseImage = eChk_Image.Checked;
			PTInit.Popup_ImageFile = eTb_Image_File.Text;
			PointF[] wkPoints = (PointF[])ePnl_Image_Pos.Tag;
			// The point is stored as float, and the cast keeps only the integer part. Clicks and
			// loaded values are whole numbers anyway.
			PTInit.Popup_ImagePosX = (int)wkPoints[0].X;
			PTInit.Popup_ImagePosY = (int)wkPoints[0].Y;
			PTInit.Popup_DispType = (int)ePnl_Image_DispType.Tag;
			PTInit.Popup_ImageSec = eTrb_Image_Sec.Value;
            PTInit.Popup_Text = ComUtil.NewLineCodeToACode(eTb_Image_Text.Text);
			PTInit.Popup_TextFont = eTb_Image_Text.Font;
			PTInit.Popup_TextForeColor = eTb_Image_Text.ForeColor;
			PTInit.Popup_TextBackColor = eTb_Image_Text.BackColor;
			//▼音
			PTInit.Popup_UseSound = eChk_Sound.Checked;
			PTInit.Popup_SoundType = (int)ePnl_Sound_Type.Tag;
			PTInit.Popup_BeepPitch = eTrb_Sound_Pitch.Value;
			PTInit.Popup_BeepLen = eTrb_Sound_Len.Value;
			PTInit.Popup_SoundFile = eTb_Sound_File.Text;
			PTInit.Popup_SoundVol = eTrb_Sound_Vol.Value;
			PTInit.Popup_SoundSec = eTrb_Sound_Sec.Value;
			PTInit.Popup_SoundLoop = eChk_Sound_Loop.Checked;
			//▼アプリケーション
			PTInit.Popup_UseApp = eChk_App.Checked;
			PTInit.Popup_AppFile = eTb_App_File.Text;
			PTInit.Popup_AppParam = eTb_App_Param.Text;
		}
		//▼ポップアップテスト
		private void PopupTestOpe()
		{
			//▼設定
			CtrlsToPTInit();
			// The controls are written into PTInit first, so the store holds the dialog's current
			// values while the test popup is built and shown.
			eTestPopupForm = new PTPopupForm();
			// The dialog's controls are disabled while Popup runs and enabled again after it
			// returns.
			panel1.Enabled = false;
			eTestPopupForm.Popup();
			panel1.Enabled = true;
			//▼終了
			eTestPopupForm.Close();
			eTestPopupForm.Dispose();
			eTestPopupForm = null;
			// Called after the test popup is disposed, with the info saved at load. An OK close
			// later writes the controls into PTInit again.
			PTInit.ReturnPopupInfo();
		}
		//▼いずれかの表示が選択されているか
		private bool AnyWasSelected()
		{
			bool res = true;
			// At least one of image, sound or application must be checked. Otherwise an error is
			// shown and false is returned.
			if( ! eChk_Image.Checked && ! eChk_Sound.Checked && ! eChk_App.Checked ){
				MessageBox.Show("ポップアップのタイプが選択されていません。", "ポップアップ設定", MessageBoxButtons.OK, MessageBoxIcon.Error);
				res = false;
			}
			return res;
		}
	}
}
