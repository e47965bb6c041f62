/*
 * Looks up help entries in an XML document, which is either parsed from a string or taken as
 * given. getN scans every element named n and returns the first one whose key attribute matches.
 */
namespace telraRen.SoftWare.Soft_Common
{
    /// <summary>
    /// 帮助信息库
    /// </summary>
    public class SoftHelp
    {
        /// <summary>
        /// 一个XML文档
        /// </summary>
        public System.Xml.XmlDocument Xml = new System.Xml.XmlDocument();
        /// <summary>
        /// 使用字符串初始化帮助库
        /// </summary>
        public SoftHelp(string helpstr)
        {
            Xml.LoadXml(helpstr);
        }
        /// <summary>
        /// 使用XML文档初始化帮助
        /// </summary>
        public SoftHelp(System.Xml.XmlDocument helpxml)
        {
            Xml = helpxml;
        }
        /// <summary>
        /// 查找KEY值为skey的帮助信息
        /// </summary>
        /// <param name="skey">查询key值</param>
        /// <returns>3个值内容 1=key值 2=title标题 3=帮助的xml内容体</returns>
        public string[] getN(string skey)
        {
            string[] _sReturn = new string[3];
            // Only the key slot is preset. On a miss the caller gets an empty key with a null
            // title and body, so an empty key is the test for not found.
            _sReturn[0] = "";
            System.Xml.XmlNodeList _Nodelist = Xml.GetElementsByTagName("n");
            for (int i = 0; i < _Nodelist.Count; i++)
            {
                if (_Nodelist[i].Attributes["key"] != null)
                {
                    string _strTest = _Nodelist[i].Attributes["key"].Value;
                    if (_strTest == skey)
                    {
                        _sReturn[0] = _strTest;
                        _sReturn[1] = _Nodelist[i].Attributes["title"].Value;
                        // The body is the element's inner XML, markup included, not just its text.
                        _sReturn[2] = _Nodelist[i].InnerXml;
                        break;
                    }
                }
            }
            return _sReturn;
        }
    }
}
