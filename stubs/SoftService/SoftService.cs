/*
 * Stand-in for the vendor's software service, which Pub_Static.testSoftService and frmUpdate reach
 * under fixed host names. It answers on 127.0.0.1 at the port it is given, for any host name, so
 * that http_proxy pointed at it brings those names here:
 *   soft_service.aspx?cz=check&rnd=X   answers Xok
 *   soft_service.aspx?cz=update&...    answers the version given at start
 * Anything else is 404. Start: mono SoftService.exe PORT VERSION
 */
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace telraRen.Stubs
{
    public static class SoftService
    {
        public static HttpListener Start(int port, string version)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext c = listener.GetContext();
                        string cz = c.Request.QueryString["cz"];
                        string body = "";
                        if (!c.Request.Url.AbsolutePath.EndsWith("/soft_service.aspx")) c.Response.StatusCode = 404;
                        else if (cz == "check") body = c.Request.QueryString["rnd"] + "ok";
                        else if (cz == "update") body = version;
                        else c.Response.StatusCode = 404;
                        byte[] data = Encoding.UTF8.GetBytes(body);
                        c.Response.ContentType = "text/plain; charset=utf-8";
                        c.Response.OutputStream.Write(data, 0, data.Length);
                        c.Response.Close();
                    }
                    catch (Exception)
                    {
                        // A stopped listener or a client that went away.
                    }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args[1]);
            Console.WriteLine("SoftService on 127.0.0.1:" + args[0] + ", version " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
