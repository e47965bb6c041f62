/*
 * Downloads one URL to a local file over HttpWebRequest and reports progress through three events:
 * the size once the response arrives, the running byte count for each chunk, and a final UM_Return
 * when the download ends. downToPath derives the file name from the URL and delegates to
 * downToFile. FileByte and DownByte hold the progress of the latest call, and getDownRate reads
 * them as a percentage.
 */
using System;
using System.Net;
using System.IO;
using telraRen.Uma;

namespace telraRen.Cur.NET
{
    public class HttpFile
    {
        public HttpFile()
        { 
        
        }
        public HttpFile(string fileurl)
        {
            _FileUrl = fileurl;
        }

        #region 事件

        public delegate void Event_OnUrlSize(long size);
        public delegate void Event_OnDown(long filebyte, long downbyte);
        public delegate void Event_OnDowned(UM_Return state);
        /// <summary>
        /// Events use explicit add and remove accessors over these private delegates, which
        /// downToFile invokes directly after checking them for null.
        /// </summary>
        private Event_OnUrlSize _Event_OnUrlSize;
        private Event_OnDown _Event_OnDown;
        private Event_OnDowned _Event_OnDowned;
        public event Event_OnUrlSize OnUrlSize
        {
            add
            {
                _Event_OnUrlSize +=value ;
            }
            remove
            {
                _Event_OnUrlSize -=value ;
            }
        }

        public event Event_OnDown OnDown
        {
            add
            {
                _Event_OnDown +=value ;
            }
            remove
            {
                _Event_OnDown -=value ;
            }
        }

        public event Event_OnDowned OnDowned
        {
            add
            {
                _Event_OnDowned+=value ;
            }
            remove
            {
                _Event_OnDowned-=value ;
            }
        }

        #endregion


        private string _FileUrl = "";
        public string FileUrl
        {
            get { return _FileUrl; }
            set { _FileUrl = value; }
        }
        private long _FileByte ;
        public long FileByte
        {
            get { return _FileByte; }
        }
        private long _DownByte;
        public long DownByte
        {
            get { return _DownByte; }
        }
        public int  getDownRate()
        {
            int irate = 0;
            // ContentLength is -1 when the server sends no length, and the > 0 test then keeps the
            // rate at 0. For example, 512 of 2048 bytes gives 25.
            if (_FileByte > 0) irate = Convert.ToInt32(_DownByte * 100 / _FileByte);
            return irate;
        }

        public UM_Return downToFile(string locafile)
        {
            UM_Return retstate = new UM_Return();
            // Code carries the target path, so OnDowned handlers can tell which file the result
            // refers to.
            retstate.Code = locafile; 
            HttpWebResponse myrp = null;
            Stream so = null;
            try
            {
                //--删除原文件
                if (File.Exists(locafile))
                {
                    File.Delete(locafile);
                }
                //--远程访问文件
                HttpWebRequest Myrq = (HttpWebRequest)WebRequest.Create(_FileUrl);
                myrp = (HttpWebResponse)Myrq.GetResponse();
                _FileByte = myrp.ContentLength;
                _DownByte = 0;
                if (_Event_OnUrlSize != null)
                {
                    _Event_OnUrlSize(_FileByte);
                }
                Stream st = myrp.GetResponseStream();
                // FileMode.Create would overwrite anyway; the delete above also clears a stale
                // file before any network call.
                so = new FileStream(locafile, FileMode.Create);
                byte[] by = new byte[10240];
                int osize = st.Read(by, 0, by.Length);
                while (osize > 0)
                {
                    // The counter and the OnDown event advance before each chunk is written, in
                    // 10240-byte reads until Read returns 0.
                    _DownByte = osize + _DownByte;
                    if (_Event_OnDown != null)
                    {
                        _Event_OnDown(_FileByte, _DownByte);
                    }
                    so.Write(by, 0, osize);
                    osize = st.Read(by, 0, by.Length);
                }
                so.Close();
                st.Close();
                // State is set to 1 only after the whole body has been copied. On an exception,
                // only the message is filled in.
                retstate.State = 1;
            }
            catch (Exception e)
            {
                retstate.Message="错误："+e.Message;
            }
            finally
            {
                if (so != null) so.Close();
                if (myrp != null) myrp.Close();
            }
            // OnDowned fires on both success and failure, after the finally block has closed the
            // file and the response.
            if (_Event_OnDowned != null)
            {
                _Event_OnDowned(retstate);
            }
            return retstate;
        }


        public UM_Return downToPath(string locapath)
        {
            UM_Return retstate = new UM_Return();
            //--从地址取文件名
            string furl = _FileUrl.Split('?')[0];
            int iw = furl.LastIndexOf("/");
            if (iw > -1)
            {
                string fn = furl.Substring(iw + 1, furl.Length - iw - 1);
                string locafile = locapath + fn;
                retstate=downToFile(locafile);
            }
            else
            {
                retstate.Message="分析文件名错误.";
            }
            return retstate;
        }

    }
}
