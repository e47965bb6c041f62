/*
 * Splits the rows of a DataTable into fixed-size pages and builds HTML link bars for moving
 * between them. Either constructor with a row count, initDataTable or the PageSize setter runs
 * inited, which works out PageCountFull and PageCount; every other method reads those counts.
 * getPageRows copies one page of row references out of the table given to initDataTable, and
 * getPageRowsDesc reverses that page. getPageGos and getPageGosDesc build link strings from a URL
 * template in which %page% is replaced by a page number, using the four label strings set by
 * stringChar or the label properties.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace telraRen.Cur.DAT
{
    public class DataPage
    {
        /// <summary>
        /// DataPage
        /// </summary>
        public DataPage()
        {
        }

        /// <summary>
        /// DataPage
        /// </summary>
        /// <param name="rowcount"></param>
        /// <param name="pagesize"></param>
        public DataPage(int rowcount, int pagesize) 
        {
            // No table is stored here, so getPageRows returns an empty array until initDataTable
            // supplies one; these counts serve the link bars alone.
            _RowsCount = rowcount;
            _PageSize = pagesize;
            inited();
        }
        /// <summary>
        /// InitDataTable
        /// </summary>
        public void initDataTable(DataTable dt)
        {
            // The row count always comes from the table, replacing any count given to the
            // constructor, and the page counts are recomputed against the current PageSize.
            odt = dt;
            _RowsCount = odt.Rows.Count;
            inited();
        }

        /// <summary>
        /// The table whose rows getPageRows reads by index; it stays null until initDataTable is
        /// called.
        /// </summary>
        private DataTable odt;

        /// <summary>
        /// inited
        /// </summary>
        private void inited() 
        {
            // Page count is rows divided by page size, rounded up: 53 rows at 25 per page give dc
            // 2.12 and a full count of 2, so PageCount is 3, while 50 rows give exactly 2.0 and
            // PageCount stays 2. Zero rows give zero pages.
            double dc = (double)_RowsCount / (double)_PageSize;
            _PageCountFull = _RowsCount / _PageSize;
            if (dc > _PageCountFull)
            {
                _PageCount = _PageCountFull + 1;
            }
            else
            {
                _PageCount = _PageCountFull;
            }
        }


        //首页，上页，下页，末页
        private string _StringFirst = "[首页]";
        private string _StringPrivious = "[上页]";
        private string _StringNext = "[下页]";
        private string _StringLast = "[末页]";
        //首页，上页，下页，末页
        /// <summary>
        /// 页字符
        /// </summary>
        public string StringFirst 
        {
            set
            {
                _StringFirst = value;
            }
            get
            {
                return _StringFirst;
            }
        }
        public string StringPrivious
        {
            set
            {
                _StringPrivious = value;
            }
            get
            {
                return _StringPrivious;
            }
        }
        public string StringNext
        {
            set
            {
                _StringNext = value;
            }
            get
            {
                return _StringNext;
            }
        }
        public string StringLast
        {
            set
            {
                _StringLast = value;
            }
            get
            {
                return _StringLast;
            }
        }
        /// <summary>
        /// 页字符
        /// </summary>
        public void stringChar(int imode) 
        {
            // Mode 0 restores the default labels and mode 1 switches all four to English; any
            // other value leaves the current labels as they are.
            if (imode == 0)
            {
                _StringFirst = "[首页]";
                _StringPrivious = "[上页]";
                _StringNext = "[下页]";
                _StringLast = "[末页]";
            }
            if (imode == 1)
            {
                _StringFirst = "[First]";
                _StringPrivious = "[Privious]";
                _StringNext = "[Next]";
                _StringLast = "[Last]";
            }
        }


        /// <summary>
        /// Rows per page; the default of 25 holds when the parameterless constructor is used.
        /// </summary>
        private int _PageSize = 25;
        /// <summary>
        /// 分页容量
        /// </summary>
        public int PageSize 
        {
            set 
            {
                // Zero or negative sizes are stored as 1, so the division in inited gets a
                // positive divisor on this path, and the page counts are recomputed at once
                // because they depend on the size.
                if (value <= 0) 
                {
                    _PageSize = 1;
                }
                else
                {
                    _PageSize = value;
                }
                inited();
            }
            get 
            {
                return _PageSize;
            }
        }

        private int _ViewPageSize = 50;
        /// <summary>
        /// 分页列表容量
        /// </summary>
        public int ViewPageSize
        {
            // The link bars show a page only when its distance from the current page is below this
            // value; values at or below zero are stored as 1, and no recount is needed because the
            // page counts do not use it.
            set
            {
                if (value <= 0)
                {
                    _ViewPageSize = 1;
                }
                else
                {
                    _ViewPageSize = value;
                }
            }
            get
            {
                return _ViewPageSize;
            }
        }

        private int _PageCount;
        /// <summary>
        /// 分页总数
        /// </summary>
        public int PageCount
        {
            get
            {
                return _PageCount;
            }
        }
        /// <summary>
        /// Pages filled completely; one less than PageCount whenever the last page is partial.
        /// </summary>
        private int _PageCountFull;
        /// <summary>
        /// 满分页总数
        /// </summary>
        public int PageCountFull
        {
            get
            {
                return _PageCountFull;
            }
        }

        private int _RowsCount;
        /// <summary>
        /// 值总数
        /// </summary>
        public int RowsCount
        {
            get { return _RowsCount; }
        }

        /// <summary>
        /// 获取当前页数据行集
        /// </summary>
        /// <param name="iPage">页号</param>
        /// <returns></returns>
        public DataRow[] getPageRows(int iPage)
        {
            // An empty array comes back when there are no pages or no table; out-of-range page
            // numbers are clamped to the first or last page rather than rejected.
            if (_PageCount == 0 || odt == null) { return new DataRow[0]; }
            if (iPage <= 0) { iPage = 1; }
            if (iPage > _PageCount) { iPage = _PageCount; }
            DataRow[] drs;
            if (iPage != _PageCount)
            {
                drs = new DataRow[PageSize];
            }
            else
            {
                // Only the last page may be short: with 53 rows at 25 per page, page 3 holds 53 -
                // 2 * 25 = 3 rows.
                int a = _RowsCount - (_PageCount - 1) * PageSize;
                drs = new DataRow[a];
            }
            // Rows are copied by index from the start of the page, so page 3 above reads table
            // rows 50 to 52; the array holds the table's own DataRow objects.
            int Iindex = (iPage - 1) * PageSize;
            for (int i = 0; i < drs.Length; i++)
            {
                drs[i] = odt.Rows[Iindex + i];
            }
            return drs;
        }



        /// <summary>
        /// 获取当前页数据行集(倒序)
        /// </summary>
        /// <param name="iPage">页号</param>
        /// <returns></returns>
        public DataRow[] getPageRowsDesc(int iPage)
        {
            // Only the order within one page is reversed; pages are numbered as in getPageRows, so
            // page 1 still holds the table's first rows, last one first.
            DataRow[] drsB = this.getPageRows(iPage);
            DataRow[] drsR = new DataRow[drsB.Length];
            for (int i = 0; i < drsR.Length; i++)
            {
                drsR[i] = drsB[drsB.Length - 1 - i];
            }
            return drsR;
        }
        /// <summary>
        /// 不带表单方式分页
        /// </summary>
        /// <returns></returns>
        public string getPageGos(int iPage,string MaskFile)
        {
            // Clamping runs before the empty check, so with no pages iPage may become 0, but an
            // empty string is returned before it is used.
            if (iPage <= 0) { iPage = 1; }
            if (iPage > _PageCount) { iPage = _PageCount; }
            if (_PageCount == 0) { return ""; }
            string str = "";
            // Each link replaces %page% in MaskFile with its target page number; first and
            // previous links are left out on page 1.
            if(iPage != 1)
            {
                str += "<a href="+MaskFile.Replace("%page%","1")+">"+_StringFirst+"</a> ";
                str += "<a href=" + MaskFile.Replace("%page%", Convert.ToString(iPage - 1)) + ">" + _StringPrivious + "</a> ";
            }
            for (int i = 1; i <= _PageCount; i++)
            {
                if (ViewPageSize == 0)
                {
                    if (i == iPage)
                    {
                        str += "("+i + ") ";
                    }
                    else
                    {
                        str += "<a href="+MaskFile.Replace("%page%",i.ToString())+">["+i+"]</a> ";
                    }
                }
                else
                {
                    // The current page appears in parentheses without a link; another page gets a
                    // link only when its distance is below ViewPageSize, so with ViewPageSize 3
                    // and page 5 current the bar reads [3] [4] (5) [6] [7].
                    if (i == iPage)
                    {
                        str += "(" + i + ") ";
                    }
                    else if ((iPage > i && iPage - i < ViewPageSize) || (iPage < i && i - iPage < ViewPageSize))
                    {
                        str += "<a href=" + MaskFile.Replace("%page%", i.ToString()) + ">[" + i + "]</a> ";
                    }
                }
            }
            // Next and last links are left out on the last page.
            if (iPage != _PageCount)
            {
                str += "<a href=" + MaskFile.Replace("%page%", Convert.ToString(iPage + 1)) + ">" + _StringNext + "</a> ";
                str += " <a href=" + MaskFile.Replace("%page%", Convert.ToString(_PageCount)) + ">" + _StringLast + "</a>";
            }
            return str;
        }
        /// <summary>
        /// 不带表单方式分页(倒序显示)
        /// </summary>
        /// <returns></returns>
        public string getPageGosDesc(int iPage, string MaskFile)
        {
            if (iPage <= 0) { iPage = 1; }
            if (iPage > _PageCount) { iPage = _PageCount; }
            if (_PageCount == 0) { return ""; }
            string str = "";
            // Pages run from the highest number down, so the roles flip: previous points to iPage
            // + 1, next to iPage - 1 and last to page 1, each left out at the matching end.
            if (iPage != _PageCount)
            {
                str += "<a href=" + MaskFile.Replace("%page%", "0") + ">" + _StringFirst + "</a> ";
                str += "<a href=" + MaskFile.Replace("%page%", Convert.ToString(iPage + 1)) + ">" + _StringPrivious + "</a> ";
            }
            for (int i = _PageCount; i >= 1; i--)
            {
                if (ViewPageSize == 0)
                {
                    if (i == iPage)
                    {
                        str += "(" + (_PageCount - i + 1) + ") ";
                    }
                    else
                    {
                        str += "<a href=" + MaskFile.Replace("%page%", i.ToString()) + ">[" + i + "]</a> ";
                    }
                }
                else
                {
                    // In this branch a page is labelled by its position counted from the highest
                    // page, _PageCount - i + 1, while its link keeps the real number i: with 7
                    // pages, page 7 shows as 1 and page 5 as 3.
                    if (i == iPage)
                    {
                        str += "(" + (_PageCount - i + 1) + ") ";
                    }
                    else if ((iPage > i && iPage - i < ViewPageSize) || (iPage < i && i - iPage < ViewPageSize))
                    {
                        str += "<a href=" + MaskFile.Replace("%page%", i.ToString()) + ">[" + (_PageCount - i + 1) + "]</a> ";
                    }
                    
                }
            }
            if (iPage != 1)
            {
                str += "<a href=" + MaskFile.Replace("%page%", Convert.ToString(iPage - 1)) + ">" + _StringNext + "</a> ";
                str += " <a href=" + MaskFile.Replace("%page%", Convert.ToString(1)) + ">" + _StringLast + "</a>";
            }
            return str;
        }
    }
}
