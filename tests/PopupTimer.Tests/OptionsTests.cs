/*
 * Checks the options dialog reached from the main form's Tools menu. It must show the current
 * popup settings, store changes only on OK, and refuse OK when no action is ticked. The dialog is
 * modal, so all reading and clicking happens inside the callback passed to Options, and the
 * assertions run after it has closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Bradanex.PopupTimer.Tests
{
	/// <summary>
	/// オプション画面
	/// </summary>
	public class OptionsTests
	{
		/// <summary>
		/// Fills the popup settings with distinct non-default values so each control can be matched
		/// to its setting.
		/// </summary>
		static void SetPopupValues()
		{
			PTInit.Popup_UseImage = true;
			PTInit.Popup_ImageFile = "a.png";
			PTInit.Popup_ImagePosX = 20;
			PTInit.Popup_ImagePosY = 30;
			PTInit.Popup_DispType = PTConst.POPUP_DISPTYPE_GRAYIN;
			PTInit.Popup_ImageSec = 2;
			PTInit.Popup_Text = "line1<BR>line2";
			PTInit.Popup_UseSound = true;
			PTInit.Popup_SoundType = PTConst.POPUP_SOUND_BEEP;
			PTInit.Popup_BeepPitch = 3000;
			PTInit.Popup_SoundVol = 5000;
			PTInit.Popup_SoundLoop = false;
			PTInit.Popup_UseApp = true;
			PTInit.Popup_AppParam = "p";
		}

		//▼メインフォームのツール＞オプションから画面を開き、開いている間にactを行う
		static void Options(PTMainForm f, Action<PTSetPopupForm> act)
		{
			// The handler is registered before the menu click because the modal dialog blocks the
			// click until it closes.
			T.WhenShown(d => d is PTSetPopupForm, d => act((PTSetPopupForm)d));
			T.Call(f, "eMenu_Tool_Opt_Click", null, EventArgs.Empty);
		}

		[Fact]
		public void DialogShowsSettingsAndOnlyOkStoresChanges()
		{
			T.Start(T.BASE_INI);
			SetPopupValues();
			PTMainForm f = T.OpenMainForm();
			string file = null, text = null;
			bool grayIn = false, beep = false, loop = true, app = false;
			int pitch = 0, vol = 0;
			PointF[] points = null;
			Options(f, d =>
			{
				file = T.Get<TextBox>(d, "eTb_Image_File").Text;
				text = T.Get<TextBox>(d, "eTb_Image_Text").Text;
				grayIn = T.Get<RadioButton>(d, "eRb_Image_GrayIn").Checked;
				beep = T.Get<RadioButton>(d, "eRb_Sound_Beep").Checked;
				pitch = T.Get<TrackBar>(d, "eTrb_Sound_Pitch").Value;
				vol = T.Get<TrackBar>(d, "eTrb_Sound_Vol").Value;
				loop = T.Get<CheckBox>(d, "eChk_Sound_Loop").Checked;
				app = T.Get<CheckBox>(d, "eChk_App").Checked;
				// Copied before the mouse-down below so the check sees the positions as first
				// shown.
				points = (PointF[])((PointF[])T.Get<Panel>(d, "ePnl_Image_Pos").Tag).Clone();

				// 画面内のクリックで位置を変え、だんだん大きくを選んでOK
				T.Call(d, "ePnl_Image_Pos_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 100, 50, 0));
				T.Get<RadioButton>(d, "eRb_Image_Grad").Checked = true;
				T.Get<RadioButton>(d, "eRb_Sound_File").Checked = true;
				T.Get<Button>(d, "eBtn_Ok").PerformClick();
			});
			Assert.Equal("a.png", file);
			// The <BR> marker in the setting appears as a real line break in the text box.
			Assert.Equal(new[] { "line1", "line2" }, text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None));
			Assert.True(grayIn && beep && app);
			Assert.False(loop);
			Assert.Equal(3000, pitch);
			Assert.Equal(5000, vol);
			Assert.Equal(new PointF(20, 30), points[0]);
			// Besides the chosen point, the array holds the ends of a horizontal and a vertical
			// guide line through it across the 168×125 panel: y=30 from x=0 to 168, and x=20 from
			// y=0 to 125.
			Assert.Equal(new[] { new PointF(0, 30), new PointF(168, 30), new PointF(20, 0), new PointF(20, 125) }, new[] { points[1], points[2], points[3], points[4] });

			Assert.Equal(100, PTInit.Popup_ImagePosX);
			Assert.Equal(50, PTInit.Popup_ImagePosY);
			Assert.Equal(PTConst.POPUP_DISPTYPE_GRAD, PTInit.Popup_DispType);
			Assert.Equal(PTConst.POPUP_SOUND_FILE, PTInit.Popup_SoundType);
			// OK stores the text back with <BR> and keeps the values not changed in the dialog.
			Assert.Equal("line1<BR>line2", PTInit.Popup_Text);
			Assert.Equal("p", PTInit.Popup_AppParam);

			Options(f, d =>
			{
				T.Get<TextBox>(d, "eTb_App_Param").Text = "changed";
				T.Get<Button>(d, "eBtn_Cancel").PerformClick();
			});
			// Cancel discards the edited parameter.
			Assert.Equal("p", PTInit.Popup_AppParam);
			f.Dispose();
		}

		[Fact]
		public void OkWithNothingTickedIsRefusedAndDialogStaysOpen()
		{
			T.Start(T.BASE_INI);
			SetPopupValues();
			PTMainForm f = T.OpenMainForm();
			bool stayedOpen = false;
			Options(f, d =>
			{
				T.Get<CheckBox>(d, "eChk_Image").Checked = false;
				T.Get<CheckBox>(d, "eChk_Sound").Checked = false;
				T.Get<CheckBox>(d, "eChk_App").Checked = false;
				// The refusal box is answered OK. The dialog must then still be showing, which the
				// second handler records before cancelling it.
				T.AnswerMessageBox("OK");
				T.Get<Button>(d, "eBtn_Ok").PerformClick();
				T.WhenShown(m => m == d, m =>
				{
					stayedOpen = true;
					T.Get<Button>(d, "eBtn_Cancel").PerformClick();
				});
			});
			Assert.True(stayedOpen);
			// Cancelling afterwards leaves all three actions switched on.
			Assert.True(PTInit.Popup_UseImage && PTInit.Popup_UseSound && PTInit.Popup_UseApp);
			f.Dispose();
		}
	}
}
