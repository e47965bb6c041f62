using System;
using System.Text.RegularExpressions;
namespace telraRen.Cur.HTM
{
    /// <summary>
    /// HTML处理工具
    /// </summary>
    public class HtmlFiltrate
    {
        /// <summary>
        /// html处理类，一般用于采集获到的url或者字符串中
        /// <example>
        /// <code>
        /// string outString="输入值"；
        /// string cgString="http://www.csdn.net";
        /// HtmlFiltrate hf=new HtmlFiltrate(cgString);
        /// hf.SourceStr=cgString;
        /// hf.DelA=true;
        /// hf.DelIframe=true;
        /// hf.DelImg=true;
        /// hf.DelOnScr=true;
        /// hf.DelObject=true;
        /// hf.DelRem=true;
        /// hf.DelScript=true;
        /// hf.SetSPbr=true;
        /// outString=hf.getHtml();
        /// </code>
        /// </example>
        /// </summary>
        private bool _DelScript = false;
        /// <summary>
        /// All flags start false, so getHtml returns the source untouched until at least one of
        /// them is set.
        /// </summary>
        private bool _DelObject = false;
        private bool _DelIframe = false;
        private bool _DelImg = false;
        private bool _DelA = false;
        private bool _DelRem = false;
        private bool _DelOnScr = false;
        private bool _SetSPbr = false;
        private string _SourceStr = "";
        /// <summary>
        /// Html处理类构造函数
        /// </summary>
        /// <param name="sourcestr">初始化HTML值</param>
        public HtmlFiltrate(string sourcestr)
        {
            // The value is stored as given; a null source makes the first Regex.Replace in getHtml
            // or getText throw.
            this._SourceStr = sourcestr;
        }
        /// <summary>
        /// HTML值
        /// </summary>
        public string SourceStr
        {
            get
            {
                return this._SourceStr;
            }
            set
            {
                this._SourceStr = value;
            }
        }
        /// <summary>
        /// 是否清除脚本语言 被清除的脚本<script></script> 例：javascript
        /// </summary>
        public bool DelScript
        {
            get
            {
                return this._DelScript;
            }
            set
            {
                this._DelScript = value;
            }
        }
        /// <summary>
        /// 是否清除Object语言(类似于脚本语言,有时会替代GG) 被清除的语言:<Object></Object>
        /// </summary>
        public bool DelObject
        {
            get
            {
                return this._DelObject;
            }
            set
            {
                this._DelObject = value;
            }
        }
        /// <summary>
        /// 清除Iframe语言 例:<Iframe></Iframe> GG太多,切记关闭这个功能
        /// </summary>
        public bool DelIframe
        {
            get
            {
                return this._DelIframe;
            }
            set
            {
                this._DelIframe = value;
            }
        }
        /// <summary>
        /// 清除所有的图片格式 例：<Img src="..." />
        /// </summary>
        public bool DelImg
        {
            get
            {
                return this._DelImg;
            }
            set
            {
                this._DelImg = value;
            }
        }
        /// <summary>
        /// 清除连接a 例：<a href="..">...</a>
        /// </summary>
        public bool DelA
        {
            get
            {
                return this._DelA;
            }
            set
            {
                this._DelA = value;
            }
        }
        /// <summary>
        /// 清除所有的注释 例：<!------->
        /// </summary>
        public bool DelRem
        {
            get
            {
                return this._DelRem;
            }
            set
            {
                this._DelRem = value;
            }
        }
        /// <summary>
        /// 清除OnsProperty 例：onclick="shawCssMenu(1)" 之类
        /// </summary>
        public bool DelOnScr
        {
            get
            {
                return this._DelOnScr;
            }
            set
            {
                this._DelOnScr = value;
            }
        }
        /// <summary>
        /// 修改标记替换 例:<p> <br> &NBSP; -> \r\n \r\n  " "
        /// </summary>
        public bool SetSPbr
        {
            get
            {
                return this._SetSPbr;
            }
            set
            {
                this._SetSPbr = value;
            }
        }
        /// <summary>
        /// 返回处理完毕的字符串
        /// </summary>
        /// <returns>处理完毕的Html字符串</returns>
        public string getHtml()
        {
            // Each enabled step works on the output of the previous one, in the order below, so
            // later patterns never see text already removed.
            string oStr = _SourceStr;
            if (this._DelA)
            {
                // Only the opening and closing anchor tags are removed, and the link text between
                // them stays. An opening tag needs whitespace after "a", so a bare <a> is not
                // matched.
                oStr = Regex.Replace(oStr, @"<a\s[^>]*>|</a>", "", RegexOptions.IgnoreCase);
            }
            if (this._DelIframe)
            {
                // Like the anchor rule, this drops only the iframe tags themselves; anything
                // between them stays in the output.
                oStr = Regex.Replace(oStr, @"<iframe\s[^>]*>|</iframe>", "", RegexOptions.IgnoreCase);
            }
            if (this._DelImg)
            {
                oStr = Regex.Replace(oStr, @"<img\s[^>]*>", "", RegexOptions.IgnoreCase);
            }
            if (this._DelRem)
            {
                // The comment body may not contain '>', because the pattern matches only non-'>'
                // characters between the markers.
                oStr = Regex.Replace(oStr, @"<!--[^>]*-->", "", RegexOptions.IgnoreCase);
            }
            if (this._DelOnScr)
            {
                // The attribute value may be double-quoted, single-quoted, or bare up to
                // whitespace or '>'. The leading whitespace is consumed too, so <div
                // onclick="go(1)"> becomes <div>. Only these four event attributes are handled.
                oStr = Regex.Replace(oStr, @"\sonclick=(\""[^\""]*\""|'[^']*'|[^\s>]*)", "", RegexOptions.IgnoreCase);
                oStr = Regex.Replace(oStr, @"\sondblclick=(\""[^\""]*\""|'[^']*'|[^\s>]*)", "", RegexOptions.IgnoreCase);
                oStr = Regex.Replace(oStr, @"\sonmouseout=(\""[^\""]*\""|'[^']*'|[^\s>]*)", "", RegexOptions.IgnoreCase);
                oStr = Regex.Replace(oStr, @"\sonmouseover=(\""[^\""]*\""|'[^']*'|[^\s>]*)", "", RegexOptions.IgnoreCase);
            }
            if (this._DelScript)
            {
                // The lazy body stops at the first </script>. The lookahead forbids any consumed
                // character from being followed by <script, so one match cannot run across into a
                // following script block.
                oStr = Regex.Replace(oStr, @"<script[^>]*>([\s\S](?!<script))*?</script>", "", RegexOptions.IgnoreCase);
                // Removes opening script tags with attributes that had no closing tag and so
                // survived the previous pass.
                oStr = Regex.Replace(oStr, @"<script\s[^>]*>", "", RegexOptions.IgnoreCase);
            }
            if (this._DelObject)
            {
                oStr = Regex.Replace(oStr, @"<object[^>]*>([\s\S](?!<object))*?</object>", "", RegexOptions.IgnoreCase);
                oStr = Regex.Replace(oStr, @"<object\s[^>]*>", "", RegexOptions.IgnoreCase);
            }
            if (this._SetSPbr)
            {
                // Paragraph opening and closing tags both become a line break, so one <p>text</p>
                // yields the text framed by two CRLFs. get2rn can later collapse the resulting
                // blank lines.
                oStr = Regex.Replace(oStr, @"<p>|<p\s[^>]*>|</p>", "\r\n", RegexOptions.IgnoreCase);
                oStr = Regex.Replace(oStr, @"<br>|<br\s[^>]*>", "\r\n", RegexOptions.IgnoreCase);
                // Matched case-insensitively, so &nbsp; in any casing becomes an ordinary space.
                oStr = Regex.Replace(oStr, @"&NBSP;", " ", RegexOptions.IgnoreCase);
            }
            return oStr;
        }
        /// <summary>
        /// 得到Text内容，不含Html标记
        /// </summary>
        /// <returns>返回不含Html标记的Text</returns>
        public string getText()
        {
            string oStr = _SourceStr;
            // Script and object blocks are removed whole before the generic tag pass, so their
            // inner code does not remain as visible text.
            oStr = Regex.Replace(oStr, @"<script[^>]*>([\s\S](?!<script))*?</script>", "", RegexOptions.IgnoreCase);
            oStr = Regex.Replace(oStr, @"<script\s[^>]*>", "", RegexOptions.IgnoreCase);
            oStr = Regex.Replace(oStr, @"<object[^>]*>([\s\S](?!<object))*?</object>", "", RegexOptions.IgnoreCase);
            oStr = Regex.Replace(oStr, @"<object\s[^>]*>", "", RegexOptions.IgnoreCase);
            // Every remaining tag is removed, but entities such as &amp; are left as they are.
            oStr = Regex.Replace(oStr, @"<[^>]+>", "", RegexOptions.IgnoreCase);
            return oStr;
        }
        /// <summary>
        /// 得到<winodws/unix/标记>排序\r\n 把连续的超过2个的\r\n过滤掉
        /// </summary>
        /// <param name="str">需要处理的字符串</param>
        /// <returns></returns>
        public string get2rn(string str)
        {
            string oStr = str;
            // Converting to bare LF first lets one search count consecutive line breaks, whether
            // the input used CRLF or LF.
            oStr = oStr.Replace("\r\n", "\n");
            // Each Replace pass shortens a run of three or more line breaks by about a third, so
            // repeating until none remain leaves every run at exactly two. For example, four line
            // breaks become three after one pass and two after the next.
            while (oStr.IndexOf("\n\n\n") >= 0)
            {
                oStr = oStr.Replace("\n\n\n", "\n\n");
            }
            // Every LF comes back as CRLF, including ones that were bare in the input; a lone CR
            // is left untouched.
            oStr = oStr.Replace("\n", "\r\n");
            return oStr;
        }
    }
}
