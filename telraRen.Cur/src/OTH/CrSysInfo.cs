/*
 * Gathers details of the local machine as text: environment values, host IP addresses, the MAC of
 * the first IP-enabled adapter, and captions or IDs read from WMI classes. Most hardware lookups
 * go through getWMI. It either takes one property from the first instance of a class or joins that
 * property across all instances, and it turns any failure into an empty string. AseInfo separately
 * reports the version or full name of the assembly that defines a given object's type.
 */
using System;
using System.Management;
using System.Net;
using System.Reflection;
using telraRen.Cur.STR;

namespace telraRen.Cur.OTH
{
    /// <summary>
    /// SysInfo 的摘要说明。
    /// </summary>
    public class SysInfo
    {

        public string getSysInfo()
        {
            string resStr = "";
            resStr += "电脑名:" + Environment.MachineName + "\n";
            resStr += "所在域:" + Environment.UserDomainName + "\n";
            resStr += "用户名:" + Environment.UserName + "\n";
            resStr += "程序目录:" + Environment.CurrentDirectory + "\n";
            resStr += "系统目录:" + Environment.SystemDirectory + "\n";
            // TickCount is milliseconds since system start. The uint cast keeps it non-negative
            // after it wraps past int.MaxValue, and dividing by 60000 gives whole minutes, e.g.
            // 3,600,000 ms gives 60.
            resStr += "运行时间:" + (uint)Environment.TickCount / 60000 + "分钟\n";
            // WorkingSet is in bytes and is shown in kilobytes with the remainder dropped;
            // ToString(3) below gives major.minor.build.
            resStr += "内存使用:" + (int)(Environment.WorkingSet / 1024) + "K\n";
            resStr += "系统版本:" + Environment.OSVersion.ToString() + "\n";
            resStr += "运行库版本:" + Environment.Version.ToString(3) + "\n";
            resStr += "IP地址:" + this.getIP() + "\n";
            resStr += "网卡MAC:" + this.getMAC() + "\n";
            resStr += "CPU编号:" + this.getCPU();
            return resStr;
        }

        public string getIP()
        {
            string resStr = "";
            // Every address of the host is listed, IPv6 included, each followed by a space.
            IPAddress[] addr = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
            for (int i = 0; i < addr.Length; i++)
            {
                resStr = resStr + addr[i].ToString() + " ";
            }
            return resStr;
        }

        public string getOTH()
        {
            // Takes the first disk, sound and video caption and joins them with no separator.
            return this.getWMI("Win32_DiskDrive","Caption",true) +
                    this.getWMI("Win32_SoundDevice", "Caption", true) +
                    this.getWMI("Win32_VideoController", "Caption", true);
        }

        public string getCPU()
        {
            return this.getWMI("Win32_Processor" , "ProcessorId",true);
        }

        public string getMAC()
        {
            string resStr = "";
            try
            {
                ManagementClass mc;
                mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection mn = mc.GetInstances();
                foreach (ManagementObject mo in mn)
                {
                    // Only the first IP-enabled adapter is reported, with its colons turned into
                    // dashes; any WMI failure yields an empty string.
                    if ((bool)mo["IPEnabled"] == true)
                    {
                        resStr += mo["MacAddress"].ToString().Replace(":", "-");
                        return resStr;
                    }
                }
            }
            catch
            {
                return "";
            }
            return resStr;
        }

        public string getHardInfo()
        {
            string resVal = "";
            // Each row holds a display label, a WMI class and the property to read.
            // GetUpperBound(0) is 14, so the loop covers all 15 rows.
            string[,] sListHardWare = {{"CPU信息" ,"Win32_Processor","Caption"},
                {"声卡信息" ,"Win32_SoundDevice","Caption"},
                {"显卡信息" ,"Win32_VideoController","Caption"},
                {"操作系统" ,"Win32_OperatingSystem","Caption"},
                {"USB端口" ,"Win32_USBController","Caption"},
                {"网卡" ,"Win32_NetworkAdapter","Caption"}, 
                {"键盘" ,"Win32_Keyboard","Caption"},
                {"串口" ,"Win32_SerialPort","Caption"},
                {"并口" ,"Win32_ParallelPort","Caption"},
                {"显示器" ,"Win32_DesktopMonitor","Caption"},
                {"打印机" ,"Win32_Printer","Caption"}, 
                {"磁盘" ,"Win32_DiskDrive","Caption"}, 
                {"IDE" ,"Win32_IDEController","Caption"}, 
                {"光驱" ,"Win32_CDROMDrive","Caption"},
                {"鼠标" ,"Win32_PointingDevice","Caption"}
            };
            for (int i = 0; i <= sListHardWare.GetUpperBound(0); i++)
            {
                // Passing false collects every instance, e.g. two disks give "label:capA\tcapB\t"
                // with a trailing tab before the newline.
                resVal += sListHardWare[i, 0] + ":" + this.getWMI(sListHardWare[i, 1], sListHardWare[i, 2], false) + "\n";
            }
            return resVal;
        }

        private string getWMI(string mc, string pr, bool none)
        {
            string resStr = "";
            try
            {
                ManagementClass mclass;
                mclass = new ManagementClass(mc);
                ManagementObjectCollection devices = mclass.GetInstances();
                foreach (ManagementObject device in devices)
                {
                    // With true the loop returns at the first instance, so any extra devices are
                    // ignored; a class with no instances returns an empty string.
                    if (none)
                    {
                        resStr = Convert.ToString(device.Properties[pr].Value);
                        return resStr;
                    }
                    else
                    {
                        resStr += Convert.ToString(device.Properties[pr].Value) + "\t";
                    }
                }
                return resStr;
            }
            catch
            {
                // An unknown class or property name ends up here and gives an empty string.
                return "";
            }
        }
    }

    public class AseInfo
    {
        public AseInfo()
        {
        }
        /// <summary>
        /// 获得组件信息ver为版本号 full为显示全部内容//
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public string getDllInfo(Object obj)
        {
            return getDllInfo(obj, "full");
        }
        /// <summary>
        /// iMode "ver" returns the assembly version and "full" the full assembly name with version,
        /// culture and public key token; any other value returns an empty string. obj must not be
        /// null.
        /// </summary>
        public string getDllInfo(Object obj, string iMode)
        {
            string resStr = "";

            Type t = obj.GetType();
            Assembly asbl = Assembly.GetAssembly(t);
            switch (iMode)
            {
                case "ver":
                    Version v = asbl.GetName().Version;
                    resStr += v.ToString();
                    break;
                case "full":
                    resStr += asbl.GetName().FullName;
                    break;
            }
            return resStr;
        }
    }
}
