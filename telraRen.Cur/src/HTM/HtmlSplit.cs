/*
 * Cuts a string into two or three parts by a percentage and can then move each cut so it does not
 * fall inside an HTML tag. SourceStr, TopDown and Ratio are set through the constructor or the
 * properties before getSplit is called; getSplit picks the layout from TopDown 1 to 4 and sizes
 * the parts from Ratio. getSplitHtml calls getSplit and shifts partial tags across the cuts.
 */
using System;
using System.Xml.Serialization;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace telraRen.Cur.HTM
{
    public class HtmlSplit
    {
        private string _SourceStr = "";
        private int _TopDown = 1;
        private int _Ratio = 100;

        public HtmlSplit() { }
        public HtmlSplit(string sourcestr, int topdown, int ratio)
        {
            _SourceStr = sourcestr;
            _TopDown = topdown;
            _Ratio = ratio;
        }
        public string SourceStr
        {
            get { return _SourceStr; }
            set { _SourceStr = value; }
        }
        public int TopDown
        {
            get { return _TopDown; }
            set { _TopDown = value; }
        }
        public int Ratio
        {
            get { return _Ratio; }
            set { _Ratio = value; }
        }

        public string[] getSplit()
        {
            // A TopDown outside 1 to 4 returns three nulls; modes 1 and 2 leave the third part
            // empty.
            string[] str = new string[3];
            double L = _SourceStr.Length;
            double I = Ratio;

            if (_TopDown == 1)
            {
                // Ratio 100 keeps the whole string in one part without a cut; a Ratio above 100 or
                // below 0 gives Substring a length outside the string, which throws.
                if (_Ratio == 100)
                {
                    str[0] = _SourceStr;
                    str[1] = "";
                }
                else
                {
                    // The first part gets Ratio percent of the length, rounded by Convert.ToInt32:
                    // 200 characters at Ratio 30 give 60 and 140.
                    str[0] = _SourceStr.Substring(0, Convert.ToInt32(L / 100 * I));
                    str[1] = _SourceStr.Substring(str[0].Length, _SourceStr.Length - str[0].Length);
                }
                str[2] = "";
            }
            if (_TopDown == 2)
            {
                if (_Ratio == 100)
                {
                    str[0] = "";
                    str[1] = _SourceStr;
                }
                else
                {
                    // Here the second part gets Ratio percent: 200 characters at Ratio 30 give 140
                    // and 60.
                    str[0] = _SourceStr.Substring(0, Convert.ToInt32(L - L / 100 * I));
                    str[1] = _SourceStr.Substring(str[0].Length, _SourceStr.Length - str[0].Length);
                }
                str[2] = "";
            }
            if (_TopDown == 3)
            {
                if (_Ratio == 100)
                {
                    str[0] = "";
                    str[1] = _SourceStr;
                    str[2] = "";
                }
                else
                {
                    // The middle gets Ratio percent and the rest is split evenly: 200 characters
                    // at Ratio 30 give 70, 60 and 70.
                    str[0] = _SourceStr.Substring(0, Convert.ToInt32(L / 100 * ((100 - I) / 2)));
                    str[1] = _SourceStr.Substring(str[0].Length, Convert.ToInt32(L / 100 * Ratio));
                    str[2] = _SourceStr.Substring(str[0].Length + str[1].Length, _SourceStr.Length - (str[0].Length + str[1].Length));
                }
            }
            if (_TopDown == 4)
            {
                if (_Ratio == 100)
                {
                    str[0] = _SourceStr;
                    str[1] = "";
                    str[2] = "";
                }
                else
                {
                    // Half of Ratio percent goes at each end and the rest in the middle: 200
                    // characters at Ratio 30 give 30, 140 and 30.
                    str[0] = _SourceStr.Substring(0, Convert.ToInt32(L / 100 * I / 2));
                    str[1] = _SourceStr.Substring(str[0].Length, Convert.ToInt32(L / 100 * (100 - Ratio)));
                    str[2] = _SourceStr.Substring(str[0].Length + str[1].Length, _SourceStr.Length - (str[0].Length + str[1].Length));
                }
            }

            return str;
        }

        public string[] getSplitHtml()
        {
            string[] str = getSplit();
            if (_TopDown == 1)
            {
                // A cut is inside a tag when the text before it has a '<' after its last '>' and
                // the text after it has a '>' before any '<'; a missing '>' counts as position 0
                // and a missing '<' as the end.
                int p = str[0].LastIndexOf("<");
                int p1 = str[0].LastIndexOf(">");
                int n = str[1].IndexOf("<");
                int n1 = str[1].IndexOf(">");
                if (p > -1 && n1 > -1)
                {
                    if (p1 == -1) p1 = 0;
                    if (n == -1) n = str[1].Length;
                    if (p > p1 && n > n1)
                    {
                        // The tag's tail moves into the first part: 'ab<sp' and 'an>cd' become
                        // 'ab<span>' and 'cd'.
                        str[0] = str[0] + str[1].Substring(0, n1 + 1);
                        str[1] = str[1].Substring(n1 + 1, str[1].Length - (n1 + 1));
                    }
                }
            }

            if (_TopDown == 2)
            {
                int p = str[0].LastIndexOf("<");
                int p1 = str[0].LastIndexOf(">");
                int n = str[1].IndexOf("<");
                int n1 = str[1].IndexOf(">");
                if (p > -1 && n1 > -1)
                {
                    if (p1 == -1) p1 = 0;
                    if (n == -1) n = str[1].Length;
                    if (p > p1 && n > n1)
                    {
                        // The tag's head moves into the second part instead: 'ab<sp' and 'an>cd'
                        // become 'ab' and '<span>cd'.
                        str[1] = str[0].Substring(p, str[0].Length - p) + str[1];
                        str[0] = str[0].Substring(0, p);
                    }
                }
            }

            if (_TopDown == 3 || _TopDown == 4)
            {
                int p0 = str[0].LastIndexOf("<");
                int p01 = str[0].LastIndexOf(">");
                int n0 = str[1].IndexOf("<");
                int n01 = str[1].IndexOf(">");
                int n = str[2].IndexOf("<");
                int n1 = str[2].IndexOf(">");

                // A tag opened in the first part that crosses a bracket-free middle and closes in
                // the third pulls the whole middle and the tag's tail into the first part.
                if (p0 > -1 && n1 > -1 && n0 < 0 && n01 < 0)
                {
                    if (p01 == -1) p01 = 0;
                    if (n == -1) n = str[2].Length;
                    if (p0 > p01 && n > n1)
                    {
                        str[0] = str[0] + str[1];
                        str[1] = "";
                        str[0] = str[0] + str[2].Substring(0, n1 + 1);
                        str[2] = str[2].Substring(n1 + 1, str[2].Length - (n1 + 1));
                    }
                }

                // Uses positions taken before the block above, which runs only when the middle has
                // no '>', so at most one of the two acts.
                if (p0 > -1 && n01 > -1)
                {
                    if (p01 == -1) p01 = 0;
                    if (n0 == -1) n0 = str[1].Length;
                    if (p0 > p01 && n0 > n01)
                    {
                        str[1] = str[0].Substring(p0, str[0].Length - p0) + str[1];
                        str[0] = str[0].Substring(0, p0);
                    }
                }

                // Checked on the parts as they now stand; after the merge above the middle is
                // empty, so nothing moves.
                int p = str[1].LastIndexOf("<");
                int p1 = str[1].LastIndexOf(">");
                int n2 = str[2].IndexOf("<");
                int n3 = str[2].IndexOf(">");
                if (p > -1 && n3 > -1)
                {
                    if (p1 == -1) p1 = 0;
                    if (n2 == -1) n2 = str[2].Length;
                    if (p > p1 && n2 > n3)
                    {
                        str[1] = str[1] + str[2].Substring(0, n3 + 1);
                        str[2] = str[2].Substring(n3 + 1, str[2].Length - (n3 + 1));
                    }
                }
            }
            return str;
        }
    }
}
