/*
 * Checks the HTTP helpers against LocalHttp servers: text GET and POST with their UM_Return
 * results, decoding by the response charset, the retry and the ref query value of PubFun.httpGet3,
 * and HttpFile downloads with their events. ClosedUrl points at a port that nothing listens on,
 * for the error paths, where State is 0 and the message starts with 错误.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using telraRen.Cur;
using telraRen.Cur.MOD;
using telraRen.Cur.NET;
using telraRen.Uma;
using Xunit;

namespace telraRen.Tests
{
    public class HttpTests
    {
        /// <summary>
        /// FreePort releases the port at once, so requests to this URL are refused.
        /// </summary>
        static string ClosedUrl { get { return "http://127.0.0.1:" + LocalHttp.FreePort() + "/x"; } }

        [Fact]
        public void HttpText_gets_and_posts_text()
        {
            using (LocalHttp srv = new LocalHttp(r => "答:" + r.HttpMethod + " " + r.Url.Query))
            {
                HttpText ht = new HttpText();
                UM_Return r = ht.httpGet(srv.Url + "a?q=1");
                Assert.Equal(1, r.State);
                Assert.Equal("答:GET ?q=1", r.Message);
                r = new Net_TextEx().httpPost(srv.Url + "p", "k=中");
                Assert.Equal(1, r.State);
                // The POST URL has no query, so the server's echo ends after the method; the body
                // k=中 shows up in Requests.
                Assert.Equal("答:POST ", r.Message);
                Assert.Equal("POST /p k=中", srv.Requests.Last());

                r = ht.httpGet(ClosedUrl);
                Assert.Equal(0, r.State);
                Assert.StartsWith("错误", r.Message);
                r = ht.httpPost(ClosedUrl, "a=1");
                Assert.Equal(0, r.State);
                Assert.StartsWith("错误", r.Message);
                // A blank URL gives an empty message.
                Assert.Equal("", ht.httpGet(" ").Message);
            }
            using (LocalHttp gbk = new LocalHttp(r => "中文", "text/plain; charset=gbk"))
            {
                // The server encodes in GBK and says so; HttpText decodes by that charset, while
                // an HttpText built with UTF-8 does not give back the text.
                Assert.Equal("中文", new HttpText().httpGet(gbk.Url).Message);
                Assert.NotEqual("中文", new HttpText(Encoding.UTF8).httpGet(gbk.Url).Message);
            }
            using (LocalHttp none = new LocalHttp(r => "中文", "text/plain; charset="))
            {
                // With an empty charset, the server writes in its default encoding, and HttpText's
                // own fallback reads that back for both GET and POST.
                Assert.Equal("中文", new HttpText().httpGet(none.Url).Message);
                Assert.Equal("中文", new HttpText().httpPost(none.Url, "a=1").Message);
            }
            // A failed read releases its connection, so later requests to the host do not wait for one.
            using (LocalHttp bogus = new LocalHttp(r => "x", "text/plain; charset=x-bogus"))
            {
                // The server sends bytes in its default encoding but labels them x-bogus, which
                // the client cannot decode; each later call must repeat the first call's message
                // within the 3000 ms TimeOut.
                HttpText ht = new HttpText();
                ht.TimeOut = 3000;
                string get = ht.httpGet(bogus.Url).Message, post = ht.httpPost(bogus.Url, "a=1").Message;
                Assert.StartsWith("错误", get);
                for (int i = 0; i < 2; i++)
                {
                    Assert.Equal(get, ht.httpGet(bogus.Url).Message);
                    Assert.Equal(post, ht.httpPost(bogus.Url, "a=1").Message);
                }
            }
        }

        [Fact]
        public void httpGet3_adds_ref_and_tries_twice()
        {
            // The server starts only after the first try has failed, so the answer comes from the second.
            int port = LocalHttp.FreePort();
            LocalHttp srv = null;
            new System.Threading.Thread(() => { System.Threading.Thread.Sleep(300); srv = new LocalHttp(r => "ok", port: port); }).Start();
            // A request made before the server exists is refused, so a single entry in Requests
            // shows that the answer came from the later try.
            UM_Return ret = PubFun.httpGet3("http://127.0.0.1:" + port + "/s?a=1", 1000, 1);
            using (srv)
            {
                Assert.Equal("ok", ret.Message);
                Assert.Single(srv.Requests);
                // ref is 14 digits followed by 16 letters or digits, joined with & because the URL
                // already has a query; the trailing space stands for the empty body.
                Assert.Matches("^GET /s\\?a=1&ref=[0-9]{14}[0-9a-zA-Z]{16} $", srv.Requests[0]);
                // With true as the third argument, the call returns the body as a string and adds
                // no ref.
                Assert.Equal("ok", PubFun.httpGet3(srv.Url + "t", 0, true));
                Assert.Equal("GET /t ", srv.Requests.Last());
                Assert.Equal(1, PubFun.httpGet3(srv.Url + "u", 0, 1).State);
                // When the URL has no query, ref is joined with ? instead.
                Assert.Matches("^GET /u\\?ref=", srv.Requests.Last());
            }
            // On failure the string form gives an empty string, and the UM_Return form gives a
            // message that starts with 错误.
            Assert.Equal("", PubFun.httpGet3(ClosedUrl, 0, true));
            Assert.StartsWith("错误", PubFun.httpGet3(ClosedUrl, 0).Message);
        }

        [Fact]
        public void HttpFile_downloads_with_progress_events()
        {
            string body = new string('z', 25000);
            using (LocalHttp srv = new LocalHttp(r => body))
            {
                string dir = Temp.Dir() + "/";
                HttpFile hf = new HttpFile(srv.Url + "files/data.bin");
                long size = 0;
                List<long> progress = new List<long>();
                UM_Return done = null;
                // OnUrlSize receives the content length, OnDown the total and the bytes so far,
                // and OnDowned the same UM_Return that downToPath returns.
                hf.OnUrlSize += s => size = s;
                hf.OnDown += (all, got) => progress.Add(got);
                hf.OnDowned += r => done = r;
                UM_Return ret = hf.downToPath(dir);
                Assert.Equal(1, ret.State);
                Assert.Same(ret, done);
                // Code holds the saved path: the directory plus the last URL segment.
                Assert.Equal(dir + "data.bin", ret.Code);
                Assert.Equal(body, File.ReadAllText(dir + "data.bin"));
                Assert.Equal(25000, size);
                Assert.Equal(25000, progress.Last());
                Assert.True(progress.Count > 1);
                Assert.Equal(100, hf.getDownRate());

                progress.Clear();
                // Changing FileUrl reuses the object and the counters restart, so the second run
                // peaks at 25000 rather than 50000.
                hf.FileUrl = srv.Url + "files/again.bin";
                Assert.Equal(1, hf.downToPath(dir).State);
                Assert.Equal(25000, progress.Max());
                Assert.Equal(25000, hf.DownByte);
                Assert.Equal(100, hf.getDownRate());

                HttpFile bad = new HttpFile(ClosedUrl);
                bad.OnDowned += r => done = r;
                // A refused download still raises OnDowned, with State 0.
                ret = bad.downToFile(dir + "none.bin");
                Assert.Equal(0, ret.State);
                Assert.Same(ret, done);
                Assert.StartsWith("错误：", ret.Message);
                // A URL from which no file name can be taken gives this message.
                Assert.Equal("分析文件名错误.", new HttpFile("nofile").downToPath(dir).Message);
            }
        }
    }
}
