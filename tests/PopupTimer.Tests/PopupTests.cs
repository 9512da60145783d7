/*
 * Checks PTPopupForm's display modes, sound, application start, and the tray blinking during a
 * timer popup. Popup blocks the calling thread until ClosePopup, so each test either closes it
 * from another thread once a condition holds, or does its checking in handlers that run while the
 * popup pumps messages. Window size and position are checked against the point chosen in the
 * 168×125 position panel, scaled to the screen.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Bradanex.PopupTimer.Tests
{
	/// <summary>
	/// ポップアップとトレイアイコンの点滅・クリック
	/// </summary>
	public class PopupTests
	{
		//▼文字だけのポップアップ（画像ファイル、音、アプリケーションなし）
		static PTMainForm TextOnly(int dispType)
		{
			T.Start(T.BASE_INI);
			PTInit.Popup_Text = "Hello<BR>CasAlarm";
			PTInit.Popup_DispType = dispType;
			// (84, 62) is about the middle of the 168×125 position panel.
			PTInit.Popup_ImagePosX = 84;
			PTInit.Popup_ImagePosY = 62;
			return new PTMainForm(new string[0]);
		}

		//▼表示し終わったら（遅くてもmsec後に）別スレッドがClosePopupするまでポップアップする
		static void PopupUntilClosed(PTPopupForm p, Func<bool> shown, int msec = 10000)
		{
			// The closing thread waits for the condition or msec, whichever comes first, so a
			// condition that never holds still ends the popup.
			new Thread(() => { T.Wait(shown, msec); p.ClosePopup(); }).Start();
			p.Popup();
		}

		//▼選んだ位置（168×125の画面内の点）を画面の大きさに直した点
		static PointF Chosen()
		{
			// Scales the panel point by screen width / 168 and height / 125; on a 1680-wide screen
			// x becomes 840.
			return new PointF(84f * PTConst.SCREEN_W / 168f, 62f * PTConst.SCREEN_H / 125f);
		}

		//▼ウィンドウの位置と大きさを、表示したスレッド以外で変えたかを記録するポップアップ
		class BoundsProbe : PTPopupForm
		{
			public bool OffThread;
			protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
			{
				// InvokeRequired is true when the bounds are set from a thread other than the one
				// that created the window. Once set, the flag stays true.
				OffThread |= InvokeRequired;
				base.SetBoundsCore(x, y, width, height, specified);
			}
		}

		static void AssertCentredOnChosen(Rectangle r)
		{
			// One pixel of slack because the centre of an odd size is half a pixel off.
			Assert.InRange(r.Left + r.Width / 2f - Chosen().X, -1, 1);
			Assert.InRange(r.Top + r.Height / 2f - Chosen().Y, -1, 1);
		}

		[Fact]
		public void GrowingAndFadingEndWithWholeBitmapCentredOnChosenPoint()
		{
			PTMainForm f = TextOnly(PTConst.POPUP_DISPTYPE_GRAD);
			PTPopupForm p = new BoundsProbe();
			Bitmap bm = T.Get<Bitmap>(p, "ePopupBm");
			// Growing starts with an empty drawn rectangle and a window at most 2 pixels wide,
			// already centred on the chosen point.
			Assert.Equal(RectangleF.Empty, T.Get<RectangleF>(p, "eDispRect"));
			Assert.InRange(p.Width, 0, 2);
			AssertCentredOnChosen(p.Bounds);
			PopupUntilClosed(p, () => p.Width >= bm.Width);
			// All resizing during the growth happened on the popup's own thread.
			Assert.False(((BoundsProbe)p).OffThread);
			Assert.Equal(bm.Size, p.Size);
			RectangleF shown = T.Get<RectangleF>(p, "eDispRect");
			// At the end the whole bitmap is drawn from its origin, and the window is still
			// centred.
			Assert.Equal(PointF.Empty, shown.Location);
			Assert.Equal(bm.Width, shown.Width, 3);
			Assert.Equal(bm.Height, shown.Height, 3);
			AssertCentredOnChosen(p.Bounds);
			p.Dispose();

			PTInit.Popup_DispType = PTConst.POPUP_DISPTYPE_GRAYIN;
			p = new PTPopupForm();
			// Fading starts fully transparent and must end opaque, with the window at the bitmap's
			// size.
			Assert.Equal(0, p.Opacity);
			PopupUntilClosed(p, () => p.Opacity >= 0.999);
			Assert.Equal(1, p.Opacity, 3);
			Assert.Equal(bm.Size, p.Size);
			p.Dispose();
			f.Dispose();
		}

		[Fact]
		public void UnreadableImageShowsFailureImageWithTextAtOnce()
		{
			PTMainForm f = TextOnly(PTConst.POPUP_DISPTYPE_SUD);
			PTInit.Popup_ImageFile = "missing.png";
			PTInit.Popup_TextBackColor = Color.Red;
			PTPopupForm p = new PTPopupForm();
			Bitmap bm = T.Get<Bitmap>(p, "ePopupBm");
			// A missing image file gives the failure bitmap's size, painted with the text
			// background colour.
			Assert.Equal(PTUtil.FailBm.Size, bm.Size);
			Assert.Equal(Color.Red.ToArgb(), bm.GetPixel(0, 0).ToArgb());
			// SUD shows at full size at once, centred like the other modes.
			Assert.Equal(bm.Size, p.Size);
			AssertCentredOnChosen(p.Bounds);
			p.Dispose();
			f.Dispose();
		}

		[Fact]
		public void SoundFileFadesInAndRestoresVolume()
		{
			PTMainForm f = TextOnly(PTConst.POPUP_DISPTYPE_SUD);
			PTInit.Popup_UseImage = false;
			PTInit.Popup_UseSound = true;
			PTInit.Popup_SoundType = PTConst.POPUP_SOUND_FILE;
			PTInit.Popup_SoundFile = "ring.wav";
			PTInit.Popup_SoundSec = 1;
			PTInit.Popup_SoundLoop = true;
			// 小さな音量でも、だんだん大きくして設定の音量まで上げる
			PTInit.Popup_SoundVol = 10;
			// A starting volume that must be restored after the popup.
			PTUtil.SetVolume(0x12341234u);
			PTPopupForm p = new PTPopupForm();
			bool reached = false;
			// 10 * 65537 puts 10 in both 16-bit halves of the volume value; reaching it shows the
			// fade went up to the configured volume.
			PopupUntilClosed(p, () => reached = PTUtil.GetVolume() == 10 * 65537, 2000);
			Assert.True(reached);
			// After ClosePopup the volume is back to the starting value.
			Assert.Equal(0x12341234u, PTUtil.GetVolume());
			p.Dispose();

			// 上げている途中で閉じても、元の音量に戻したあとで変えない
			PTInit.Popup_SoundSec = 5;
			p = new PTPopupForm();
			// With a 5-second fade, closing after 300 ms interrupts it. 100 ms later the volume
			// must still be the restored value, so the fade writes nothing after the restore.
			PopupUntilClosed(p, () => false, 300);
			Thread.Sleep(100);
			Assert.Equal(0x12341234u, PTUtil.GetVolume());
			p.Dispose();
			f.Dispose();
		}

		[Fact]
		public void ApplicationIsStartedWithItsParametersOrErrorBoxIsShown()
		{
			PTMainForm f = TextOnly(PTConst.POPUP_DISPTYPE_SUD);
			PTInit.Popup_UseImage = false;
			PTInit.Popup_UseApp = true;
			PTInit.Popup_AppFile = "/bin/sh";
			// The parameter string becomes the program's arguments; the shell writes "started" and
			// a newline to app.txt.
			PTInit.Popup_AppParam = "-c \"echo started > app.txt\"";
			PTPopupForm p = new PTPopupForm();
			p.Popup();
			Assert.True(T.Pump(() => File.Exists("app.txt") && File.ReadAllText("app.txt") == "started\n"));
			p.Dispose();

			// 実行できなければ、ポップアップのスレッドでエラーボックスを出し、閉じるまでポップアップを続ける
			PTInit.Popup_AppFile = "missing-app";
			p = new PTPopupForm();
			bool boxOnPopupThread = false;
			T.WhenShown(b => b.GetType().DeclaringType == typeof(MessageBox), b =>
			{
				// Presses each button in the box to dismiss it.
				boxOnPopupThread = !b.InvokeRequired;
				foreach (Control c in b.Controls) if (c is Button) ((Button)c).PerformClick();
			});
			p.Popup();
			Assert.True(boxOnPopupThread);
			p.Dispose();
			f.Dispose();
		}

		[Fact]
		public void SpanTimerPopupBlinksTrayIconAndTrayClickEndsIt()
		{
			PTMainForm f = TextOnly(PTConst.POPUP_DISPTYPE_SUD);
			Label label = T.Get<Label>(f, "label11");
			Panel panel = T.Get<Panel>(f, "panel1");
			NotifyIcon icon = T.Get<NotifyIcon>(f, "notifyIcon1");
			Icon on = T.Get<Icon>(f, "eIcn_TimerOn"), ope = T.Get<Icon>(f, "eIcn_TimerOpe");
			bool sawOn = false, sawOpe = false, onUiThread = false;
			Form popup = null;
			// Upper limit on waiting for the blink, after which the tray is clicked anyway so the
			// test cannot hang. In the condition, the single & makes both sawOn and sawOpe update
			// on every check, where && would skip the second once the first is false.
			DateTime giveUp = DateTime.Now.AddSeconds(8);
			// ポップアップ中はUIスレッドのPopupがメッセージを処理するので、点滅の確認とトレイのクリックはその中で動くタイマーで行う
			T.WhenShown(p => p is PTPopupForm && (label.Text == "ポップアップ中(クリックで停止)" && !panel.Enabled
				&& (sawOn |= icon.Icon == on) & (sawOpe |= icon.Icon == ope) || DateTime.Now > giveUp),
				p => { popup = p; onUiThread = !p.InvokeRequired; T.Call(f, "notifyIcon1_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)); });
			// A one-second span so the popup comes quickly.
			T.Get<ComboBox>(f, "eCb_Span_S").Text = "01";
			T.Call(f, "eBtn_Span_Set_Click", null, EventArgs.Empty);
			// After the tray click the label returns to stopped and the main form drops its popup
			// reference.
			Assert.True(T.Pump(() => label.Text == "タイマー停止中" && T.Get<PTPopupForm>(f, "ePopupForm") == null, 10000));
			Assert.True(sawOn && sawOpe && onUiThread);
			// The popup's window handle has been destroyed.
			Assert.False(popup.IsHandleCreated);
			Assert.True(panel.Enabled);
			Assert.False(T.Get<Button>(f, "eBtn_Stop").Enabled);
			Assert.Same(T.Get<Icon>(f, "eIcn_TimerOff"), icon.Icon);
			f.Dispose();
		}
	}
}
