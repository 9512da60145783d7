/*
 * Writes timestamped trace lines to a log file, either as plain text or as HTML table rows,
 * through one shared listener kept in static state. Setters for path, name, encoding, line break
 * and format rebuild the file name or the format pieces and close the listener, so the next write
 * reopens the file with the new settings. WriteLine opens the file lazily in append mode and can
 * find the calling method from the stack trace. It indents by the change in stack depth since the
 * previous write, then joins stamp, caller and message from the prepared pieces.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Web;

namespace Bradanex.Util
{
	public class TraceWriter
	{
		public TraceWriter()
		{
		}

		private const char PATH_SEPARATOR = '\\';
		private const string DEF_FILE_NAME_FORMAT = "yyyyMMddHHmmss";
		private const string TIMESTAMP_FORMAT = "HH:mm:ss.fffffff";
		private const string DEF_FILE_EXT = ".log";
		private const string HTML_FILE_EXT_1 = ".html";
		private const string HTML_FILE_EXT_2 = ".htm";
		private const string BRACKET_S  = "[";
		private const string BRACKET_E  = "]";
		private const string PARENTHESIS_S = "(";
		private const string PARENTHESIS_E = ")";
		private const string HTML_TR    = "<TR>";
		private const string HTML_TD_S  = "<TD NOWRAP>";
		private const string HTML_TD_E  = "</TD>";
		private const string HTML_TABLE_S = "</TABLE><FONT COLOR=\"red\">//////</FONT><TABLE border=1>";
		/// <summary>
		/// Nineteen spaces, the width of the "[HH:mm:ss.fffffff] " prefix (1 + 16 + 2), so
		/// continuation lines line up under the text.
		/// </summary>
		private const string INDENT               = "                   ";  
		private const string INDENT_FOR_NEST      = "  ";
		private const string INDENT_FOR_NEST_HTML = "　";
		/* Trace()		
			yyyyMMddHHmmss.fffffff [クラス名#メソッド名#行番号] xxxx 
						     ^^^ ^^^^^^^^^^^^^^^^^^^^^^^^^^ ^^^^
			             ^^^          ^^^                     ^^^^
							 別パートへ       別パートへ               そのまま  
		*/
		private static string eOutFilePath = string.Empty;
		private static string eOutFileName = string.Empty;
		private static string eOutFileFullName = string.Empty; 
		private static Encoding eEncoding = System.Text.Encoding.GetEncoding("Shift_JIS");
		private static string eNewLine = "\r\n";
		private static bool   eWithMethodName = false;
		private static bool   eIsHTML = false;
		private static bool	  eWithIndent = false;
		/// <summary>
		/// Stack frame 0 is GetCMName and frame 1 is the public WriteLine, so frame 2 is the code
		/// that called WriteLine.
		/// </summary>
		private static int	  eFrameIdx = 2;
		private static TextWriterTraceListener eTwtl = null;
					
		private static string eIndentForNest = string.Empty;
		/// <summary>
		/// Stack depth at the latest GetCMName call; it changes only when a caller name is looked
		/// up.
		/// </summary>
		private static int	  eFrameCountC = 0;
		/// <summary>
		/// Depth at the previous write; WriteLine compares it with eFrameCountC to compute the nest
		/// indent.
		/// </summary>
		private static int	  eFrameCountS = 0;
		private static string  eStampOpen;
		private static string  eStampClose;
		private	static string  eCallerOpen;
		private	static string  eCallerClose;
		private static string  eTextOpen;
		private static string  eTextClose;
		private static string  eTextNewLine;

		static TraceWriter()
		{
			try
			{
				// The default name is the start time plus ".log", with no path, so the file lands
				// in the working directory.
				eOutFileName = DateTime.Now.ToString(DEF_FILE_NAME_FORMAT) + DEF_FILE_EXT;
				eOutFileFullName = eOutFileName; 
				SetParenthesesEtc();
			}
			catch
			{
			}
		}
		public static string FilePath
		{
			get {return eOutFilePath;}
			set 
			{
				eOutFilePath = value;
				MakeFileFullName();
			}
		}
		public static string FileName
		{
			get {return eOutFileName;}
			set 
			{
				eOutFileName = value;
				MakeFileFullName();
			}
		}
		public static string Encoding
		{
			get {return eEncoding.BodyName;}
			set
			{
				eEncoding = System.Text.Encoding.GetEncoding(value);
				// Closing and clearing the listener makes the next write reopen the file with the
				// new settings.
				if (eTwtl != null) eTwtl.Close();
				eTwtl = null;
			}
		}
		public static bool WithMethodName
		{
			get {return eWithMethodName;}
			set {eWithMethodName = value;}
		}
		public static bool IsHTML
		{
			get {return eIsHTML;}
			set 
			{
				try
				{
					eIsHTML = value;
					MakeFileFullName();
					SetParenthesesEtc();
				}
				catch
				{
				}
			}
		}
		public static bool WithIndent
		{
			get {return eWithIndent;}
			set {eWithIndent = value;}
		}
		public static string NewLine
		{
			get {return eNewLine;}
			set 
			{
				eNewLine = value;
				SetParenthesesEtc();
				if (eTwtl != null) eTwtl.Close();
				eTwtl = null;
			}
		}
		public static int FrameIdxInc
		{
			// Adds instead of assigning; setting 1 once moves the index to 3, skipping one wrapper
			// method between the caller and WriteLine.
			set {eFrameIdx += value;}
		}

		/// <summary>
		/// Prepares the pieces that WriteLine joins; it must rerun whenever eIsHTML or eNewLine
		/// changes, because eTextNewLine embeds eNewLine.
		/// </summary>
		private static void SetParenthesesEtc()
		{
			if (eIsHTML)
			{
				eStampOpen = HTML_TR + HTML_TD_S;  // 行の開始 + 時刻のセル
				eStampClose = HTML_TD_E;
				eCallerOpen = HTML_TD_S + string.Empty;  // 呼び出し元のセル
				eCallerClose = string.Empty + HTML_TD_E;
				eTextOpen = HTML_TD_S;  // メッセージのセル
				eTextClose = HTML_TD_E;
				// Each line break in a message closes the text cell and starts a new row with two
				// filler cells, so the following lines stay in the message column.
				eTextNewLine = HTML_TD_E + eNewLine + HTML_TR + HTML_TD_S + INDENT_FOR_NEST_HTML + HTML_TD_E + HTML_TD_S + INDENT_FOR_NEST_HTML + HTML_TD_E + HTML_TD_S;
			}
			else
			{
				eStampOpen = BRACKET_S;              // [時刻]
				eStampClose = BRACKET_E + ' ';
				eCallerOpen = string.Empty;          // 呼び出し元
				// In plain text the caller name ends its own line, and the message starts on the
				// next line after INDENT.
				eCallerClose = string.Empty + eNewLine + INDENT;    // 改行 + インデント
				eTextOpen = string.Empty;            // メッセージ
				eTextClose = string.Empty;
				eTextNewLine = eNewLine + INDENT;            // 改行＋インデント
			}
		}
		private static void MakeFileFullName()
		{
			try
			{
				string work = (eOutFilePath == string.Empty) ?
					eOutFilePath : eOutFilePath + PATH_SEPARATOR;
				// A file name that already contains a backslash is used as is; otherwise the path
				// is prefixed, so "logs" with "a.log" gives "logs\a.log".
				work = (eOutFileName.IndexOf(PATH_SEPARATOR) < 0) ? 
					work : string.Empty;
				
				eOutFileFullName = work + eOutFileName;
				
				// In HTML mode a name such as "a.log" becomes "a.log.html"; names that already end
				// in .htm or .html are kept.
				if(eIsHTML && (!eOutFileFullName.EndsWith(HTML_FILE_EXT_1) && (!eOutFileFullName.EndsWith(HTML_FILE_EXT_2))))
				{
					eOutFileFullName += HTML_FILE_EXT_1;
				}
				if (eTwtl != null) eTwtl.Close();
				eTwtl = null;
			}
			catch
			{
			}
		}	

		public static void WriteLine()
		{
			// Unlike WriteLine(text), this overload always looks up the caller, whatever
			// WithMethodName says.
			string cmName = GetCMName();
			WriteLine(cmName,null);
		}
		public static void WriteLine(string text)
		{
			string cmName = (eWithMethodName) ?
				GetCMName() : string.Empty;
			WriteLine(cmName,text);
		}
		private static string GetCMName()
		{
			string cmName = string.Empty;
			try
			{
				StackTrace st = new StackTrace(true); 
				eFrameCountC = st.FrameCount;
				StackFrame sf = st.GetFrame(eFrameIdx);
				MethodBase mb = sf.GetMethod();
				string	className = mb.DeclaringType.FullName;
				string  methodName = mb.ToString();
				int		lineNumber = sf.GetFileLineNumber();
				cmName = className + '#' + methodName + '#' + lineNumber;
			}
			catch
			{
			}
			return cmName;
		}
		private static void WriteLine(string cmName,string text)
		{
			try
			{
				if (eTwtl == null)
				{
					StreamWriter sw = new StreamWriter(eOutFileFullName,true, eEncoding);
					eTwtl = new TextWriterTraceListener(sw);
					eTwtl.Writer.NewLine = eNewLine;
					// Every reopen of the file in HTML mode first writes a red separator and
					// starts a new table.
					if (IsHTML) eTwtl.WriteLine(HTML_TABLE_S);
					// A freshly opened file starts with no nesting, taking the current depth as
					// its baseline.
					eIndentForNest = string.Empty;
					eFrameCountS = eFrameCountC;
				}
				string callerClose;
				string msg;
				if ((text == null) || (text == string.Empty))
				{
					// With no message, the trailing break and indent are removed so the line ends
					// at the caller name; the HTML closer has no break and is unchanged.
					callerClose = eCallerClose.Replace(eNewLine + INDENT, string.Empty);
					msg  = string.Empty;
				}
				else
				{
					callerClose =  eCallerClose;
					if (IsHTML)	text = HttpUtility.HtmlEncode(text);
					else
					{
						// In plain text with no caller name the closer is dropped, so the message
						// follows the timestamp on the same line.
						if (cmName == string.Empty)	callerClose = string.Empty;  
					}
					msg = text.Replace(NewLine, eTextNewLine);
 
				}
				if (WithIndent)
				{
					string ind   = (IsHTML) ? INDENT_FOR_NEST_HTML : INDENT_FOR_NEST;
					// For example, previous depth 10 and current depth 12 add two indent units,
					// while depth 8 removes two.
					int fc       = eFrameCountC - eFrameCountS;
					if (fc >= 0)
					{
						for (int i = 0; i < fc; i++)
						{
							eIndentForNest += ind;
						}
					}
					else
					{
						int d = ind.Length;
						// The indent stops at none when the write comes from above the first one.
						for (int i = 0; i > fc && eIndentForNest.Length >= d; i--)
						{
							eIndentForNest = eIndentForNest.Substring(d);
						}
					}
				}
				eFrameCountS = eFrameCountC;
				string timeStamp = DateTime.Now.ToString(TIMESTAMP_FORMAT);              
				msg = eStampOpen + timeStamp + eStampClose             // 時刻
					  + eCallerOpen + eIndentForNest + cmName + callerClose     // 呼び出し元
					  + eTextOpen + eIndentForNest + msg + eTextClose;     // メッセージ
			
				// Flushing after every line keeps the file current if the process ends abruptly;
				// any failure while writing is swallowed and that line is lost.
				eTwtl.WriteLine(msg);
				eTwtl.Flush();
			}
			catch
			{
			}
		}
	}
}
