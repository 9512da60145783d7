/*
 * Holds the program's settings as public static fields whose initializers are the defaults.
 * Initialize registers the ini file name and this class with IniSetter, and must run before
 * IniSetter.ReadInitVals, which PopupTimer.SetInit calls right after it to read ini values for
 * this class. A private copy of every popup setting lets changes be taken back: SavePopupInfo
 * copies the current values in, and ReturnPopupInfo copies them back, so a return to the popup
 * panel shows the earlier values.
 */
namespace Bradanex.PopupTimer {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Bradanex.Util;

	//クラスのフィールドにはデフォルト値を書いています
	public class PTInit : IniSetter {
		//ログの詳細度　0=エラーのみ
		protected static int _Log_Level;

		//ログファイルを保存するフォルダ　最後の\なし
		protected static string _Log_Folder;
		//ログファイル名
		protected static string _Log_Name;
		//ログにメソッド名を出力するかどうか
		protected static bool _Log_WithMethodName;
		//ログファイルをhtml形式で保存するか
		protected static bool _Log_IsHtml;
		//ボタン情報ファイル
		protected static string _BtnInfo_Folder;

		//アラーム時刻指定方法　1=時間間隔(ALARM_SPECTYPE_SPAN)　2=時刻(ALARM_SPECTYPE_TIME)
		protected static int _Alarm_SpecType;

		//画像をポップアップに表示するかどうか
		protected static bool _Popup_UseImage;
		//画像ファイルパス
		protected static string _Popup_ImageFile;
		//画像のポップアップに対する変位
		protected static int _Popup_ImagePosX, _Popup_ImagePosY;
		//ポップアップ表示方法
		protected static int _Popup_DispType;
		//表示秒数
		protected static int _Popup_ImageSec;

		//文字列
		protected static string _Popup_Text;
		//その文字列のフォント
		protected static Font _Popup_TextFont;
		//文字色
		protected static Color _Popup_TextForeColor;
		//背景色
		protected static Color _Popup_TextBackColor;

		//音を鳴らすかどうか
		protected static bool _Popup_UseSound;
		//音の種類　1=ブザー音(Console.Beep) 2=ファイル
		protected static int _Popup_SoundType;
		//一回あたりの周波数と長さ
		protected static int _Popup_BeepPitch;
		protected static int _Popup_BeepLen;
		//waveファイル名　フルパスで
		protected static string _Popup_SoundFile;
		//音量
		protected static int _Popup_SoundVol;
		//鳴らし時間
		protected static int _Popup_SoundSec;
		//ループさせるかどうか
		protected static bool _Popup_SoundLoop;

		//実行するかどうか
		protected static bool _Popup_UseApp;
		//実行ファイル
		protected static string _Popup_AppFile;
		//実行時パラメータ
		protected static string _Popup_AppParam;

		//設定値（デフォルト値）
		public static int Log_Level = 0;
		/// <summary>
		/// Log_Folder and BtnInfo_Folder default to the executable's folder; PopupTimer builds the
		/// log path as Log_Folder + "\" + Log_Name, so a value here should not end in a backslash.
		/// </summary>
		public static string Log_Folder = Application.StartupPath;
		public static string Log_Name = string.Empty;
		public static bool Log_WithMethodName = false;
		public static bool Log_IsHtml = false;
		public static string BtnInfo_Folder = Application.StartupPath;
		/// <summary>
		/// Integer codes from PTConst; nothing here checks that an ini value is one of them.
		/// </summary>
		public static int Alarm_SpecType = PTConst.ALARM_SPECTYPE_SPAN;
		public static bool Popup_UseImage = true;
		/// <summary>
		/// Defaults to setup.bmp in the Windows system directory.
		/// </summary>
		public static string Popup_ImageFile = Environment.SystemDirectory + @"\setup.bmp";
		public static int Popup_ImagePosX = 115;
		public static int Popup_ImagePosY = 40;
		public static int Popup_DispType = PTConst.POPUP_DISPTYPE_SUD;
		public static int Popup_ImageSec = 3;
		public static string Popup_Text = string.Empty;
		/// <summary>
		/// Created once when the class is first used; the snapshot fields below hold this same Font
		/// object, not a copy.
		/// </summary>
		public static Font Popup_TextFont = new Font("MS UI Gothic", 9f);
		/// <summary>
		/// Alpha 255 makes both colors opaque: black text on white.
		/// </summary>
		public static Color Popup_TextForeColor = Color.FromArgb(255, 0, 0, 0);
		public static Color Popup_TextBackColor = Color.FromArgb(255, 255, 255, 255);
		public static bool Popup_UseSound = true;
		/// <summary>
		/// With SOUND_FILE the wave file in Popup_SoundFile is the sound source; Popup_BeepPitch
		/// and Popup_BeepLen belong to the BEEP type.
		/// </summary>
		public static int Popup_SoundType = PTConst.POPUP_SOUND_FILE;
		public static int Popup_BeepPitch = 2000;
		public static int Popup_BeepLen = 1;
		//waveファイル名　Windows\Media\RingIn.wav
		public static string Popup_SoundFile = Environment.GetEnvironmentVariable("SystemRoot") +
			@"\Media\RingIn.wav";
		/// <summary>
		/// PTConst defines only a minimum of 0 for the volume.
		/// </summary>
		public static int Popup_SoundVol = 30000;
		public static int Popup_SoundSec = 0;
		public static bool Popup_SoundLoop = true;
		public static bool Popup_UseApp = false;
		public static string Popup_AppFile = string.Empty;
		public static string Popup_AppParam = string.Empty;


		//初期化
		public static void Initialize() {
			//同じディレクトリにあるiniファイルを初期化ファイルとして設定
			IniFile = "CasAlarm.ini";
			// Tells IniSetter which class's fields the ini values are meant for; must run before
			// IniSetter.ReadInitVals.
			ClassType = typeof(PTInit);
		}

		#region ポップアップ情報保持用

		//ポップアップパネルに戻ったとき、前の情報を返す
		private static bool __Popup_UseImage;
		/// <summary>
		/// These mirror every public Popup_ field and only those; a new Popup_ setting needs a
		/// field here and a line in both methods below, or it will not be restored.
		/// </summary>
		private static string __Popup_ImageFile;
		private static int __Popup_ImagePosX, __Popup_ImagePosY;
		private static int __Popup_DispType;
		private static int __Popup_ImageSec;
		private static string __Popup_Text;
		private static Font __Popup_TextFont;
		private static Color __Popup_TextForeColor, __Popup_TextBackColor;

		private static bool __Popup_UseSound;
		private static int __Popup_SoundType;
		private static int __Popup_BeepPitch, __Popup_BeepLen;
		private static string __Popup_SoundFile;
		private static int __Popup_SoundVol;
		private static int __Popup_SoundSec;
		private static bool __Popup_SoundLoop;

		private static bool __Popup_UseApp;
		private static string __Popup_AppFile;
		private static string __Popup_AppParam;

		//今の値を記憶しておく
		public static void SavePopupInfo() {
			// Ints, bools and Color structs are copied by value; strings and the Font are copied
			// as references.
			__Popup_UseImage = Popup_UseImage;
			__Popup_ImageFile = Popup_ImageFile;
			__Popup_ImagePosX = Popup_ImagePosX;
			__Popup_ImagePosY = Popup_ImagePosY;
			__Popup_DispType = Popup_DispType;
			__Popup_ImageSec = Popup_ImageSec;
			__Popup_Text = Popup_Text;
			__Popup_TextFont = Popup_TextFont;
			__Popup_TextForeColor = Popup_TextForeColor;
			__Popup_TextBackColor = Popup_TextBackColor;

			__Popup_UseSound = Popup_UseSound;
			__Popup_SoundType = Popup_SoundType;
			__Popup_BeepPitch = Popup_BeepPitch;
			__Popup_BeepLen = Popup_BeepLen;
			__Popup_SoundFile = Popup_SoundFile;
			__Popup_SoundVol = Popup_SoundVol;
			__Popup_SoundSec = Popup_SoundSec;
			__Popup_SoundLoop = Popup_SoundLoop;

			__Popup_UseApp = Popup_UseApp;
			__Popup_AppFile = Popup_AppFile;
			__Popup_AppParam = Popup_AppParam;
		}

		//今保持している値を戻す
		public static void ReturnPopupInfo() {
			// Called before any SavePopupInfo, this sets the popup settings to the fields' zero
			// values (false, 0, null, Color.Empty) rather than the defaults above.
			Popup_UseImage = __Popup_UseImage;
			Popup_ImageFile = __Popup_ImageFile;
			Popup_ImagePosX = __Popup_ImagePosX;
			Popup_ImagePosY = __Popup_ImagePosY;
			Popup_DispType = __Popup_DispType;
			Popup_ImageSec = __Popup_ImageSec;
			Popup_Text = __Popup_Text;
			Popup_TextFont = __Popup_TextFont;
			Popup_TextForeColor = __Popup_TextForeColor;
			Popup_TextBackColor = __Popup_TextBackColor;

			Popup_UseSound = __Popup_UseSound;
			Popup_SoundType = __Popup_SoundType;
			Popup_BeepPitch = __Popup_BeepPitch;
			Popup_BeepLen = __Popup_BeepLen;
			Popup_SoundFile = __Popup_SoundFile;
			Popup_SoundVol = __Popup_SoundVol;
			Popup_SoundSec = __Popup_SoundSec;
			Popup_SoundLoop = __Popup_SoundLoop;

			Popup_UseApp = __Popup_UseApp;
			Popup_AppFile = __Popup_AppFile;
			Popup_AppParam = __Popup_AppParam;
		}

		#endregion

	}
}
