/*
 * Hashes text with MD5, SHA-1, SHA-256 or SHA-512 and returns the digest as lowercase hex without
 * dashes: 32, 40, 64 or 128 characters respectively. Enx chooses the algorithm from a
 * case-insensitive mode name. Mode "TY" chains SHA-512 with a fixed string and then salted MD5.
 * Every method encodes text with Encoding.Default, so the same text hashes differently on systems
 * with different default encodings.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace telraRen.Cur.STR
{
    public class Sc_Enx
    {
        public string Enx(string iText, string iMode)
        {
            string wf_cs = "WFBJ";
            string wf_code = "";
            switch (iMode.ToUpper())
            {
                // TY: the SHA-512 hex string plus a fixed suffix is hashed with md5 mode 1, which
                // appends a second fixed suffix. An unknown mode returns "".
                case "TY":
                    wf_code = md5(sha512(iText) + wf_cs , 1);
                    break;
                case "MD5":
                    wf_code = md5(iText, 0);
                    break;
                case "SHA1":
                    wf_code = sha1(iText);
                    break;
                case "SHA256":
                    wf_code = sha256(iText);
                    break;
                case "SHA512":
                    wf_code = sha512(iText);
                    break;
            }
            return wf_code;
        }

        public string md5(string iText, int iMode)
        {
            // Mode 1 appends a fixed suffix before hashing; any other value hashes the text as
            // given.
            if (iMode == 1)
            {
                iText = iText + "_www.sample-site.example";
            }
            string wf_code;
            HashAlgorithm wf_hasha = new MD5CryptoServiceProvider();
            wf_code = System.BitConverter.ToString(wf_hasha.ComputeHash(System.Text.Encoding.Default.GetBytes(iText)));
            // BitConverter gives "AB-CD-..."; removing the dashes and lowercasing yields
            // "abcd...".
            wf_code = wf_code.Replace("-", "").ToLower();
            return wf_code;
        }
        public string sha1(string iText)
        {
            HashAlgorithm wf_hasha = new SHA1CryptoServiceProvider();
            string wf_code = System.BitConverter.ToString(wf_hasha.ComputeHash(System.Text.Encoding.Default.GetBytes(iText)));
            wf_code = wf_code.Replace("-", "").ToLower();
            return wf_code;
        }
        public string sha256(string iText)
        {
            string wf_code;
            HashAlgorithm wf_hasha = new SHA256Managed();
            wf_code = System.BitConverter.ToString(wf_hasha.ComputeHash(System.Text.Encoding.Default.GetBytes(iText)));
            wf_code = wf_code.Replace("-", "").ToLower();
            return wf_code;
        }
        public string sha512(string iText)
        {
            string wf_code;
            HashAlgorithm wf_hasha = new SHA512Managed();
            wf_code = System.BitConverter.ToString(wf_hasha.ComputeHash(System.Text.Encoding.Default.GetBytes(iText)));
            wf_code = wf_code.Replace("-", "").ToLower();
            return wf_code;
        }
    }
}
