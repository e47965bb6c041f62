/*
 * Builds a pack file from a directory by concatenating the raw bytes of each file after a fixed
 * header. Each file gets an "f" element recording its relative name, size, times, a checksum, and
 * its offset and length in the pack. Enc appends a base64 copy of the XML index at the end, then
 * seeks back to byte 20 to write the index's offset as decimal digits. The constructor creates the
 * xr/info/files skeleton that Enc clears and refills on every call.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;

namespace telraRen.Cur.FIL
{
    public class PackFileEnc
    {
        private XmlDocument _Xml = new XmlDocument();
        private string _EncMode = "evviNo_FilePack_Ver1:";
        private string _EncDir = "";
        private bool _EncDirChild = true;
        private string _PackFile = "";
        public PackFileEnc(string encdir, string packfile)
        {
            // A trailing separator is required so that the directory prefix can be stripped from
            // full paths to form relative names.
            if (encdir.Substring(encdir.Length - 1, 1) != "\\" && encdir.Substring(encdir.Length - 1, 1) != "/")
            {
                encdir = encdir + "\\";
            }
            _EncDir = encdir;
            _PackFile = packfile;
            XmlElement xr = _Xml.CreateElement("", "xr", "");
            XmlElement xinfo = _Xml.CreateElement("", "info", "");
            XmlElement xfile = _Xml.CreateElement("", "files", "");
            xr.AppendChild(xinfo);
            xr.AppendChild(xfile);
            _Xml.AppendChild(xr);
        }

        public string EncMode
        {
            get { return _EncMode; }
        }
        public string EncDir
        {
            get { return _EncDir; }
            set { _EncDir = value; }
        }
        public bool EncDirChild
        {
            get { return _EncDirChild; }
            set { _EncDirChild = value; }
        }
        public string PackFile
        {
            get { return _PackFile; }
            set { _PackFile = value; }
        }

        public void Enc()
        {
            string[] wfiles;
            if (_EncDirChild)
            {
                wfiles = Directory.GetFiles(_EncDir, @"*.*", SearchOption.AllDirectories);
            }
            else
            {
                wfiles = Directory.GetFiles(_EncDir, @"*.*", SearchOption.TopDirectoryOnly);
            }
            if (File.Exists(_PackFile))
            {
                File.Delete(_PackFile);
            }
            XmlNode wxfiles = _Xml.GetElementsByTagName("files").Item(0);
            XmlNode wxinfo = _Xml.GetElementsByTagName("info").Item(0);
            // The skeleton elements are emptied so that repeated calls do not keep entries from an
            // earlier run.
            wxfiles.RemoveAll();
            wxinfo.RemoveAll();
            FileStream wwf = new FileStream(_PackFile, FileMode.CreateNew, FileAccess.Write);
            BinaryWriter wfs = new BinaryWriter(wwf);
            try
            {
                // The underscores reserve space for the index offset, which is written over the
                // header from byte 20 once the file data is known.
                string mode = "evviNo_FilePack_Ver1:______________________________";
                wfs.Write(mode.ToCharArray(), 0, mode.Length);
                long wfl = 0;
                long wea = 0;
                for (int i = 0; i < wfiles.Length; i++)
                {
                    FileInfo wwff = new FileInfo(wfiles[i]);
                    if (wwff.Exists)
                    {
                        XmlElement news = _Xml.CreateElement(null, "f", null);
                        // Separators are normalized to backslashes and the directory prefix is
                        // removed. For example, "C:\src\" with "C:\src\img\a.png" gives
                        // "img\a.png".
                        news.SetAttribute("n", wwff.FullName.Replace(Path.DirectorySeparatorChar, '\\').Replace(_EncDir.Replace(Path.DirectorySeparatorChar, '\\'), ""));
                        news.SetAttribute("s", wwff.Length.ToString());
                        news.SetAttribute("c", wwff.CreationTime.ToString());
                        news.SetAttribute("u", wwff.LastWriteTime.ToString());
                        news.SetAttribute("h", new CrcFile().getFileCrc(wwff.FullName));
                        // The current stream position, taken before this file's bytes are written,
                        // becomes the offset the reader seeks to.
                        news.SetAttribute("a", wwf.Position.ToString());
                        news.SetAttribute("e", wwff.Length.ToString());
                        wxfiles.AppendChild(news);
                        using (FileStream wwfs = wwff.OpenRead())
                        {
                            BinaryReader wwfr = new BinaryReader(wwfs);
                            wfs.Write(wwfr.ReadBytes(Convert.ToInt32(wwff.Length)));
                            wwfr.Close();

                            wwfs.Close();
                        }
                        wfl = wfl + wwff.Length;
                        wea = wea + wwff.Length;
                    }
                }
                //--开始写信息
                XmlElement vs = _Xml.CreateElement(null, "s", null);
                vs.InnerText = wfl.ToString();
                XmlElement ve = _Xml.CreateElement(null, "e", null);
                ve.InnerText = wea.ToString();
                XmlElement vc = _Xml.CreateElement(null, "c", null);
                vc.InnerText = wxfiles.ChildNodes.Count.ToString();
                wxinfo.AppendChild(vs);
                wxinfo.AppendChild(ve);
                wxinfo.AppendChild(vc);
                //--开始写信息区地址
                long eninfo = wwf.Position;
                byte[] ba = System.Text.Encoding.UTF8.GetBytes(_Xml.InnerXml);
                string base64 = Convert.ToBase64String(ba, 0, ba.Length);
                wfs.Write(System.Text.Encoding.UTF8.GetBytes(base64));
                char[] benc = eninfo.ToString().ToCharArray();
                // A long has at most 19 digits, so it fits inside the reader's 30-character window
                // starting at byte 20.
                wwf.Position = 20;
                wfs.Write(benc);
            }
            finally
            {
                wfs.Close();
                wwf.Close();
            }
        }

    }
}
