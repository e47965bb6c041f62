/*
 * Wraps HTML content so that parts of it reach the page only as script, which decodes it in the
 * browser. encCodeStr optionally adds a copy string padded with random spaces and a script that
 * raises an alert when the page host does not contain LockHost. It then hands the combined text to
 * encCodeStr_V1EX. That method splits the text through HtmlSplit and, depending on TopDown, turns
 * some of the pieces into script. Each scripted piece is base64-encoded, cut into three variables,
 * and passed to telraren_contentdec().uncode, loaded from JsFile.
 */
using System;
using System.Text;

namespace telraRen.Cur.HTM
{
    public class ContentEnc
    {
        #region 属性
        private int _Ratio = 100;
        private int _TopDown = 1;
        private string _SourceStr = "";
        private string _CopyStr = "";
        private string _LockHost = "";
        private string _JsFile = "/telraren_cdv1.js";

        public int Ratio
        {
            get { return _Ratio; }
            set { _Ratio = value; }
        }
        public int TopDown
        {
            get { return _TopDown; }
            set { _TopDown = value; }
        }
        public string SourceStr
        {
            get { return _SourceStr; }
            set { _SourceStr = value; }
        }
        public string CopyStr
        {
            get { return _CopyStr; }
            set { _CopyStr = value; }
        }
        public string LockHost
        {
            get { return _LockHost; }
            // Stored trimmed and lowercased because the generated script compares it against
            // location.host.toLowerCase().
            set { _LockHost =value.Trim().ToLower(); }
        }
        public string JsFile
        {
            get { return _JsFile; }
            set { _JsFile=value; }
        }
        #endregion

        /// <summary>
        /// 加密内容输出
        /// </summary>
        public string encCodeStr()
        {
            string rsource;
            //生成copystr
            rsource = "";
            if (_CopyStr != "")
            {
                rsource = rsource + "<FONT color=\"#E8E8E8\">" + strRndCopyStr(_CopyStr) + "</FONT>";
            }
            if (_LockHost != "")
            {
                string csstr;
                csstr = rsource;
                csstr = csstr + "<script language= \"javascript\">if(location.host.toLowerCase().indexOf('" + _LockHost + "')<0){alert('此内容为非法复制,请访问" + _CopyStr + "')};</script>";
                rsource = csstr;
            }
            // The extra fragment is dropped entirely when it is longer than the source content
            // itself.
            if (rsource.Length > _SourceStr.Length)
            {
                rsource = "";
            }
            string rsource2;
            rsource2 = encCodeStr_V1EX(rsource);
            rsource2 = "<!--aSoft防采集盗链开始--><script type=\"text/javascript\" src=\"" + _JsFile + "\"></script>" + rsource2;
            rsource2 = rsource2 + "<!--aSoft防采集盗链结束--><!--本站使用了阿尔法网站内容防采集系统,不要采集本站内容,避免采集内容不完整给带来损失(telraren.example)-->";
            return rsource2;
        }

        /// <summary>
        /// 加密V1EX-原JS版本
        /// </summary>
        /// <param name="enscr">加密内容</param>
        private string encCodeStr_V1EX(string enscr)
        {
            // TopDown selects which HtmlSplit pieces become script: 1 scripts the first of two
            // pieces, 2 the second, 3 the middle of three, and 4 the first and third. Any other
            // value returns an empty string.
            string rsource = "";
            string wgg = _SourceStr + enscr;
            string[] splitgg = new HtmlSplit(wgg,_TopDown, _Ratio).getSplitHtml();
            if (_TopDown == 1)
            {
                string t1 = getStringToScript(splitgg[0]);
                rsource = t1 + splitgg[1];
            }
            if (_TopDown == 2)
            {
                string t1 = getStringToScript(splitgg[1]);
                rsource = splitgg[0] + t1;
            }
            if (_TopDown == 3)
            {
                string t1 = getStringToScript(splitgg[1]);
                rsource = splitgg[0] + t1 + splitgg[2];
            }
            if (_TopDown == 4)
            {
                string t1 = getStringToScript(splitgg[0]);
                string t2 = getStringToScript(splitgg[2]);
                rsource = t1 + splitgg[1] + t2;
            }
            return rsource;
        }

        /// <summary>
        /// 内容转换为脚本代码
        /// </summary>
        private string getStringToScript(string sstr)
        {
            // These suffixes make the three variable names differ from one script block to the
            // next.
            string v0 = telraRen.Cur.PubFun.getRndCode(8, 0);
            string v1 = telraRen.Cur.PubFun.getRndCode(8, 0);
            string v2 = telraRen.Cur.PubFun.getRndCode(8, 0);
            // The UTF-8 bytes are base64-encoded, then split into three strings that the script
            // concatenates in order before calling uncode.
            string baseStr = Convert.ToBase64String(Encoding.UTF8.GetBytes(sstr));
            string[] baseSmm = new HtmlSplit(baseStr, 3, 32).getSplit();
            string rstr = "<script language=\"javascript\">";
            rstr = rstr + "var v0" + v0 + "='" + baseSmm[0] + "';";
            rstr = rstr + "var v1" + v1 + "='" + baseSmm[1] + "';";
            rstr = rstr + "var v2" + v2 + "='" + baseSmm[2] + "';";
            rstr = rstr + "telraren_html=new telraren_contentdec();";
            rstr = rstr + "telraren_html.key=\"" + telraRen.Cur.PubFun.Enc(sstr.Length.ToString(), "telraren.example") + "\";";
            rstr = rstr + "document.write(telraren_html.uncode(v0" + v0 + "+v1" + v1 + "+v2" + v2 + "));";
            rstr = rstr + "</script>";
            return rstr;
        }
        //rnd字符串
        private string strRndCopyStr(string iCopyStr) 
        {
            // Random.Next(3) returns 0 to 2, so each character is padded to a width of 1 to 3. For
            // example, "ab" with draws 2 and 0 gives "a  b".
            string rtn = "";
            char[] vArray;
            int sInt;
            vArray = iCopyStr.ToCharArray();
            System.Random orc = new System.Random();
            for (int i = 0; i < vArray.Length; i++) 
            {
                sInt = orc.Next(3);
                char vch=Convert.ToChar(" ");
                rtn = rtn + vArray[i].ToString().PadRight(1 + sInt, vch);
            }
            return rtn;
        }

    }
}
