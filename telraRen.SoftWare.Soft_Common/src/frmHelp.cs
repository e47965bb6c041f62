/*
 * Help viewer: on load it parses the help XML from Pub_Config into the topic tree, and selecting a
 * topic writes its title and text as HTML into the browser pane. Elements named f become
 * expandable folders and elements named n carry page text. The tree may select its home page
 * before the blank browser document exists, so DocumentCompleted replays that selection.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace telraRen.SoftWare.Soft_Common
{
    public partial class frmHelp : Form
    {
        public frmHelp()
        {
            InitializeComponent();
        }
        void addTree(TreeNode tn, XmlNode xn)
        {
            for (int i = 0; i < xn.ChildNodes.Count; i++)
            {
                TreeNode ttn = new TreeNode();
                XmlNode xnn = xn.ChildNodes[i];
                // Every child node must have a title attribute, or this line throws.
                ttn.Text = xnn.Attributes["title"].Value;
                if (tn == null)
                {
                    treDef.Nodes.Add(ttn);
                }
                else
                {
                    tn.Nodes.Add(ttn);
                }
                if (xnn.Name == "n")
                {
                    // Page text is kept in Tag; folders and other elements leave Tag null, and
                    // selecting them leaves the page unchanged.
                    ttn.Tag = xnn.InnerText;
                    if (xnn.Attributes["icon"] != null)
                    {
                        string iconf = xnn.Attributes["icon"].Value;
                        ttn.ImageKey = iconf;
                        ttn.SelectedImageKey = iconf;
                        // The node with icon home becomes the first page shown; if several have
                        // it, the last one built wins.
                        if (iconf == "home") { treDef.SelectedNode = ttn; }
                    }
                    else
                    {
                        ttn.ImageKey = "n";
                        ttn.SelectedImageKey = "n2";
                    }
                }
                if (xnn.Name == "f")
                {
                    ttn.ImageKey = "f";
                    ttn.SelectedImageKey = "f";
                    // Children are added before Expand, so the folder opens with its contents
                    // present; expand="0" keeps it collapsed.
                    addTree(ttn, xnn);
                    bool isys = true;
                    if (xnn.Attributes["expand"] != null)
                    {
                        if (xnn.Attributes["expand"].Value == "0")
                        {
                            isys = false;
                        }
                    }
                    if (isys) { ttn.Expand(); }

                }
            }
        }
        void setText(string title, string text)
        {
            string txr = "";
            // Before the browser has its first document the document or its body is null, and nothing
            // is written.
            if (webDef.Document != null && webDef.Document.Body != null)
            {
                txr = txr + "<span style=\"color: #003300; font-size: 11pt;\"><strong>" + title + "</strong></span><hr style=\"height:1px;\">";
                // Line breaks in the topic text become <br /> tags; the rest of the text goes into
                // the page as HTML.
                txr = txr + "<span style=\"line-height: 20pt;font-size: 11pt;\">" + text.Replace("\r\n", "<br />") + "</span>";
                webDef.Document.Body.InnerHtml = txr;
            }
        }
        /// <summary>
        /// 初始化帮助文档
        /// </summary>
        /// <param name="xmlstr"></param>
        void InitHelpXml(string xmlstr)
        {
            scDef.Visible = false;
            lblLoading.Visible = true;
            // Refresh paints the loading label at once, since the parse below runs on the UI
            // thread and blocks painting until it ends.
            lblLoading.Refresh();
            XmlDocument xmld = new XmlDocument();
            // A null resolver keeps LoadXml from fetching external DTDs or entities.
            xmld.XmlResolver = null;
            xmld.LoadXml(xmlstr);
            addTree(null, xmld.DocumentElement);
            lblLoading.Visible = false;
            scDef.Visible = true;
        }
        #region 事件
        private void frmHelp_Load(object sender, EventArgs e)
        {
            //初始化帮助文档
            if (Pub_Config.HelpXml == "")
            {
                MessageBox.Show("没有Help模块内容");
            }
            else
            {
                this.InitHelpXml(Pub_Config.HelpXml);
            }
            //联系方式
            string oemname = Pub_Static.RunSet.getValue("Soft_Oem", "Oem_Title");
            string oemurl = Pub_Static.RunSet.getValue("Soft_Oem", "Oem_Url");
            if (oemname != "")
            {
                // The link shows the OEM URL, but only when an OEM title is set.
                lklaSoft.Text = oemurl;
            }
        }
        private void treDef_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode tn = e.Node;
            if (tn != null && tn.Tag != null)
            {
                setText(tn.Text, tn.Tag.ToString());
            }
        }
        private void webDef_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (e.Url.ToString() == "about:blank")
            {
                //第一次出发加载 初始化web 页面
                if (treDef.SelectedNode != null)
                {
                    treDef_AfterSelect(null, new TreeViewEventArgs(treDef.SelectedNode));
                }
            }
        }
        private void lklaSoft_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //ShellExecute
            System.Diagnostics.Process.Start(lklaSoft.Text);
        }
        #endregion
    }
}
