/*
 * Converts strings to and from Base64 through a configurable text encoding. Both directions must
 * use the same encoding for a round trip to restore the text.
 */
using System;
using System.Text;

namespace telraRen.Cur.STR
{
    /// <summary>
    /// Base64 的摘要说明。
    /// </summary>
    public class Base64
    {
        private System.Text.Encoding _Encode;

        public Base64()
        {
            // Encoding.Default depends on the runtime and system, so output can differ between
            // machines; the other constructor or Encode sets it explicitly.
            _Encode = System.Text.Encoding.Default;
        }

        public Base64(System.Text.Encoding enc)
        {
            _Encode = enc;
        }

        #region 属性

        /// <summary>
        /// 编码方式
        /// </summary>
        public System.Text.Encoding Encode
        {
            get { return _Encode; }
            set { _Encode = value; }
        }

        #endregion 属性

        /// <summary>
        /// Base64加密，采用指定的编码方式加密
        /// </summary>
        /// <param name="code">待加密的字符串</param>
        /// <returns>加密后的字符串</returns>
        public string quickEnBase64(string code)
        {
            string resVal = "";
            byte[] bytes = _Encode.GetBytes(code);
            try
            {
                resVal = Convert.ToBase64String(bytes);
            }
            catch
            {
                resVal = code;
            }
            return resVal;
        }

        /// <summary>
        /// Base64解密，采用指定的编码方式解密
        /// </summary>
        /// <param name="code">待解密的字符串</param>
        /// <returns>解密后的字符串</returns>
        public string quickDeBase64(string code)
        {
            string resVal = "";
            try
            {
                byte[] bytes = Convert.FromBase64String(code);
                resVal = _Encode.GetString(bytes);
            }
            catch
            {
                // Input that is not valid Base64 comes back unchanged, so callers cannot tell a
                // failed decode from the original text; e.g. "QUJD" decodes to "ABC" under
                // ASCII-compatible encodings.
                resVal = code;
            }
            return resVal;
        }
    }
}
