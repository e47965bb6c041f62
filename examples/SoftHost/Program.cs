/*
 * Example host program: it sets Pub_Config, runs Pub_Static.initApplication and opens frmHost,
 * from which the library's dialogs open. Common.dat beside it is the resource pack (skin\1.jpg to
 * skin\9.jpg and skin\1.ssk to skin\9.ssk, blank placeholders packed by PackFileEnc).
 * With the argument cf the key file check is switched on as well.
 */
using System;
using System.Windows.Forms;
using telraRen.SoftWare.Soft_Common;

namespace SoftHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Pub_Config.UseSkin = true;
            Pub_Config.UseSn = true;
            Pub_Config.UseSnPd = 30;
            Pub_Config.UseUpdate = true;
            Pub_Config.UseMsg = true;
            Pub_Config.UseCf = Array.IndexOf(args, "cf") >= 0;
            Pub_Config.HelpXml = "<help><f title=\"使用入门\"><n key=\"start\" title=\"开始使用\" icon=\"start\">在主窗口点击按钮打开各个功能.</n>"
                + "<n key=\"skin\" title=\"更换外观\">点击外观按钮选择一个外观.</n></f>"
                + "<f title=\"其他\" expand=\"0\"><n key=\"history\" title=\"更新历史\" icon=\"history\">1.0 第一个版本.</n></f></help>";
            Pub_Static.initApplication();
            Application.Run(new frmHost());
        }
    }
}
