/*
 * Checks preset buttons made from the span and clock-time combos: their order, removal and saving
 * across runs, the tray menu built from them, quitting with and without a running timer, and the
 * version box. Presets live both as buttons in a panel and as btn elements in the form's
 * XmlDocument. The tests check that the two stay in the same order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Bradanex.PopupTimer.Tests
{
	/// <summary>
	/// ボタン作成、トレイメニュー、終了と保存、バージョン情報
	/// </summary>
	public class PresetAndTrayTests
	{
		/// <summary>
		/// One span preset and one clock-time preset, in the layout the form reads.
		/// </summary>
		const string ONE_EACH = "<btns><span><btn><text>5分後</text><val>00:05:00</val></btn></span>" +
			"<time><btn><text>7時30分0秒</text><val>07:30:00</val></btn></time></btns>";

		static string[] Texts(PTMainForm f, string panel)
		{
			// Button captions in the panel's control order.
			return T.Get<Panel>(f, panel).Controls.Cast<Control>().Select(c => c.Text).ToArray();
		}

		static string[] Vals(XmlDocument doc, string elt)
		{
			// The val text of each btn under the given element, in document order.
			return doc.DocumentElement[elt].ChildNodes.Cast<XmlElement>().Select(e => e["val"].InnerText).ToArray();
		}

		static void SetCombos(PTMainForm f, string kind, string h, string m, string s)
		{
			T.Get<ComboBox>(f, "eCb_" + kind + "_H").Text = h;
			T.Get<ComboBox>(f, "eCb_" + kind + "_M").Text = m;
			T.Get<ComboBox>(f, "eCb_" + kind + "_S").Text = s;
		}

		[Fact]
		public void PresetsAreMadeRemovedReorderedAndKeptAcrossRuns()
		{
			// 初めての起動（ボタン情報ファイルなし）から作る
			File.Delete(Path.Combine(T.Start(T.BASE_INI), "CABtns.xml"));
			PTMainForm f = T.OpenMainForm();
			SetCombos(f, "Span", "00", "05", "00");
			T.Get<Button>(f, "eBtn_Span_MakeBtn").PerformClick();
			SetCombos(f, "Span", "00", "00", "30");
			T.Get<Button>(f, "eBtn_Span_MakeBtn").PerformClick();
			T.Get<RadioButton>(f, "eRb_Time").Checked = true;
			SetCombos(f, "Time", "07", "30", "00");
			T.Get<Button>(f, "eBtn_Time_MakeBtn").PerformClick();
			XmlDocument doc = T.Get<XmlDocument>(f, "eXmlDoc");
			// Captions are made from the value. Spans leave out zero parts (00:00:30 becomes
			// 30秒後), while the clock time keeps every part (7時30分0秒).
			Assert.Equal(new[] { "5分後", "30秒後" }, Texts(f, "ePnl_Span_Btns"));
			Assert.Equal(new[] { "00:05:00", "00:00:30" }, Vals(doc, "span"));
			Assert.Equal(new[] { "7時30分0秒" }, Texts(f, "ePnl_Time_Btns"));

			// 「30秒後」を「5分後」の上にドロップすると前に来る
			Control[] spans = T.Get<Panel>(f, "ePnl_Span_Btns").Controls.Cast<Control>().ToArray();
			// Dropping the second button on the first puts it before the target, and the XML order
			// follows.
			T.Call(f, "TimerStartBtn_DragDrop", spans[0], new DragEventArgs(new DataObject(spans[1]), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
			Assert.Equal(new[] { "30秒後", "5分後" }, Texts(f, "ePnl_Span_Btns"));
			Assert.Equal(new[] { "00:00:30", "00:05:00" }, Vals(doc, "span"));
			// 右のボタンの上にドロップすると後ろに来る
			T.Call(f, "TimerStartBtn_DragDrop", spans[0], new DragEventArgs(new DataObject(spans[1]), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
			// spans still holds the original objects, so the same arguments now target the button
			// on the dropped one's right.
			Assert.Equal(new[] { "5分後", "30秒後" }, Texts(f, "ePnl_Span_Btns"));
			Assert.Equal(new[] { "00:05:00", "00:00:30" }, Vals(doc, "span"));

			// Removing drops both the button and its XML element.
			T.Call(f, "RemoveBtn", spans[0]);
			Assert.Equal(new[] { "30秒後" }, Texts(f, "ePnl_Span_Btns"));
			Assert.Equal(new[] { "00:00:30" }, Vals(doc, "span"));

			// Quitting with no timer running returns true and saves the presets, which the next
			// form reads back.
			Assert.True((bool)T.Call(f, "QuitApplicationOpe"));
			f.Dispose();
			f = new PTMainForm(new string[0]);
			Assert.Equal(new[] { "30秒後" }, Texts(f, "ePnl_Span_Btns"));
			Assert.Equal(new[] { "7時30分0秒" }, Texts(f, "ePnl_Time_Btns"));
			Assert.Equal(new[] { "07:30:00" }, Vals(T.Get<XmlDocument>(f, "eXmlDoc"), "time"));
			f.Dispose();
		}

		[Fact]
		public void AllZeroSpanIsRefusedWithErrorBox()
		{
			T.Start(T.BASE_INI);
			PTMainForm f = T.OpenMainForm();
			T.AnswerMessageBox("OK");
			T.Get<Button>(f, "eBtn_Span_MakeBtn").PerformClick();
			// An all-zero span is refused: no button is made and the modified flag stays false, so
			// nothing would be saved.
			Assert.Empty(Texts(f, "ePnl_Span_Btns"));
			Assert.False(T.Get<bool>(f, "eBtnsWereModified"));
			f.Dispose();
		}

		[Fact]
		public void TrayMenuFollowsPresetsAndRunningStateAndStartsPreset()
		{
			T.Start(T.BASE_INI, ONE_EACH);
			PTMainForm f = new PTMainForm(new string[0]);
			ContextMenu menu = T.Get<ContextMenu>(f, "contextMenu2");
			T.Call(f, "contextMenu2_Popup", menu, EventArgs.Empty);
			// 固定の7項目、区切り、時間指定のボタン、区切り、時刻指定のボタン
			Assert.Equal(11, menu.MenuItems.Count);
			// Index 8 is the span preset and 10 the clock-time one, after the seven fixed items
			// and the separators.
			MenuItem span = menu.MenuItems[8], time = menu.MenuItems[10];
			Assert.Equal("5分後", span.Text);
			Assert.True(span.Visible && span.Enabled);
			Assert.Equal("7時30分0秒", time.Text);
			// Clock-time presets are hidden while the form is in span mode.
			Assert.False(time.Visible);
			Assert.True(T.Get<MenuItem>(f, "eCmi_Open").Enabled);
			Assert.False(T.Get<MenuItem>(f, "eCmi_Stop").Enabled);
			Assert.True(T.Get<MenuItem>(f, "eCmi_Opt").Enabled);

			// Clicking a preset item starts that preset and highlights its button.
			span.PerformClick();
			Assert.Equal(TimeSpan.FromMinutes(5), T.Get<TimeSpan>(f, "eInterval"));
			Assert.Equal(Color.YellowGreen, T.Get<Panel>(f, "ePnl_Span_Btns").Controls[0].BackColor);

			T.Call(f, "contextMenu2_Popup", menu, EventArgs.Empty);
			Assert.Equal(11, menu.MenuItems.Count);
			// Each popup rebuilds the items without duplicating them. While running, the running
			// preset is checked and disabled, Stop is enabled and Options is disabled.
			Assert.True(menu.MenuItems[8].Checked);
			Assert.False(menu.MenuItems[8].Enabled);
			Assert.True(T.Get<MenuItem>(f, "eCmi_Stop").Enabled);
			Assert.False(T.Get<MenuItem>(f, "eCmi_Opt").Enabled);
			T.Dispose(f);
		}

		[Fact]
		public void QuitAsksToStopTimerThenWritesOnlyChangedSettingsAndCloseBoxOnlyHides()
		{
			T.OnOwnThread(() =>
			{
				// A hand-written comment line at the top must survive the save.
				T.Start("# 手で書いた行\r\n" + T.BASE_INI);
				string before = File.ReadAllText("CasAlarm.ini");
				// 画面を開かずにトレイメニューから終了する
				PTMainForm f = new PTMainForm(new string[0]);
				NotifyIcon icon = T.Get<NotifyIcon>(f, "notifyIcon1");
				MenuItem quit = T.Get<MenuItem>(f, "eCmi_Quit");
				T.Get<RadioButton>(f, "eRb_Time").Checked = true;
				// Starts a clock-time timer, so quitting must first ask about stopping it.
				T.Call(f, "eBtn_Time_Set_Click", null, EventArgs.Empty);
				Assert.True(T.Pump(() => T.Get<PTPopupForm>(f, "ePopupForm") != null));
				T.AnswerMessageBox("No");
				// No cancels the quit: the tray icon stays and the settings file is untouched.
				quit.PerformClick();
				Assert.True(icon.Visible);
				Assert.Equal(before, File.ReadAllText("CasAlarm.ini"));

				// 閉じるボタンは隠すだけ
				T.Call(f, "notifyIcon1_DoubleClick", null, EventArgs.Empty);
				// Closing the form only hides it; it is not disposed.
				f.Close();
				Assert.False(f.Visible);
				Assert.False(f.IsDisposed);

				T.AnswerMessageBox("Yes");
				// Yes stops the timer and quits. The icon is hidden, and the only change written
				// is SpecType, now in clock-time mode.
				quit.PerformClick();
				Assert.False(icon.Visible);
				Assert.Equal(before.Replace("SpecType=1", "SpecType=2"), File.ReadAllText("CasAlarm.ini").TrimStart('\uFEFF'));
			});
			// MonoのExitThreadは、最初に画面を作ったスレッド（テストのスレッド）に終了メッセージを送るので、ここで受け取る
			Application.DoEvents();
		}

		[Fact]
		public void VersionBoxShowsVersionAndHomePageLink()
		{
			T.Start(T.BASE_INI);
			PTMainForm f = T.OpenMainForm();
			T.Call(f, "eMenu_Help_Version_Click", null, EventArgs.Empty);
			// Exactly one such box is owned by the main form.
			Bradanex.Com.Forms.RTBConfirmBox box = f.OwnedForms.OfType<Bradanex.Com.Forms.RTBConfirmBox>().Single();
			Assert.True(box.Visible);
			// 版はApplication.ProductVersion（起動したexeの版）
			Assert.Matches("\r\nVersion ： [0-9][^\r]*\r\n", box.Rtb.Text);
			// The text also carries the home page link.
			Assert.Contains("http://homepage.example/CasAlarm.html", box.Rtb.Text);
			box.Close();
			f.Dispose();
		}
	}
}
