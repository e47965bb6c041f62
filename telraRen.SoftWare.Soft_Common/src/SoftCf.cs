/*
 * Checks the product's licence key file once, shortly after the object is created. The constructor
 * starts a one-shot WinForms timer, and on its first tick the timer is stopped. The key file
 * beside the application is then read and split into two comma-separated parts, which go to the
 * native mdxv2 check. Last, the first part is used to verify the script files through CrcFile. Any
 * failed step shows a numbered message and exits the application.
 */
using telraRen.Cur.FIL;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// 实现加密校验功能
namespace telraRen.SoftWare.Soft_Common
{
    /// <summary>
    /// 类似于Nod32的软件相同性功能
    /// </summary>
    public class SoftCf
    {
        //变量
        private Timer _Time = null;
        /// <summary>
        /// Delay in milliseconds, 1.2 seconds, and a Forms timer only ticks while a message loop is
        /// running.
        /// </summary>
        private int _SleepI = 1200;
        /// <summary>
        /// 验证Key内容
        /// </summary>
        /// <param name="str1">软件名称</param>
        /// <param name="str2">校验</param>
        [DllImport("Soft_Safe.dll")]
        public static extern int mdxv2(string str1, string str2);

        /// <summary>
        /// 执行验证
        /// </summary>
        public SoftCf()
        {
            if (_Time == null)
            {
                _Time = new Timer();
                _Time.Tick += new EventHandler(_Time_Tick);
            }
            _Time.Interval = _SleepI;
            _Time.Enabled = true;
        }
        //执行验证内容
        private void _Time_Tick(object sender, EventArgs e)
        {
            // Stopped first so the check runs only once, even while a message box is open.
            _Time.Enabled = false;
            //读取证书文件 无法正常读取就直接报错并且退出
            if (File.Exists(Pub_Static.AppPath + Application.ProductName + ".Key") == false)
            {
                MessageBox.Show("Key 文件错误(1),不能再继续执行。");
                Application.Exit();
                return;
            }
            //读取秘钥
            string _sKeyStr = File.ReadAllText(Pub_Static.AppPath + Application.ProductName + ".Key");
            //读取准备数据
            string[] _sKey = _sKeyStr.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (_sKey.Length != 2)
            {
                MessageBox.Show("Key 文件错误(2),不能再继续执行。");
                Application.Exit();
                return;
            }
            //读取验证结果
            int _iMdxv2 = mdxv2(_sKey[0], _sKey[1]);
            if (_iMdxv2 != 1)
            {
                MessageBox.Show("Key 文件错误(3),不能再继续执行。");
                Application.Exit();
                return;
            }
            //读取script文件并解密
            CrcFile _crs = new CrcFile();
            bool _bdecresult = _crs.chkCrScript(Pub_Static.AppPath, _sKey[0]);
            if (_bdecresult == false)
            {
                MessageBox.Show("文件内容被非法篡改,不能再继续执行。");
                Application.Exit();
                return;
            }
        }
    }
}
