/*
 * Holds static text helpers. getJianti returns its input unchanged, getMoneyStr spells an amount
 * in uppercase Chinese currency form, and getPYStr turns each character into a pinyin initial.
 * getMoneyStr reads the amount's decimal text digit by digit. It uses Num2cn for each digit,
 * Len2cnname for the place within a four-digit group, Len2cnbase for the group unit, and Jedec for
 * the fractional units. getPYStr passes each character that is not printable ASCII to getPYChar.
 */
using System;
using System.Text;

namespace telraRen.Cur
{
    /// <summary>
    /// PubOth 的摘要说明。
    /// </summary>
    public class PubOth
    {
        public static string getJianti(string sstr)
        {
            return sstr;
        }

        public static string getMoneyStr(double num)
        {
            string strResult;
            try
            {
                string strChrMonetary = "圆";
                int intL;
                int intNumPr = 4;

                string strResult2 = "";

                int i = 0;
                string strFu;
                string strTemp;
                string strChr1;
                string strChr2;
                string strChrPrev;
                string strStr2;
                string strNumDec;
                string strCnName;
                string strCnBase;
                string strCnBase1;
                if (num >= 0)
                    strFu = "";
                else
                    strFu = "负";

                num = Math.Abs(num);

                // The amount is handled as text from double.ToString, so at most four fractional
                // digits survive, and they are cut rather than rounded: 0.12345 becomes 0.1234.
                string strNumResult = num.ToString().Trim();

                string[] ss = strNumResult.Split(".".ToCharArray());
                if (ss.Length == 2)
                {
                    // An integer part longer than 15 digits returns the number followed by 转换失败!
                    // instead. This limit also keeps digit positions inside the range Len2cnname
                    // covers.
                    if (ss[0].ToString().Trim().Length > 15)
                    {
                        strResult2 = strFu + strResult2 + strNumResult + "转换失败!";
                        return strResult2;
                    }
                    else
                    {
                        if (ss[1].ToString().Trim().Length > intNumPr)
                        {
                            strNumResult = strNumResult.Substring(0, strNumResult.Length - (ss[1].ToString().Trim().Length - intNumPr));
                        }
                    }
                }
                else if (ss.Length == 1)
                {
                    // A whole number gets four zero decimals, so the later split always yields a
                    // fractional part.
                    strNumResult = strNumResult + ".0000";
                }
                else
                {
                    // Text with more than one dot cannot be parsed and is reported as a failure.
                    strResult = num.ToString() + "转换失败!";
                    return strResult;
                }

                ss = strNumResult.Split(".".ToCharArray(), 2);

                strNumDec = ss[1].ToString().Trim();
                // Padding and then cutting to four characters fixes the fraction at exactly four
                // digits: "5" becomes "5000".
                strNumDec = strNumDec + "0000";
                strNumDec = strNumDec.Substring(0, intNumPr);
                strStr2 = ss[0].ToString().Trim();

                intL = strStr2.Length;
                strChrPrev = "";
                strChr2 = "";
                // strTemp is 零 and is used throughout to detect zero digits.
                strTemp = Num2cn("0");
                strCnBase = Len2cnbase(intL);
                strCnBase1 = strCnBase;

                // Walks the integer digits left to right; position intL - i + 1 counts from the
                // units digit. A 零 is written only for the first of a run of zeros, and a zero
                // digit takes no place name.
                for (i = 1; i <= intL; i++)
                {
                    strChr1 = strStr2.Substring(i - 1, 1);
                    strChr2 = Num2cn(strChr1);
                    strCnName = Len2cnname(intL - i + 1);
                    strCnBase = Len2cnbase(intL - i + 1);

                    if (strCnBase == strCnBase1)
                    {
                        if (strChrPrev != strTemp || strChr2 != strTemp)
                        {
                            if (strChr2 == strTemp)
                            {
                                strResult2 += strChr2 + "";
                            }
                            else
                            {
                                strResult2 += strChr2 + strCnName;
                            }
                        }

                    }
                    else
                    {
                        // On entering a new group, a trailing 零 is dropped and the finished
                        // group's unit (万, 亿 or 兆) is appended, unless the text already ends in 亿
                        // or 兆. For 100000, the digits 1 and 0 give 壹拾零. The change to the units
                        // group trims that to 壹拾 and adds 万. The trailing zeros add one 零, which
                        // the end step removes, giving 壹拾万.
                        if (strResult2.Length >= 2)
                        {
                            if (strResult2.Substring(strResult2.Length - 1, 1) == strTemp)
                            {
                                strResult2 = strResult2.Substring(0, strResult2.Length - 1);
                                // Clearing strChrPrev lets a zero in the new group write 零 again.
                                strChrPrev = "";
                            }
                        }

                        if (!strResult2.EndsWith("亿") && !strResult2.EndsWith("兆"))
                        {
                            strResult2 += strCnBase1;
                        }
                        if (strChrPrev != strTemp || strChr2 != strTemp)
                        {
                            if (strChr2 == strTemp)
                            {
                                strResult2 += strChr2 + "";
                            }
                            else
                            {
                                strResult2 += strChr2 + strCnName;
                            }
                        }

                    }

                    strCnBase1 = strCnBase;
                    strChrPrev = strChr2;
                }
                // A trailing 零 of the integer part is removed before 圆 is added.
                if (strResult2.Length - 2 >= 0)
                {
                    if (strResult2.Substring(strResult2.Length - 1, 1) == strTemp)
                    {
                        strResult2 = strResult2.Substring(0, strResult2.Length - 1);
                    }
                }
                strResult2 += strChrMonetary;

                strResult = "";
                // A zero fraction ends the text with 整, as in 壹拾万圆整.
                if (double.Parse(strNumDec) == 0)
                {
                    if (strChrMonetary == "圆")
                    {
                        strResult2 = strResult2 + "整";
                    }
                    else
                    {
                        strResult2 = strResult2 + "";
                    }
                }
                else
                {
                    intL = intNumPr;

                    strChr2 = "";
                    strChrPrev = "";

                    // Fraction digits are read from the fourth back to the first and prepended.
                    // Each non-zero digit gets its unit from Jedec, with one 零 per run of zeros.
                    // For 1005.5, the integer part gives 壹仟零伍圆 and the fraction 5000 gives 伍角零.
                    // The joined text 壹仟零伍圆伍角零 loses its final 零 below and returns 壹仟零伍圆伍角.
                    for (i = intL; i > 0; i--)
                    {
                        strChr1 = strNumDec.Substring(i - 1, 1);
                        strChr2 = Num2cn(strChr1);
                        if (strChrMonetary == "圆")
                        {
                            strCnName = Jedec(i);
                            if (strChr2 != strTemp || strResult != null)
                            {
                                if (strChrPrev != strTemp || strChr2 != strTemp)
                                {
                                    if (strChr2 == strTemp)
                                    {
                                        strResult = strChr2 + "" + strResult;
                                    }
                                    else
                                    {
                                        strResult = strChr2 + strCnName + strResult;
                                    }
                                }
                            }
                        }
                        else
                        {
                            strCnName = "";
                            if (strChr2 != strTemp || strResult != null)
                            {
                                strResult = strChr2 + strResult;
                            }
                        }
                        strChrPrev = strChr2;
                    }
                }

                strResult = strFu + strResult2 + strResult;
                if (strResult.Substring(strResult.Length - 1, 1) == "零")
                {
                    strResult = strResult.Substring(0, strResult.Length - 1);
                    return strResult;
                }
                else
                {
                    return strResult;
                }

            }
            catch
            {
                // Any exception yields the number followed by 转换失败! rather than propagating.
                strResult = num.ToString() + "转换失败!";
                return strResult;
            }
        }


        /* 函数定义开始 */

        private static String Jedec(int num)
        {
            // Maps fractional positions 1 to 4 onto 角, 分, 厘 and 毫; any other position gives an
            // empty unit.
            string strReturn = "";

            switch (num)
            {
                case 1:
                    strReturn = "角";
                    break;
                case 2:
                    strReturn = "分";
                    break;
                case 3:
                    strReturn = "厘";
                    break;
                case 4:
                    strReturn = "毫";
                    break;
                default:
                    strReturn = "";
                    break;
            }
            return strReturn;
        }

        private static string Len2cnbase(int cn)
        {
            // Gives the group unit for a digit position counted from the units digit: 1-4 none,
            // 5-8 万, 9-13 亿, 14-19 兆, and N/A beyond. The 15-digit limit in getMoneyStr keeps
            // positions within 1-15.
            string strReturn = "";
            if (cn >= 14 && cn <= 19) strReturn = "兆";
            else if ((cn >= 9 && cn <= 13)) strReturn = "亿";
            else if ((cn >= 5 && cn <= 8)) strReturn = "万";
            else if ((cn < 5)) strReturn = "";
            else
                strReturn = "N/A";

            return strReturn;
        }

        private static String Len2cnname(int len)
        {
            // Gives the place name within a group for positions 1-16, repeating none, 拾, 佰, 仟.
            // Position 13 gives 万, and 17 or more gives N/A.
            string strTmp = "";
            switch (len)
            {
                case 1:
                    strTmp = "";
                    break;
                case 2:
                    strTmp = "拾";
                    break;
                case 3:
                    strTmp = "佰";
                    break;
                case 4:
                    strTmp = "仟";
                    break;
                case 5:
                    strTmp = "";
                    break;
                case 6:
                    strTmp = "拾";
                    break;
                case 7:
                    strTmp = "佰";
                    break;
                case 8:
                    strTmp = "仟";
                    break;
                case 9:
                    strTmp = "";
                    break;
                case 10:
                    strTmp = "拾";
                    break;
                case 11:
                    strTmp = "佰";
                    break;
                case 12:
                    strTmp = "仟";
                    break;
                case 13:
                    strTmp = "万";
                    break;
                case 14:
                    strTmp = "";
                    break;
                case 15:
                    strTmp = "拾";
                    break;
                case 16:
                    strTmp = "佰";
                    break;
                default:
                    strTmp = "N/A";
                    break;
            }
            return strTmp;
        }

        private static string Num2cn(string numchr)
        {
            // Turns one digit character into its uppercase numeral; any other string comes back
            // unchanged.
            string strReturn = "";
            switch (numchr)
            {
                case "0":
                    strReturn = "零";
                    break;
                case "1":
                    strReturn = "壹";
                    break;
                case "2":
                    strReturn = "贰";
                    break;
                case "3":
                    strReturn = "叁";
                    break;
                case "4":
                    strReturn = "肆";
                    break;
                case "5":
                    strReturn = "伍";
                    break;
                case "6":
                    strReturn = "陆";
                    break;
                case "7":
                    strReturn = "柒";
                    break;
                case "8":
                    strReturn = "捌";
                    break;
                case "9":
                    strReturn = "玖";
                    break;
                default:
                    strReturn = numchr;
                    break;
            }
            return strReturn;
        }

        public static string getPYStr(string str)
        {
            // Characters from 0x21 to 0x7E are copied as they are. Everything else, including the
            // ASCII space, goes through getPYChar, so a string of n characters gives n characters
            // of output.
            string tempSpelling = "";
            char ch;

            for (int i = 0; i < str.Length; i++)
            {
                ch = str[i];
                if (ch >= 0x21 && ch <= 0x7E)
                {
                    tempSpelling += ch.ToString();
                }
                else
                {
                    tempSpelling += getPYChar(ch.ToString());
                }
            }
            return tempSpelling;
        }

        private static string getPYChar(string c)
        {
            // A full-width space becomes an ordinary space and is returned as such.
            c = c.Replace("　", " "); //特殊处理全角空格GB2312或big5不含.  
            if (c == " " || c == "")
            {
                return c;
            }
            // The character is encoded with Encoding.Default. A single-byte result gives *, and
            // two bytes are combined high byte first into one code.
            byte[] array = System.Text.Encoding.Default.GetBytes(c);
            if (array.Length < 2) return "*";
            int i = array[0] * 256 + array[1];

            // The code is compared against ascending bounds, and the first bound above it picks
            // the letter. Codes below the first bound, or from the last bound upward, give *. The
            // letters i, u and v are never returned.
            if (i < 0xB0A1) return "*"; //非常规字符  
            if (i < 0xB0C5) return "a";
            if (i < 0xB2C1) return "b";
            if (i < 0xB4EE) return "c";
            if (i < 0xB6EA) return "d";
            if (i < 0xB7A2) return "e";
            if (i < 0xB8C1) return "f";
            if (i < 0xB9FE) return "g";
            if (i < 0xBBF7) return "h";
            if (i < 0xBFA6) return "j";
            if (i < 0xC0AC) return "k";
            if (i < 0xC2E8) return "l";
            if (i < 0xC4C3) return "m";
            if (i < 0xC5B6) return "n";
            if (i < 0xC5BE) return "o";
            if (i < 0xC6DA) return "p";
            if (i < 0xC8BB) return "q";
            if (i < 0xC8F6) return "r";
            if (i < 0xCBFA) return "s";
            if (i < 0xCDDA) return "t";
            if (i < 0xCEF4) return "w";
            if (i < 0xD1B9) return "x";
            if (i < 0xD4D1) return "y";
            if (i < 0xD7FA) return "z";
            return "*";
        }
    }
}
