/*
 * Stand-in for the skin renderer Sunisoft.IrisSkin.SkinEngine, an outside product that no package
 * registry serves. It holds the members Soft_Common calls and paints nothing: the form it is given,
 * the tag that exempts controls, and the skin stream last loaded.
 */
using System.IO;
using System.Windows.Forms;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine
    {
        public SkinEngine(Form form)
        {
            Form = form;
        }

        /// <summary>
        /// 应用外观的窗口
        /// </summary>
        public Form Form;

        /// <summary>
        /// 带有此Tag的控件不换外观
        /// </summary>
        public int DisableTag;

        /// <summary>
        /// 当前外观文件流, null为Windows默认外观
        /// </summary>
        public Stream SkinStream;
    }
}
