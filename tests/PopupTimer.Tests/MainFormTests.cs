/*
 * Drives PTMainForm through its private controls and handlers to check four things: start-up from
 * the settings file, starting a span or clock-time timer from the buttons or the command line,
 * BtnInfo.GetInterval directly, and stopping a running timer. Times are checked with tolerances
 * because the expected moment is taken a little after the form computed its own.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Bradanex.PopupTimer.Tests
{
	/// <summary>
	/// 起動、時間指定・時刻指定、コマンドライン、中止
	/// </summary>
	public class MainFormTests
	{
		[Fact]
		public void StartReadsIniAndBuildsMainWindowHiddenInTray()
		{
			// SpecType=2 selects clock-time mode, so eRb_Time must be checked on start.
			T.Start(T.BASE_INI.Replace("SpecType=1", "SpecType=2") + "SoundVol=1234\r\n");
			Assert.Equal(2, PTInit.Alarm_SpecType);
			Assert.Equal(1234, PTInit.Popup_SoundVol);

			PTMainForm f = new PTMainForm(new string[0]);
			NotifyIcon icon = T.Get<NotifyIcon>(f, "notifyIcon1");
			// The form starts hidden with only the tray icon showing; a double click on the icon
			// shows it.
			Assert.False(f.Visible);
			Assert.True(icon.Visible);
			Assert.NotNull(icon.Icon);
			Assert.Same(T.Get<Icon>(f, "eIcn_TimerOff"), icon.Icon);
			Assert.Equal("タイマー停止中", icon.Text);
			Assert.True(T.Get<RadioButton>(f, "eRb_Time").Checked);

			T.Call(f, "notifyIcon1_DoubleClick", null, EventArgs.Empty);
			Assert.True(f.Visible);
			f.Dispose();
		}

		[Fact]
		public void SpanStartShowsPlannedTimeAndLocksControls()
		{
			T.Start(T.BASE_INI);
			PTMainForm f = T.OpenMainForm();
			T.Get<ComboBox>(f, "eCb_Span_M").Text = "10";
			Button set = T.Get<Button>(f, "eBtn_Span_Set");
			set.PerformClick();

			DateTime planned = DateTime.Now.AddMinutes(10);
			string label = T.Get<Label>(f, "label11").Text;
			// The day name is 明日 only when ten minutes from now falls on the next day of the
			// month.
			Assert.StartsWith("ポップアップ予定時刻 ： " + (planned.Day != DateTime.Now.Day ? "明日" : "本日"), label);
			// The last eight characters are HH:mm:ss. Parse puts them on today's date, so the
			// difference is taken modulo a day to cope with crossing midnight, and it must be
			// within 2 seconds.
			Assert.InRange((planned - DateTime.Parse(label.Substring(label.Length - 8))).Duration().TotalSeconds % 86400, 0, 2);
			// While running, both input groups are locked, Stop is enabled and the start button is
			// highlighted.
			Assert.False(T.Get<GroupBox>(f, "groupBox1").Enabled);
			Assert.False(T.Get<GroupBox>(f, "groupBox2").Enabled);
			Assert.True(T.Get<Button>(f, "eBtn_Stop").Enabled);
			Assert.Equal(Color.YellowGreen, set.BackColor);
			Assert.Same(T.Get<Icon>(f, "eIcn_TimerOn"), T.Get<NotifyIcon>(f, "notifyIcon1").Icon);
			T.Dispose(f);
		}

		[Fact]
		public void ClockTimeAlreadyPastIsPlannedForTomorrow()
		{
			T.Start(T.BASE_INI);
			PTMainForm f = T.OpenMainForm();
			// Two minutes ago is already past, so the target moves to tomorrow.
			DateTime past = DateTime.Now.AddMinutes(-2);
			T.Get<RadioButton>(f, "eRb_Time").Checked = true;
			T.Get<ComboBox>(f, "eCb_Time_H").Text = past.ToString("HH");
			T.Get<ComboBox>(f, "eCb_Time_M").Text = past.ToString("mm");
			T.Get<ComboBox>(f, "eCb_Time_S").Text = past.ToString("ss");
			T.Get<Button>(f, "eBtn_Time_Set").PerformClick();

			Assert.Equal("ポップアップ予定時刻 ： 明日" + past.ToString("HH:mm:ss"), T.Get<Label>(f, "label11").Text);
			// Close to 24 h minus 2 min; the range allows for the fraction of a second dropped by
			// the HH:mm:ss text.
			Assert.InRange(T.Get<TimeSpan>(f, "eInterval").TotalMinutes, 24 * 60 - 3, 24 * 60 - 1);
			T.Dispose(f);
		}

		[Fact]
		public void IntervalFollowsSpecType()
		{
			BtnInfo span = new BtnInfo(1);
			span.Val = "01:02:03";
			Assert.Equal(new TimeSpan(1, 2, 3), BtnInfo.GetInterval(span));

			// 1分後の時刻は本日のまま、1分後に鳴る
			DateTime soon = DateTime.Now.AddMinutes(1);
			BtnInfo time = new BtnInfo(2);
			time.Val = soon.ToString("HH:mm:ss");
			// The text drops sub-second precision, so the wait falls between 58 and 60 seconds.
			Assert.InRange(BtnInfo.GetInterval(time).TotalSeconds, 58, 60);
			Assert.Equal("ポップアップ予定時刻 ： " + (soon.Day != DateTime.Now.Day ? "明日" : "本日") + time.Val, time.PopupTimeStr);
		}

		[Fact]
		public void CommandLineSetsCombosModeAndStartsTimer()
		{
			T.Start(T.BASE_INI.Replace("SpecType=1", "SpecType=2"));
			// A leading S selects span mode even though the settings ask for clock-time mode. The
			// parts are padded to two digits in the combos: "0:1:0" becomes 00:01:00.
			PTMainForm f = new PTMainForm(new string[] { "S0:1:0" });
			Assert.True(T.Get<RadioButton>(f, "eRb_Span").Checked);
			Assert.Equal("00:01:00", T.Get<ComboBox>(f, "eCb_Span_H").Text + ":" + T.Get<ComboBox>(f, "eCb_Span_M").Text + ":" + T.Get<ComboBox>(f, "eCb_Span_S").Text);
			Assert.Equal(TimeSpan.FromMinutes(1), T.Get<TimeSpan>(f, "eInterval"));
			Assert.True(T.Get<Button>(f, "eBtn_Stop").Enabled);
			T.Dispose(f);

			// A leading T selects clock-time mode, and "7:30:00" is shown as 07:30:00.
			f = new PTMainForm(new string[] { "T7:30:00" });
			Assert.True(T.Get<RadioButton>(f, "eRb_Time").Checked);
			Assert.EndsWith("07:30:00", T.Get<Label>(f, "label11").Text);
			Assert.True(T.Get<Button>(f, "eBtn_Stop").Enabled);
			T.Dispose(f);

			// 3つに分かれない値は無視される
			f = new PTMainForm(new string[] { "S5" });
			Assert.False(T.Get<Button>(f, "eBtn_Stop").Enabled);
			f.Dispose();
		}

		[Fact]
		public void StopAsksAndOnlyYesEndsTimerAndRestoresControls()
		{
			T.Start(T.BASE_INI);
			PTMainForm f = T.OpenMainForm();
			// A one-hour span keeps the timer thread alive for the whole test.
			T.Get<ComboBox>(f, "eCb_Span_H").Text = "01";
			Button set = T.Get<Button>(f, "eBtn_Span_Set");
			set.PerformClick();
			Thread timer = T.Get<Thread>(f, "eTimerThread");
			// Waits until the popup form exists before trying to stop.
			Assert.True(T.Pump(() => T.Get<PTPopupForm>(f, "ePopupForm") != null));
			Button stop = T.Get<Button>(f, "eBtn_Stop");

			T.AnswerMessageBox("No");
			// Answering No leaves the timer thread running and Stop enabled.
			stop.PerformClick();
			Assert.True(timer.IsAlive);
			Assert.True(stop.Enabled);

			T.AnswerMessageBox("Yes");
			stop.PerformClick();
			// Yes ends the timer thread within two seconds and returns the controls, the label and
			// the icon to the stopped state.
			Assert.True(timer.Join(2000));
			Assert.False(stop.Enabled);
			Assert.True(T.Get<GroupBox>(f, "groupBox1").Enabled);
			Assert.Equal("タイマー停止中", T.Get<Label>(f, "label11").Text);
			Assert.Equal(SystemColors.Control, set.BackColor);
			Assert.Same(T.Get<Icon>(f, "eIcn_TimerOff"), T.Get<NotifyIcon>(f, "notifyIcon1").Icon);
			f.Dispose();
		}
	}
}
