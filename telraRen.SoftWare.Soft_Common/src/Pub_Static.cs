/*
 * Holds process-wide state for the tools in static fields and fills it in one pass.
 * initApplication resolves the install folder, then loads settings, then the resource pack, the
 * optional skin and the optional licensing, update and message services, each gated by a
 * Pub_Config switch. Settings must exist before the update service is built, because its
 * constructor reads them. The detection helpers run their probe once and cache the result in a
 * private static field, so later calls don't probe again after a result is stored.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Sunisoft.IrisSkin;

using Microsoft.Win32;


using telraRen.Uma;
using telraRen.Cur;
using telraRen.Cur.OTH;
using telraRen.Cur.NET;
using telraRen.Cur.FIL;


namespace telraRen.SoftWare.Soft_Common
{
	/// <summary>
	/// Pub_Static 的摘要说明。
	/// </summary>
	public class Pub_Static
	{
		public Pub_Static()
		{
		}


        /// <summary>
        /// Install folder, ending in a backslash once initApplication has run; initApplication
        /// resolves it only while it is empty, so setting it beforehand skips the lookup.
        /// </summary>
        public static string AppPath = "";
        /// <summary>
        /// Set only when a System subfolder is found next to the executable; otherwise it stays
        /// empty.
        /// </summary>
        public static string AppVM = "";

		/// <summary>
		/// Created by initApplication; each service field stays null when its Pub_Config switch is
		/// off, so callers must check for null.
		/// </summary>
		public static PackFileDec RunPack;
        public static SkinEngine RunSkins;
        public static XmlOption RunSet;

		public static SoftSnex RunSn;
        public static SoftCf RunCf;
		public static SoftUpdate RunUpdate;
		public static SoftMsgx RunMsg;

        #region 短路径获取
        [DllImport("kernel32.dll", CharSet=CharSet.Auto)]
        [return : MarshalAs(UnmanagedType.U4)]
        static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] 
			string path, 
			[MarshalAs(UnmanagedType.LPTStr)] 
			StringBuilder shortPath, 
			int shortPathLength 
			);

		/// <summary>
		/// Returns whatever GetShortPathName writes into a 256-character buffer; the API's return
		/// value is not examined.
		/// </summary>
		public static string toShortPathName( string longName )
		{
			StringBuilder s  = new StringBuilder(256);
			int len = s.Capacity;
			GetShortPathName( longName, s, len );
			return s.ToString();
		}
		#endregion


		#region 程序初始
		public static void initApplication()
		{
			// Set when the fixed fallback folder is used, which later stops RunCf from being
			// created.
			bool otherPath = false;

			if (Pub_Static.AppPath == "")
			{
                Pub_Static.AppPath = Application.StartupPath;
                // Adds a trailing backslash so file names can be appended directly; e.g. C:\Tools
                // becomes C:\Tools\.
                if (Pub_Static.AppPath.Substring(Pub_Static.AppPath.Length - 1, 1) != "\\")
                {
                    Pub_Static.AppPath = Pub_Static.AppPath + "\\";
                }
                // A System subfolder means the process runs from a nested folder: the VM path is
                // taken from here, preferring telraRen_VM.exe and otherwise using the second name
                // even if that file is absent too, and the install folder moves two levels up.
                if (Directory.Exists(Pub_Static.AppPath + "System"))
                {
                    Pub_Static.AppVM = Pub_Static.AppPath + "telraRen_VM.exe";
                    if (!File.Exists(Pub_Static.AppVM))
                    {
                        Pub_Static.AppVM = Pub_Static.AppPath + "FetionVM.exe";
                    }
                    
                    // The value assigned inside the constructor is replaced next by FullName,
                    // which collapses the ..\..\ segments; e.g. C:\Tools\A\B\ becomes C:\Tools\.
                    DirectoryInfo di = new DirectoryInfo(Pub_Static.AppPath = Pub_Static.AppPath + "..\\..\\");
                    Pub_Static.AppPath = di.FullName;
                    if (Pub_Static.AppPath.Substring(Pub_Static.AppPath.Length - 1, 1) != "\\")
                    {
                        Pub_Static.AppPath = Pub_Static.AppPath + "\\";
                    }
                }
                else if (!File.Exists(Pub_Static.AppPath + Pub_Config.CommonDat))
                {
                    Pub_Static.AppPath = @"G:\telraRen.SoftWare\Site_Files\";
                    otherPath = true;
                }
			}


			// Settings load first because the skin choice and the later services read RunSet.
			Pub_Static.RunSet = new XmlOption(Pub_Static.AppPath + Pub_Config.CommonSet);
			Pub_Static.RunPack = new PackFileDec(Pub_Static.AppPath+Pub_Config.CommonDat,Pub_Static.AppPath);

			if (Pub_Config.UseSkin)
			{
				// Skin number 0 keeps the default look; e.g. 3 loads skin\3.ssk from the pack.
				int skin = Pub_Static.RunSet.getValueInt("Soft_Public","Skin");

				// The engine is created even when the number is 0, so RunSkins is non-null
				// whenever UseSkin is on.
				Pub_Static.RunSkins = new SkinEngine(new Form());
				Pub_Static.RunSkins.DisableTag = 777777;
				if (skin != 0)
				{
					Pub_Static.RunSkins.SkinStream = Pub_Static.RunPack.Dec("skin\\"+ skin.ToString() +".ssk");
				}
	
			}

            // RunCf is created only when the install folder was resolved, not when the fixed
            // fallback was used.
            if (!otherPath)
            {
                if (Pub_Config.UseCf)
                {
                    Pub_Static.RunCf = new SoftCf();
                }
            }
            if (Pub_Config.UseSn)
            {
                Pub_Static.RunSn = new SoftSnex();
            }
			if (Pub_Config.UseUpdate)
			{
				// Building SoftUpdate may arm its delayed check timer at once, which needs RunSet
				// from above.
				Pub_Static.RunUpdate = new SoftUpdate();
			}
			if (Pub_Config.UseMsg)
			{
				Pub_Static.RunMsg = new SoftMsgx();
			}

            // Setting the cache to 0 makes AppFlash return false without touching the registry.
            if (!Pub_Config.UseFlash)
            {
                Pub_Static._AppFlash = 0;
            }
        }

		#endregion


        #region Flash检测
        /// <summary>
        /// -1 means not yet probed; otherwise it holds the detected major version, 0 when unknown.
        /// </summary>
        private static int _AppFlash = -1;
        public static bool AppFlash()
        {
            bool ref_re = false;

            if (Pub_Static._AppFlash == -1)
            {
                // Set to 0 before probing, so a missing key, a failed parse or the early return
                // for Vista or later all leave it at 0, and the probe never repeats.
                Pub_Static._AppFlash = 0;
                if (Pub_Static.AppVista())
                {
                    return false;
                }


                RegistryKey rk = Registry.ClassesRoot;
                RegistryKey sk = rk.OpenSubKey("CLSID\\{D27CDB6E-AE6D-11cf-96B8-444553540000}");
                if (sk != null)
                {
                    RegistryKey tk = sk.OpenSubKey("ProgID");
                    if (tk != null)
                    {
                        try
                        {
                            // The ProgID's default value ends in the version number; e.g. a suffix
                            // of 10 yields 10, while a non-numeric value throws, is swallowed and
                            // keeps 0.
                            Pub_Static._AppFlash = Convert.ToInt32(((string)(tk.GetValue(""))).Replace("ShockwaveFlash.ShockwaveFlash.", ""));
                        }
                        catch { }
                        tk.Close();
                    }
                    sk.Close();
                }
            }
            // Only version 9 or higher counts as present.
            if (Pub_Static._AppFlash >= 9)
            {
                ref_re = true;
            }

            return ref_re;
        }
        #endregion


        #region 系统版本检测
        /// <summary>
        /// -1 means not yet read; otherwise it holds the NT CurrentVersion number.
        /// </summary>
        private static double _AppVista = -1;
        public static bool AppVista()
        {
            bool ref_re = true;

            if (Pub_Static._AppVista == -1)
            {
                // Defaults to 10, so a missing key or an unparsable value is treated as Vista or
                // later.
                Pub_Static._AppVista = 10;
                RegistryKey rk = Registry.LocalMachine;
                RegistryKey sk = rk.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT");
                if (sk != null)
                {
                    RegistryKey tk = sk.OpenSubKey("CurrentVersion");
                    if (tk != null)
                    {
                        try
                        {
                            Pub_Static._AppVista = Convert.ToDouble((string)(tk.GetValue("CurrentVersion")), System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch { }
                        tk.Close();
                    }
                    sk.Close();
                }
            }

            // NT version 6 and above reports true; e.g. 5.1 gives false and 6.1 gives true.
            if (Pub_Static._AppVista < 6)
            {
                ref_re = false;
            }

            return ref_re;
        }
        #endregion


        #region 网络检测
        /// <summary>
        /// 检测网络是否畅通
        /// </summary>
        /// <returns></returns>
        public static bool testInternet()
        {
            // True when either of two public sites answers with State 1; the second is tried only
            // after the first fails, so the worst case is two timeouts.
            bool ref_re = false;
            HttpText http = new HttpText();
            UM_Return ret = new UM_Return();
            int isok = 0;

            http.TimeOut = 20;

            ret = http.httpGet("http://www.baidu.com");
            if (ret.State == 1)
            {
                isok = isok + 1;
            }
            else
            {
                ret = http.httpGet("http://www.google.cn");
                if (ret.State == 1)
                {
                    isok = isok + 1;
                }
            }
            if (isok > 0)
            {
                ref_re = true;
            }

            return ref_re;
        }
        #endregion


        #region 测试软件服务器
        /// <summary>
        /// Empty until a server passes the check; because empty triggers probing, a call after
        /// every server failed probes them all again.
        /// </summary>
        private static string _testSoftService = "";
        public static string testSoftService()
        {
            string[] URLs = { "http://www.service-one.example/site_service/"
                            , "http://www.service-two.example/site_service/"
                            , "http://www.service-three.example/site_service/"
                            };

            
            if (Pub_Static._testSoftService == "")
            {
                HttpText http = new HttpText();
                UM_Return ret = new UM_Return();
                for (int i = 0; i < URLs.Length; i++)
                {
                    // A fresh random code per request that the server must echo followed by ok;
                    // e.g. code X requires Xok in the body, so a reply without it doesn't count.
                    string rand = PubFun.getRndCode();
                    ret = http.httpGet(URLs[i] + "soft_service.aspx?cz=check&rnd=" + rand);
                    if (ret.State == 1
                        && ret.Message.IndexOf(rand + "ok") > -1
                        )
                    {
                        // Servers are tried in list order and the first that passes is kept.
                        Pub_Static._testSoftService = URLs[i];
                        break;
                    }
                }
            }
            return Pub_Static._testSoftService;
        }
        #endregion

	}
}
