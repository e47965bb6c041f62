/*
 * Converts between non-negative long values and text in a positional numeral system whose digits
 * are "0" plus the characters of a dictionary. The base, Bit, is the dictionary length plus one,
 * since digit value 0 is written as "0" and value k as the dictionary's k-th character. Text
 * produced by LongToText reads back through TextToLong to the same value.
 */
using System;

namespace telraRen.Cur.STR
{
    /// <summary>
    /// BitConv 的摘要说明。
    /// </summary>
    public class BitConv
    {
        private int _Bit; //单位位数
        private string _StrDict = ""; //标准化字符


        public BitConv()
        {
            _StrDict = "123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            // The default dictionary has 35 characters, giving base 36.
            _Bit = _StrDict.Length + 1;
        }

        public BitConv(string sDict)
        {
            if (sDict.Length < 1)
            {
                // An empty dictionary is replaced by "1", giving base 2.
                sDict = "1";
            }
            _StrDict = sDict;
            _Bit = _StrDict.Length + 1;
        }

        public int Bit { get { return _Bit; } }

        private string intToString(int ivalue)
        {
            string iStrDict = this._StrDict;
            // Values at or above the base cannot be one digit and give "!".
            if (ivalue == 0) { return "0"; }
            else if (ivalue >= this._Bit) { return "!"; }
            else
            {
                string irsStr = iStrDict.Substring(ivalue - 1, 1);
                return irsStr;
            }
        }


        private string StringToInt(string ivalue)
        {
            ivalue = ivalue.ToUpper();
            string iStrDict = this._StrDict;
            string irsStr = "";
            // Input is upper-cased first. A character not in the dictionary, including "0", counts
            // as 0.
            int irsInt = iStrDict.IndexOf(ivalue) + 1;
            if (irsInt == 0) { irsStr = "0"; }
            else { irsStr = irsInt.ToString(); }
            return irsStr;
        }

        //单位位数的n次方, 整数运算
        private long longPow(int n)
        {
            long irs = 1;
            for (int i = 0; i < n; i++)
            {
                irs = irs * _Bit;
            }
            return irs;
        }

        public long TextToLong(string ivalue)
        {
            ivalue = ivalue.Trim();
            string iitmp;
            int iiitmp;
            string irsStr;
            long itmp = 0;
            if (ivalue.Equals(""))
            {
                irsStr = "0";
            }
            else
            {

                for (int i = 0; i < ivalue.Length; i++)
                {
                    // Reads from the rightmost character: with the default dictionary, "1Z" gives
                    // 35 + 1 * 36 = 71.
                    iitmp = ivalue.Substring(ivalue.Length - (i + 1), 1);
                    iiitmp = System.Convert.ToInt32(this.StringToInt(iitmp));
                    itmp += iiitmp * longPow(i);
                }
                irsStr = itmp.ToString();
            }
            return Convert.ToInt64(irsStr);
        }

        public string LongToText(long ivalue)
        {
            long stmp = ivalue;

            long itmp = 0;
            string irsStr = "";
            int iM = 0;
            //确定体系运算级
            for (int i = 0; i <= 100; i++)
            {
                // Finds the lowest power of the base at which the quotient is a single digit; for
                // 71 that is power 1, since 71 / 36 = 1.
                itmp = stmp / longPow(i);
                if (itmp < _Bit)
                {
                    iM = i;
                    break;
                }
            }

            // Emits each digit from that power down to 1, subtracting its part. For 71 this writes
            // "1" and leaves 35, which the last step writes as Z, so 71 becomes "1Z".
            for (int j = iM; j > 0; j--)
            {
                itmp = stmp / longPow(j);
                if (itmp == 0)
                {
                    irsStr += "0";
                }
                else
                {
                    irsStr += this.intToString(System.Convert.ToInt32(itmp));
                    stmp = stmp - (itmp * longPow(j));
                }
            }
            irsStr += this.intToString(System.Convert.ToInt32(stmp));
            return irsStr;
        }
    }
}
