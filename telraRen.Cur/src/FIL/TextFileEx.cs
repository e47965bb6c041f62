/*
 * Reads and writes whole text files and converts files to and from Base64 strings. TFRead opens
 * the file, lets GetEncoding pick an encoding from the byte-order mark, and reads everything.
 * TFWrite creates the folder if needed and overwrites the file in the system default encoding.
 * fileToString and stringToFile form a pair: stringToFile decodes the Base64 text from
 * fileToString back into the original bytes.
 */
using System;
using System.Text;
using System.IO;

namespace telraRen.Cur.FIL
{
    /// <summary>
    /// TextFileEx 的摘要说明。
    /// </summary>
    public class TextFileEx
    {
        public string TFRead(string FlieName)
        {
            string resVal = "";
            FileStream fs = new FileStream(FlieName, FileMode.Open, FileAccess.Read);
            // GetEncoding leaves the stream at offset 0, so the reader sees the file from its
            // start; a file without a recognised mark is read as Encoding.Default.
            Encoding fencd = this.GetEncoding(fs, Encoding.Default);
            StreamReader sr = new StreamReader(fs, fencd);
            resVal = sr.ReadToEnd();
            sr.Close();
            return resVal;
        }


        public string TFWrite(string FileName, string WriteText)
        {
            string resVal = "0";
            FileInfo tfile = new FileInfo(FileName);
            string filepath = tfile.DirectoryName;
            if (!Directory.Exists(filepath)) { Directory.CreateDirectory(filepath); }
            // FileMode.Create truncates an existing file. Failures surface as exceptions, so the
            // method only ever returns "1".
            FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);
            sw.Flush();
            sw.Write(WriteText);
            sw.Flush();
            sw.Close();
            resVal = "1";
            return resVal;
        }

        public Encoding GetEncoding(FileStream stream, Encoding defaultEncoding)
        {
            Encoding fileEncoding = defaultEncoding;
            // Files shorter than two bytes cannot carry a mark and keep the default. For a
            // two-byte file head34 stays 0, so FF FE still counts as UTF-16 little-endian.
            if (stream != null && stream.Length >= 0x02)
            {
                byte head1 = 0;
                byte head2 = 0;
                byte head34 = 0;

                long pos = stream.Seek(0, SeekOrigin.Begin);
                stream.Seek(0, SeekOrigin.Begin);
                head1 = Convert.ToByte(stream.ReadByte());
                head2 = Convert.ToByte(stream.ReadByte());
                if (stream.Length >= 0x03)
                {
                    head34 = Convert.ToByte(stream.ReadByte());
                }
                if (stream.Length >= 0x04)
                {
                    byte head3 = Convert.ToByte(stream.ReadByte());
                }

                if (head1 == 0xFE && head2 == 0xFF)
                {
                    fileEncoding = Encoding.BigEndianUnicode;
                }

                if (head1 == 0xFF && head2 == 0xFE && head34 != 0xFF)
                {
                    fileEncoding = Encoding.Unicode;
                }

                if (head1 == 0xEF && head2 == 0xBB && head34 == 0xBF)
                {
                    fileEncoding = Encoding.UTF8;
                }
                // Restores offset 0 so the caller's reader starts at the beginning of the file.
                stream.Seek(pos, SeekOrigin.Begin);
            }
            return fileEncoding;
        }

        public string fileToString(string sFile)
        {
            string resVal = "";
            FileStream ifs = new FileStream(sFile, FileMode.Open);
            byte[] b = new byte[ifs.Length];
            BinaryReader r = new BinaryReader(ifs);
            // The whole file is read into one buffer sized from its length, then encoded;
            // stringToFile reverses this.
            r.Read(b, 0, (int)ifs.Length);
            resVal = Convert.ToBase64String(b); //转换成 Base64 形式的 String
            r.Close();
            ifs.Close();
            return resVal;
        }

        public bool stringToFile(string sString, string savFile)
        {
            bool resVal = true;
            // The target is created or truncated before decoding, so invalid Base64 returns false
            // and leaves an empty file behind.
            FileStream ofs = new FileStream(savFile, FileMode.Create);
            BinaryWriter w = new BinaryWriter(ofs);
            try
            {
                byte[] outb = Convert.FromBase64String(sString);
                w.Write(outb, 0, outb.Length);
            }
            catch
            {
                resVal = false;
            }
            finally
            {
                w.Flush();
                ofs.Close();
            }
            return resVal;
        }
    }
}
