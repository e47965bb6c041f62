/*
 * Static helpers grouped by theme: string encryption forwarded to Sc_Enx and Sc_EncDec, random
 * code generation, text-file and single-element XML access, HTTP GET with one retry, and substring
 * extraction and splitting. Each encryption and file call creates a fresh helper object, so calls
 * share no state. The random-code overloads all funnel into one routine that draws each character
 * from a cryptographic generator. httpGet3 can use that routine to append a random ref parameter,
 * and delegates the request itself to HttpText. Each XML helper loads the whole file, acts on the
 * first element with the given tag name anywhere in the document, and saves only when it changes
 * something.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Xml;
using telraRen.Cur.FIL;
using telraRen.Cur.STR;
using telraRen.Cur.NET;
using telraRen.Uma;
using System.Threading;

namespace telraRen.Cur
{
    /// <summary>
    /// 通用静态类
    /// </summary>
    public class PubFun
    {
        #region 字符串加密解密模块
        /// <summary>
        /// 加密操作
        /// </summary>
        /// <param name="iText">需要加密的内容</param>
        /// <returns></returns>
        public static string Enx(string iText)
        {
            Sc_Enx _Enx = new Sc_Enx();
            // The default mode is "TY"; what each mode does is decided inside Sc_Enx.
            return _Enx.Enx(iText, "TY");
        }
        /// <summary>
        /// 加密操作
        /// </summary>
        /// <param name="iText">需要加密的内容</param>
        /// <param name="iMode">加密方式</param>
        /// <returns></returns>
        public static string Enx(string iText, string iMode)
        {
            Sc_Enx _Enx = new Sc_Enx();
            return _Enx.Enx(iText, iMode);
        }
        /// <summary>
        /// 加密操作
        /// </summary>
        /// <param name="iText">需要加密的内容</param>
        /// <param name="iKey">加密需要的KEY，此KEY一般是13位以【前0后3】位为根式且为一组合RANDOM，存于相关库记录中</param>
        /// <returns></returns>
        public static string Enc(string iText, string iKey)
        {
            Sc_EncDec _EncDec = new Sc_EncDec();
            // Uses Sc_EncDec's "TY" mode, which appends a fixed suffix to the key before deriving
            // DES key material. Text encrypted here therefore decrypts only with Dec using the
            // same key and the "TY" mode.
            return _EncDec.Enc(iText, iKey, "TY");
        }
        /// <summary>
        /// 解密操作
        /// </summary>
        /// <param name="iText">被加密的内容</param>
        /// <param name="iKey">解密需要的KEY，此KEY一般是13位以【前0后3】位为根式且为一组合RANDOM，存于相关库记录中</param>
        /// <returns></returns>
        public static string Dec(string iText, string iKey)
        {
            Sc_EncDec _EncDec = new Sc_EncDec();
            return _EncDec.Dec(iText, iKey, "TY");
        }
        /// <summary>
        /// 加密操作
        /// </summary>
        /// <param name="iText">需要加密的内容</param>
        /// <param name="iKey">加密需要的KEY，此KEY一般是13位以【前0后3】位为根式且为一组合RANDOM，存于相关库记录中</param>
        /// <param name="iMode">加密方式</param>
        /// <returns></returns>
        public static string Enc(string iText, string iKey, string iMode)
        {
            Sc_EncDec _EncDec = new Sc_EncDec();
            return _EncDec.Enc(iText, iKey, iMode);
        }
        /// <summary>
        /// 解密操作
        /// </summary>
        /// <param name="iText">被加密的内容</param>
        /// <param name="iKey">解密需要的KEY，此KEY一般是13位以【前0后3】位为根式且为一组合RANDOM，存于相关库记录中</param>
        /// <param name="iMode">解密方式</param>
        /// <returns></returns>
        public static string Dec(string iText, string iKey, string iMode)
        {
            Sc_EncDec _EncDec = new Sc_EncDec();
            return _EncDec.Dec(iText, iKey, iMode);
        }

        #region 产生随机数
        /// <summary>
        /// 产生16位随机数,带日期
        /// </summary>
        /// <returns></returns>
        public static string getRndCode()
        {
            // Mode 1 prefixes a 14-digit timestamp, so this returns 30 characters: 14 digits
            // followed by 16 random letters or digits.
            return getRndCode(16, 1);
        }
        /// <summary>
        /// 得到由增加的长度随机数
        /// </summary>
        /// <param name="addLen">增加的长度</param>
        /// <returns></returns>
        public static string getRndCode(int addLen)
        {
            return getRndCode(addLen, 1);
        }
        /// <summary>
        /// 得到由增加的长度随机数
        /// </summary>
        /// <param name="iLen">增加的长度</param>
        /// <param name="iMode">0大小写字母+数字,1日期+大小写字母+数字,2大小写字母,3数字</param>
        /// <returns></returns>
        public static string getRndCode(int iLen, int iMode)
        {
            string oStr = "";
            string dict = "";
            // Mode 1 starts the result with the current local time as yyyyMMddHHmmss, then draws
            // from the full 62-character alphabet.
            if (iMode == 1)
            {
                dict = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
                oStr = DateTime.Now.ToString("yyyyMMddHHmmss");
            }
            if (iMode == 0)
            { dict = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ"; }
            if (iMode == 2)
            { dict = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ"; }
            // For modes other than 0 to 3, dict stays empty. With a positive length the helper
            // then takes a modulo by zero and throws DivideByZeroException; with length zero it
            // returns "".
            if (iMode == 3)
            { dict = "0123456789"; }
            // iLen counts only the random part; the timestamp from mode 1 is extra.
            oStr = oStr + getRndCode(iLen, dict);
            return oStr;
        }
        /// <summary>
        /// 得到由增加的长度随机数
        /// </summary>
        /// <param name="len"></param>
        /// <param name="dict"></param>
        /// <returns></returns>
        public static string getRndCode(int len, string dict)
        {
            string result = "";
            byte[] rndBytes = new byte[4];
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            // A zero or negative len skips the loop and returns "".
            for (int i = 0; i < len; i++)
            {
                rng.GetBytes(rndBytes);
                // Each character uses four fresh random bytes read as an unsigned 32-bit value and
                // reduced modulo the alphabet size. For example, 1000 with the 62-character
                // alphabet gives 1000 % 62 = 8, which picks '8'.
                result += dict[(int)(BitConverter.ToUInt32(rndBytes, 0) % (uint)dict.Length)];
            }
            rng.Dispose();
            return result;
        }
        #endregion

        #endregion

        #region 文件杂项
        /// <summary>
        /// 读取文本文件 UTF-8 *.txt
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static string TFRead(string FileName)
        {
            // Each call uses a new TextFileEx; how the file is read or written is decided there.
            TextFileEx oTFile = new TextFileEx();
            return oTFile.TFRead(FileName);
        }
        /// <summary>
        /// 写入文本文件 UTF-8 *.txt
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="WriteText"></param>
        /// <returns></returns>
        public static string TFWirte(string FileName, string WriteText)
        {
            TextFileEx oTFile = new TextFileEx();
            return oTFile.TFWrite(FileName, WriteText);
        }

        /// <summary>
        /// 增加XML记录，如果已存在记录则不增加
        /// </summary>
        /// <param name="sfile">XML文件物理路径</param>
        /// <param name="skey">XML节点</param>
        /// <param name="sval">XML节点值</param>
        /// <returns>true:增加成功 false:增加失败</returns>
        public static bool xmlAdd(string sfile, string skey, string sval)
        {
            XmlDocument oXml = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            oXml.XmlResolver = null;
            // A missing file or malformed XML throws out of the method.
            oXml.Load(sfile);
            // GetElementsByTagName matches the name at any depth, so a key already present
            // anywhere, not only directly under the root, counts as existing.
            XmlNodeList oXmlList = oXml.GetElementsByTagName(skey);
            if (oXmlList.Count == 0)
            {
                // The key must be a valid XML name, or CreateElement throws. The new element is
                // appended as the last child of the root element.
                XmlElement root = oXml.CreateElement(skey);
                root.InnerText = sval;
                oXml.DocumentElement.AppendChild(root);
                oXml.Save(sfile);
                return true;
            }
            // An existing value is left unchanged, and the file is not rewritten.
            return false;
        }
        /// <summary>
        /// 读取XML值
        /// </summary>
        /// <param name="sfile">XML文件物理路径</param>
        /// <param name="skey">XML节点</param>
        /// <returns></returns>
        public static string xmlGet(string sfile, string skey)
        {
            string sreturn = "";
            XmlDocument oXml = new XmlDocument();
            oXml.XmlResolver = null;
            oXml.Load(sfile);
            XmlNodeList oXmlList = oXml.GetElementsByTagName(skey);
            if (oXmlList.Count > 0)
            {
                // Only the first match is read, so a missing key and an empty element both give
                // "".
                sreturn = oXmlList[0].InnerText;
            }
            return sreturn;
        }
        /// <summary>
        /// 修改XML值
        /// </summary>
        /// <param name="sfile">XML文件物理路径</param>
        /// <param name="skey">XML节点</param>
        /// <param name="sval">XML节点值</param>
        /// <returns></returns>
        public static bool xmlSet(string sfile, string skey, string sval)
        {
            XmlDocument oXml = new XmlDocument();
            oXml.XmlResolver = null;
            oXml.Load(sfile);
            XmlNodeList oXmlList = oXml.GetElementsByTagName(skey);
            if (oXmlList.Count == 0)
            {
                return false;
            }
            // Only the first match is changed. Unlike xmlAdd, a missing key is not created.
            oXmlList[0].InnerText = sval;
            oXml.Save(sfile);
            return true;
        }
        #endregion

        #region 网络
        /// <summary>
        /// Http型访问返回
        /// </summary>
        /// <param name="url">访问的URL</param>
        /// <param name="isleep">访问前:毫秒,如果程序不敢访问时,设置这个值，为大于0的整形值</param>
        /// <param name="autoref">autoref自动增加ref=随机编号 1增加 0不增加</param>
        /// <returns></returns>
        public static UM_Return httpGet3(string url, int isleep, int autoref)
        {
            // With autoref 1, a ref parameter holding getRndCode()'s 30-character
            // timestamp-plus-random value is appended. It is joined with & when the URL already
            // contains ?, and with ? otherwise.
            if (autoref == 1)
            {
                //增加一个Ref=时间+随机码
                if (url.IndexOf("?") >= 0)
                {
                    url = url + "&ref=" + PubFun.getRndCode();
                }
                else
                {
                    url = url + "?ref=" + PubFun.getRndCode();
                }
            }

            HttpText hTextCache = new HttpText();
            // This path always uses a 20-second timeout, charset detection from the response, and
            // no proxy.
            hTextCache.TimeOut = 20000;
            // The delay is applied before the first attempt too. A negative value other than -1
            // throws, and -1 blocks indefinitely.
            System.Threading.Thread.Sleep(isleep);
            UM_Return hReturn = hTextCache.httpGet(url);
            // A failed first attempt, including one with a blank URL, is retried exactly once
            // after another delay, so a failing call can cost two delays and two timeouts.
            if (hReturn.State == 0)
            {
                System.Threading.Thread.Sleep(isleep);
                hReturn = hTextCache.httpGet(url);
            }
            return hReturn;
        }
        /// <summary>
        /// Http型访问返回
        /// </summary>
        /// <param name="url">访问的URL</param>
        /// <param name="isleep">访问前:毫秒,如果程序不敢访问时,设置这个值，为大于0的整形值</param>
        /// <returns></returns>
        public static UM_Return httpGet3(string url, int isleep)
        {
            // Passes autoref 0, so no ref parameter is added.
            return httpGet3(url, isleep, 0);
        }
        /// <summary>
        /// Http型访问返回
        /// </summary>
        /// <param name="url">访问的URL</param>
        /// <param name="isleep">访问前:毫秒,如果程序不敢访问时,设置这个值，为大于0的整形值</param>
        /// <param name="autoString">自动执行把结果集转换为string输出</param>
        /// <returns></returns>
        public static string httpGet3(string url, int isleep, bool autoString)
        {
            string oStr = "";
            UM_Return httpReturn = httpGet3(url, isleep);
            // Failure collapses to "", so callers cannot tell an error from an empty body.
            if (httpReturn.State == 0)
            {
                oStr = "";
            }
            else
            {
                oStr = httpReturn.Message;
            }
            return oStr;
        }
        #endregion

        #region 字符串操作
        /// <summary>
        /// 字符串截取，取的中间字符串
        /// </summary>
        /// <param name="sstr">字符串</param>
        /// <param name="s">前置字符串</param>
        /// <param name="e">后置字符串</param>
        /// <returns></returns>
        public static string strForm2S(string sstr, string s, string e)
        {
            string oStr = "";
            // The comparison is case-insensitive under invariant culture rules, so "<B>" matches
            // "<b>".
            int ss = sstr.IndexOf(s, 0, StringComparison.InvariantCultureIgnoreCase);
            if (ss >= 0)
            {
                // The end marker is searched only after the end of the start marker. For example,
                // "<b>Hi</b>" with "<b>" and "</b>" gives ss 0 and se 5, and Substring(3, 2)
                // returns "Hi".
                int se = sstr.IndexOf(e, ss + s.Length, StringComparison.InvariantCultureIgnoreCase);
                if (se >= 0)
                {
                    oStr = sstr.Substring(ss + s.Length, se - ss - s.Length);
                }
            }
            // Returns "" when either marker is missing.
            return oStr;
        }
        /// <summary>
        /// 字符串截取，js同步的strForm2SA方法
        /// </summary>
        /// <param name="sstr"></param>
        /// <param name="s"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public static string[] strForm2SA(string sstr, string s, string e)
        {
            List<string> resultStr = new List<string>();
            int ss = 0; int se = 0; string cstr;
            do
            {
                // The search restarts at se, the position of the previous end marker. When the
                // start and end markers are the same text, each end marker also opens the next
                // piece.
                ss = sstr.IndexOf(s, ss, StringComparison.InvariantCultureIgnoreCase);
                // Stops when no further start marker is found, or when the previous round found a
                // start marker but no end marker after it.
                if (ss < 0 || se < 0)
                {
                    break;
                }
                se = sstr.IndexOf(e, ss + s.Length, StringComparison.InvariantCultureIgnoreCase);
                if (ss >= 0 && se >= 0)
                {
                    // For example, "[a][b]" with "[" and "]" yields "a" (ss 0, se 2), then "b" (ss
                    // 3, se 5); the start search from 5 then fails and the loop ends.
                    cstr = sstr.Substring(ss + s.Length, se - ss - s.Length);
                    resultStr.Add(cstr);
                    ss = se;
                }
            }
            while (ss >= 0);
            string[] oS = new string[resultStr.Count];
            for (int i = 0; i < oS.Length; i++)
            {
                oS[i] = resultStr[i];
            }
            return oS;
        }
        /// <summary>
        /// 拆分字符串
        /// </summary>
        /// <param name="baseString"></param>
        /// <param name="splitString"></param>
        /// <param name="sso"></param>
        /// <returns></returns>
        public static string[] strSplit(string baseString, string splitString, StringSplitOptions sso)
        {
            // Appending a separator after trimming makes the last piece end at a match, so it is
            // emitted like the others.
            baseString = baseString.Trim() + splitString;
            int mbs = 0; int mse = 0; string cssStr;
            List<string> resultStr = new List<string>();
            do
            {
                mbs = baseString.IndexOf(splitString, mbs, StringComparison.InvariantCultureIgnoreCase);
                if (mbs >= 0)
                {
                    // Each piece runs from the previous match position to this one, so after the
                    // first piece it starts with the separator itself, which the next line strips
                    // case-insensitively.
                    cssStr = baseString.Substring(mse, mbs - mse);
                    cssStr = Regex.Replace(cssStr, Regex.Escape(splitString), "", RegexOptions.IgnoreCase);
                    if (sso == StringSplitOptions.None)
                    {
                        resultStr.Add(cssStr);
                    }
                    if (sso == StringSplitOptions.RemoveEmptyEntries && cssStr != "")
                    {
                        resultStr.Add(cssStr);
                    }
                    // The scan moves on by one character, not by the separator length. For
                    // example, "a,b" becomes "a,b,", giving pieces "a" and ",b" (stripped to "b");
                    // the search from index 4 then finds nothing. "a,,b" gives an extra "" unless
                    // RemoveEmptyEntries is passed.
                    mse = mbs;
                    if (mbs + 1 > baseString.Length)
                    {
                        mbs = -1;
                    }
                    else
                    {
                        mbs = mbs + 1;
                    }
                }
            }
            while (mbs >= 0);
            string[] oS = new string[resultStr.Count];
            for (int i = 0; i < oS.Length; i++)
            {
                oS[i] = resultStr[i];
            }
            return oS;
        }
        /// <summary>
        /// 返回字符串长度
        /// </summary>
        /// <param name="sstr"></param>
        /// <returns></returns>
        public static int strLenght(string sstr)
        {
            int si = 0;
            // Counts bytes in the platform default encoding, not characters. ASCII characters
            // count one each, while other characters can count two or more depending on that
            // encoding.
            byte[] strByte = System.Text.Encoding.Default.GetBytes(sstr);
            si = strByte.Length;
            return si;
        }
        /// <summary>
        /// 字符串左取
        /// </summary>
        /// <param name="sstr">字符串</param>
        /// <param name="lenght">取的长度</param>
        /// <returns></returns>
        public static string strLeft(string sstr, int lenght)
        {
            string rs = "";
            // Lengths are in characters. A string no longer than the requested length is returned
            // whole, and a negative length throws from Substring.
            if (sstr.Length > lenght)
            {
                rs = sstr.Substring(0, lenght);
            }
            else
            {
                rs = sstr;
            }
            return rs;
        }
        /// <summary>
        /// 字符串右取
        /// </summary>
        /// <param name="sstr">字符串</param>
        /// <param name="lenght">取的长度个数(不是字节)</param>
        /// <returns></returns>
        public static string strRight(string sstr, int lenght)
        {
            string rs = "";
            if (sstr.Length > lenght)
            {
                // Takes the last lenght characters; for example, "abcdef" with 2 gives
                // Substring(4, 2), which is "ef".
                rs = sstr.Substring(sstr.Length - lenght, lenght);
            }
            else
            {
                rs = sstr;
            }
            return rs;
        }
        #endregion

    }

}
