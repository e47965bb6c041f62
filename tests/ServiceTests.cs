/*
 * Tests the message reminder and the update window on the UI thread through Ui.Run. Each test
 * first calls SoftCommonTests.Install to reset the shared static configuration, then sets
 * Pub_Config switches, then calls initApplication before opening any window. The update tests
 * point WebRequest.DefaultWebProxy either at a free port with nothing listening or at a
 * SoftService started on that port with a chosen version, and put the earlier proxy back in
 * finally. Mouse feeds protected mouse handlers so a drag can be simulated without real input.
 */
using System;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using telraRen.SoftWare.Soft_Common;
using telraRen.Stubs;
using Xunit;

namespace telraRen.Tests
{
    /// <summary>
    /// The message reminder, and the update window against the software service stand-in.
    /// </summary>
    public class ServiceTests
    {
        static void Mouse(Control c, string what, MouseButtons b, int x, int y)
        {
            // Finds the named non-public instance method on Control, such as OnMouseDown, and
            // invokes it with one MouseEventArgs whose click count is 1 and wheel delta is 0.
            typeof(Control).GetMethod(what, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new MouseEventArgs(b, 1, x, y, 0) });
        }

        [Fact]
        public void TestMsg_shows_a_reminder_that_closes_itself_unless_clicked()
        {
            Ui.Run(() =>
            {
                SoftCommonTests.Install();
                Pub_Config.UseMsg = true;
                Pub_Static.initApplication();
                frmMsgs m = new frmMsgs();
                m.Show();
                // Clicking btnTest opens a frmMsgx, which Ui.Open then finds by its name.
                Ui.Field<Button>(m, "btnTest").PerformClick();
                frmMsgx x = Ui.Open<frmMsgx>("frmMsgx");
                Assert.Equal("星辰工作室提醒您.", x.Text);
                Assert.StartsWith("这个是测试消息提醒,用于看效果.", x.lblMsg.Text);
                Rectangle wa = Screen.PrimaryScreen.WorkingArea;
                // The reminder must sit in the bottom-right corner of the working area, within 40
                // pixels of the right edge and 60 of the bottom.
                Assert.InRange(x.Right, wa.Right - 40, wa.Right);
                Assert.InRange(x.Bottom, wa.Bottom - 60, wa.Bottom);
                // Left alone, the reminder must dispose itself within 7 s.
                Assert.True(Ui.Pump(() => x.IsDisposed, 7000));

                Ui.Field<Button>(m, "btnTest").PerformClick();
                x = Ui.Open<frmMsgx>("frmMsgx");
                int left = x.Left;
                // Pressing at x=5 and moving to x=35 is a 30-pixel drag, so the window's Left must
                // grow by exactly 30.
                Mouse(x.lblMsg, "OnMouseDown", MouseButtons.Left, 5, 5);
                Mouse(x.lblMsg, "OnMouseMove", MouseButtons.Left, 35, 5);
                Assert.Equal(left + 30, x.Left);
                // Once dragged, the reminder must outlive the 6 s it would otherwise close after,
                // so the test closes it itself.
                Ui.Pump(6000);
                Assert.False(x.IsDisposed);
                x.Close();
                m.Close();
            });
        }

        static Label Info(frmUpdate u) { return Ui.Field<Label>(u, "lblInfo"); }

        [Fact]
        public void runNow_shows_the_newest_version_or_that_the_service_is_unreachable()
        {
            // Proxy replaces the process-wide default proxy, so the old one is saved and restored
            // in finally.
            IWebProxy before = WebRequest.DefaultWebProxy;
            Ui.Run(() =>
            {
                try
                {
                    SoftCommonTests.Install();
                    Pub_Config.UseUpdate = true;
                    Pub_Static.initApplication();
                    // Nothing listens on this free port, so runNow must report that the service is
                    // unreachable.
                    SoftCommonTests.Proxy(LocalHttp.FreePort());
                    Pub_Static.RunUpdate.runNow();
                    frmUpdate u = Ui.Open<frmUpdate>("frmUpdate");
                    Assert.Equal("无法连接软件服务器,请稍后再试.", Info(u).Text);
                    // runNow stores the check time under UpdateCheck, and its first 10 characters
                    // must match today's date in yyyy-MM-dd form.
                    Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), Pub_Static.RunSet.getValue(SoftCommonTests.Product, "UpdateCheck").Substring(0, 10));
                    // A window opened by runNow is still open after 5.5 s, unlike the automatic
                    // one.
                    Ui.Pump(5500);
                    Assert.False(u.IsDisposed);
                    u.Close();

                    int port = LocalHttp.FreePort();
                    // A service reporting 9.9.9 must fill both version labels and show the
                    // new-version message.
                    using (SoftService.Start(port, "9.9.9"))
                    {
                        SoftCommonTests.Proxy(port);
                        Pub_Static.RunUpdate.runNow();
                        u = Ui.Open<frmUpdate>("frmUpdate");
                        Assert.Equal("当前版本:" + Application.ProductVersion, Ui.Field<Label>(u, "lblNow").Text);
                        Assert.Equal("最新版本:9.9.9", Ui.Field<Label>(u, "lblNew").Text);
                        Assert.Equal("发现新版本,请访问官方站点下载更新.", Info(u).Text);
                        u.Close();
                    }
                    port = LocalHttp.FreePort();
                    // A service reporting ProductVersion itself must show the up-to-date message.
                    using (SoftService.Start(port, Application.ProductVersion))
                    {
                        SoftCommonTests.Proxy(port);
                        Pub_Static.RunUpdate.runNow();
                        u = Ui.Open<frmUpdate>("frmUpdate");
                        Assert.Equal("当前已经是最新版本.", Info(u).Text);
                        u.Close();
                    }
                }
                finally { WebRequest.DefaultWebProxy = before; }
            });
        }

        [Fact]
        public void Automatic_check_opens_a_self_closing_window_once_a_day()
        {
            IWebProxy before = WebRequest.DefaultWebProxy;
            Ui.Run(() =>
            {
                // The port is taken before the try so that the service and the proxy both use it.
                int port = LocalHttp.FreePort();
                try
                {
                    using (SoftService.Start(port, Application.ProductVersion))
                    {
                        SoftCommonTests.Install();
                        SoftCommonTests.Proxy(port);
                        Pub_Static.initApplication();
                        SoftUpdate su = new SoftUpdate();
                        // After a fresh install the automatic check starts switched off.
                        Assert.False(su.getAutoCheck());
                        su.setAutoCheck(true);
                        Assert.True(su.getAutoCheck());

                        // Each call builds a new SoftUpdate, shortens its start delay through
                        // _SleepI and starts runSleep, which is the path of the automatic check.
                        Func<SoftUpdate> armed = () =>
                        {
                            SoftUpdate s = new SoftUpdate();
                            // The check waits 10 s after start; here 0.3 s.
                            typeof(SoftUpdate).GetField("_SleepI", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(s, 300);
                            Ui.Call(s, "runSleep");
                            return s;
                        };
                        armed();
                        Assert.True(Ui.Pump(() => Ui.Open<frmUpdate>("frmUpdate") != null, 3000));
                        frmUpdate u = Ui.Open<frmUpdate>("frmUpdate");
                        // A window opened by the automatic check has InitAutoClose set and must
                        // dispose itself within 7 s.
                        Assert.True(u.InitAutoClose);
                        Assert.Equal("当前已经是最新版本.", Info(u).Text);
                        Assert.True(Ui.Pump(() => u.IsDisposed, 7000));

                        // A second automatic run on the same day must open no window within 1.5 s.
                        armed();
                        Ui.Pump(1500);
                        Assert.Null(Ui.Open<frmUpdate>("frmUpdate"));
                    }
                }
                finally { WebRequest.DefaultWebProxy = before; }
            });
        }
    }
}
