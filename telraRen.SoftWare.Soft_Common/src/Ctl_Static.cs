/*
 * Shares keyboard state through two static fields and shows a movie window: ctlFlashWindow loads
 * the given stream into a 400 by 400 form, centres it in the primary screen's working area, starts
 * playback and shows it.
 */
using System.IO;
using System.Windows.Forms;



using Soft_Saamovie;

namespace telraRen.SoftWare.Soft_Common
{
    /// <summary>
    /// Ctl_static 的摘要说明。
    /// </summary>
    public class Ctl_Static
    {
        public Ctl_Static()
        {
        }


        public static bool ctlKeyboard_Ed = false;

        public static string ctlKeyboard_Input = "";




        public static void ctlFlashWindow(Stream swf)
        {
            f_in_box__form f_in_Flash = new f_in_box__form();
            f_in_Flash.PutMovieFromStream(swf);
            f_in_Flash.Width = 400;
            f_in_Flash.Height = 400;
            // E.g. a working area 1920 wide gives Left 760; the stream is not closed here.
            f_in_Flash.Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - f_in_Flash.Width/2;
            f_in_Flash.Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - f_in_Flash.Height / 2;
            f_in_Flash.FlashMethod_Play();
            f_in_Flash.Show();
        }
    }
}
