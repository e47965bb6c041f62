/*
 * Fetches text over HTTP with GET or form POST and reports the outcome in a UM_Return. On success
 * its State is 1 and Message holds the body; otherwise State is 0 and Message holds an error text.
 * Timeout, user agent, an optional proxy and the response encoding are held in properties that
 * each request reads when it is built. With no encoding set, the response charset decides how the
 * body is decoded. With one set, it is used both for the POST body and for decoding the reply.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
namespace telraRen.Cur.NET
{
    /// <summary>
    /// 网络文本处理类
    /// </summary>
    public class HttpText
    {
        /// <summary>
        /// Null unless set. Null means the response encoding is detected from its charset, and a
        /// POST body is encoded with Encoding.Default.
        /// </summary>
        private Encoding _HttpEncoding;
        /// <summary>
        /// In milliseconds and passed to HttpWebRequest.Timeout, so 60000 is one minute.
        /// </summary>
        private int _TimeOut = 60000;
        private string _HTTP_USER_AGENT = "";
        /// <summary>
        /// An empty host means no proxy is assigned, and the request keeps its default proxy
        /// settings.
        /// </summary>
        private string _ProxyHost = "";
        /// <summary>
        /// Read only when ProxyHost is non-empty.
        /// </summary>
        private int _ProxyInt = 8080;

        /// <summary>
        /// 构造
        /// </summary>
        public HttpText() { }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="oEncoding">Http文本编码</param>
        public HttpText(Encoding oEncoding)
        {
            this._HttpEncoding = oEncoding;
        }
        /// <summary>
        /// Http文本编码
        /// </summary>
        public Encoding HttpEncoding
        {
            get
            {
                return this._HttpEncoding;
            }
            set
            {
                this._HttpEncoding = value;
            }
        }
        /// <summary>
        /// Http超时
        /// </summary>
        public int TimeOut
        {
            get
            {
                return this._TimeOut;
            }
            set
            {
                this._TimeOut = value;
            }
        }
        /// <summary>
        /// 浏览器认定
        /// </summary>
        public string HTTP_USER_AGENT
        {
            get
            {
                return this._HTTP_USER_AGENT;
            }
            set
            {
                this._HTTP_USER_AGENT = value;
            }
        }
        /// <summary>
        /// 代理主机
        /// </summary>
        public string ProxyHost
        {
            get
            {
                return this._ProxyHost;
            }
            set
            {
                this._ProxyHost = value;
            }
        }
        /// <summary>
        /// 代理端口
        /// </summary>
        public int ProxyInt
        {
            get
            {
                return this._ProxyInt;
            }
            set
            {
                this._ProxyInt = value;
            }
        }

        /// <summary>
        /// 根据需要得到的URL读取文本
        /// </summary>
        /// <param name="strUrl">需要的URL</param>
        /// <returns>文本内容</returns>
        public Uma.UM_Return httpGet(string strUrl)
        {
            Uma.UM_Return uReturn = new Uma.UM_Return();
            uReturn.Message = ""; uReturn.State = 0;
            // A blank URL returns State 0 with an empty Message, which sets it apart from a
            // failure that carries error text. A null URL throws here.
            if (strUrl.Trim() == "")
            {
                return uReturn;
            }
            // Creation and the cast sit outside the try, so a malformed URL or a non-HTTP scheme
            // throws to the caller instead of being reported in the result.
            HttpWebRequest myReq = (HttpWebRequest)System.Net.WebRequest.Create(strUrl);
            myReq.Timeout = _TimeOut;
            myReq.UserAgent = _HTTP_USER_AGENT;
            myReq.Method = "GET";
            if (_ProxyHost != "")
            {
                IWebProxy proxy = new WebProxy(_ProxyHost, _ProxyInt);
                myReq.Proxy = proxy;
            }
            HttpWebResponse HttpWResp = null;
            try
            {
                // A non-success status code makes GetResponse throw a WebException, which ends in
                // the catch with State 0.
                HttpWResp = (HttpWebResponse)myReq.GetResponse();
                Stream myStream = HttpWResp.GetResponseStream();
                Encoding _rEncode = null;
                string char_st;
                if (_HttpEncoding == null)
                {
                    char_st = HttpWResp.CharacterSet.ToLower();
                    // Charsets longer than three characters that start with "iso", such as
                    // ISO-8859-1, are read with Encoding.Default. Any other non-empty name,
                    // including a short one like "gbk", is resolved with GetEncoding, which throws
                    // for an unknown name and so yields State 0. An empty charset falls back to
                    // Encoding.Default below.
                    if (char_st.Length > 3)
                    {
                        if (char_st.Substring(0, 3) == "iso")
                        {
                            _rEncode = Encoding.Default;
                        }
                        else
                        {
                            _rEncode = Encoding.GetEncoding(HttpWResp.CharacterSet);
                        }
                    }
                    else if (char_st != "")
                    {
                        _rEncode = Encoding.GetEncoding(HttpWResp.CharacterSet);
                    }
                    if (char_st == "")
                    {
                        _rEncode = Encoding.Default;
                    }
                }
                else
                {
                    _rEncode = _HttpEncoding;
                }
                StreamReader sr = new StreamReader(myStream, _rEncode);
                // The whole body is read into memory as one string before State is set to 1.
                uReturn.Message = sr.ReadToEnd();
                uReturn.State = 1;
            }
            catch (Exception e)
            {
                // Only the exception's message is kept, after an error prefix; State stays 0.
                uReturn.Message = "错误:" + e.Message;
            }
            finally
            {
                // Closing the response also releases its stream, which the reader wraps.
                if (HttpWResp != null) HttpWResp.Close();
            }
            return uReturn;
        }
        /// <summary>
        /// Post发送数据 
        /// </summary>
        /// <param name="strUrl">URL</param>
        /// <param name="postData">Post的数据</param>
        /// <returns>返回文本内容</returns>
        public Uma.UM_Return httpPost(string strUrl, string postData)
        {
            Uma.UM_Return uReturn = new Uma.UM_Return();
            uReturn.Message = ""; uReturn.State = 0;
            if (strUrl.Trim() == "")
            {
                return uReturn;
            }
            try
            {
                // The same encoding that encodes the body is used for reading the reply when it is
                // set.
                Encoding encoding = _HttpEncoding ?? Encoding.Default;
                byte[] data = encoding.GetBytes(postData);
                //准备请求...
                HttpWebRequest myReq = (HttpWebRequest)System.Net.WebRequest.Create(strUrl);
                myReq.Method = "POST";
                // With this content type, postData is sent as is, so it must already be in
                // name=value&name=value form with URL-encoded values.
                myReq.ContentType = "application/x-www-form-urlencoded";
                // This is the byte count after encoding, not the character count, and it must be
                // set before the request stream is requested.
                myReq.ContentLength = data.Length;
                myReq.Timeout = _TimeOut;
                myReq.UserAgent = _HTTP_USER_AGENT;
                if (_ProxyHost != "")
                {
                    IWebProxy proxy = new WebProxy(_ProxyHost, _ProxyInt);
                    myReq.Proxy = proxy;
                }
                // 发送数据
                Stream inputStream = myReq.GetRequestStream();
                inputStream.Write(data, 0, data.Length);
                // The request stream must be closed before GetResponse so that the full body is
                // sent.
                inputStream.Close();
                HttpWebResponse HttpWResp = null;
                try
                {
                    HttpWResp = (HttpWebResponse)myReq.GetResponse();
                    Stream myStream = HttpWResp.GetResponseStream();
                    Encoding _rEncode = null;
                    string char_st;
                    if (_HttpEncoding == null)
                    {
                        char_st = HttpWResp.CharacterSet.ToLower();
                        if (char_st.Length > 3)
                        {
                            if (char_st.Substring(0, 3) == "iso")
                            {
                                _rEncode = Encoding.Default;
                            }
                            else
                            {
                                _rEncode = Encoding.GetEncoding(HttpWResp.CharacterSet);
                            }
                        }
                        else if (char_st != "")
                        {
                            _rEncode = Encoding.GetEncoding(HttpWResp.CharacterSet);
                        }
                        if (char_st == "")
                        {
                            _rEncode = Encoding.Default;
                        }
                    }
                    else
                    {
                        _rEncode = _HttpEncoding;
                    }
                    StreamReader sr = new StreamReader(myStream, _rEncode);
                    uReturn.Message = sr.ReadToEnd();
                    uReturn.State = 1;
                }
                catch (Exception e)
                {
                    uReturn.Message = "错误：" + e.Message;
                }
                finally
                {
                    if (HttpWResp != null) HttpWResp.Close();
                }
            }
            catch (Exception e)
            {
                // The outer catch covers failures while creating the request or sending the body,
                // which in httpGet would reach the caller. Both catches report with State 0, using
                // a full-width colon in the prefix.
                uReturn.Message = "错误：" + e.Message;
            }
            return uReturn;
        }
    }
}
