/*
 * Keeps settings in an XML file as group elements whose child elements hold values by key name.
 * The constructor calls reLoad, which loads the file or creates one with an empty "options" root.
 * The get methods read the text of the first matching key in the first matching group and convert
 * it, falling back to a default. The set methods format the value as text and either update an
 * existing key or append the group or key, saving immediately while SaveOnSet is true.
 */
using System;
using System.Xml;
using System.IO;

namespace telraRen.Cur.OTH
{
    public class XmlOption
    {
        private string _XmlFile = "";
        /// <summary>
        /// When false, setValue changes only the in-memory document, and Save must be called to
        /// persist them.
        /// </summary>
        private bool _SaveOnSet = true;

        public string XmlFile
        {
            get { return _XmlFile; }
        }

        public XmlDocument _Xml;

        public bool SaveOnSet
        {
            get { return _SaveOnSet; }
            set { _SaveOnSet = value; }
        }

        public void Save()
        {
            _Xml.Save(_XmlFile);
        }

        public XmlOption(string xfile)
        {
            _XmlFile = xfile;
            this.reLoad();
        }

        //再次读取文件
        public void reLoad()
        {
            XmlDocument wf_xml = new XmlDocument();
            wf_xml.XmlResolver = null;
            if (File.Exists(_XmlFile))
            {
                wf_xml.Load(_XmlFile);
            }
            else
            {
                // A missing file is created at once, so later saves and loads find a valid
                // document with a root element.
                wf_xml.AppendChild(wf_xml.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
                XmlElement w_xmlelement = wf_xml.CreateElement("", "options", "");
                wf_xml.AppendChild(w_xmlelement);
                wf_xml.Save(_XmlFile);
            }
            _Xml = wf_xml;
        }

        public string getValue(string gname, string kname) 
        {
            return this.getStr(gname, kname);
        }
        public int getValueInt(string gname, string kname) 
        {
            // A missing key yields "", which Convert.ToInt32 rejects, so the method returns 0.
            // Text that is not a number also returns 0.
            int ret = 0;
            string str = this.getStr(gname, kname);
            try
            {
                ret = Convert.ToInt32(str);
            }
            catch
            { 
            
            }
            return ret;
        }
        public bool getValueBool(string gname, string kname)
        {
            bool ret = false;
            string str = this.getStr(gname, kname);
            try
            {
                ret = Convert.ToBoolean(str);
            }
            catch
            {

            }
            return ret;
        }
        public DateTime getValueTime(string gname, string kname)
        {
            // A missing or unparsable value returns the current time, not DateTime.MinValue.
            DateTime ret = DateTime.Now;
            string str = this.getStr(gname, kname);
            try
            {
                ret = Convert.ToDateTime(str);
            }
            catch
            {

            }
            return ret;
        }

        public void setValue(string gname, string kname, string v)
        {
            this.setStr(gname, kname, v);
        }
        public void setValue(string gname, string kname, int v)
        {
            this.setStr(gname, kname, v.ToString());
        }
        public void setValue(string gname, string kname, bool v)
        {
            this.setStr(gname, kname, v.ToString());
        }
        public void setValue(string gname, string kname, DateTime v)
        {
            // Dates are written in a fixed sortable format, which Convert.ToDateTime reads back in
            // getValueTime.
            this.setStr(gname, kname, v.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        private string getStr(string gname, string kname)
        {
            string retstr = "";
            // Groups are looked up by tag name anywhere in the document, and only the first match
            // is used. Key names are compared exactly, including case.
            XmlNodeList wf_nodel = _Xml.GetElementsByTagName(gname);
            if (wf_nodel.Count != 0)
            {
                int wf_childl = wf_nodel[0].ChildNodes.Count;
                for (int i = 0; i < wf_childl; i++)
                {
                    XmlNode wf_node = wf_nodel[0].ChildNodes[i];
                    if (wf_node.Name == kname)
                    {
                        retstr = wf_node.InnerText;
                        break;
                    }
                }
            }
            return retstr;
        }

        private void setStr(string gname, string kname, string vstr)
        {
            bool isave = false;
            XmlNodeList wf_nodel = _Xml.GetElementsByTagName(gname);
            if (wf_nodel.Count == 0)
            {
                XmlElement gele = _Xml.CreateElement(null, gname, null);
                // The node list from GetElementsByTagName is live, so wf_nodel[0] below refers to
                // this newly added group.
                _Xml.DocumentElement.AppendChild(gele);
                isave = true;
            }
            if (!isave)
            {
                bool isexist = false;
                int wf_childl = wf_nodel[0].ChildNodes.Count;
                for (int i = 0; i < wf_childl; i++)
                {
                    XmlNode wf_node = wf_nodel[0].ChildNodes[i];
                    if (wf_node.Name == kname)
                    {
                        wf_node.InnerText = vstr;
                        isexist = true;
                        break;
                    }
                }
                if (!isexist)
                {
                    isave = true;
                }
            }
            // Reached when either the group or the key was missing; in both cases a new key
            // element is appended to the first group.
            if (isave)
            {
                XmlElement kele = _Xml.CreateElement(null, kname, null);
                kele.InnerText = vstr;
                wf_nodel[0].AppendChild(kele);
            }
            if (_SaveOnSet)
            {
                _Xml.Save(_XmlFile);
            }
        }

    }
}
