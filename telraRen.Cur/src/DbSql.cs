/*
 * Wraps one shared SqlConnection and runs SQL text through it. A statement can run as a non-query
 * that returns the affected row count, or as a query filled into a DataTable or DataSet, each with
 * an optional SqlParameter array. Each execute and fill method builds a fresh SqlCommand bound to
 * Conn, so the caller owns Conn's connection string and its open state. Failures inside
 * ExecuteNonQuery or Fill are rethrown as a plain Exception whose message is the original
 * exception's full ToString text.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace telraRen.Cur
{
    /// <summary>
    /// DbSql 的摘要说明。
    /// </summary>
    public class DbSql
    {
        /// <summary>
        /// Shared by every command here; callers set its ConnectionString and, for ExecuteSql, open
        /// it beforehand.
        /// </summary>
        public SqlConnection Conn = new SqlConnection();

        public DbSql()
        {
        }

        public bool testConnect()
        {
            bool resVal = true;
            // A separate connection is opened with the same string, so this probe only reads Conn
            // and leaves its state alone. Any failure, including a malformed string, yields false,
            // and the finally block closes the probe connection either way.
            SqlConnection sqlConn = new SqlConnection();
            try
            {
                sqlConn.ConnectionString = Conn.ConnectionString;
                sqlConn.Open();
            }
            catch
            {
                resVal = false;
            }
            finally
            {
                sqlConn.Close();
            }
            return resVal;
        }

        /// <summary>
        /// 执行sql语句，返回影响的行数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int ExecuteSql(string sql)
        {
            int rsVal = 0;
            SqlCommand Cmd = new SqlCommand();
            // ExecuteNonQuery needs Conn already open, and nothing in this method opens or closes
            // it.
            Cmd.Connection = this.Conn;
            Cmd.CommandText = sql;
            try
            {
                rsVal = Cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Wrapping keeps only the text of the original error, so callers cannot catch
                // SqlException by type from these methods.
                throw new Exception(ex.ToString());
            }
            return rsVal;
        }

        public int ExecuteSql(string sql, SqlParameter[] Parameter)
        {
            int rsVal = 0;
            SqlCommand Cmd = new SqlCommand();
            Cmd.Connection = this.Conn;
            Cmd.CommandText = sql;

            // Parameter must not be null. Each SqlParameter stays attached to this command
            // afterwards, so the same parameter objects cannot be added to the command of a later
            // call.
            foreach (SqlParameter p in Parameter)
            {
                Cmd.Parameters.Add(p);
            }
            try
            {
                rsVal = Cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return rsVal;
        }

        public DataTable GetDataTable(string sql)
        {
            SqlCommand mycm = new SqlCommand();
            mycm.Connection = this.Conn;
            DataTable rsVal = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter();
            mycm.CommandText = sql;
            da.SelectCommand = mycm;
            try
            {

                // Fill opens Conn itself when it is closed and closes it again afterwards; an
                // already open Conn is left open.
                da.Fill(rsVal);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return rsVal;
        }

        public DataTable GetDataTable(string sql, SqlParameter[] Parameter)
        {
            SqlCommand mycm = new SqlCommand();
            mycm.Connection = this.Conn;
            DataTable rsVal = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter();
            mycm.CommandText = sql;
            foreach (SqlParameter p in Parameter)
            {
                mycm.Parameters.Add(p);
            }
            da.SelectCommand = mycm;
            try
            {

                da.Fill(rsVal);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return rsVal;
        }

        public DataSet GetDataSet(string sql)
        {
            SqlCommand mycm = new SqlCommand();
            mycm.Connection = this.Conn;
            DataSet rsVal = new DataSet();
            SqlDataAdapter da = new SqlDataAdapter();
            mycm.CommandText = sql;
            da.SelectCommand = mycm;
            try
            {

                // Fill creates one table per result set, so a batch of several SELECT statements
                // yields several tables.
                da.Fill(rsVal);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return rsVal;
        }

        public DataSet GetDataSet(string sql, SqlParameter[] Parameter)
        {
            SqlCommand mycm = new SqlCommand();
            mycm.Connection = this.Conn;
            DataSet rsVal = new DataSet();
            SqlDataAdapter da = new SqlDataAdapter();
            mycm.CommandText = sql;
            foreach (SqlParameter p in Parameter)
            {
                mycm.Parameters.Add(p);
            }
            da.SelectCommand = mycm;
            try
            {
                da.Fill(rsVal);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return rsVal;
        }
    }
}
