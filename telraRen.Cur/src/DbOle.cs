/*
 * Wraps one OleDb connection, held in the public Conn field, and runs SQL through it. Statements
 * run either as non-query commands that return an affected-row count, or as queries whose results
 * are filled into a DataTable or DataSet. Callers set Conn's connection string and manage its
 * opening and closing themselves. Every command method builds a fresh OleDbCommand bound to that
 * shared connection, and each overload pair differs only in first copying a parameter array into
 * the command. Provider failures are rethrown as a plain Exception whose message is the original
 * exception's full ToString text.
 */
using System;
using System.Data;
using System.Data.OleDb;
namespace telraRen.Cur
{
    /// <summary>
    /// 基于Ole的Odbc访问数据库的处理
    /// </summary>
    public class DbOle
    {
        /// <summary>
        /// The one connection shared by every command method. Callers assign its ConnectionString,
        /// and for ExecuteSql they must open it beforehand, because ExecuteNonQuery does not open a
        /// closed connection.
        /// </summary>
        public OleDbConnection Conn = new OleDbConnection();
        public DbOle()
        {
        }
        /// <summary>
        /// 测试联接 如果成功返回true 否则返回false
        /// </summary>
        /// <returns></returns>
        public bool testConnect()
        {
            bool bReturn = true;
            // A separate connection is used so that probing never opens, closes or otherwise
            // changes the state of the shared Conn.
            OleDbConnection oConn = new OleDbConnection();
            try
            {
                // Setting an ill-formed connection string throws here, which also lands in the
                // catch and yields false.
                oConn.ConnectionString = this.Conn.ConnectionString;
                oConn.Open();
            }
            catch
            {
                bReturn = false;
            }
            finally
            {
                // Close is allowed on a connection that never opened, so this runs on both the
                // success path and the failure path.
                oConn.Close();
            }
            return bReturn;
        }
        /// <summary>
        /// 执行不是查询的SQL语句
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int ExecuteSql(string sql)
        {
            int result = 0;
            OleDbCommand Cmd = new OleDbCommand();
            Cmd.Connection = this.Conn;
            Cmd.CommandText = sql;
            try
            {
                // Throws InvalidOperationException if Conn is not open, and that exception also
                // goes through the wrapping catch below.
                result = Cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The new exception keeps the original's type, message and stack trace only as
                // text, and the original is not kept as InnerException.
                throw (new Exception(ex.ToString()));
            }
            return result;
        }
        /// <summary>
        /// 执行不是查询的SQL语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="Parameter">传入参数</param>
        /// <returns></returns>
        public int ExecuteSql(string sql, OleDbParameter[] Parameter)
        {
            int result = 0;
            OleDbCommand Cmd = new OleDbCommand();
            Cmd.Connection = this.Conn;
            Cmd.CommandText = sql;
            // Parameters are added in array order, and OleDb binds them by position to the ?
            // placeholders in the SQL, so the array order must match the placeholders. A null
            // array throws here, outside the try, and is not wrapped.
            foreach (OleDbParameter o in Parameter)
            {
                Cmd.Parameters.Add(o);
            }
            try
            {
                result = Cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
            return result;
        }
        /// <summary>
        /// 执行SQL查询语句，返回一个DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql)
        {
            OleDbCommand Cmd = new OleDbCommand();
            Cmd.Connection = this.Conn;
            DataTable _DataTable = new DataTable();
            OleDbDataAdapter _OleDbDataAdapter = new OleDbDataAdapter();
            Cmd.CommandText = sql;
            _OleDbDataAdapter.SelectCommand = Cmd;
            try
            {
                // Fill opens Conn itself if it is closed and closes it again afterwards, but
                // leaves an already open connection open.
                _OleDbDataAdapter.Fill(_DataTable);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
            return _DataTable;
        }
        /// <summary>
        /// 执行SQL查询语句（含参数），返回一个DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="Parameter"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql, OleDbParameter[] Parameter)
        {
            OleDbCommand Cmd = new OleDbCommand();
            Cmd.Connection = this.Conn;
            DataTable _DataTable = new DataTable();
            OleDbDataAdapter _OleDbDataAdapter = new OleDbDataAdapter();
            Cmd.CommandText = sql;
            foreach (OleDbParameter o in Parameter)
            {
                // Same positional binding as in ExecuteSql: the parameters must be in the order of
                // the ? placeholders in the query.
                Cmd.Parameters.Add(o);
            }
            _OleDbDataAdapter.SelectCommand = Cmd;
            try
            {
                _OleDbDataAdapter.Fill(_DataTable);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
            return _DataTable;
        }
        /// <summary>
        /// 执行SQL查询语句，返回一个DataSet
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string sql)
        {
            OleDbCommand Cmd = new OleDbCommand();
            Cmd.Connection = this.Conn;
            DataSet _DataSet = new DataSet();
            OleDbDataAdapter _OleDbDataAdapter = new OleDbDataAdapter();
            Cmd.CommandText = sql;
            _OleDbDataAdapter.SelectCommand = Cmd;
            try
            {
                // Each result set returned by the query becomes its own table, named Table, Table1
                // and so on in order.
                _OleDbDataAdapter.Fill(_DataSet);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
            return _DataSet;
        }
        /// <summary>
        /// 执行SQL查询语句（含参数），返回一个DataSet
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="Parameter"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string sql, OleDbParameter[] Parameter)
        {
            OleDbCommand Cmd = new OleDbCommand();
            Cmd.Connection = this.Conn;
            DataSet _DataSet = new DataSet();
            OleDbDataAdapter _OleDbDataAdapter = new OleDbDataAdapter();
            Cmd.CommandText = sql;
            foreach (OleDbParameter o in Parameter)
            {
                Cmd.Parameters.Add(o);
            }
            _OleDbDataAdapter.SelectCommand = Cmd;
            try
            {
                _OleDbDataAdapter.Fill(_DataSet);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.ToString()));
            }
            return _DataSet;
        }
    }
}
