/*
 * Starts the program: SetInit loads ini values into PTInit and copies the log settings to ComUtil,
 * then handlers for unhandled exceptions are installed, the main form is created with the
 * command-line arguments, and the message loop runs. Either handler logs the exception at level 0,
 * shows an error box naming the log file and ends the process with exit code 1; a
 * ThreadAbortException is ignored.
 */
namespace Bradanex.PopupTimer {
	using System;
	using System.Windows.Forms;
	using Bradanex.Util;

	public class PopupTimer {
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main(string[] args) {
			// Runs first so ComUtil's log settings come from the ini file before any handler below
			// can write a log.
			SetInit();

			// 未処理例外を捕捉
			Application.ThreadException +=
				new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
			AppDomain.CurrentDomain.UnhandledException +=
				new UnhandledExceptionEventHandler(PopupTimer_UnhandledException);

			// Not stored: Application.Run below takes no form, so the loop does not end when this
			// form closes, only when exit is requested.
			new PTMainForm(args);	//引数を渡して、メインFormのインスタンスを作る

			// 処理開始（メッセージループを開始する）
			Application.Run();

			// 処理終了（Applicationが終了したらここまできます）
		}

		/// <summary>
		/// スレッド内で起きた未処理の例外を捕捉
		/// </summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="e">スレッドが持つ未処理の例外に関する情報</param>
		static void Application_ThreadException(object sender,
			System.Threading.ThreadExceptionEventArgs e) {
			//未処理の例外が発生したときの処理
			ShowMessageBoxForException(e.Exception);
		}
		
		/// <summary>
		/// スレッド内で未処理の例外が発生し、アプリケーションが終了する際の処理
		/// </summary>
		static void PopupTimer_UnhandledException(object sender,
			UnhandledExceptionEventArgs e) {
			// ExceptionObject is an object that need not be an Exception; in that case nothing is
			// logged or shown.
			Exception ex = e.ExceptionObject as Exception;
			if (ex != null) {
				//未処理の例外が発生したときの処理
				ShowMessageBoxForException(ex);
			}
		}

		/// <summary>
		/// 初期値設定
		/// </summary>
		private static void SetInit() {
			//iniファイルの値を読む目的クラスを設定
			PTInit.Initialize();
			IniSetter.ReadInitVals();

			//ログの設定値として設定
			ComUtil.LogLevel = PTInit.Log_Level;
			ComUtil.LogFolder = PTInit.Log_Folder;
			ComUtil.LogName = PTInit.Log_Name;
			ComUtil.LogWithMethodName = PTInit.Log_WithMethodName;
			ComUtil.LogIsHtml = PTInit.Log_IsHtml;

			ComUtil.WriteLog(IniSetter.ToString(), 1);  //設定ファイルの値とすべての値を表示する
		}

		/// <summary>
		/// エラーメッセージ表示し、ログファイル出力する
		/// </summary>
		/// <param name="e">参照する例外</param>
		static void ShowMessageBoxForException(Exception e) {
			if (e is System.Threading.ThreadAbortException) return;  //これはエラーではない

			ComUtil.WriteLog(e.ToString(), 0);  //スレッド内で起きた未処理の例外をログに出力

			string errMsg = "予期せぬエラーが発生しましたので、\r\n" +
				"申し訳ありませんが終了させていただきます。\r\n\r\n" +
				"(エラーログ：" +
				ComUtil.LogFolder + @"\" + ComUtil.LogName + ")";

			MessageBox.Show(errMsg, "CasAlarm", MessageBoxButtons.OK,
				MessageBoxIcon.Error);	//エラーメッセージを出す

			//アプリケーションの終了（Application.Exitはメインフォームが閉じずに隠れるだけなので使わない）
			Environment.Exit(1);
		}

	}//クラス定義の終わり

}//名前空間の終わり
