/*
 * Test helpers that create a fresh temp folder holding an ini file and a button XML file, make it
 * the current directory, and load the static settings through PopupTimer's own SetInit. Reflection
 * helpers call private methods and read private fields. Pump and Wait poll a condition until a
 * deadline. WhenShown and AnswerMessageBox start a WinForms timer that acts on a visible form, so
 * they must be set up before the call that shows a modal dialog blocks.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

// プログラムは設定をstaticに持つので、テストは1つずつ流す
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Bradanex.PopupTimer.Tests
{
	/// <summary>
	/// テスト用の共通処理：設定の読み込み、privateメンバの呼び出し、画面の待ち合わせ
	/// </summary>
	static class T
	{
		/// <summary>
		/// Covers static and instance, public and non-public members, so Call and Get reach private
		/// and static ones alike.
		/// </summary>
		const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		//ボタン情報ファイルとポップアップの設定（{dir}はテスト用フォルダ）
		public const string BASE_INI = "[BtnInfo]\r\nFolder={dir}\r\n[Alarm]\r\nSpecType=1\r\n" +
			"[Popup]\r\nUseImage=True\r\nImageFile=\r\nText=CasAlarm\r\nDispType=1\r\nImageSec=1\r\nUseSound=False\r\nUseApp=False\r\n";
		/// <summary>
		/// A button file with empty span and time lists, so no buttons are defined.
		/// </summary>
		public const string EMPTY_BTNS = "<btns><span/><time/></btns>";

		//▼テスト用フォルダを作ってカレントにし、プログラムと同じ手順（PopupTimer.SetInit）で設定を読む
		public static string Start(string ini, string btns = EMPTY_BTNS)
		{
			// 前のテストのフォントはここで解放させる（libgdiplusはフォントの解放で時々落ちるので、テスト中に重ならないように）
			GC.Collect();
			GC.WaitForPendingFinalizers();
			// The GUID in the name keeps each test's files apart from earlier runs.
			string dir = Path.Combine(Path.GetTempPath(), "CasAlarmTest" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "CasAlarm.ini"), ini.Replace("{dir}", dir));
			File.WriteAllText(Path.Combine(dir, "CABtns.xml"), btns);
			// SetInit runs only after both files exist and the folder is current.
			Directory.SetCurrentDirectory(dir);
			Call(typeof(PopupTimer), "SetInit");
			return dir;
		}

		//▼PopupTimer.Mainと同じくメインフォームを作り、トレイアイコンのダブルクリックで開く
		public static PTMainForm OpenMainForm(params string[] args)
		{
			PTMainForm f = new PTMainForm(args);
			Call(f, "notifyIcon1_DoubleClick", null, EventArgs.Empty);
			return f;
		}

		//▼privateも含めてメソッドを呼ぶ（引数の型で多重定義を選ぶ）
		public static object Call(object o, string name, params object[] args)
		{
			// Passing a Type means a static member, and the Invoke target then becomes null.
			Type t = o as Type ?? o.GetType();
			foreach (MethodInfo m in t.GetMethods(ALL))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (m.Name != name || ps.Length != args.Length) continue;
				bool fit = true;
				// A null argument fits any parameter, and the first method whose name, count and
				// types fit is invoked.
				for (int i = 0; i < ps.Length; i++) if (args[i] != null && !ps[i].ParameterType.IsInstanceOfType(args[i])) fit = false;
				if (!fit) continue;
				// The inner exception is rethrown with its original stack, so tests see the real
				// exception rather than TargetInvocationException.
				try { return m.Invoke(o is Type ? null : o, args); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			}
			throw new MissingMethodException(t.Name, name);
		}

		//▼privateも含めてフィールドを読む（テスト用の派生クラスなら基底クラスのものも）
		public static V Get<V>(object o, string name)
		{
			Type t = o as Type ?? o.GetType();
			// Only one base level is searched, e.g. a test subclass reading a private field of the
			// form it derives from.
			return (V)(t.GetField(name, ALL) ?? t.BaseType.GetField(name, ALL)).GetValue(o is Type ? null : o);
		}

		//▼条件が満たされるまでメッセージを処理しながら待つ
		public static bool Pump(Func<bool> done, int msec = 5000)
		{
			return Wait(() => { Application.DoEvents(); return done(); }, msec);
		}

		//▼条件が満たされるまで待つ
		public static bool Wait(Func<bool> done, int msec)
		{
			DateTime end = DateTime.Now.AddMilliseconds(msec);
			while (!done() && DateTime.Now < end) Thread.Sleep(10);
			// Checked once more after the deadline, so a condition met during the last sleep still
			// returns true.
			return done();
		}

		//▼次に開くメッセージボックスに、利用者と同じくボタンで答える
		public static void AnswerMessageBox(string buttonText)
		{
			// Dialog forms are recognised by being a nested type declared in MessageBox.
			WhenShown(f => f.GetType().DeclaringType == typeof(MessageBox), f =>
			{
				foreach (Control c in f.Controls) if (c is Button && c.Text == buttonText) ((Button)c).PerformClick();
			});
		}

		//▼条件に合う画面が開いたら、一度だけ操作する（モーダルの間も動くタイマーで）
		public static void WhenShown(Func<Form, bool> match, Action<Form> act)
		{
			System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer();
			tmr.Interval = 100;
			tmr.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (!f.Visible || !match(f)) continue;
					// Stopping before act ensures a single run even if act itself starts a modal
					// loop.
					tmr.Stop();
					act(f);
					return;
				}
			};
			tmr.Start();
		}

		//▼動いているタイマーのスレッドを止めて片付ける（中止の確認なしで）
		public static void Dispose(PTMainForm f)
		{
			Thread th = Get<Thread>(f, "eTimerThread");
			if (th != null && th.IsAlive) th.Abort();
			f.Dispose();
		}

		//▼メッセージループを終える操作を、専用のスレッドで行う
		public static void OnOwnThread(Action act)
		{
			Exception err = null;
			Thread th = new Thread(() => { try { act(); } catch (Exception e) { err = e; } });
			// WinForms needs an STA thread.
			th.SetApartmentState(ApartmentState.STA);
			th.Start();
			th.Join();
			// An exception thrown by the action is rethrown on the caller's thread with its stack
			// intact.
			if (err != null) ExceptionDispatchInfo.Capture(err).Throw();
		}
	}
}
