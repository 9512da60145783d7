/*
 * Integer codes and fixed values shared across the program; the codes are the allowed values of
 * the matching PTInit settings, while the screen size is a plain static field set at run time.
 */
namespace Bradanex.PopupTimer {
	//アプリケーション用定数
	public class PTConst {
		//アラーム時刻指定方法
		public const int ALARM_SPECTYPE_SPAN = 1;
		/// <summary>
		/// PTInit.Alarm_SpecType defaults to SPAN.
		/// </summary>
		public const int ALARM_SPECTYPE_TIME = 2;

		//ポップアップ表示方法
		public const int POPUP_DISPTYPE_SUD = 1;
		public const int POPUP_DISPTYPE_GRAD = 2;
		public const int POPUP_DISPTYPE_GRAYIN = 3;

		//サウンドタイプ
		public const int POPUP_SOUND_BEEP = 1;  //Console.Beep
		public const int POPUP_SOUND_FILE = 2;  //waveファイル

		//ポップアップ設定パネル
		public const int POPUP_SET_PANEL_W = 168;
		public const int POPUP_SET_PANEL_H = 125;

		//サウンド音量
		public const int POPUP_SOUND_VOL_MIN = 0;

		//リンク
		public const string HP_URL = "http://casalarm.example/CasAlarm.html";

		//スクリーン幅高さ
		public static int SCREEN_W;
		public static int SCREEN_H;

		//ボタン情報ファイル
		public const string BTNINFO_FILE_NAME = "CABtns.xml";
	}
}
