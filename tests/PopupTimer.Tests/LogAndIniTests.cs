/*
 * Checks, through the public static APIs, four things: that the [Log] settings decide which lines
 * reach the log file, that IniReader returns typed values or the given default, that IniWriter
 * edits a file while keeping the lines it does not touch, and that IniSetter writes back only
 * changed settings. The settings and the log writer are static and shared. Each block therefore
 * passes new settings text before checking, and switches such as WithIndent are turned off again
 * afterwards.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using Bradanex.Util;
using Xunit;

namespace Bradanex.PopupTimer.Tests
{
	/// <summary>
	/// ログとiniファイルのライブラリ
	/// </summary>
	public class LogAndIniTests
	{
		/// <summary>
		/// Opens with FileShare.ReadWrite so the log can be read while the writer still holds it
		/// open, and decodes it as Shift_JIS.
		/// </summary>
		static string ReadShared(string path)
		{
			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("Shift_JIS")))
				return sr.ReadToEnd();
		}

		[Fact]
		public void LogFollowsIniSettings()
		{
			// With Level=1 the level-3 line must be dropped, while the level-1 settings record
			// ("[Log_Name…") and the level-1 line appear. No method name is written because
			// WithMethodName is not set.
			string dir = T.Start(T.BASE_INI + "[Log]\r\nLevel=1\r\nFolder={dir}\r\nName=cas.log\r\n");
			string log = Path.Combine(dir, "cas.log");
			ComUtil.WriteLog("level-3 line", 3);
			ComUtil.WriteLog("level-1 line", 1);
			string text = ReadShared(log);
			Assert.Contains("[Log_Name", text);
			Assert.Contains("level-1 line", text);
			Assert.DoesNotContain("level-3 line", text);
			Assert.DoesNotContain("SetInit", text);

			// 0でもエラー（詳細度0）は書き、設定値（詳細度1）は書かない
			dir = T.Start(T.BASE_INI + "[Log]\r\nLevel=0\r\nFolder={dir}\r\nName=cas.log\r\n");
			ComUtil.WriteLog("error line", 0);
			text = ReadShared(Path.Combine(dir, "cas.log"));
			Assert.Contains("error line", text);
			Assert.DoesNotContain("[Log_Name", text);
			// 書き出したあとで文字コードを設定し直しても書き続ける
			TraceWriter.Encoding = "Shift_JIS";
			// Changing the encoding after lines have been written must not stop later lines
			// reaching the same file.
			ComUtil.WriteLog("after encoding", 0);
			Assert.Contains("after encoding", ReadShared(Path.Combine(dir, "cas.log")));

			// html形式で、書き出したメソッド名つき
			dir = T.Start(T.BASE_INI + "[Log]\r\nLevel=1\r\nFolder={dir}\r\nName=cas\r\nWithMethodName=True\r\nIsHtml=True\r\n");
			// Name=cas with IsHtml gives cas.html. Each line is a table row carrying the full name
			// of the method that wrote it, here SetInit.
			text = ReadShared(Path.Combine(dir, "cas.html"));
			Assert.Contains("<TR><TD NOWRAP>", text);
			Assert.Contains("Bradanex.PopupTimer.PopupTimer#Void SetInit()", text);

			// 字下げつきで、最初より浅い所から書いても落とさない
			TraceWriter.WithIndent = true;
			// The recursion writes three frames deeper than the next call, so the second line is
			// shallower than the first indented one and must still be written.
			Action<int> nested = null;
			nested = n => { if (n == 0) ComUtil.WriteLog("nested line", 0); else nested(n - 1); };
			nested(3);
			ComUtil.WriteLog("shallow line", 0);
			// Reset here because TraceWriter's switches are static and would carry into later
			// tests.
			TraceWriter.WithIndent = false;
			Assert.Contains("shallow line", ReadShared(Path.Combine(dir, "cas.html")));
		}

		[Fact]
		public void IniReaderGivesTypedValuesOrDefaults()
		{
			T.Start(T.BASE_INI);
			// The text covers a commented-out key, a duplicate Int, an unparsable number, an empty
			// value, hex and named colours, a font with a trailing '+', and a value containing
			// '='.
			File.WriteAllText("t.ini", "# Int=0\r\n[Main]\r\nInt=42\r\nBad=abc\r\nBool=yes\r\nEmpty=\r\nColor=0x00ff0000\r\nName=red\r\n" +
				"Font=DejaVu Sans,12,Bold+Italic+\r\nInt=7\r\n[Other]\r\nA=1\r\nB=x=y\r\n");
			IniReader ir = new IniReader("t.ini");
			// The first Int=42 wins over the later Int=7, and the "# Int=0" line is not read as a
			// key.
			Assert.Equal(42, ir.GetValue("Main", "Int", 0));
			// The object overload still returns 42 when the default is a boxed int.
			Assert.Equal(42, ir.GetValue("Main", "Int", (object)0));
			// An unparsable value falls back to the default rather than throwing.
			Assert.Equal(5, ir.GetValue("Main", "Bad", 5));
			Assert.True(ir.GetValue("Main", "Bool", true));
			Assert.Equal("d", ir.GetValue("Main", "Missing", "d"));
			// A present but empty key returns the empty string, not the default; only a missing
			// key gives "d".
			Assert.Equal("", ir.GetValue("Main", "Empty", "d"));
			// The hex value's alpha byte is 00, yet the colour comes back opaque as FromArgb(255,
			// 255, 0, 0).
			Assert.Equal(Color.FromArgb(255, 255, 0, 0), ir.GetValue("Main", "Color", Color.Empty));
			Assert.Equal(Color.Red.ToArgb(), ir.GetValue("Main", "Name", Color.Empty).ToArgb());
			Font font = ir.GetValue("Main", "Font", SystemFonts.DefaultFont);
			Assert.Equal(12f, font.Size);
			Assert.Equal(FontStyle.Bold | FontStyle.Italic, font.Style);
			Assert.Equal(1, ir.GetValue("Other", "A", 0));

			Assert.Equal(new[] { "Main", "Other" }, ir.GetSections().ToArray());
			Hashtable kv = ir.GetKeysAndValues("Other");
			Assert.Equal(2, kv.Count);
			// The value is split at the first '=' only.
			Assert.Equal("x=y", kv["B"]);
		}

		[Fact]
		public void IniWriterUpdatesAddsAndDeletesKeepingOtherLines()
		{
			T.Start(T.BASE_INI);
			File.WriteAllText("t.ini", "[A]\r\nx=1\r\n# note\r\n[B]\r\ny=2\r\n");
			IniWriter iw = new IniWriter("t.ini");
			// Four edits in turn: x is updated in place, z goes after the last line of [A] (after
			// the comment), f is added at the end of [B], and the missing [C] is appended at the
			// end of the file.
			iw.SetValue("A", "x", 5);
			iw.SetValue("A", "z", true);
			iw.SetValue("C", "c", Color.FromArgb(255, 1, 2, 3));
			iw.SetValue("B", "f", new Font(FontFamily.GenericSansSerif, 9.75f, FontStyle.Bold | FontStyle.Italic));
			string fam = FontFamily.GenericSansSerif.Name;
			// Colours are written as lowercase 0xAARRGGBB hex, and fonts as family,size,styles
			// with each style followed by '+'. TrimStart drops a byte order mark the writer may
			// add.
			Assert.Equal("[A]\r\nx=5\r\n# note\r\nz=True\r\n[B]\r\ny=2\r\nf=" + fam + ",9.75,Bold+Italic+\r\n[C]\r\nc=0xff010203\r\n",
				File.ReadAllText("t.ini").TrimStart('\uFEFF'));
			Assert.Equal(FontStyle.Bold | FontStyle.Italic, new IniReader("t.ini").GetValue("B", "f", SystemFonts.DefaultFont).Style);

			// Deleting [A] removes its header and keys, but the comment line within it stays.
			iw.DeleteSection("A");
			Assert.Equal("# note\r\n[B]\r\ny=2\r\nf=" + fam + ",9.75,Bold+Italic+\r\n[C]\r\nc=0xff010203\r\n", File.ReadAllText("t.ini").TrimStart('\uFEFF'));
		}

		[Fact]
		public void IniSetterWritesBackOnlyChangedFieldsAndKeepsMultiLineText()
		{
			string dir = T.Start(T.BASE_INI);
			// Multi-line text is stored with <BR> in place of the line break.
			PTInit.Popup_Text = "one\r\ntwo";
			PTInit.Popup_TextFont = new Font(PTInit.Popup_TextFont.FontFamily, PTInit.Popup_TextFont.Size);
			// nullの設定値は書かずに、ほかの変更を書く
			PTInit.Popup_AppParam = null;
			IniSetter.WriteInitVals();
			// Restored so later writes and tests see the usual empty value.
			PTInit.Popup_AppParam = string.Empty;
			// 同じ内容の新しいフォントは変更なしとして書かない
			Assert.Equal(T.BASE_INI.Replace("{dir}", dir).Replace("Text=CasAlarm", "Text=one<BR>two"), File.ReadAllText("CasAlarm.ini").TrimStart('\uFEFF'));

			PTInit.Popup_Text = string.Empty;
			// Reading turns <BR> back into "\r\n".
			IniSetter.ReadInitVals();
			Assert.Equal("one\r\ntwo", PTInit.Popup_Text);

			PTInit.Popup_TextFont = new Font(PTInit.Popup_TextFont, FontStyle.Bold);
			IniSetter.WriteInitVals();
			// A bold font differs in style, so it is written.
			Assert.Contains("TextFont=", File.ReadAllText("CasAlarm.ini"));
		}
	}
}
