/*
 * Holds the host program's choices for Pub_Static.initApplication: the file names under the
 * install folder, the switches that create each service, the trial days and the help document.
 * The host sets them before initApplication runs.
 */
namespace telraRen.SoftWare.Soft_Common
{
    /// <summary>
    /// 程序配置
    /// </summary>
    public class Pub_Config
    {
        /// <summary>
        /// 资源包文件名
        /// </summary>
        public static string CommonDat = "Common.dat";
        /// <summary>
        /// 设置文件名
        /// </summary>
        public static string CommonSet = "Common.xml";

        /// <summary>
        /// 使用换肤
        /// </summary>
        public static bool UseSkin = false;
        /// <summary>
        /// 使用Key文件校验
        /// </summary>
        public static bool UseCf = false;
        /// <summary>
        /// 使用序列号与试用
        /// </summary>
        public static bool UseSn = false;
        /// <summary>
        /// 使用自动更新
        /// </summary>
        public static bool UseUpdate = false;
        /// <summary>
        /// 使用消息提醒
        /// </summary>
        public static bool UseMsg = false;
        /// <summary>
        /// 使用Flash
        /// </summary>
        public static bool UseFlash = false;
        /// <summary>
        /// 试用天数, 0为不限期
        /// </summary>
        public static int UseSnPd = 0;

        /// <summary>
        /// 帮助文档
        /// </summary>
        public static string HelpXml = "";
    }
}
