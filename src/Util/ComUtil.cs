/*
 * Static helpers shared by the program: logging passed on to TraceWriter with a level filter, beep
 * sequences, converting line breaks to and from a single-line form for ini values, and a font
 * comparison. The log properties hold no state of their own; they read and write TraceWriter's
 * static settings. A change here is therefore seen by every other TraceWriter user. The static
 * constructor runs before any member is used, so the method name TraceWriter records always refers
 * to the caller of WriteLog.
 */
using System;
using System.Drawing;

namespace Bradanex.Util
{
    /// <summary>
    /// 共通処理：ログ出力、ビープ音、改行コードの変換、フォントの比較
    /// （ログの設定値はTraceWriterの設定値にそのまま渡します）
    /// </summary>
    public class ComUtil
    {
        #region 定数

        /// <summary>iniファイルの1行に収めるときの改行の置き換え文字列（ファイル名に使えない文字で作る）</summary>
        private const string A_CODE_NEW_LINE = "<BR>";

        /// <summary>Windowsの改行コード</summary>
        private const string NEW_LINE_CODE = "\r\n";

        #endregion

        #region コンストラクタ

        /// <summary>
        /// WriteLogを経由する分だけ、TraceWriterが出力するメソッド名の位置をずらします
        /// （TraceWriter#WriteLine ← ComUtil#WriteLog ← 呼び出し元）
        /// </summary>
        static ComUtil()
        {
            TraceWriter.FrameIdxInc = 1;
        }

        #endregion

        #region ログの設定値

        /// <summary>ログの詳細度</summary>
        public static int LogLevel = 0;

        /// <summary>
        /// ログファイルを保存するフォルダ　最後の\なし
        ///</summary>
        public static string LogFolder
        {
            get { return TraceWriter.FilePath; }
            set { TraceWriter.FilePath = value; }
        }

        /// <summary>
        /// ログファイル名（空ならTraceWriterの起動時刻のファイル名のまま）
        ///</summary>
        public static string LogName
        {
            get { return TraceWriter.FileName; }
            // Only the empty string is skipped; any other value, null included, is passed on.
            set { if (value != string.Empty) TraceWriter.FileName = value; }
        }

        /// <summary>
        /// ログにメソッド名を出力するかどうか
        ///</summary>
        public static bool LogWithMethodName
        {
            get { return TraceWriter.WithMethodName; }
            set { TraceWriter.WithMethodName = value; }
        }

        /// <summary>
        /// ログファイルをhtml形式で保存するか
        ///</summary>
        public static bool LogIsHtml
        {
            get { return TraceWriter.IsHTML; }
            set { TraceWriter.IsHTML = value; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// ログファイルに書き出します
        /// </summary>
        /// <param name="text">書き出す文字列</param>
        /// <param name="level">詳細度（LogLevel以下なら書き出す）</param>
        public static void WriteLog(string text, int level)
        {
            // Lower numbers are more important: with LogLevel 1, levels 0 and 1 are written and 3
            // is dropped. With the default 0, only level 0 and below reach the file.
            if (level > LogLevel) return;
            TraceWriter.WriteLine(text);
        }

        /// <summary>
        /// ビープ音を順に鳴らします
        /// </summary>
        /// <param name="beepSet">1行ごとに[周波数, 長さ(ミリ秒)]</param>
        public static void Beeps(int[,] beepSet)
        {
            // Rows play one after another. Console.Beep blocks for each length, so the call takes
            // the sum of all lengths. Each row needs at least two columns, and an array with no
            // rows plays nothing.
            for (int i = 0; i < beepSet.GetLength(0); i++) Console.Beep(beepSet[i, 0], beepSet[i, 1]);
        }

        /// <summary>
        /// 改行を置き換え文字列に変換して1行にします
        /// </summary>
        /// <param name="text">改行を含む文字列</param>
        /// <returns>1行の文字列</returns>
        public static string NewLineCodeToACode(string text)
        {
            // The two-character "\r\n" is replaced first so it becomes one marker instead of
            // leaving a stray "\r"; a lone "\r" is left as it is. For example, "one\r\ntwo\nthree"
            // gives "one<BR>two<BR>three".
            return text.Replace(NEW_LINE_CODE, A_CODE_NEW_LINE).Replace("\n", A_CODE_NEW_LINE);
        }

        /// <summary>
        /// 置き換え文字列を改行に戻します
        /// </summary>
        /// <param name="text">1行の文字列</param>
        /// <returns>改行を含む文字列</returns>
        public static string ACodeToNewLineCode(string text)
        {
            // Every marker comes back as "\r\n", so text that had bare "\n" breaks returns with
            // Windows breaks.
            return text.Replace(A_CODE_NEW_LINE, NEW_LINE_CODE);
        }

        /// <summary>
        /// 2つのフォントが同じか判定します
        /// </summary>
        /// <returns>true:ファミリ名、サイズ、スタイルが同じ / false:違う</returns>
        public static bool FontsAreEquivalent(Font a, Font b)
        {
            // Sizes are compared exactly as floats in each font's own unit, and the unit itself is
            // not compared. A null font on either side throws NullReferenceException.
            return a.FontFamily.Name == b.FontFamily.Name && a.Size == b.Size && a.Style == b.Style;
        }

        #endregion
    }
}
