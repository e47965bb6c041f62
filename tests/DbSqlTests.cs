/*
 * Drives DbSql against a local TDS server to check connection testing, statements run through
 * ExecuteSql with and without SqlParameter arrays, and reads through GetDataTable and GetDataSet.
 * It then checks how errors are wrapped and that a refused connection is reported. One DbSql and
 * its Conn are used throughout, so Open has to follow testConnect, and Close has to come before
 * the connection string is changed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using telraRen.Cur;
using telraRen.Stubs;
using Xunit;

namespace telraRen.Tests
{
    public class DbSqlTests
    {
        [Fact]
        public void DbSql_runs_statements_with_and_without_parameters()
        {
            using (TdsServer server = new TdsServer(0))
            {
                DbSql db = new DbSql();
                // Pooling=false stops ADO.NET from keeping a closed connection for reuse.
                db.Conn.ConnectionString = "Data Source=tcp:127.0.0.1," + server.Port + ";User ID=sa;Password=pw;Encrypt=false;Pooling=false";
                // testConnect must leave Conn closed, because opening a SqlConnection that is
                // already open throws.
                Assert.True(db.testConnect());
                db.Conn.Open();
                // ExecuteSql returns the affected-row count: -1 for the create and 2 for the
                // two-row insert.
                Assert.Equal(-1, db.ExecuteSql("create table users (id int, name nvarchar(20))"));
                Assert.Equal(2, db.ExecuteSql("insert into users values (1, '张三'), (2, '李四')"));
                Assert.Equal(1, db.ExecuteSql("insert into users values (@id, @name)",
                    new[] { new SqlParameter("@id", 3), new SqlParameter("@name", "王五") }));

                DataTable all = db.GetDataTable("select id, name from users order by id");
                Assert.Equal(new[] { "id", "name" }, all.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(new[] { "张三", "李四", "王五" }, all.Rows.Cast<DataRow>().Select(r => (string)r["name"]));
                DataTable one = db.GetDataTable("select name from users where id = @id", new[] { new SqlParameter("@id", 2) });
                Assert.Equal("李四", one.Rows.Cast<DataRow>().Single()[0]);

                DataSet ds = db.GetDataSet("select count(*) as n from users");
                Assert.Equal(3L, ds.Tables[0].Rows[0]["n"]);
                ds = db.GetDataSet("select id from users where name = @name", new[] { new SqlParameter("@name", "王五") });
                Assert.Equal(3L, ds.Tables[0].Rows[0]["id"]);
                ds = db.GetDataSet("select id from users order by id; select name from users where id = 2");
                // Two statements in one batch give two tables, with 3 rows and 1 row.
                Assert.Equal(new[] { 3, 1 }, ds.Tables.Cast<DataTable>().Select(t => t.Rows.Count));
                Assert.Equal("李四", ds.Tables[1].Rows[0]["name"]);

                Assert.Equal(-1, db.ExecuteSql("create table logs (at datetime, ok bit, amount decimal(10,2))"));
                DateTime at = new DateTime(2026, 12, 18, 9, 30, 15);
                Assert.Equal(1, db.ExecuteSql("insert into logs values (@at, @ok, @amount)",
                    new[] { new SqlParameter("@at", at), new SqlParameter("@ok", true), new SqlParameter("@amount", 12.5m) }));
                DataRow log = db.GetDataTable("select at, ok, amount from logs where at = @at", new[] { new SqlParameter("@at", at) }).Rows[0];
                // Values come back as the server reports them: the bit as 1L and the decimal 12.5
                // as a double.
                Assert.Equal(new object[] { at, 1L, 12.5 }, log.ItemArray);
                // Failures reach the caller as a plain Exception rather than a SqlException; for
                // the bad SELECT below, the message holds both the server's text and the name
                // SqlException.
                Assert.Throws<Exception>(() => db.ExecuteSql("insert into logs values (@g)", new[] { new SqlParameter("@g", Guid.NewGuid()) }));
                Assert.Equal(1, db.ExecuteSql("delete from logs"));

                Exception e = Assert.Throws<Exception>(() => db.GetDataTable("selec * from users"));
                Assert.Contains("syntax error", e.Message);
                Assert.Contains("SqlException", e.Message);
                db.Conn.Close();

                // FreePort gives a port that nothing listens on, and Connect Timeout=3 limits how
                // long testConnect waits before it returns false.
                db.Conn.ConnectionString = "Data Source=tcp:127.0.0.1," + LocalHttp.FreePort() + ";User ID=sa;Password=pw;Connect Timeout=3;Pooling=false";
                Assert.False(db.testConnect());
            }
        }
    }
}
