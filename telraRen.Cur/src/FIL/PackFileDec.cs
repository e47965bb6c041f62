/*
 * Reads a pack file and writes the files stored in it back to disk or into memory. The constructor
 * parses the header at byte 20 to find where the index starts, decodes that index from base64, and
 * loads it as XML. Each extract method then looks up a file's entry in the "files" element, seeks
 * to that entry's "a" offset and reads "e" bytes. Dec() extracts every entry under the decode
 * directory, while the two single-file overloads locate one entry through Search. All of them
 * reopen the pack file for each call and depend on the index the constructor loaded.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;

namespace telraRen.Cur.FIL
{
    /// <summary>
    ///现在 概念：
    ///文件列表：存放文件名、文件长、文件时间
    ///索引：描述文件列表的信息、文件数量 
    /// </summary>
    public class PackFileDec
    {
        /// <summary>
        /// Index loaded by the constructor; it stays empty if the pack file did not exist then.
        /// </summary>
        private XmlDocument _Xml = new XmlDocument();
        private string _EncMode = "evviNo_FilePack_Ver1:";
        private string _DecDir = "";
        private string _PackFile = "";
        public PackFileDec(string packfile, string decdir)
        {
            // decdir must be non-empty, because Substring reads its last character. A trailing
            // backslash is added so that entry names can be appended directly.
            if (decdir.Substring(decdir.Length - 1, 1) != "\\")
            {
                decdir = decdir + "\\";
            }
            _PackFile = packfile;
            _DecDir = decdir;
            _Xml.XmlResolver = null;
            //--读取文件
            FileInfo wfile = new FileInfo(_PackFile);
            if (wfile.Exists)
            {
                FileStream s=wfile.OpenRead();
                BinaryReader br = new BinaryReader(s);
                try
                {
                    // The pack writer records the index offset as decimal digits from byte 20
                    // onward, padded with underscores, and reads them back through a 30-character
                    // window. For example, "1234" followed by underscores parses to 1234.
                    s.Position = 20;
                    string base64index = new string(br.ReadChars(30));
                    base64index = base64index.Replace("_", "");
                    long index = Convert.ToInt64(base64index);
                    s.Position = index;
                    // The index runs from its offset to the end of the file, so everything after
                    // that offset is read as UTF-8 base64 text.
                    byte[] data=br.ReadBytes(Convert.ToInt32(wfile.Length - index));
                    string base64s= Encoding.UTF8.GetString(data);
                    byte[] based = Convert.FromBase64String(base64s);
                    string wsx = Encoding.UTF8.GetString(based);
                    _Xml.LoadXml(wsx);
                }
                finally
                {
                    br.Close();
                    s.Close();
                }
            }
        }

        public string EncMode
        {
            get { return _EncMode; }
        }
        public string DecDir
        {
            get { return _DecDir; }
            set { _DecDir = value; }
        }
        public string PackFile
        {
            get { return _PackFile; }
            set { _PackFile = value; }
        }

        //解压文件
        public void Dec()
        {
            // Extracts every entry in index order. Each name is resolved through getDecPath, and
            // entries that resolve outside the decode directory are skipped.
            FileInfo wfile = new FileInfo(_PackFile);
            if (wfile.Exists)
            {
                FileStream s = wfile.OpenRead();
                BinaryReader br = new BinaryReader(s);
                //--取文件列表
                try
                {
                    XmlNode wnf = _Xml.GetElementsByTagName("files").Item(0);
                    int iwf = wnf.ChildNodes.Count;
                    for (int i = 0; i < iwf; i++)
                    {
                        string fn = wnf.ChildNodes[i].Attributes["n"].Value;
                        string fs = wnf.ChildNodes[i].Attributes["s"].Value;
                        string fc = wnf.ChildNodes[i].Attributes["c"].Value;
                        string fu = wnf.ChildNodes[i].Attributes["u"].Value;
                        string fh = wnf.ChildNodes[i].Attributes["h"].Value;
                        string fa = wnf.ChildNodes[i].Attributes["a"].Value;
                        string fe = wnf.ChildNodes[i].Attributes["e"].Value;
                        // "a" holds the entry's byte offset in the pack and "e" its length, as
                        // recorded by the pack writer.
                        s.Position = Convert.ToInt64(fa);
                        byte[] wfbyte = br.ReadBytes(Convert.ToInt32(fe));
                        //--查检文件是否存在，建立文件的目录
                        string fnewname = getDecPath(fn);
                        if (fnewname == null)
                        {
                            continue;
                        }
                        FileInfo newfile = new FileInfo(fnewname);
                        // The old file must be removed first, because FileMode.CreateNew throws if
                        // the target already exists.
                        if (newfile.Exists)
                        {
                            newfile.Delete();
                        }
                        if (!newfile.Directory.Exists)
                        {
                            newfile.Directory.Create();
                        }
                        //--写入文件
                        using (FileStream wwf = new FileStream(fnewname, FileMode.CreateNew, FileAccess.Write))
                        {
                            BinaryWriter wfs = new BinaryWriter(wwf);
                            wfs.Write(wfbyte);
                            wfs.Close();
                            wwf.Close();
                        }
                        //--修改文件属性
                        newfile.CreationTime = Convert.ToDateTime(fc);
                        newfile.LastWriteTime = Convert.ToDateTime(fu);
                    }
                }
                finally
                {
                    br.Close();
                    s.Close();
                }
            }
        }
        //解压单个文件
        public void Dec(string sfile,string dfile)
        {
            // Extracts one entry, matched case-insensitively, to an explicit destination path.
            // dfile is used as given and is not checked against the decode directory. Nothing
            // happens if the entry or the pack file is missing.
            XmlNode wfn = Search(sfile);
            if (wfn != null)
            {
                FileInfo wfile = new FileInfo(_PackFile);
                if (wfile.Exists)
                {
                    FileStream s = wfile.OpenRead();
                    BinaryReader br = new BinaryReader(s);
                    try
                    {
                        string fn = wfn.Attributes["n"].Value;
                        string fs = wfn.Attributes["s"].Value;
                        string fc = wfn.Attributes["c"].Value;
                        string fu = wfn.Attributes["u"].Value;
                        string fh = wfn.Attributes["h"].Value;
                        string fa = wfn.Attributes["a"].Value;
                        string fe = wfn.Attributes["e"].Value;
                        s.Position = Convert.ToInt64(fa);
                        byte[] wfbyte = br.ReadBytes(Convert.ToInt32(fe));
                        //--查检文件是否存在，建立文件的目录
                        string fnewname = dfile;
                        FileInfo newfile = new FileInfo(fnewname);
                        if (newfile.Exists)
                        {
                            newfile.Delete();
                        }
                        if (!newfile.Directory.Exists)
                        {
                            newfile.Directory.Create();
                        }
                        //--写入文件
                        using (FileStream wwf = new FileStream(fnewname, FileMode.CreateNew, FileAccess.Write))
                        {
                            BinaryWriter wfs = new BinaryWriter(wwf);
                            wfs.Write(wfbyte);
                            wfs.Close();
                            wwf.Close();
                        }
                        //--修改文件属性
                        newfile.CreationTime = Convert.ToDateTime(fc);
                        newfile.LastWriteTime = Convert.ToDateTime(fu);
                    }
                    finally
                    {
                        br.Close();
                        s.Close();
                    }
                }
            }
        }
        //解压单个文件
        public MemoryStream Dec(string sfile)
        {
            // The returned stream is rewound to 0 when data is found. If the entry or the pack
            // file is missing, it comes back empty.
            MemoryStream ms = new MemoryStream();
            XmlNode wfn = Search(sfile);
            if (wfn != null)
            {
                FileInfo wfile = new FileInfo(_PackFile);
                if (wfile.Exists)
                {
                    FileStream s = wfile.OpenRead();
                    BinaryReader br = new BinaryReader(s);
                    try
                    {
                        string fn = wfn.Attributes["n"].Value;
                        string fs = wfn.Attributes["s"].Value;
                        string fc = wfn.Attributes["c"].Value;
                        string fu = wfn.Attributes["u"].Value;
                        string fh = wfn.Attributes["h"].Value;
                        string fa = wfn.Attributes["a"].Value;
                        string fe = wfn.Attributes["e"].Value;
                        s.Position = Convert.ToInt64(fa);
                        byte[] wfbyte = br.ReadBytes(Convert.ToInt32(fe));
                        ms.Write(wfbyte, 0, wfbyte.Length);
                        ms.Position = 0;
                    }
                    finally
                    {
                        br.Close();
                        s.Close();
                    }
                }
            }
            return ms;
        }
        //取文件在解压目录下的完整路径，不在解压目录内时返回null
        private string getDecPath(string fn)
        {
            // Appending "_" makes GetDirectoryName return the decode directory itself: "C:\out\"
            // becomes "C:\out\_" and then "C:\out". The ?? falls back to the drive root when that
            // directory is a root.
            string basedir = Path.GetDirectoryName(Path.GetFullPath((_DecDir + "_").Replace('\\', Path.DirectorySeparatorChar))) ?? Path.GetPathRoot(Path.GetFullPath(_DecDir + "_"));
            if (!basedir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basedir = basedir + Path.DirectorySeparatorChar;
            }
            // With base "C:\out\", the name "sub\a.txt" resolves to "C:\out\sub\a.txt" and is
            // returned. The name "..\x.txt" resolves to "C:\x.txt", fails the prefix test, and
            // yields null.
            string full = Path.GetFullPath((_DecDir + fn).Replace('\\', Path.DirectorySeparatorChar));
            if (!full.StartsWith(basedir, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return full;
        }
        //查找文件
        public System.Xml.XmlNode Search(string sfile)
        {
            // Performs a linear scan comparing lowered names and returns the first match or null.
            // It requires the constructor to have loaded an index that contains a "files" element.
            XmlNode wfn=null;
            sfile = sfile.ToLower();
            XmlNode wnf = _Xml.GetElementsByTagName("files").Item(0);
            int iwf = wnf.ChildNodes.Count;
            for (int i = 0; i < iwf; i++)
            {
                string fn = wnf.ChildNodes[i].Attributes["n"].Value;
                if (sfile == fn.ToLower())
                {
                    wfn = wnf.ChildNodes[i];
                    break;
                }
            }
            return wfn;
        }
    }
}
