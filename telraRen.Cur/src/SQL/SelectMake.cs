/*
 * Builds a SQL statement by putting the conditions passed to add, joined with " and " after
 * "where", between the select text and the order text. For example, "select * from t" with "a=1",
 * "b=2" and "order by a" gives "select * from t where a=1 and b=2 order by a". With no conditions,
 * the where clause is omitted and the parts are joined by spaces.
 */
using System.Collections;

namespace telraRen.Cur.SQL
{
    public class SelectMake
    {
        private string _Select = "";
        private string _Order = "";
        private ArrayList _Wstr = new ArrayList();
        public SelectMake()
        { 
            
        }
        public SelectMake(string select)
        {
            _Select = select;
        }

        public SelectMake(string select,string order)
        {
            _Select = select;
            _Order = order;
        }
        public string Select
        {
            get { return _Select; }
            set { _Select = value; }
        }
        public string Order
        {
            get { return _Order; }
            set { _Order = value; }
        }

        public void add(string wstr)
        {
            _Wstr.Add(wstr);
        }

        public string getSql()
        {
            string wsql = "";
            if (_Wstr.Count > 0)
            {
                wsql = "where " + _Wstr[0];
            }
            if (_Wstr.Count > 1)
            {
                for (int i = 1; i < _Wstr.Count; i++)
                {
                    wsql = wsql + " and " + _Wstr[i];
                }
            }
            wsql = _Select + " " + wsql + " " + _Order;
            return wsql;
        }
    }
}
