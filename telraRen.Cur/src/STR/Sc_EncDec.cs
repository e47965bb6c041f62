/*
 * Encrypts and decrypts strings with DES or RC2, chosen by a case-insensitive mode name, and
 * carries the ciphertext as Base64. Key and IV do not come from the caller's key directly. MDX
 * hashes that key with fixed text using MD5, and fixed slices of the dash-separated hex result
 * become the key and IV bytes. Enc and Dec must be called with the same mode and key, and the "TY"
 * mode appends a fixed suffix to the key before this derivation. Text becomes bytes through
 * Encoding.Default on both sides.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
namespace telraRen.Cur.STR
{
    /// <summary>
    /// 实际应用的加密解密处理类
    /// </summary>
    public class Sc_EncDec
    {
        /// <summary>
        /// 加密操作
        /// </summary>
        /// <param name="iText">需要加密的内容</param>
        /// <param name="iKey">加密需要的KEY，此KEY一般是13位以【前0后3】位为根式且为一组合RANDOM，存于相关库记录中</param>
        /// <param name="iMode">加密方式</param>
        /// <returns></returns>
        public string Enc(string iText, string iKey, string iMode)
        {
            string coStr = "VELTATRA";
            string oStr = "";
            // The mode is upper-cased, so "des" also works. An unknown mode returns "", and a null
            // mode throws.
            switch (iMode.ToUpper())
            {
                case "TY":
                    oStr = EncDES(iText, iKey + coStr);
                    break;
                case "DES":
                    oStr = EncDES(iText, iKey);
                    break;
                case "RC2":
                    oStr = EncRC2(iText, iKey);
                    break;
            }
            return oStr;
        }
        /// <summary>
        /// 解密操作
        /// </summary>
        /// <param name="iText">被加密的内容</param>
        /// <param name="iKey">解密需要的KEY，此KEY一般是13位以【前0后3】位为根式且为一组合RANDOM，存于相关库记录中</param>
        /// <param name="iMode">解密方式</param>
        /// <returns></returns>
        public string Dec(string iText, string iKey, string iMode)
        {
            string coStr = "VELTATRA";
            string oStr = "";
            // Must mirror the mode switch in Enc, including the suffix appended for "TY", or the
            // derived key and IV differ and decryption fails.
            switch (iMode.ToUpper())
            {
                case "TY":
                    oStr = DecDES(iText, iKey + coStr);
                    break;
                case "DES":
                    oStr = DecDES(iText, iKey);
                    break;
                case "RC2":
                    oStr = DecRC2(iText, iKey);
                    break;
            }
            return oStr;
        }

        private string EncRC2(string iText, string iKey)
        {
            string oStr = "";
            RC2CryptoServiceProvider _RC2 = new RC2CryptoServiceProvider();
            // The 16-character slice becomes 16 bytes, so RC2 runs with a 128-bit key. The IV is
            // an 8-character slice, one byte per character, matching the 8-byte block.
            _RC2.Key = System.Text.Encoding.Default.GetBytes(MDX(iKey).Substring(10, 16));
            _RC2.IV = System.Text.Encoding.Default.GetBytes(MDX(iKey).Substring(2, 8));
            ICryptoTransform cTransform = _RC2.CreateEncryptor(_RC2.Key, _RC2.IV);
            MemoryStream ms;
            CryptoStream cs;
            Byte[] inputByteArray = System.Text.Encoding.Default.GetBytes(iText);
            ms = new MemoryStream();
            cs = new CryptoStream(ms, cTransform, CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock writes the padded last block; without it, the final bytes would be
            // missing from ms.
            cs.FlushFinalBlock();
            cs.Close();
            // ToArray still works after the CryptoStream has closed the MemoryStream.
            oStr = Convert.ToBase64String(ms.ToArray());
            return oStr;
        }
        private string DecRC2(string iText, string iKey)
        {
            string oStr = "";
            RC2CryptoServiceProvider _RC2 = new RC2CryptoServiceProvider();
            _RC2.Key = System.Text.Encoding.Default.GetBytes(MDX(iKey).Substring(10, 16));
            _RC2.IV = System.Text.Encoding.Default.GetBytes(MDX(iKey).Substring(2, 8));
            ICryptoTransform cTransform = _RC2.CreateDecryptor(_RC2.Key, _RC2.IV);
            MemoryStream ms;
            CryptoStream cs;
            // This runs outside the try, so input that is not valid Base64 throws FormatException
            // instead of returning the error text.
            Byte[] inputByteArray = Convert.FromBase64String(iText);
            try
            {
                ms = new MemoryStream();
                cs = new CryptoStream(ms, cTransform, CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                cs.Close();
            }
            catch
            {
                // A decryption failure, such as bad padding from a wrong key, returns this fixed
                // text instead of throwing.
                return "解码错误";
            }
            oStr = System.Text.Encoding.Default.GetString(ms.ToArray());
            return oStr;
        }

        private string EncDES(string iText, string iKey)
        {
            string oStr = "";
            DESCryptoServiceProvider _DES = new DESCryptoServiceProvider();
            // An 8-character slice of the hash text gives the 8-byte DES key, and the IV comes
            // from a separate 8-character slice taken earlier in the same text.
            _DES.Key = Encoding.Default.GetBytes(MDX(iKey).Substring(10, 8));
            _DES.IV = Encoding.Default.GetBytes(MDX(iKey).Substring(2, 8));
            ICryptoTransform cTransform = _DES.CreateEncryptor(_DES.Key, _DES.IV);
            MemoryStream ms;
            CryptoStream cs;
            Byte[] inputByteArray = Encoding.Default.GetBytes(iText);
            ms = new MemoryStream();
            cs = new CryptoStream(ms, cTransform, CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            cs.Close();
            oStr = Convert.ToBase64String(ms.ToArray());
            return oStr;
        }
        private string DecDES(string iText, string iKey)
        {
            string oStr = "";
            DESCryptoServiceProvider _DES = new DESCryptoServiceProvider();
            _DES.Key = Encoding.Default.GetBytes(MDX(iKey).Substring(10, 8));
            _DES.IV = Encoding.Default.GetBytes(MDX(iKey).Substring(2, 8));
            ICryptoTransform cTransform = _DES.CreateDecryptor(_DES.Key, _DES.IV);
            MemoryStream ms;
            CryptoStream cs;
            Byte[] inputByteArray = Convert.FromBase64String(iText);
            try
            {
                ms = new MemoryStream();
                cs = new CryptoStream(ms, cTransform, CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                cs.Close();

            }
            catch
            {
                return "解码错误";
            }
            oStr = Encoding.Default.GetString(ms.ToArray());
            return oStr;
        }
        private string MDX(string iText)
        {
            // Wrapping the input in fixed text makes the derived key and IV depend on both that
            // text and the caller's key.
            iText = "SALT_PREFIX_PLACEHOLDER" + iText + "SALT_SUFFIX_PLACEHOLDER";
            MD5 hashmd5 = new MD5CryptoServiceProvider();
            byte[] pwd = Encoding.Default.GetBytes(iText);
            // BitConverter.ToString gives 16 upper-case hex pairs joined by dashes, 47 characters
            // in all. The slices callers take therefore include dashes; for example, Substring(2,
            // 8) starts with the dash after the first byte.
            return BitConverter.ToString(hashmd5.ComputeHash(pwd));
        }
    }

}
