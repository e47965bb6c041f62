/*
 * xUnit facts that pin the exact outputs of the telraRen.Cur helpers: hashing and reversible
 * encoding, random codes, text and XML files, string, money and pinyin helpers, paging, SQL
 * building, checksums, file packs, HTML filtering and splitting, content scripts, images, base
 * conversion and system info. The class has no fields, so no state passes between facts. Fixtures
 * come from the static helpers Hex, Rows and Fill, or from files written under folders returned by
 * Temp.Dir(). Most expectations are literal strings, so any change to a helper's output format
 * shows up as a mismatch here.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using telraRen.Cur;
using telraRen.Cur.DAT;
using telraRen.Cur.FIL;
using telraRen.Cur.HTM;
using telraRen.Cur.OTH;
using telraRen.Cur.PIC;
using telraRen.Cur.SQL;
using telraRen.Cur.STR;
using Xunit;

namespace telraRen.Tests
{
    public class CurTests
    {
        /// <summary>
        /// Hashes the bytes of Encoding.Default and prints lowercase hex without dashes, the format
        /// that Enx's expected values use. Encoding.Default is UTF-8 on .NET Core and the ANSI code
        /// page on .NET Framework, so the "中文" expectations follow the runtime.
        /// </summary>
        static string Hex(HashAlgorithm h, string s)
        {
            return BitConverter.ToString(h.ComputeHash(Encoding.Default.GetBytes(s))).Replace("-", "").ToLower();
        }

        [Fact]
        public void Enx_hashes_one_way()
        {
            // Algorithm names match in any case ("MD5", "sha1"), and the digest comes back as
            // lowercase hex.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", PubFun.Enx("abc", "MD5"));
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", PubFun.Enx("abc", "sha1"));
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", PubFun.Enx("abc", "SHA256"));
            Assert.Equal(Hex(SHA512.Create(), "中文"), PubFun.Enx("中文", "SHA512"));
            // The default mode, also reachable as "ty", chains two hashes: it takes the SHA-512
            // hex of the input, appends a fixed suffix, then takes the MD5 hex of the whole, so
            // the result is 32 hex characters.
            string ty = Hex(MD5.Create(), Hex(SHA512.Create(), "中文") + "WFBJ_www.sample-site.example");
            Assert.Equal(ty, PubFun.Enx("中文"));
            Assert.Equal(ty, PubFun.Enx("中文", "ty"));
            // An unknown algorithm name yields an empty string rather than an exception.
            Assert.Equal("", PubFun.Enx("abc", "CRC"));
        }

        [Fact]
        public void Enc_and_Dec_round_trip_and_refuse_the_wrong_key()
        {
            string text = "正版序列号 serial-123";
            // Every mode must decode back to the text with the same key. A different key must give
            // the fixed error text, not garbage or a throw.
            foreach (string mode in new[] { "TY", "DES", "RC2" })
            {
                string enc = PubFun.Enc(text, "k1", mode);
                Assert.NotEqual(text, enc);
                Assert.Equal(text, PubFun.Dec(enc, "k1", mode));
                Assert.Equal("解码错误", PubFun.Dec(enc, "k2", mode));
            }
            // Leaving out the mode is the same as "TY". Modes give different ciphertexts, so a
            // stored value must be decoded with the mode that made it.
            Assert.Equal(PubFun.Enc(text, "k1", "TY"), PubFun.Enc(text, "k1"));
            Assert.NotEqual(PubFun.Enc(text, "k1", "TY"), PubFun.Enc(text, "k1", "DES"));
            Assert.Equal(text, PubFun.Dec(PubFun.Enc(text, "k1"), "k1"));
        }

        [Fact]
        public void getRndCode_follows_mode_and_dictionary()
        {
            // Mode 0 mixes digits with both letter cases. Mode 1 puts a 14-digit timestamp,
            // starting with today's yyyyMMdd, before the random part, so getRndCode(5, 1) is 19
            // characters long. Mode 2 uses letters only, mode 3 digits only, and a string argument
            // replaces the alphabet.
            Assert.Matches("^[0-9a-zA-Z]{12}$", PubFun.getRndCode(12, 0));
            string dated = PubFun.getRndCode(5, 1);
            Assert.Matches("^[0-9]{14}[0-9a-zA-Z]{5}$", dated);
            Assert.StartsWith(DateTime.Now.ToString("yyyyMMdd"), dated);
            Assert.Matches("^[a-zA-Z]{30}$", PubFun.getRndCode(30, 2));
            Assert.Matches("^[0-9]{30}$", PubFun.getRndCode(30, 3));
            Assert.Matches("^[xy]{40}$", PubFun.getRndCode(40, "xy"));
            // With no arguments the length is 30. Two quick calls must still differ, so the random
            // source must not be reseeded to the same value.
            Assert.Equal(30, PubFun.getRndCode().Length);
            Assert.NotEqual(PubFun.getRndCode(20, 0), PubFun.getRndCode(20, 0));
        }

        [Fact]
        public void Text_files_are_written_in_GBK_and_read_by_their_BOM()
        {
            string d = Temp.Dir();
            string f = Path.Combine(d, "sub", "a.txt");
            // "1" means success. The missing "sub" folder must be created by the write itself.
            Assert.Equal("1", PubFun.TFWirte(f, "中文内容"));
            // The first two bytes are the encoded first character, which shows that no byte-order
            // mark is written before the text.
            Assert.Equal(new byte[] { 0xD6, 0xD0 }, File.ReadAllBytes(f).Take(2).ToArray());
            Assert.Equal("中文内容", PubFun.TFRead(f));
            // TFRead has to pick UTF-8, UTF-16 LE or UTF-16 BE from the byte-order mark and fall
            // back to the writer's encoding when there is none.
            foreach (Encoding e in new Encoding[] { new UTF8Encoding(true), Encoding.Unicode, Encoding.BigEndianUnicode })
            {
                File.WriteAllText(f, "中文内容", e);
                Assert.Equal("中文内容", PubFun.TFRead(f));
            }
            TextFileEx tf = new TextFileEx();
            File.WriteAllBytes(f, new byte[] { 0, 1, 2, 250 });
            // fileToString is plain Base64 of the raw bytes: 0, 1, 2, 250 become "AAEC+g==".
            // stringToFile writes them back and returns false on invalid Base64 instead of
            // throwing.
            string b64 = tf.fileToString(f);
            Assert.Equal("AAEC+g==", b64);
            string g = Path.Combine(d, "b.bin");
            Assert.True(tf.stringToFile(b64, g));
            Assert.Equal(new byte[] { 0, 1, 2, 250 }, File.ReadAllBytes(g));
            Assert.False(tf.stringToFile("not base64!", g));
        }

        [Fact]
        public void Xml_values_are_added_read_and_set()
        {
            string f = Path.Combine(Temp.Dir(), "v.xml");
            File.WriteAllText(f, "<root><a>1</a></root>");
            // xmlAdd refuses a name that already exists ("a"), and xmlSet refuses one that is
            // missing ("c"). xmlGet returns "" for a missing name.
            Assert.True(PubFun.xmlAdd(f, "b", "二"));
            Assert.False(PubFun.xmlAdd(f, "a", "9"));
            Assert.Equal("二", PubFun.xmlGet(f, "b"));
            Assert.Equal("1", PubFun.xmlGet(f, "a"));
            Assert.Equal("", PubFun.xmlGet(f, "c"));
            Assert.True(PubFun.xmlSet(f, "a", "3"));
            Assert.False(PubFun.xmlSet(f, "c", "3"));
            Assert.Equal("3", PubFun.xmlGet(f, "a"));
        }

        [Fact]
        public void XmlOption_keeps_typed_values_in_groups()
        {
            string f = Path.Combine(Temp.Dir(), "set.xml");
            // The constructor creates a missing file with an "options" root. setValue saves at
            // once by default, so a second instance reading the file sees every value, and a
            // repeated G/i set overwrites 42 with 43.
            XmlOption xo = new XmlOption(f);
            Assert.True(File.Exists(f));
            Assert.Equal("options", xo._Xml.DocumentElement.Name);
            DateTime t = new DateTime(2026, 5, 6, 7, 8, 9);
            xo.setValue("G", "s", "文字");
            xo.setValue("G", "i", 42);
            xo.setValue("G", "b", true);
            xo.setValue("H", "t", t);
            xo.setValue("G", "i", 43);
            XmlOption again = new XmlOption(f);
            Assert.Equal("文字", again.getValue("G", "s"));
            Assert.Equal(43, again.getValueInt("G", "i"));
            Assert.True(again.getValueBool("G", "b"));
            Assert.Equal(t, again.getValueTime("H", "t"));
            // Typed getters fall back rather than throw: non-numeric text reads as 0, a missing
            // group reads as false, and a missing key reads as "".
            Assert.Equal(0, again.getValueInt("G", "s"));
            Assert.False(again.getValueBool("X", "none"));
            Assert.Equal("", again.getValue("G", "none"));

            // With SaveOnSet off, setValue changes only memory. reLoad throws that change away by
            // rereading the file, and only Save writes it out.
            again.SaveOnSet = false;
            again.setValue("G", "i", 7);
            Assert.Equal(43, new XmlOption(f).getValueInt("G", "i"));
            again.reLoad();
            Assert.Equal(43, again.getValueInt("G", "i"));
            again.setValue("G", "i", 8);
            again.Save();
            Assert.Equal(8, new XmlOption(f).getValueInt("G", "i"));
        }

        [Fact]
        public void String_helpers_cut_split_and_measure()
        {
            // Markers match in any case. A missing end marker gives "", and strForm2SA drops the
            // unterminated third piece.
            Assert.Equal("x", PubFun.strForm2S("<b>x</B>", "<B>", "</b>"));
            Assert.Equal("", PubFun.strForm2S("<b>x", "<b>", "</b>"));
            Assert.Equal(new[] { "1", "2" }, PubFun.strForm2SA("[1][2][3", "[", "]"));
            // Empty entries stay unless RemoveEmptyEntries is given. The outer spaces are gone
            // from the results, and a two-character separator works as one unit.
            Assert.Equal(new[] { "a", "", "b" }, PubFun.strSplit(" a,,b ", ",", StringSplitOptions.None));
            Assert.Equal(new[] { "a", "b" }, PubFun.strSplit("a,,b", ",", StringSplitOptions.RemoveEmptyEntries));
            Assert.Equal(new[] { "a", "b" }, PubFun.strSplit("a||b", "||", StringSplitOptions.None));
            // strLenght counts each Chinese character as 2 ("中文a" is 5). strLeft and strRight
            // count characters and return the whole string when it is shorter than the requested
            // length.
            Assert.Equal(5, PubFun.strLenght("中文a"));
            Assert.Equal("中文", PubFun.strLeft("中文abc", 2));
            Assert.Equal("ab", PubFun.strLeft("ab", 5));
            Assert.Equal("bc", PubFun.strRight("中文abc", 2));
            Assert.Equal("ab", PubFun.strRight("ab", 5));
        }

        [Fact]
        public void Money_in_Chinese_capitals_and_pinyin_initials()
        {
            // Worked cases: a run of zeros collapses to one 零 (1005.06 gives 仟零伍圆零陆分), whole
            // amounts end in 整, and negatives get the 负 prefix.
            Assert.Equal("壹佰圆整", PubOth.getMoneyStr(100));
            Assert.Equal("壹拾万圆整", PubOth.getMoneyStr(100000));
            Assert.Equal("壹亿圆整", PubOth.getMoneyStr(100000000));
            Assert.Equal("壹拾圆伍角", PubOth.getMoneyStr(10.5));
            Assert.Equal("壹仟零伍圆零陆分", PubOth.getMoneyStr(1005.06));
            Assert.Equal("壹万零贰拾圆整", PubOth.getMoneyStr(10020));
            Assert.Equal("负叁圆贰角伍分", PubOth.getMoneyStr(-3.25));
            // Only Chinese characters become lowercase initials. ASCII letters and digits pass
            // through unchanged, and a full-width space becomes an ASCII space.
            Assert.Equal("zg", PubOth.getPYStr("中国"));
            Assert.Equal("A1bjs", PubOth.getPYStr("A1北京市"));
            Assert.Equal("a b", PubOth.getPYStr("a　b"));
        }

        static DataTable Rows(int n)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            for (int i = 1; i <= n; i++) dt.Rows.Add(i);
            return dt;
        }

        [Fact]
        public void DataPage_gives_the_rows_and_links_of_a_page()
        {
            // With a page size of 3, seven rows give a PageCount of 3 (rounded up) and a
            // PageCountFull of 2 (whole pages only). Page numbers are clamped: 99 gives the last
            // page and 0 gives the first. getPageRowsDesc reverses the rows within a page.
            DataPage dp = new DataPage(0, 3);
            dp.initDataTable(Rows(7));
            Assert.Equal(3, dp.PageCount);
            Assert.Equal(2, dp.PageCountFull);
            Assert.Equal(new[] { 4, 5, 6 }, dp.getPageRows(2).Select(r => (int)r[0]));
            Assert.Equal(new[] { 7 }, dp.getPageRows(3).Select(r => (int)r[0]));
            Assert.Equal(new[] { 7 }, dp.getPageRows(99).Select(r => (int)r[0]));
            Assert.Equal(new[] { 1, 2, 3 }, dp.getPageRows(0).Select(r => (int)r[0]));
            Assert.Equal(new[] { 6, 5, 4 }, dp.getPageRowsDesc(2).Select(r => (int)r[0]));

            // %page% is replaced by the target page number. The current page shows as "(n)" with
            // no link, and page 1 has no first or previous links. The double space before the
            // last-page link is part of the expected format.
            Assert.Equal("<a href=p1>[首页]</a> <a href=p1>[上页]</a> <a href=p1>[1]</a> (2) <a href=p3>[3]</a> <a href=p3>[下页]</a>  <a href=p3>[末页]</a>",
                dp.getPageGos(2, "p%page%"));
            Assert.Equal("(1) <a href=p2>[2]</a> <a href=p3>[3]</a> <a href=p2>[下页]</a>  <a href=p3>[末页]</a>", dp.getPageGos(1, "p%page%"));
            // stringChar(1) switches the labels to English, and ViewPageSize 1 leaves only the
            // current number. In the descending variant, Privious points to the higher page and
            // Next to the lower one.
            dp.stringChar(1);
            dp.ViewPageSize = 1;
            Assert.Equal("<a href=p0>[First]</a> <a href=p3>[Privious]</a> (2) <a href=p1>[Next]</a>  <a href=p1>[Last]</a>", dp.getPageGosDesc(2, "p%page%"));
            // A pager with no table set yields no links and no rows.
            Assert.Equal("", new DataPage(0, 3).getPageGos(1, "p%page%"));
            Assert.Empty(new DataPage(0, 3).getPageRows(1));
        }

        [Fact]
        public void SelectMake_joins_conditions_with_and()
        {
            // With no conditions, the two parts join with two spaces. The first add inserts
            // "where", and later conditions join with " and ".
            SelectMake sm = new SelectMake("select * from t", "order by id");
            Assert.Equal("select * from t  order by id", sm.getSql());
            sm.add("a=1");
            Assert.Equal("select * from t where a=1 order by id", sm.getSql());
            sm.add("b=2");
            sm.add("c=3");
            Assert.Equal("select * from t where a=1 and b=2 and c=3 order by id", sm.getSql());
        }

        [Fact]
        public void CrcFile_checks_files_and_scripts()
        {
            string d = Temp.Dir() + "/";
            File.WriteAllText(d + "a.txt", "abc");
            File.WriteAllText(d + "b.txt", "def");
            CrcFile crc = new CrcFile();
            // getFileCrc is the uppercase MD5 hex of the file content, and a missing file gives
            // "". The combined value depends on file order, so swapping the list fails the check.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", crc.getFileCrc(d + "a.txt"));
            Assert.Equal("", crc.getFileCrc(d + "none.txt"));
            Assert.True(crc.chkFileCrc(d + "a.txt", "900150983CD24FB0D6963F7D28E17F72"));
            string all = crc.getFilesCrc(new[] { d + "a.txt", d + "b.txt" });
            Assert.True(crc.chkFilesCrc(new[] { d + "a.txt", d + "b.txt" }, all));
            Assert.False(crc.chkFilesCrc(new[] { d + "b.txt", d + "a.txt" }, all));
            // A script is the file names joined and ended by "?", then "*", then the combined
            // checksum. chkCrScript reads the files again relative to the folder, so editing b.txt
            // makes it fail.
            string script = crc.getCrScript(d, new[] { "a.txt", "b.txt" });
            Assert.Equal("a.txt?b.txt?*" + all, script);
            Assert.True(crc.chkCrScript(d, script));
            File.WriteAllText(d + "b.txt", "changed");
            Assert.False(crc.chkCrScript(d, script));
        }

        [Fact]
        public void Packs_keep_relative_names_and_unpack_all_one_or_to_a_stream()
        {
            string src = Temp.Dir();
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "A");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "中B");
            string pack = Path.Combine(Temp.Dir(), "p.dat");
            new PackFileEnc(src, pack).Enc();

            string outDir = Temp.Dir();
            PackFileDec dec = new PackFileDec(pack, outDir);
            // Search ignores case and returns the node whose "n" attribute holds the relative path
            // with backslashes. A trailing slash on the source folder gives the same names.
            Assert.Equal("sub\\b.txt", dec.Search("SUB\\B.TXT").Attributes["n"].Value);
            Assert.Null(dec.Search("c.txt"));
            new PackFileEnc(src + "/", pack + "2").Enc();
            Assert.NotNull(new PackFileDec(pack + "2", outDir).Search("sub\\b.txt"));
            dec.Dec();
            // Dec() rebuilds the folder tree. Dec(name, path) writes one file and creates its
            // folders, and Dec(name) returns a stream, which is empty for an unknown name.
            Assert.Equal(new[] { "a.txt", "sub" }, Directory.GetFileSystemEntries(outDir).Select(Path.GetFileName).OrderBy(x => x));
            Assert.Equal("中B", File.ReadAllText(Path.Combine(outDir, "sub", "b.txt")));

            string one = Path.Combine(Temp.Dir(), "x", "one.txt");
            dec.Dec("a.txt", one);
            Assert.Equal("A", File.ReadAllText(one));
            Assert.Equal("中B", new StreamReader(dec.Dec("sub\\b.txt")).ReadToEnd());
            Assert.Equal(0, dec.Dec("none").Length);

            // With EncDirChild off, subfolders are skipped. Running Enc twice must rewrite the
            // pack rather than append to it, so the root holds exactly one entry.
            PackFileEnc top = new PackFileEnc(src, pack);
            top.EncDirChild = false;
            top.Enc();
            Assert.Null(new PackFileDec(pack, outDir).Search("sub\\b.txt"));
            top.Enc();
            Assert.Equal(1, new PackFileDec(pack, outDir).Search("a.txt").ParentNode.ChildNodes.Count);
        }

        [Fact]
        public void HtmlFiltrate_removes_what_each_switch_names()
        {
            string html = "<p>Hi <a href=\"x\" onclick=\"go()\">link</a><img src=\"i.png\"><!-- note --><iframe src=\"f\">x</iframe>"
                + "<script type=\"t\">bad()</script><object id=\"o\">obj</object>&nbsp;end<br />";
            // Each call builds a fresh filter with one switch set, so every assertion tests that
            // switch alone. With no switch set, the HTML comes back unchanged.
            Func<Action<HtmlFiltrate>, string> run = set => { HtmlFiltrate h = new HtmlFiltrate(html); set(h); return h.getHtml(); };
            Assert.Equal(html, run(h => { }));
            // DelA removes the anchor tags but keeps the link text.
            Assert.Equal(html.Replace("<a href=\"x\" onclick=\"go()\">", "").Replace("</a>", ""), run(h => h.DelA = true));
            Assert.DoesNotContain("<img", run(h => h.DelImg = true));
            Assert.DoesNotContain("note", run(h => h.DelRem = true));
            Assert.DoesNotContain("iframe", run(h => h.DelIframe = true));
            Assert.DoesNotContain("onclick", run(h => h.DelOnScr = true));
            // DelOnScr strips event attributes wherever they sit in a tag and leaves a single
            // space behind.
            Assert.Equal("<a href=\"x\">", new HtmlFiltrate("<a onclick=\"go()\" href=\"x\">") { DelOnScr = true }.getHtml());
            Assert.DoesNotContain("bad()", run(h => h.DelScript = true));
            Assert.DoesNotContain("obj", run(h => h.DelObject = true));
            // SetSPbr turns paragraph starts into CRLF, &nbsp; into a space and <br /> into CRLF.
            Assert.Equal("\r\nHi", run(h => h.SetSPbr = true).Substring(0, 4));
            Assert.EndsWith(" end\r\n", run(h => h.SetSPbr = true));

            HtmlFiltrate f = new HtmlFiltrate(html);
            // getText drops tags, comments, script and object bodies. The iframe text and the
            // &nbsp; entity stay. get2rn turns \n into \r\n and collapses runs of blank lines to
            // at most one.
            Assert.Equal("Hi linkx&nbsp;end", f.getText());
            Assert.Equal("a\r\n\r\nb\r\nc", f.get2rn("a\n\n\n\n\r\nb\nc"));
        }

        [Fact]
        public void HtmlSplit_cuts_by_ratio_and_keeps_tags_whole()
        {
            // For ten characters at 40 percent: mode 1 cuts at 4, mode 2 at 6, mode 3 at 3 and 7,
            // and mode 4 at 2 and 8. At 100 percent everything stays in the first part, and unused
            // parts are "".
            string s = "0123456789";
            Assert.Equal(new[] { "0123", "456789", "" }, new HtmlSplit(s, 1, 40).getSplit());
            Assert.Equal(new[] { "012345", "6789", "" }, new HtmlSplit(s, 2, 40).getSplit());
            Assert.Equal(new[] { "012", "3456", "789" }, new HtmlSplit(s, 3, 40).getSplit());
            Assert.Equal(new[] { "01", "234567", "89" }, new HtmlSplit(s, 4, 40).getSplit());
            Assert.Equal(new[] { s, "", "" }, new HtmlSplit(s, 1, 100).getSplit());

            // getSplitHtml moves a cut that falls inside a tag to the tag's edge. In the first
            // case the cut moves to just after the '>' of "<b>". In the second it moves to just
            // before the '<' of "</b>".
            Assert.Equal(new[] { "xx<b>", "bold</b>", "" }, new HtmlSplit("xx<b>bold</b>", 1, 30).getSplitHtml());
            Assert.Equal(new[] { "<b>bold", "</b>yy", "" }, new HtmlSplit("<b>bold</b>yy", 2, 31).getSplitHtml());
            foreach (int mode in new[] { 3, 4 })
            {
                string h = "aa<b>bb</b>cc<i>dd</i>ee<u>ff</u>";
                string[] parts = new HtmlSplit(h, mode, 50).getSplitHtml();
                // For modes 3 and 4 the parts must join back into the input, and no part may end
                // with an unclosed '<'.
                Assert.Equal(h, string.Concat(parts));
                foreach (string p in parts) Assert.True(p.LastIndexOf('<') <= p.LastIndexOf('>'), mode + ": " + p);
            }
        }

        [Fact]
        public void ContentEnc_wraps_content_in_scripts()
        {
            // The output must be wrapped in the comment markers and load JsFile first. With
            // TopDown 1 it contains exactly one document.write call. LockHost is trimmed and
            // lowercased into the indexOf check, and long content with Ratio 5 gains light #E8E8E8
            // filler text.
            ContentEnc ce = new ContentEnc();
            ce.SourceStr = "<p>" + string.Concat(Enumerable.Repeat("今天的文章写了很多内容，", 40)) + "</p>";
            ce.CopyStr = "www.example.com";
            ce.LockHost = " Example.COM ";
            ce.JsFile = "/js/dec.js";
            ce.TopDown = 1;
            ce.Ratio = 5;
            string o = ce.encCodeStr();
            Assert.StartsWith("<!--aSoft防采集盗链开始--><script type=\"text/javascript\" src=\"/js/dec.js\"></script><script language=\"javascript\">", o);
            Assert.Contains("<!--aSoft防采集盗链结束-->", o);
            Assert.Single(Regex.Matches(o, "document\\.write\\(telraren_html\\.uncode\\(").Cast<Match>());
            Assert.Contains("indexOf('example.com')<0){alert('此内容为非法复制,请访问www.example.com')}", o);
            Assert.Contains("<FONT color=\"#E8E8E8\">", o);

            // With short content and TopDown 4, the decoder object is created twice. Neither
            // filler nor the host check appears, even though LockHost and Ratio are unchanged.
            ce.SourceStr = "<p>short</p>";
            ce.TopDown = 4;
            o = ce.encCodeStr();
            Assert.Equal(2, Regex.Matches(o, "telraren_html=new telraren_contentdec\\(\\);").Count);
            Assert.DoesNotContain("E8E8E8", o);
            Assert.DoesNotContain("indexOf(", o);
        }

        static Bitmap Fill(int w, int h, Color c)
        {
            Bitmap b = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(b)) g.Clear(c);
            return b;
        }

        [Fact]
        public void Pictures_codes_watermarks_and_thumbnails()
        {
            // By default the code picture is 100×30 with a silver background at the corner.
            // Changed sizes take effect on the next GetPic.
            ValCode vc = new ValCode();
            Bitmap code = vc.GetPic();
            Assert.Equal(new Size(100, 30), code.Size);
            Assert.Equal(Color.Silver.ToArgb(), code.GetPixel(0, 0).ToArgb());
            vc.PicWidth = 60; vc.PicHeight = 20; vc.CodeText = "AB12";
            Assert.Equal(new Size(60, 20), vc.GetPic().Size);

            string d = Temp.Dir();
            Fill(4, 4, Color.Red).Save(Path.Combine(d, "a.png"), ImageFormat.Png);
            File.WriteAllText(Path.Combine(d, "b.png"), "text");
            Watermark wm = new Watermark();
            // isImage judges the file content, not its extension, so a text file named .png fails.
            Assert.True(wm.isImage(Path.Combine(d, "a.png")));
            Assert.False(wm.isImage(Path.Combine(d, "b.png")));

            // On a 50×50 base, a 10×10 mark lands in the bottom-right corner: (45,45) is red and
            // (35,35) stays white. A mark larger than the base covers it from the origin. The text
            // overload draws bright pixels on a black image.
            Bitmap img = (Bitmap)wm.getWatermark(Fill(50, 50, Color.White), Fill(10, 10, Color.Red));
            Assert.Equal(Color.Red.ToArgb(), img.GetPixel(45, 45).ToArgb());
            Assert.Equal(Color.White.ToArgb(), img.GetPixel(35, 35).ToArgb());
            img = (Bitmap)wm.getWatermark(Fill(8, 8, Color.White), Fill(10, 10, Color.Red));
            Assert.Equal(Color.Red.ToArgb(), img.GetPixel(0, 0).ToArgb());
            img = (Bitmap)wm.getWatermark(Fill(60, 30, Color.Black), new Font("Arial", 14), " WM ", 2, 2);
            Assert.Contains(Enumerable.Range(0, 60 * 30).Select(i => img.GetPixel(i % 60, i / 60).R), r => r > 200);

            Bitmap wide = Fill(200, 100, Color.Red);
            using (Graphics g = Graphics.FromImage(wide)) g.FillRectangle(Brushes.Lime, 50, 0, 100, 100);
            // getFangImage crops the centered square of a 200×100 image and scales it to 40, so
            // the lime middle fills the center. getMaxImage fits within the limits and keeps the
            // ratio: 200×100 becomes 100×50, and 100×300 becomes 33×100 with the fraction dropped.
            // Smaller images keep their size.
            Bitmap fang = (Bitmap)wm.getFangImage(wide, 40);
            Assert.Equal(new Size(40, 40), fang.Size);
            Assert.Equal(Color.Lime.ToArgb(), fang.GetPixel(20, 20).ToArgb());
            Assert.Equal(new Size(100, 50), wm.getMaxImage(wide, 100, 100).Size);
            Assert.Equal(new Size(33, 100), wm.getMaxImage(Fill(100, 300, Color.Red), 100, 100).Size);
            Assert.Equal(new Size(20, 10), wm.getMaxImage(Fill(20, 10, Color.Red), 100, 100).Size);
        }

        [Fact]
        public void Base64_uses_its_encoding_and_BitConv_converts_both_ways()
        {
            // A Base64 built without an argument uses a different encoding than UTF-8, so the same
            // character encodes differently. Text that is not valid Base64 is returned unchanged.
            Assert.Equal("5Lit", new Base64(Encoding.UTF8).quickEnBase64("中"));
            Base64 gbk = new Base64();
            Assert.Equal("1tA=", gbk.quickEnBase64("中"));
            Assert.Equal("中", gbk.quickDeBase64("1tA="));
            Assert.Equal("%%bad", gbk.quickDeBase64("%%bad"));

            // The default base is 36: 35 is "Z" and 36 is "10". TextToLong ignores case, so "1z"
            // is 1×36+35 = 71. Eleven Z's still fit in a long and round-trip. A custom alphabet
            // sets the digits, and empty text reads as 0.
            BitConv bc = new BitConv();
            Assert.Equal(36, bc.Bit);
            Assert.Equal("Z", bc.LongToText(35));
            Assert.Equal("10", bc.LongToText(36));
            Assert.Equal(123456789L, bc.TextToLong(bc.LongToText(123456789)));
            Assert.Equal(71L, bc.TextToLong("1z"));
            Assert.Equal("ZZZZZZZZZZZ", bc.LongToText(bc.TextToLong("ZZZZZZZZZZZ")));
            BitConv ab = new BitConv("AB");
            Assert.Equal("AB", ab.LongToText(5));
            Assert.Equal(5L, ab.TextToLong("AB"));
            Assert.Equal(0L, ab.TextToLong(""));
        }

        [Fact]
        public void SysInfo_and_AseInfo_report()
        {
            // getSysInfo emits "label:value\n" lines and ends with the CPU label and no value.
            // getMAC is "" here. getDllInfo gives the assembly's full name, the version for "ver",
            // and "" for any other key.
            string s = new SysInfo().getSysInfo();
            Assert.Contains("电脑名:" + Environment.MachineName + "\n", s);
            Assert.Contains("用户名:" + Environment.UserName + "\n", s);
            Assert.EndsWith("CPU编号:", s);
            Assert.Equal("", new SysInfo().getMAC());
            Assert.StartsWith("telraRen.Cur, Version=1.0.0.0", new AseInfo().getDllInfo(new PubFun()));
            Assert.Equal("1.0.0.0", new AseInfo().getDllInfo(new PubFun(), "ver"));
            Assert.Equal("", new AseInfo().getDllInfo(new PubFun(), "other"));
        }
    }
}
