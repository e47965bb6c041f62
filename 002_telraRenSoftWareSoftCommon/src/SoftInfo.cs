/*
 * Builds a plain-text diagnostic report. getInfo joins four sections, each under a ==== header
 * line: software versions, basic OS and user details, system state, and hardware counts. Every
 * line is a label, a value and CRLF. The network adapter names from getNetCard are appended to
 * both the basic and the hardware sections, and several system lines repeat the basic ones.
 */
using System;
using Microsoft.Win32;

namespace telraRen.SoftWare.Soft_Common
{
    /// <summary>
    /// 提供系统信息
    /// </summary>
    sealed class SoftInfo
    {
        private string getVer(Version ver)
        {
            string ss = ver.Major.ToString() + "." + ver.Minor.ToString()
                + "." + ver.Build.ToString();
            return ss;
        }
        /// <summary>
        /// 取得所有的
        /// </summary>
        /// <returns></returns>
        public string getInfo()
        {
            string aa = "";
            //软件的信息
            aa += "====软件信息====\r\n";
            aa += getSoftInfo();
            //基本
            aa += "====基本信息====\r\n";
            aa += getBasicInfo();
            aa += "====系统信息====\r\n";
            aa += getSysInfo();
            aa += "====硬件信息====\r\n";
            aa += getHeadInfo();
            return aa;
        }
        /// <summary>
        /// 取得软件当前信息
        /// </summary>
        /// <returns></returns>
        public string getSoftInfo()
        {
            string aa = "";
            // The first line is this library's assembly version, the second the host application's
            // product version.
            aa += "微型框架版本:" + getVer(System.Reflection.Assembly
                .GetAssembly(this.GetType()).GetName().Version)
                + "\r\n";
            // ProductVersion must parse as a Version with at least major.minor, or the constructor
            // throws.
            aa += "本软件版本:" + getVer(new Version(System.Windows.Forms.Application.ProductVersion))
                + "\r\n";
            aa += "AppFlash:" + Pub_Static.AppFlash().ToString()
                + "\r\n";
            aa += "AppVM:" + Pub_Static.AppVM
                + "\r\n";
            return aa;
        }
        /// <summary>
        /// 取得系统基本信息 
        /// </summary>
        /// <returns></returns>
        public string getBasicInfo()
        {
            string aa = "";
            aa += "操作系统:" + System.Environment.OSVersion.VersionString + "\r\n";
            aa += "用户名:" + System.Environment.UserName + "\r\n";
            aa += "系统目录:" + System.Environment.SystemDirectory + "\r\n";
            aa += "当前目录:" + System.Environment.CurrentDirectory + "\r\n";
            aa += "Net版本:" + System.Environment.Version.ToString() + "\r\n";
            aa += getNetCard();
            return aa;
        }
        /// <summary>
        /// 取得系统信息
        /// 操作系统、占用最大内存.
        /// </summary>
        /// <returns></returns>
        public string getSysInfo()
        {
            string aa = "";
            // BootMode tells a normal start from a safe-mode start.
            aa += "启动方式:" + System.Windows.Forms.SystemInformation.BootMode.ToString() + "\r\n";
            aa += "屏幕:" + System.Windows.Forms.SystemInformation.WorkingArea.ToString() + "\r\n";
            aa += "计算机名:" + System.Environment.MachineName + "\r\n";
            aa += "所在域:" + System.Environment.UserDomainName + "\r\n";
            aa += "用户名:" + System.Environment.UserName + "\r\n";
            aa += "系统目录:" + System.Environment.SystemDirectory + "\r\n";
            aa += "当前目录:" + System.Environment.CurrentDirectory + "\r\n";
            aa += "操作系统:" + System.Environment.OSVersion.VersionString + "\r\n";
            aa += "Net版本:" + System.Environment.Version.ToString() + "\r\n";
            // TickCount milliseconds since boot, read unsigned, become whole minutes by integer
            // division: 125000 ms gives 2.
            aa += "系统运行:" + Convert.ToInt32((uint)System.Environment.TickCount / 1000 / 60) +
                "分钟\r\n";
            // WorkingSet bytes become whole megabytes, truncated: 52428800 gives 50.
            aa += "占用峰值:" + Convert.ToInt32(System.Environment.WorkingSet / 1024 / 1024)
                + "M\r\n";
            return aa;
        }
        /// <summary>
        /// 取得硬件信息
        /// </summary>
        /// <returns></returns>
        public string getHeadInfo()
        {
            string aa = "";
            aa += "处理器数:" + System.Environment.ProcessorCount.ToString() + "\r\n";
            aa += "显示器数:" + System.Windows.Forms.SystemInformation.MonitorCount.ToString() + "\r\n";
            aa += "鼠标滚轮:" + System.Windows.Forms.SystemInformation.MouseWheelPresent.ToString() + "\r\n";
            aa += getNetCard();
            return aa;
        }
        public string getNetCard()
        {
            string aaa = "";
            try
            {
                // Each subkey of NetworkCards is one adapter, and its Description value is the
                // name listed.
                RegistryKey regkkey = Registry.LocalMachine.OpenSubKey(
                "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\NetworkCards");

                // The catch swallows every exception. Without the key the result is empty; if a
                // read fails, it holds only the names collected before the failure.
                if (regkkey != null)
                {
                    string[] strAdapteDesc = regkkey.GetSubKeyNames();
                    RegistryKey tregkkey = null;
                    foreach (string strtemp in strAdapteDesc)
                    {
                        tregkkey = regkkey.OpenSubKey(strtemp);
                        if (tregkkey != null)
                        {
                            object strDesca = tregkkey.GetValue("Description");
                            if (strDesca != null)
                            {
                                // Subkeys that cannot be opened or that lack a Description value
                                // are skipped.
                                aaa += strDesca.ToString() + "\r\n";
                            }
                            tregkkey.Close();
                        }
                    }
                    regkkey.Close();
                }
            }
            catch { }
            return aaa;
        }

    }
}
