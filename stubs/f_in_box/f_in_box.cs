/*
 * Stand-in for the Flash player Soft_Saamovie (f_in_box__form and f_in_box__control), an outside
 * product that no package registry serves. It renders nothing: it reads the movie stream it is
 * given into Movie and records whether playback was started. Its window is placed by its caller.
 */
using System.IO;
using System.Windows.Forms;

namespace Soft_Saamovie
{
    /// <summary>
    /// 播放Flash的窗口
    /// </summary>
    public class f_in_box__form : Form
    {
        public f_in_box__form()
        {
            StartPosition = FormStartPosition.Manual;
        }

        public byte[] Movie;
        public bool Playing;

        public void PutMovieFromStream(Stream stream)
        {
            Movie = f_in_box__control.ReadMovie(stream);
        }

        public void FlashMethod_Play()
        {
            Playing = true;
        }
    }

    /// <summary>
    /// 播放Flash的控件
    /// </summary>
    public class f_in_box__control : Control
    {
        public byte[] Movie;
        public string FlashProperty_Scale = "";
        public string FlashProperty_WMode = "";

        public void LoadMovieFromStream(int layer, Stream stream)
        {
            Movie = ReadMovie(stream);
        }

        internal static byte[] ReadMovie(Stream stream)
        {
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            return ms.ToArray();
        }
    }
}
