/*
 * Stand-in for the vendor's serial verification (SoftSn and SoftSndb), which is not to be had.
 * It always refuses: Verify never accepts a serial, and PiRate_Vx, checkOldSn and checkBadSn flag
 * every serial they are given.
 */
using telraRen.Uma;

namespace telraRen.SoftWare.Soft_Common
{
    /// <summary>
    /// 序列号验证
    /// </summary>
    public class SoftSn
    {
        private string _Sn;

        public SoftSn(string sn)
        {
            _Sn = sn;
        }

        public UM_Return Verify()
        {
            UM_Return ret = new UM_Return();
            ret.Code = _Sn;
            ret.State = 0;
            ret.Message = "序列号无效.";
            return ret;
        }

        public bool PiRate_Vx()
        {
            return true;
        }
    }

    /// <summary>
    /// 序列号库
    /// </summary>
    public class SoftSndb
    {
        public bool checkOldSn(string sn)
        {
            return true;
        }

        public bool checkBadSn(string sn)
        {
            return true;
        }
    }
}
