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
            string sInfo = "";
            //软件的信息
            sInfo += "====软件信息====\r\n";
            sInfo += getSoftInfo();
            //基本
            sInfo += "====基本信息====\r\n";
            sInfo += getBasicInfo();
            sInfo += "====系统信息====\r\n";
            sInfo += getSysInfo();
            sInfo += "====硬件信息====\r\n";
            sInfo += getHeadInfo();
            return sInfo;
        }
        /// <summary>
        /// 取得软件当前信息
        /// </summary>
        /// <returns></returns>
        public string getSoftInfo()
        {
            string sInfo = "";
            // The first line is this library's assembly version, the second the host application's
            // product version.
            sInfo += "微型框架版本:" + getVer(System.Reflection.Assembly
                .GetAssembly(this.GetType()).GetName().Version)
                + "\r\n";
            // ProductVersion must parse as a Version with at least major.minor, or the constructor
            // throws.
            sInfo += "本软件版本:" + getVer(new Version(System.Windows.Forms.Application.ProductVersion))
                + "\r\n";
            sInfo += "AppFlash:" + Pub_Static.AppFlash().ToString()
                + "\r\n";
            sInfo += "AppVM:" + Pub_Static.AppVM
                + "\r\n";
            return sInfo;
        }
        /// <summary>
        /// 取得系统基本信息 
        /// </summary>
        /// <returns></returns>
        public string getBasicInfo()
        {
            string sInfo = "";
            sInfo += "操作系统:" + System.Environment.OSVersion.VersionString + "\r\n";
            sInfo += "用户名:" + System.Environment.UserName + "\r\n";
            sInfo += "系统目录:" + System.Environment.SystemDirectory + "\r\n";
            sInfo += "当前目录:" + System.Environment.CurrentDirectory + "\r\n";
            sInfo += "Net版本:" + System.Environment.Version.ToString() + "\r\n";
            sInfo += getNetCard();
            return sInfo;
        }
        /// <summary>
        /// 取得系统信息
        /// 操作系统、占用最大内存.
        /// </summary>
        /// <returns></returns>
        public string getSysInfo()
        {
            string sInfo = "";
            // BootMode tells a normal start from a safe-mode start.
            sInfo += "启动方式:" + System.Windows.Forms.SystemInformation.BootMode.ToString() + "\r\n";
            sInfo += "屏幕:" + System.Windows.Forms.SystemInformation.WorkingArea.ToString() + "\r\n";
            sInfo += "计算机名:" + System.Environment.MachineName + "\r\n";
            sInfo += "所在域:" + System.Environment.UserDomainName + "\r\n";
            sInfo += "用户名:" + System.Environment.UserName + "\r\n";
            sInfo += "系统目录:" + System.Environment.SystemDirectory + "\r\n";
            sInfo += "当前目录:" + System.Environment.CurrentDirectory + "\r\n";
            sInfo += "操作系统:" + System.Environment.OSVersion.VersionString + "\r\n";
            sInfo += "Net版本:" + System.Environment.Version.ToString() + "\r\n";
            // TickCount milliseconds since boot, read unsigned, become whole minutes by integer
            // division: 125000 ms gives 2.
            sInfo += "系统运行:" + Convert.ToInt32((uint)System.Environment.TickCount / 1000 / 60) +
                "分钟\r\n";
            // WorkingSet bytes become whole megabytes, truncated: 52428800 gives 50.
            sInfo += "占用峰值:" + Convert.ToInt32(System.Environment.WorkingSet / 1024 / 1024)
                + "M\r\n";
            return sInfo;
        }
        /// <summary>
        /// 取得硬件信息
        /// </summary>
        /// <returns></returns>
        public string getHeadInfo()
        {
            string sInfo = "";
            sInfo += "处理器数:" + System.Environment.ProcessorCount.ToString() + "\r\n";
            sInfo += "显示器数:" + System.Windows.Forms.SystemInformation.MonitorCount.ToString() + "\r\n";
            sInfo += "鼠标滚轮:" + System.Windows.Forms.SystemInformation.MouseWheelPresent.ToString() + "\r\n";
            sInfo += getNetCard();
            return sInfo;
        }
        public string getNetCard()
        {
            string sCards = "";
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
                    string[] sCardKeys = regkkey.GetSubKeyNames();
                    RegistryKey tregkkey = null;
                    foreach (string sCardKey in sCardKeys)
                    {
                        tregkkey = regkkey.OpenSubKey(sCardKey);
                        if (tregkkey != null)
                        {
                            object oDesc = tregkkey.GetValue("Description");
                            if (oDesc != null)
                            {
                                // Subkeys that cannot be opened or that lack a Description value
                                // are skipped.
                                sCards += oDesc.ToString() + "\r\n";
                            }
                            tregkkey.Close();
                        }
                    }
                    regkkey.Close();
                }
            }
            catch { }
            return sCards;
        }

    }
}
