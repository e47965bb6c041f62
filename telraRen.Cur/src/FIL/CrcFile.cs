/*
 * Fingerprints files with MD5 as 32-character uppercase hex and combines several fingerprints into
 * one hash. It can also pack a file list plus that hash into a script string, to be checked later
 * against the files under a base path. The check methods recompute the hash and compare it with
 * case-sensitive string equality.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace telraRen.Cur.FIL
{
    /// <summary>
    /// CrcFile 的摘要说明。
    /// </summary>
    public class CrcFile
    {
        public string getFileCrc(string file)
        {
            string crcstr = "";
            if (File.Exists(file))
            {
                MD5 md5 = new MD5CryptoServiceProvider();
                // BitConverter gives "0A-FF-...", and the dashes are stripped; a missing file
                // yields an empty string instead of throwing.
                crcstr = BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(file)));
                crcstr = crcstr.Replace("-", "");

            }
            return crcstr;
        }

        public bool chkFileCrc(string file, string crc)
        {
            bool c = false;
            if (getFileCrc(file) == crc)
            {
                c = true;
            }
            return c;
        }

        public string getFilesCrc(string[] files)
        {
            string crcstr = "";
            string fstr = "";
            for (int i = 0; i < files.Length; i++)
            {
                // Order matters, because each per-file hash is followed by CRLF before the whole
                // text is hashed; a missing file still adds a line.
                fstr += getFileCrc(files[i]) + "\r\n";
            }
            MD5 md5 = new MD5CryptoServiceProvider();
            crcstr = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(fstr)));
            crcstr = crcstr.Replace("-", "");
            return crcstr;
        }

        public bool chkFilesCrc(string[] files, string crc)
        {
            bool c = false;
            if (getFilesCrc(files) == crc)
            {
                c = true;
            }
            return c;
        }

        public string getCrScript(string path, string[] fs)
        {
            string crstr = "";
            for (int i = 0; i < fs.Length; i++)
            {
                crstr += fs[i] + "?";
            }
            // The array is cloned so that prefixing path leaves the caller's array unchanged. The
            // script keeps the unprefixed names, e.g. "a.dll?b.dll?*HASH".
            fs = (string[])fs.Clone();
            for (int i = 0; i < fs.Length; i++)
            {
                fs[i] = path + fs[i];
            }
            crstr += "*" + getFilesCrc(fs);
            return crstr;
        }

        public bool chkCrScript(string path, string crscript)
        {
            bool c = false;
            string[] css = crscript.Split("*".ToCharArray());
            // crscript must contain '*'. Names are split on '?' with empty entries dropped, then
            // prefixed with path in the same order used to build the hash.
            string[] fs = css[0].Split("?".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < fs.Length; i++)
            {
                fs[i] = path + fs[i];
            }
            c = chkFilesCrc(fs, css[1]);
            return c;
        }
    }
}
