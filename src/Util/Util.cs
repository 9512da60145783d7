/*
 * Reads and writes INI-style settings text files line by line, and binds static fields of a chosen
 * type to such a file through reflection. IniReader opens the file again on every query, finds the
 * first matching [section] block, and converts the first matching key's text to the type of the
 * caller's default, returning that default on any failure. IniWriter loads the whole file into one
 * buffer, rebuilds it line by line to replace, insert or drop entries, and writes it back, so each
 * public call is a full read, update and write cycle. IniSetter reads every Section_Key field
 * through IniReader, keeps a copy in an underscore-prefixed twin, and later passes only the fields
 * that differ from that copy to IniWriter. Reader and writer parse '#' comments, [name] headers
 * and key=value lines the same way with Encoding.Default, and must stay alike for values to round
 * trip.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;

namespace Bradanex.Util
{
    /// <summary>
    /// iniファイルの読み込みを行います。
    /// （管理者、ネットワーク管理下でもiniファイルの読み込みができます）
    /// </summary>
    public class IniReader
    {
        #region 定数

        /// <summary>コメントのプレフィックス</summary>
        private const string COMMENT_MARK = "#";

        /// <summary>セクションのプレフィックス</summary>
        private const string SECTION_S = "[";
        /// <summary>セクションのサフィックス</summary>
        private const string SECTION_E = "]";

        /// <summary>キーとバリューの区切り文字</summary>
        private const string DELIMITER = "=";

        #endregion

        #region プロパティ

        /// <summary>iniファイル名</summary>
        private string eIniFileName;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを作成します
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public IniReader(string fileName)
        {
            // Only the path is stored; nothing is opened or checked here. Each GetX call opens the
            // file again, so edits made to the file between calls are seen by the next call.
            this.eIniFileName = fileName;
        }

        #endregion

        #region プロパティアクセサ

        /// <summary>
        /// FileName を取得または設定します
        ///</summary>
        public string FileName
        {
            // Changing the path affects only later calls, because no reader is kept open between
            // calls.
            get { return eIniFileName; }
            set { eIniFileName = value; }
        }

        #endregion

        #region iniファイルからの値取得（公開メソッド）

        /// <summary>
        /// セクション名の一覧を返します
        /// </summary>
        /// <returns>セクション名一覧ArrayList</returns>
        public ArrayList GetSections()
        {
            // Every line that starts with '[' and ends with ']' counts, and its name is the text
            // between them, so "[Main]" yields "Main" and "[]" yields an empty name; a header that
            // appears twice is listed twice, in file order.
            ComUtil.WriteLog("↓IniReader#GetSections()", 3);
            // StreamReader.Null lets the finally block call Close even when the constructor
            // throws, for example on a missing file.
            StreamReader srd = StreamReader.Null;
            ArrayList _ret = new ArrayList();

            try
            {
				// Encoding.Default is used here, in the other reads of this class and in
				// IniWriter's ReadAll and WriteAll; changing it in one place only would garble
				// non-ASCII text between reading and writing.
				srd = new StreamReader(eIniFileName, System.Text.Encoding.Default);
                while (srd.Peek() != -1)
                {
                    // ファイルから１行読み込む
                    string _line = srd.ReadLine();
                    // セクション行ならセクション名を格納
                    if (IsSection(_line)) _ret.Add(_line.Substring(1, _line.Length - 2));
                }
            }
            catch (Exception ex)
            {
                // Any read error, such as a missing or locked file, is only logged; the names
                // gathered so far are returned, so a caller gets an empty list rather than an
                // exception.
                ComUtil.WriteLog(ex.ToString(), 3);
            }
            finally
            {
                srd.Close();
            }
            return _ret;
        }

        /// <summary>
        /// 指定したセクション内のキーと値のセットを返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <returns>キーと値のセットHashtable</returns>
        public Hashtable GetKeysAndValues(string section)
        {
            ComUtil.WriteLog("↓IniReader#GetKeysAndValues(string)", 3);
            Hashtable _ret = new Hashtable();
            // A null section returns an empty table without opening the file.
            if (section == null) return _ret;

            StreamReader srd = StreamReader.Null;
            // Turns true at the first header naming the section; the next header after that ends
            // the scan, so a later repeat of the same header is never read.
            bool _targetSection = false;
            try
            {
                srd = new StreamReader(eIniFileName, System.Text.Encoding.Default);
                while (srd.Peek() != -1)
                {
                    // ファイルから１行読み込む
                    string _line = srd.ReadLine();

                    // コメント行なら何もしない
                    if (IsComment(_line))
                        continue;

                    // セクション行なら
                    if (IsSection(_line))
                    {
                        // 読込済みの対象セクションならループを抜ける
                        if (_targetSection) break;

                        // 対象セクション終了フラグをたてる
                        if (IsTargetSection(_line, section))
                            _targetSection = true;
                    }
                    // 対象セクション終了フラグがたっていたら
                    else if (_targetSection)
                    {
                        // キーと値の配列を取得してHashTableに格納
                        string[] _kvs = GetKeyAndVal(_line);
                        // Keys and values are kept exactly as written, spaces included: "Width =
                        // 640" gives key "Width " and value " 640". A line without '=' is skipped.
                        // A repeated key makes Hashtable.Add throw, which the catch below logs, so
                        // the table returned holds only the entries read before the duplicate.
                        if (_kvs != null) _ret.Add(_kvs[0], _kvs[1]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors end the scan but still return the entries collected so far, never null.
                ComUtil.WriteLog(ex.ToString(), 3);
            }
            finally
            {
                srd.Close();
            }
            return _ret;
        }

        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public object GetValue(string section, string key, object defVal)
        {
            // Picks the typed overload by the runtime type of defVal, so the default both supplies
            // the fallback and decides the conversion: a boxed int 640 routes to the int overload,
            // and "800" in the file comes back as a boxed 800.
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, object)", 3);

            // string is tested first; its overload returns the raw text with no conversion at all.
            if (defVal is string) return GetValue(section, key, (string)defVal);

            if (defVal is bool) return GetValue(section, key, (bool)defVal);
            if (defVal is byte) return GetValue(section, key, (byte)defVal);
            if (defVal is char) return GetValue(section, key, (char)defVal);
            if (defVal is decimal) return GetValue(section, key, (decimal)defVal);
            if (defVal is double) return GetValue(section, key, (double)defVal);
            if (defVal is short) return GetValue(section, key, (short)defVal);
            if (defVal is int) return GetValue(section, key, (int)defVal);
            if (defVal is long) return GetValue(section, key, (long)defVal);
            if (defVal is sbyte) return GetValue(section, key, (sbyte)defVal);
            if (defVal is float) return GetValue(section, key, (float)defVal);
            if (defVal is ushort) return GetValue(section, key, (ushort)defVal);
            if (defVal is uint) return GetValue(section, key, (uint)defVal);
            if (defVal is ulong) return GetValue(section, key, (ulong)defVal);
            // Each value has exactly one runtime type, so the order of these checks does not
            // change which overload runs.
            if (defVal is System.DateTime) return GetValue(section, key, (System.DateTime)defVal);
            if (defVal is Font) return GetValue(section, key, (Font)defVal);
            // Color goes to the overload without the transparency flag, so alpha read from a
            // number is replaced by 255.
            if (defVal is Color) return GetValue(section, key, (Color)defVal);

            // A null default, or a type with no overload here, returns defVal untouched without
            // reading the file; an IniSetter field holding null therefore stays null.
            return defVal;
        }

        #region プリミティブ型の値取得

        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public string GetValue(string section, string key, string defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, string)", 3);
            // defVal is used only when the lookup returns null, meaning a missing section, a
            // missing key or a read failure; any text found is returned as is.
            string _ret = GetValue(section, key);
            if (_ret == null) return defVal;
            return _ret;
        }
        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public bool GetValue(string section, string key, bool defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, bool)", 3);
            string _str = GetValue(section, key);
            // Null from the lookup means the section or key is absent or the file could not be
            // read, so conversion is not attempted.
            if (_str == null) return defVal;
            try
            {
                // Convert.ToBoolean accepts only "True" or "False" in any letter case, with
                // surrounding spaces; "1" or "yes" throws FormatException and the default is
                // returned.
                return Convert.ToBoolean(_str);
            }
            catch (Exception ex)
            {
                // Conversion failures are logged and hidden, so a bad value in the file looks the
                // same to the caller as a missing one.
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }
        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public byte GetValue(string section, string key, byte defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, byte)", 3);
            string _str = GetValue(section, key);
            if (_str == null) return defVal;
            try
            {
                // Text outside 0 to 255, such as "256" or "-1", throws OverflowException and the
                // default is returned.
                return Convert.ToByte(_str);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }
        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public char GetValue(string section, string key, char defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, char)", 3);
            string _str = GetValue(section, key);
            if (_str == null) return defVal;
            try
            {
                // Convert.ToChar(string) needs exactly one character; "ab" throws and falls back
                // to defVal.
                return Convert.ToChar(_str);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }
        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public System.DateTime GetValue(string section, string key, System.DateTime defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, DateTime)", 3);
            string _str = GetValue(section, key);
            if (_str == null) return defVal;
            try
            {
                // Parsing follows the current culture, as does the val.ToString() IniWriter uses
                // when writing a DateTime; text in another culture's date format may fail and fall
                // back to defVal.
                return Convert.ToDateTime(_str);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }
        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public decimal GetValue(string section, string key, decimal defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, Decimal)", 3);
            string _str = GetValue(section, key);
            if (_str == null) return defVal;
            try
            {
                // The current culture decides the decimal and group separators, so "1.5" and "1,5"
                // parse differently by locale.
                return Convert.ToDecimal(_str);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }
        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public double GetValue(string section, string key, double defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, double)", 3);
            string _str = GetValue(section, key);
            if (_str == null) return defVal;
            try
            {
                // Group separators of the current culture are accepted, e.g. "1,000.5" is 1000.5
                // under an English culture.
                return Convert.ToDouble(_str);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }
        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public short GetValue(string section, string key, short defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, short)", 3);
            string _str = GetValue(section, key);
            if (_str == null) return defVal;
            try
            {
                // Range is -32768 to 32767; "40000" overflows and defVal is returned.
                return Convert.ToInt16(_str);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }
        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public int GetValue(string section, string key, int defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, int)", 3);
            string _str = GetValue(section, key);
            if (_str == null) return defVal;
            try
            {
                // Only whole decimal numbers are accepted, with surrounding spaces allowed, so
                // "Width= 640" gives 640; "12.5" and hex such as "0x10" throw and defVal is
                // returned (only the Color overload reads a 0x prefix).
                return Convert.ToInt32(_str);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }
        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public long GetValue(string section, string key, long defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, long)", 3);
            string _str = GetValue(section, key);
            if (_str == null) return defVal;
            try
            {
                // Text beyond the 64-bit range overflows and falls back to defVal.
                return Convert.ToInt64(_str);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }
        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public sbyte GetValue(string section, string key, sbyte defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, SByte)", 3);
            string _str = GetValue(section, key);
            if (_str == null) return defVal;
            try
            {
                // Range is -128 to 127.
                return Convert.ToSByte(_str);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }
        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public float GetValue(string section, string key, float defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, float)", 3);
            string _str = GetValue(section, key);
            if (_str == null) return defVal;
            try
            {
                // Culture rules match the double overload; values are parsed at single precision.
                return Convert.ToSingle(_str);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }
        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public ushort GetValue(string section, string key, ushort defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, UInt16)", 3);
            string _str = GetValue(section, key);
            if (_str == null) return defVal;
            try
            {
                // Range is 0 to 65535; negative text such as "-1" overflows.
                return Convert.ToUInt16(_str);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }
        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public uint GetValue(string section, string key, uint defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, UInt32)", 3);
            string _str = GetValue(section, key);
            if (_str == null) return defVal;
            try
            {
                // Range is 0 to 4294967295; negative text overflows.
                return Convert.ToUInt32(_str);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }
        /// <summary>
        /// 指定したセクションのキーに対応する値を返します
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defVal">デフォルト値</param>
        /// <returns>変換された値</returns>
        public ulong GetValue(string section, string key, ulong defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, UInt64)", 3);
            string _str = GetValue(section, key);
            if (_str == null) return defVal;
            try
            {
                // Range is 0 to 18446744073709551615; negative text overflows.
                return Convert.ToUInt64(_str);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }

        #endregion

        #region クラス型の値取得

        ///<summary>指定したセクションのキーに対応する値を返します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="defVal">デフォルト値</param>
        ///<returns>変換された値</returns>
        public Font GetValue(string section, string key, Font defVal)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, Font)", 3);
            string _str = GetValue(section, key);
            if (_str == null) return defVal;
            try
            {
                // Expected text is family, size and '+'-joined style names separated by commas, as
                // IniWriter's Font overload writes it, e.g. "Sans,9.75,Bold+Italic+". Fewer than
                // three comma parts throws IndexOutOfRangeException and defVal is returned; extra
                // parts are ignored.
                string[] _val = _str.Split(',');
                string _famName = _val[0];
                // The size is parsed with the current culture, like the float overload.
                float _size = Convert.ToSingle(_val[1]);
                // Style names are lower-cased before matching, so "BOLD" and "bold" both match.
                string[] _vs = _val[2].ToLower().Split('+');

                FontStyle _style = FontStyle.Regular;
                FontStyle _fs = FontStyle.Regular;

                foreach (string _v in _vs)
                {
                    // The trailing '+' that IniWriter writes leaves an empty last token, which is
                    // skipped here.
                    if (_v == "") continue;

                    switch (_v)
                    {
                        case "bold":
                            _fs = FontStyle.Bold; break;
                        case "italic":
                            _fs = FontStyle.Italic; break;
                        case "regular":
                            _fs = FontStyle.Regular; break;
                        case "strikeout":
                            _fs = FontStyle.Strikeout; break;
                        case "underline":
                            _fs = FontStyle.Underline; break;
                    }
                    // An unrecognised token leaves _fs at the previous token's style, so it only
                    // ORs that style in again; at the start _fs is Regular, which is 0 and adds
                    // nothing. Trace: "bold+italic+" gives Regular|Bold|Italic, which is
                    // Bold|Italic.
                    _style = _style | _fs;
                }
                // new Font throws for a size that is not positive, which also falls back to defVal
                // through the catch.
                return new Font(_famName, _size, _style);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                return defVal;
            }
        }

        ///<summary>指定したセクションのキーに対応する値を返します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="defVal">デフォルト値</param>
        ///<returns>変換された値</returns>
        public Color GetValue(string section, string key, Color defVal)
        {
            // Without the flag, alpha taken from a numeric value is forced to 255, so the colour
            // is opaque.
            return GetValue(section, key, defVal, false);
        }
        ///<summary>指定したセクションのキーに対応する値を返します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="defVal">デフォルト値</param>
        ///<param name="TransparencyFlg">透過フラグ</param>
        ///<returns>変換された値</returns>
        public Color GetValue(string section, string key, Color defVal, bool TransparencyFlg)
        {
            ComUtil.WriteLog("↓IniReader#GetValue(string, string, Color, bool)", 3);
            string _str = GetValue(section, key);
            // A missing key returns defVal without any parsing or logging.
            if (_str == null) return defVal;

            int _val;
            string _s = _str.ToLower();
            // Base 16 is chosen only for a "0x" prefix, matched after ToLower so "0X" works too;
            // Convert.ToInt32 with base 16 accepts that prefix itself. Everything else is read as
            // decimal, e.g. "16711680" is 0x00FF0000.
            int _t = (_s.StartsWith("0x")) ? 16 : 10;
            try
            {
                // With base 16, eight hex digits fill all 32 bits, so "0xff336699" becomes a
                // negative int without overflow and its top byte is the alpha; nine or more digits
                // throw.
                _val = Convert.ToInt32(_s, _t);
            }
            catch
            {
                try
                {
                    // Text that is not a number is tried as an HTML colour such as "#336699" or a
                    // name like "red"; that result is returned directly, so the transparency flag
                    // is not applied to it.
                    return System.Drawing.ColorTranslator.FromHtml(_s);
                }
                catch
                {
                    // Both parses failing returns defVal; unlike the other overloads, nothing is
                    // logged for this failure.
                    return defVal;
                }
            }
            // Color.FromArgb(int) takes bits 24-31 as alpha, 16-23 red, 8-15 green and 0-7 blue,
            // so decimal "16711680" has alpha 0 and red 255.
            Color _c = Color.FromArgb(_val);
            // Unless TransparencyFlg is true the alpha is replaced by 255, so "16711680" becomes
            // opaque red, while with the flag it stays fully transparent.
            if (!TransparencyFlg) _c = Color.FromArgb(255, _c);
            return _c;
        }
        #endregion

        #region iniファイルから文字列値を取得     
        /// <summary>
        /// iniファイルの値を読み込む
        /// </summary>
        /// <param name="section">セクション</param>
        /// <param name="key">キー</param>
        /// <returns>文字列値（失敗ならnull）</returns>
        public string GetValue(string section, string key)
        {
            // セッションまたはキーが指定されていない場合は何もしない
            if (section == null || key == null) return null;

            StreamReader srd = StreamReader.Null;

            // The search covers only the first header matching the section; the scan ends at the
            // next header, so a key missing from that block is not looked up in a later repeat of
            // the same section.
            bool _targetSection = false;
            string _ret = null;
            try
            {
				srd = new StreamReader(eIniFileName, System.Text.Encoding.Default);
                while (srd.Peek() != -1)
                {
                    // ファイルから１行読み込む
                    string _line = srd.ReadLine();

                    // コメント行なら何もしない
                    if (IsComment(_line))
                        continue;

                    // セクション行なら
                    if (IsSection(_line))
                    {
                        // 読込済の対象セクションならループを抜ける
                        if (_targetSection) break;
                        // 対象セクション終了フラグをたてる
                        if (IsTargetSection(_line, section))
                            _targetSection = true;
                    }
                    // 対象セクション終了フラグがたっていたら
                    else if (_targetSection)
                    {
                        // キーに対応する値を取得
                        string _str = GetStrVal(_line, key);
                        // キーと等しかったら
                        if (_str != null)
                        {
                            // The first line in the block whose key equals the wanted key wins;
                            // later duplicates are ignored.
                            _ret = _str;
                            break;
                        }
                    }
                }
                // Logs the value found at level 3 before returning it; when nothing matched, _ret
                // is still null here.
                ComUtil.WriteLog(_ret, 3);
                return _ret;
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                // Any read error returns null, which every typed overload treats as not found and
                // answers with its default.
                return null;
            }
            finally
            {
                srd.Close();
            }
        }

        #endregion

        #endregion

        #region iniファイルの読み込みのための関数

        /// <summary>
        /// コメント行か判定
        /// </summary>
        /// <param name="line">テスト対象文字列</param>
        /// <returns>true:コメント / false:コメントではない</returns>
        private bool IsComment(string line)
        {
            // Only '#' in the very first column marks a comment; a line with leading spaces or
            // starting with ';' is treated as data and parsed for '='.
            return line.StartsWith(COMMENT_MARK);
        }

        /// <summary>
        /// セクション行か判定
        /// </summary>
        /// <param name="line">テスト対象文字列</param>
        /// <returns>true:セクション / false:セクションではない</returns>
        private bool IsSection(string line)
        {
            // A header must begin with '[' and end with ']' exactly; "[Main] " with a trailing
            // space is treated as an ordinary line and, lacking '=', ignored, so it neither starts
            // nor ends a block.
            return line.StartsWith(SECTION_S) && line.EndsWith(SECTION_E);
        }

        /// <summary>
        /// 探しているセクションか判定
        /// </summary>
        /// <param name="line">テスト対象文字列</param>
        /// <param name="section">検索文字列</param>
        /// <returns>true:検索文字列 / false:検索文字列ではない</returns>
        private bool IsTargetSection(string line, string section)
        {
            // Matches when the header contains "[name]" anywhere, which for a plain header is an
            // exact, case-sensitive comparison; a line such as "[Old][Main]" also matches "Main".
            return (line.IndexOf(SECTION_S + section + SECTION_E) != -1);
        }

        /// <summary>
        /// キーに対応する値を取得する
        /// </summary>
        /// <param name="line">解析対象文字列</param>
        /// <param name="key">キー</param>
        /// <returns>値（失敗ならnull）</returns>
        private string GetStrVal(string line, string key)
        {
            string[] _kv = GetKeyAndVal(line);
            if (_kv == null) return null;

            // Key comparison is exact and case-sensitive with no trimming: in "Width = 640" the
            // key is "Width ", so a lookup of "Width" does not match.
            if (_kv[0] != key) return null;

            return _kv[1];
        }


        /// <summary>
        /// キーと値を取得する
        /// </summary>
        /// <param name="line">解析対象文字列</param>
        /// <returns>string[0]にキー、string[1]に値（どちらも失敗ならnull）</returns>
        private string[] GetKeyAndVal(string line)
        {
            string[] _ret = new string[2];
            int _eq = line.IndexOf(DELIMITER);
            // Splits at the first '=' only, so "Path=a=b" gives key "Path" and value "a=b", and
            // "=x" gives an empty key; a line without '=', including a blank line, gives null and
            // callers skip it.
            if (_eq == -1) return null;

            _ret[0] = line.Substring(0, _eq);
            string _valWork = line.Substring(_eq + 1);
            // Values read here pass through ComUtil.ACodeToNewLineCode, while IniWriter.UpdateText
            // passes values it writes through ComUtil.NewLineCodeToACode; keep the two calls in
            // step if either changes.
            _ret[1] = ComUtil.ACodeToNewLineCode(_valWork);

            return _ret;
        }

        #endregion
    }
    /// <summary>
    /// Binds static fields of ClassType to the file at IniFile by name: a field named Section_Key
    /// maps to key Key in [Section], and each such field needs a twin named _Section_Key that holds
    /// the value last read. All state is static and shared by every user of this class in the
    /// process. ClassType must be set before the first ReadInitVals or WriteInitVals, since
    /// GetFields reads it directly; the field tables are then built lazily and reused.
    /// </summary>
    public class IniSetter
    {

        #region 定数
        /// <summary>
        /// String.Splitのデリミタ
        /// </summary>
        const char FIELD_NAME_DELIMITER = '_';
        /// <summary>
        /// セーブ用フィールド名のプレフィクス
        /// </summary>
        const string SAVE_FIELD_PREFIX = "_";
        #endregion
        #region フィールド
        /// <summary>
        /// iniファイルのパス指定
        /// </summary>
        protected static string IniFile;
        /// <summary>
        /// 出力する型名
        /// </summary>
        protected static Type ClassType;
        /// <summary>
        /// 表示用リフレクションデータのハッシュテーブル
        /// </summary>
        private static Hashtable InitFields;
        /// <summary>
        /// iniから取得した値を格納するリフレクションデータ
        /// </summary>
        private static Hashtable SaveFields;
        #endregion

        /// <summary>
        /// 型名に従ったリフレクションデータを作成する
        /// </summary>
        private static void GetFields()
        {
            // Both tables are rebuilt from scratch; ClearFieldsTable sets them to null so that the
            // next read or write comes back here, for example after ClassType has changed.
            InitFields = new Hashtable();
            SaveFields = new Hashtable();

            // Only static fields are taken, public or not, because values are later read and
            // written with a null target.
            System.Reflection.FieldInfo[] Fields = ClassType.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);

            foreach (System.Reflection.FieldInfo Field in Fields)
            {
                string fn = Field.Name;

                // 先頭が「_」はセーブ用として切り分け
                bool initFieldFlg = !fn.StartsWith(SAVE_FIELD_PREFIX);
                Hashtable ht = (initFieldFlg) ? InitFields : SaveFields;
                // Fields are sorted by name alone: an underscore prefix means a saved copy,
                // anything else is treated as a setting, so every other static field on ClassType
                // must follow the Section_Key pattern and have its twin.
                ht.Add(fn, Field);

                // フィールド名と型情報を取得し、長さを保存しておく
                if (initFieldFlg)
                {
                    string tn = Field.FieldType.Name;

                    // 最も長い値を保存する
                    if (fn.Length > sFnMaxLen) sFnMaxLen = fn.Length;
                    // Longest setting name and type name are kept for the column padding in
                    // ToString, e.g. names of 10 and 9 characters leave sFnMaxLen at 10;
                    // ClearFieldsTable does not reset these maxima.
                    if (tn.Length > sTnMaxLen) sTnMaxLen = tn.Length;
                }
            }
        }

        /// <summary>
        /// iniファイルから値を取得し、リフレクションデータに格納する
        /// </summary>
        /// <param name="ir">IniReaderクラスのインスタンス</param>
        /// <param name="fn">フィールド名</param>
        /// <param name="fi">リフレクションデータ</param>
        private static void SetField(IniReader ir, string fn, System.Reflection.FieldInfo fi)
        {
            // Only the first two '_' parts are used, so section and key names cannot contain '_':
            // Main_Width reads key Width in [Main], and Main_Win_Width would read key Win. A field
            // name with no '_' throws IndexOutOfRangeException here, which nothing in this class
            // catches.
            string[] fns = fn.Split(FIELD_NAME_DELIMITER);
            // The field's current value is passed as the default, so its runtime type picks the
            // conversion in IniReader.GetValue(object): an int field stays int, and a field
            // holding null stays null.
            object vl = ir.GetValue(fns[0], fns[1], fi.GetValue(null));
            fi.SetValue(null, vl);

            // iniファイルから読み込んだ値を保持しておく
            System.Reflection.FieldInfo svfi = (System.Reflection.FieldInfo)SaveFields[SAVE_FIELD_PREFIX + fn];
            // The twin receives the same value just stored in the setting; WriteInitVals later
            // compares the two to find edits. A missing twin makes svfi null and this line throws
            // NullReferenceException.
            svfi.SetValue(null, vl);
        }

        /// <summary>
        /// この型のフィールドの一覧をiniファイルから読み込む
        /// </summary>
        public static void ReadInitVals()
        {
            // Each field below is read with its own GetValue call, and each call opens and scans
            // the file again; Hashtable order decides which field is read first, which shows only
            // in the log.
            if (InitFields == null || SaveFields == null) GetFields();
            // IniReaderクラスを作成します
            IniReader ir = new IniReader(IniFile);

            // メイン設定
            foreach (DictionaryEntry fo in InitFields) SetField(ir, (string)fo.Key, (System.Reflection.FieldInfo)fo.Value);

        }

        /// <summary>
        /// 変更されたフィールドの値をiniファイルに書き出す
        /// </summary>
        public static void WriteInitVals()
        {
            // No file is read here: edits are found by comparing each setting with its twin, so
            // before any ReadInitVals the twins hold their declared initial values and only
            // differences from those are written.
            if (InitFields == null || SaveFields == null) GetFields();

            // current valuesを取得
            System.Collections.ArrayList cvors = new System.Collections.ArrayList();

            foreach (DictionaryEntry fo in InitFields)
            {
                // 入力データのリフレクションオブジェクトとフィールド名
                System.Reflection.FieldInfo fld = (System.Reflection.FieldInfo)fo.Value;
                string fldNm = fld.Name;
                // フィールド値
                object fldVal = fld.GetValue(null);

                // iniから読み込んでいる値も比較して変更チェックを行う
                System.Reflection.FieldInfo ofld = (System.Reflection.FieldInfo)SaveFields[SAVE_FIELD_PREFIX + fldNm];
                // A setting whose twin is missing makes ofld null and this line throws
                // NullReferenceException.
                object ofldVal = ofld.GetValue(null);
                // FieldIsUpdated counts null against a value as a change and two nulls as none,
                // compares fonts with ComUtil.FontsAreEquivalent and everything else with Equals,
                // so a boxed 640 equals another boxed 640. Only changed settings are collected,
                // and untouched entries keep their exact text in the file.
                if (FieldIsUpdated(fldVal, ofldVal))
                {
                    // 更新されていたらcvorsにiniデータ書き込み用のリフレクションオブジェクトを格納していく
                    string[] fldNms = fldNm.Split(FIELD_NAME_DELIMITER);
                    // Each entry is object[] { section, key, value }, the shape
                    // IniWriter.SetValue(ArrayList) expects; a null value is listed but that
                    // method writes nothing for it.
                    cvors.Add(new object[] { fldNms[0], fldNms[1], fldVal });
                }
            }
            // Nothing is written when nothing changed, so the file is not touched. The twins are
            // not updated after writing, so calling WriteInitVals again before ReadInitVals writes
            // the same entries again.
            if (cvors.Count > 0)
            {
                // 今回の変更分をiniファイルに書き出す
                IniWriter iw = new IniWriter(IniFile);
                // Write errors are logged inside IniWriter and are not reported back to this
                // method.
                iw.SetValue(cvors);
            }
        }

        /// <summary>
        /// フィールド一覧情報を破棄する
        /// </summary>
        public static void ClearFieldsTable()
        {
            // Only the tables are dropped; field values and the length maxima stay, and the next
            // read or write rebuilds the tables from ClassType.
            InitFields = null;
            SaveFields = null;
        }
        /// <summary>
        /// 現在の設定を書式付き文字列で返す
        /// </summary>
        /// <returns>書式付き文字列</returns>
        public static string ToString()
        {
            // 構成情報取得チェック
            if (InitFields == null) return "フィールド情報がまだ取得されていません";

            //文字列操作用
            StringBuilder sb = new StringBuilder();

            // Lists settings only, not their twins, one CRLF-terminated line each, in Hashtable
            // order; the tables must already exist, which the null check above ensures.
            foreach (DictionaryEntry fo in InitFields)
            {
                // 入力データのリフレクションオブジェクトとフィールド名
                System.Reflection.FieldInfo fld = (System.Reflection.FieldInfo)fo.Value;
                string fldNm = fld.Name;
                string typeNm = fld.FieldType.Name;
                // フィールド値
                object fldVal = fld.GetValue(null);


                // フィールド名の埋め方
                string fsp = new string(' ', IniSetter.sFnMaxLen - fldNm.Length);
                // 型名の埋め方
                string tsp = new string(' ', IniSetter.sTnMaxLen - typeNm.Length);
                // Layout example with sFnMaxLen 10 and sTnMaxLen 5: field Main_Font of type Font
                // holding null gives "[Main_Font ](Font )(null)". Padding never goes negative,
                // because the maxima were taken over these same fields.
                sb.Append('[');
                sb.Append(fldNm);
                sb.Append(fsp);
                sb.Append(']');
                sb.Append('(');
                sb.Append(typeNm);
                sb.Append(tsp);
                sb.Append(')');
                // A non-null value is printed with its own ToString, so a Font or Color appears in
                // its framework text form, not in the file format used by IniReader and IniWriter.
                string fv = (fldVal == null) ? "(null)" : fldVal.ToString();
                sb.Append(fv);
                sb.Append('\r');
                sb.Append('\n');

            }
            return sb.ToString();
        }
        /// <summary>
        /// フィールドの値が変更されているかを判別する
        /// </summary>
        /// <param name="vl">画面等を介して入力された値</param>
        /// <param name="svl">iniファイルから読み込んだ値</param>
        /// <returns>true:変更あり / false:変更なし</returns>
        private static bool FieldIsUpdated(object vl, object svl)
        {
            // nullの場合（nullは書き出さない）
            if (vl == null || svl == null) return vl != svl;
            // fontの編集をする場合
            if (vl.GetType().Name == "Font") return !ComUtil.FontsAreEquivalent((Font)vl, (Font)svl);
            // その他の場合
            else return !vl.Equals(svl);
        }
        /// <summary>
        /// Longest setting field name and longest field type name seen by GetFields, used to pad
        /// columns in ToString.
        /// </summary>
        private static int sFnMaxLen = 0;
        private static int sTnMaxLen = 0;
    }
    /// <summary>
    ///  iniファイルへの書き出しを行います。
    ///  （管理者、ネットワーク管理下でもiniファイルの書き出しができます）
    /// </summary>
	public class IniWriter
    {
        #region 定数

        /// <summary>コメントのプレフィックス</summary>
        private const string COMMENT_MARK = "#";

        /// <summary>セクションのプレフィックス</summary>
        private const string SECTION_S = "[";
        /// <summary>セクションのサフィックス</summary>
        private const string SECTION_E = "]";

        /// <summary>キーとバリューの区切り文字</summary>
        private const string DELIMITER = "=";

        #endregion

        #region フィールド

        /// <summary>
        /// Path of the file each public call reads and rewrites.
        /// </summary>
        private string eIniFileName;
        /// <summary>
        /// Holds the whole file text between ReadAll and WriteAll; every public method fills it,
        /// edits it and writes it back in that order, and all calls on one instance share this
        /// buffer.
        /// </summary>
        private string eConts = "";

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを作成します
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        public IniWriter(string fileName)
        {
            // Nothing is opened here; a file that does not exist yet is created by the first
            // successful write.
            this.eIniFileName = fileName;
        }

        #endregion

        #region プロパティアクセサ

        /// <summary>
        /// FileName を取得または設定します
        ///</summary>
        public string FileName
        {
            // Changing FileName redirects later calls; eConts keeps the previous file's text until
            // the next ReadAll, which replaces it only if the new file exists.
            get { return eIniFileName; }
            set { eIniFileName = value; }
        }

        #endregion

        #region 初期値アップデートのための関数（公開メソッド）

        #region プリミティブ型の値設定

        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
		public void SetValue(string section, string key, bool val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, bool)", 3);
                // Value text is val.ToString(), so true becomes "True", which IniReader's
                // Convert.ToBoolean reads back.
                SetValue(section, key, val.ToString());
            }
            catch (Exception ex)
            {
                // The string overload already logs and swallows its own errors, so this catch only
                // logs, at level 0, anything thrown before that call; nothing is rethrown.
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }
        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, byte val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, byte)", 3);
                SetValue(section, key, val.ToString());
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }
        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, char val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, char)", 3);
                // The char is stored as its single character, which IniReader's Convert.ToChar
                // reads back.
                SetValue(section, key, val.ToString());
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }
        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, System.DateTime val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, DateTime)", 3);
                // Written in the current culture's general date and time format, which IniReader
                // parses with the current culture as well.
                SetValue(section, key, val.ToString());
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }
        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, decimal val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, Decimal)", 3);
                // The current culture decides the decimal separator written here and the one
                // IniReader expects when reading.
                SetValue(section, key, val.ToString());
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }
        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, double val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, double)", 3);
                // Culture rules match the decimal overload; the text is double.ToString() with
                // default formatting.
                SetValue(section, key, val.ToString());
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }
        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, short val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, short)", 3);
                // Integer types, here and in the overloads below, are written as plain decimal
                // digits with a leading minus when negative, which IniReader's Convert calls read
                // back.
                SetValue(section, key, val.ToString());
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }
        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, int val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, int)", 3);
                SetValue(section, key, val.ToString());
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }
        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, long val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, long)", 3);
                SetValue(section, key, val.ToString());
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }
        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, sbyte val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, SByte)", 3);
                SetValue(section, key, val.ToString());
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }
        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, float val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, float)", 3);
                // Written with default float formatting in the current culture, as for double.
                SetValue(section, key, val.ToString());
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }
        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, ushort val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, UInt16)", 3);
                SetValue(section, key, val.ToString());
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }
        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, uint val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, UInt32)", 3);
                SetValue(section, key, val.ToString());
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }
        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, ulong val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, UInt64)", 3);
                SetValue(section, key, val.ToString());
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }

        #endregion

        #region クラス型の値設定

        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, Font val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, Font)", 3);

                // フォント文字列
                string _fontVal = val.FontFamily.Name;
                // Size is Font.Size in the font's own unit, while IniReader rebuilds the font with
                // new Font(name, size, style), which uses points; a font created in another unit
                // reads back with the same number in points.
                float _fontSize = val.Size;
                // FontStyle bits are Bold 1, Italic 2, Underline 4 and Strikeout 8, with Regular
                // as 0.
                int _styleRaw = (int)val.Style;
                string _wk = "";
                // Each set bit adds its name and a '+', so Bold|Underline gives "Bold+Underline+"
                // and a plain font gives "Regular" with no '+'; IniReader lower-cases and splits
                // these on '+'.
                if (_styleRaw == 0) _wk = "Regular";
                if ((_styleRaw & 1) == 1) _wk += "Bold+";
                if ((_styleRaw & 2) == 2) _wk += "Italic+";
                if ((_styleRaw & 4) == 4) _wk += "Underline+";
                if ((_styleRaw & 8) == 8) _wk += "Strikeout+";
                // Example: an Italic 9.75-point font of family Sans gives "Sans,9.75,Italic+". The
                // family name is written unchanged, so a comma in it would shift the fields
                // IniReader splits on.
                string _fontWithSize = _fontVal + ',' + _fontSize.ToString() + ',' + _wk;

                SetValue(section, key, _fontWithSize);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }

        ///<summary>指定したセクションのキーに値を設定します</summary>
        ///<param name="section">セクション名</param>
        ///<param name="key">キー</param>
        ///<param name="val">設定値</param>
        public void SetValue(string section, string key, Color val)
        {
            try
            {
                ComUtil.WriteLog("↓IniWriter#GetValue(string, string, Color)", 3);

                string _colA = String.Format("{0:x2}", val.A);
                string _colR = String.Format("{0:x2}", val.R);
                string _colG = String.Format("{0:x2}", val.G);
                string _colB = String.Format("{0:x2}", val.B);

                // Each channel is two lower-case hex digits, alpha first, e.g. opaque red gives
                // "0xffff0000"; IniReader reads this with base 16 and, without its transparency
                // flag, sets alpha to 255 anyway.
                string _color = "0x" + _colA + _colR + _colG + _colB;

                SetValue(section, key, _color);
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }

        #endregion

        #region 文字列型の値設定
        /// <summary>
        /// IniファイルにKey=Val書込
        /// </summary>
        /// <param name="sec">Section</param>
        /// <param name="key">Key</param>
        /// <param name="val">書き込む値</param>
        public void SetValue(string sec, string key, string val)
        {
            // One read, update and write cycle per call. Every failure is logged and swallowed
            // here, so callers cannot tell whether the value was stored.
            try
            {
                // ReadAll, UpdateText and WriteAll must run in this order on the shared eConts
                // buffer. A missing file leaves eConts as it was, empty on a fresh instance, so
                // the first write creates the file holding just this section and key.
                ReadAll();
                UpdateText(sec, key, val);
                WriteAll();
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }

        /// <summary>
        /// iniファイルに値を設定する
        /// </summary>
        /// <param name="sets">セクション、キー、設定値を格納したArrayList</param>
        public void SetValue(System.Collections.ArrayList sets)
        {
            try
            {
                // The file is loaded once here, but every entry below goes through a typed
                // SetValue that ends in SetValue(string), which runs its own ReadAll, UpdateText
                // and WriteAll; the final WriteAll writes the buffer as the last entry left it.
                ReadAll();
                foreach (object[] oary in sets)
                {
                    // Dispatches on the runtime type of slot 2, with slots 0 and 1 cast to section
                    // and key; a null value or any other type matches no branch and is skipped
                    // without logging. A slot 0 or 1 that is not a string throws
                    // InvalidCastException, which the catch below logs, ending the loop.
                    if (oary[2] is string) SetValue((string)oary[0], (string)oary[1], (string)oary[2]);
                    else if (oary[2] is bool) SetValue((string)oary[0], (string)oary[1], (bool)oary[2]);
                    else if (oary[2] is byte) SetValue((string)oary[0], (string)oary[1], (byte)oary[2]);
                    else if (oary[2] is char) SetValue((string)oary[0], (string)oary[1], (char)oary[2]);
                    else if (oary[2] is System.DateTime) SetValue((string)oary[0], (string)oary[1], (System.DateTime)oary[2]);
                    else if (oary[2] is decimal) SetValue((string)oary[0], (string)oary[1], (decimal)oary[2]);
                    else if (oary[2] is double) SetValue((string)oary[0], (string)oary[1], (double)oary[2]);
                    else if (oary[2] is short) SetValue((string)oary[0], (string)oary[1], (short)oary[2]);
                    else if (oary[2] is int) SetValue((string)oary[0], (string)oary[1], (int)oary[2]);
                    else if (oary[2] is long) SetValue((string)oary[0], (string)oary[1], (long)oary[2]);
                    else if (oary[2] is sbyte) SetValue((string)oary[0], (string)oary[1], (sbyte)oary[2]);
                    else if (oary[2] is float) SetValue((string)oary[0], (string)oary[1], (float)oary[2]);
                    else if (oary[2] is ushort) SetValue((string)oary[0], (string)oary[1], (ushort)oary[2]);
                    else if (oary[2] is uint) SetValue((string)oary[0], (string)oary[1], (uint)oary[2]);
                    else if (oary[2] is ulong) SetValue((string)oary[0], (string)oary[1], (ulong)oary[2]);
                    else if (oary[2] is Font) SetValue((string)oary[0], (string)oary[1], (Font)oary[2]);
                    else if (oary[2] is Color) SetValue((string)oary[0], (string)oary[1], (Color)oary[2]);
                }
                WriteAll();
            }
            catch (Exception ex)
            {
                // An error stops the remaining entries; entries already processed stay saved,
                // since each was written by its own cycle.
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }
        #endregion

        #region iniファイルへの書き込みのための関数
        /// <summary>
        /// Loads the whole file into eConts with Encoding.Default, the same encoding WriteAll and
        /// IniReader use.
        /// </summary>
        private void ReadAll()
        {
            // StreamReader.Null lets the finally block call Close even when opening fails.
            StreamReader srd = StreamReader.Null;
            try
            {
                // IniファイルをOpen
				srd = new StreamReader(eIniFileName, System.Text.Encoding.Default);

                // ファイル内容を変数に格納
                eConts = srd.ReadToEnd();
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                // A missing file is not an error: eConts keeps its previous text, UpdateText
                // builds on it and WriteAll creates the file. Any other failure is rethrown to the
                // public method, whose catch then skips the write.
                if (!(ex is System.IO.FileNotFoundException)) throw ex;
            }
            finally
            {
                srd.Close();
            }
        }

        /// <summary>
        /// Rebuilds eConts with key=val set in [sec]: it replaces the first key line inside the
        /// first matching block, or inserts the line just before the next header, or appends it at
        /// the end, with a new header when the section is absent.
        /// </summary>
        private void UpdateText(string sec, string key, string val)
        {
            // A null section, key or value leaves eConts unchanged, and the caller's WriteAll
            // still writes it back as it was.
            if (sec == null || key == null || val == null) return;

            // 値に改行文字列が含まれている場合、改行文字に変換してから書き込む
            string aval = ComUtil.NewLineCodeToACode(val);

            StringReader ss = null;

            try
            {
                // 設定値文字列
                string setLv = key + DELIMITER + aval;

                // 作業用文字列変数
                StringBuilder wk = new System.Text.StringBuilder();

                bool written = false;
                // written means the new line is already out, after which every line is copied
                // verbatim; targetSection is set at the first matching header and never cleared,
                // so the next header after that block triggers the insert.
                bool targetSection = false;

                ss = new StringReader(eConts);

                while (ss.Peek() != -1)
                {
                    // ファイルから１行読み込む
                    string _line = ss.ReadLine();
                    // Comment lines are always copied, even inside the target block, so a
                    // commented-out "#Width=1" is never replaced.
                    if (written || IsComment(_line))
                    {
                        wk.Append(_line);
                        wk.Append('\r');
                        wk.Append('\n');
                    }
                    // セクション行なら
                    else if (IsSection(_line))
                    {
                        //対象セクションだった場合はまだ値が書き込まれていないのでここで書き込む
                        if (targetSection)
                        {
                            // The header after the target block was reached without finding the
                            // key, so the line goes at the end of that block. Trace: for "[A] x=1
                            // [B] y=2" and SetValue("A", "z", "3"), "z=3" is written here, giving
                            // "[A] x=1 z=3 [B] y=2".
                            wk.Append(setLv);
                            wk.Append('\r');
                            wk.Append('\n');
                            written = true;
                        }

                        // 対象セクション終了フラグをたてる
                        if (IsTargetSection(_line, sec)) targetSection = true;

                        // The header itself is always kept; when it names the target, the lines
                        // after it are searched for the key.
                        wk.Append(_line);
                        wk.Append('\r');
                        wk.Append('\n');
                    }
                    // 対象セクション終了フラグがたっていたら
                    else if (targetSection)
                    {
                        // キーと等しかったら
                        if (IsTargetKey(_line, key))
                        {
                            // IsTargetKey matches "key=" at the start of the line, so the whole
                            // line, old value included, is replaced; "Key =" with a space before
                            // '=' does not match, and a second key line is added instead.
                            wk.Append(setLv);
                            wk.Append('\r');
                            wk.Append('\n');
                            written = true;
                        }
                        else
                        {
                            wk.Append(_line);
                            wk.Append('\r');
                            wk.Append('\n');
                        }
                    }
                    else
                    {
                        // Lines outside the target block are copied unchanged, blank lines
                        // included.
                        wk.Append(_line);
                        wk.Append('\r');
                        wk.Append('\n');
                    }
                }
                ss.Close();

                // キーを書き込めていなければ書き込む
                if (!written)
                {
                    // ターゲットのセクションが無ければ作る
                    if (!targetSection)
                    {
                        // End of text reached without writing: if the section never appeared, a
                        // new "[sec]" header is added first; if it did, it was the last block and
                        // the line simply goes at the end. Every line, old or new, now ends with
                        // CRLF, so a file with LF endings is converted.
                        wk.Append(SECTION_S + sec + SECTION_E);
                        wk.Append('\r');
                        wk.Append('\n');
                    }
                    wk.Append(setLv);
                    wk.Append('\r');
                    wk.Append('\n');
                }

                // Only the buffer changes here; nothing reaches the disk until WriteAll.
                this.eConts = wk.ToString();
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                throw ex;
            }
            finally
            {
                if (ss != null)
                    ss.Close();
            }
        }

        private void WriteAll()
        {
            System.IO.StreamWriter sWriter = System.IO.StreamWriter.Null;
            try
            {
				// false means overwrite: the file is replaced by eConts in full and created if
				// missing, while a missing directory throws.
				sWriter = new System.IO.StreamWriter(eIniFileName, false, System.Text.Encoding.Default);
                sWriter.Write(eConts);
                sWriter.Flush();
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown to the public method, whose catch logs them again
                // at level 0.
                ComUtil.WriteLog(ex.ToString(), 3);
                // 例外を上位へ通知
                throw ex;
            }
            finally
            {
                sWriter.Close();
            }
        }

        #endregion

        #region iniファイルの解析のための関数

        /// <summary>
        /// コメント行か判定
        /// </summary>
        /// <param name="line">テスト対象文字列</param>
        /// <returns>true:コメント / false:コメントではない</returns>
        private bool IsComment(string line)
        {
            // Same rule as IniReader.IsComment, '#' in the first column only; both classes must
            // parse alike, or values written here will not be found when reading.
            return line.StartsWith(COMMENT_MARK);
        }
        /// <summary>
        /// セクション行か判定
        /// </summary>
        /// <param name="line">テスト対象文字列</param>
        /// <returns>true:セクション / false:セクションではない</returns>
        private bool IsSection(string line)
        {
            // Same header rule as IniReader.IsSection, so both classes agree on where blocks begin
            // and end.
            return line.StartsWith(SECTION_S) && line.EndsWith(SECTION_E);
        }

        /// <summary>
        /// 探しているセクションか判定
        /// </summary>
        /// <param name="line">テスト対象文字列</param>
        /// <param name="section">検索文字列</param>
        /// <returns>true:検索文字列 / false:検索文字列ではない</returns>
        private bool IsTargetSection(string line, string section)
        {
            // Same substring test as IniReader.IsTargetSection, so both classes pick the same
            // block for a section name.
            return (line.IndexOf(SECTION_S + section + SECTION_E) != -1);
        }

        /// <summary>
        /// 探しているキーか判定
        /// </summary>
        /// <param name="line">テスト対象文字列</param>
        /// <param name="key">検索文字列</param>
        /// <returns>true:検索文字列 / false:検索文字列ではない</returns>
        private bool IsTargetKey(string line, string key)
        {
            // Exact, case-sensitive prefix test: key "Width" matches "Width=640" but not
            // "width=640" or "Width =640", and because '=' is part of the prefix it does not match
            // "WidthMax=1".
            return line.StartsWith(key + DELIMITER);
        }
        #endregion

        #region 設定削除

        /// <summary>
        /// 指定したセクションを削除します
        /// </summary>
        /// <param name="section">セクション名</param>
        public void DeleteSection(string section)
        {
            try
            {
                // A null section does nothing, and the file is not even read.
                if (section == null) return;

                // Same read, rewrite and write cycle as SetValue(string); a missing file leaves
                // eConts as it was, so on a fresh instance WriteAll creates an empty file.
                ReadAll();
                DeleteSectionFromText(section);
                WriteAll();
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 0);
            }
        }

        /// <summary>
        /// 指定したセクションを削除します
        /// </summary>
        /// <param name="section">セクション</param>
        private void DeleteSectionFromText(string section)
        {
            StringReader ss = null;
            try
            {
                // 作業用文字列変数
                StringBuilder wk = new System.Text.StringBuilder();

                // targetSection marks being inside the first matching block; written turns on at
                // the first other header after it, and from then on every line is copied. Trace:
                // "[A] a=1 [B] b=2 [A] c=3" with section A gives "[B] b=2 [A] c=3", since the
                // repeat of [A] is copied.
                bool written = false;
                bool targetSection = false;

                ss = new StringReader(eConts);

                while (ss.Peek() != -1)
                {
                    // ファイルから１行読み込む
                    string _line = ss.ReadLine();

                    // コメント行ならそのまま書き出す
                    if (written || IsComment(_line))
                    {
                        // Comment lines are kept even inside the removed block, so a "#note" under
                        // [A] survives deleting [A] and ends up in the block before it.
                        wk.Append(_line);
                        wk.Append('\r');
                        wk.Append('\n');
                    }
                    // セクション行なら
                    else if (IsSection(_line))
                    {
                        // The matching header is dropped, and the data lines after it are dropped
                        // up to the next header.
                        if (IsTargetSection(_line, section)) targetSection = true;
                        else
                        {
                            // Any other header is copied; if it closes the removed block, the
                            // remaining text is copied unchanged.
                            wk.Append(_line);
                            wk.Append('\r');
                            wk.Append('\n');
                            // 読込済の対象セクションなら
                            if (targetSection) written = true;
                        }
                    }
                    else
                    {
                        // 対象セクション内にいるなら何もしない
                        if (targetSection) continue;

                        // それ以外ならデータを書き出す
                        wk.Append(_line);
                        wk.Append('\r');
                        wk.Append('\n');
                    }
                }
                ss.Close();

                // Only the buffer changes; DeleteSection writes it out with WriteAll.
                this.eConts = wk.ToString();
            }
            catch (Exception ex)
            {
                ComUtil.WriteLog(ex.ToString(), 3);
                throw ex;
            }
            finally
            {
                ss.Close();
            }
        }
        #endregion

        #endregion
    }
}
