/*
 * Runs Pub_Static's licence and trial checks on the UI thread: the key file check switched on by
 * UseCf, the trial record in the product's .data file under UseSn, the flagged-serial warning, the
 * SoftPrev reminder timer and the serial entry form. Each case starts from
 * SoftCommonTests.Install, whose directory is joined directly with file names, sets Pub_Config
 * switches and then calls Pub_Static.initApplication. A refusal ends the application, so a visible
 * host form is opened first and its disposal is checked.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using telraRen.Cur;
using telraRen.Cur.OTH;
using telraRen.SoftWare.Soft_Common;
using telraRen.Uma;
using Xunit;

namespace telraRen.Tests
{
    /// <summary>
    /// The licence and trial checks, with the stand-ins that always refuse.
    /// </summary>
    public class LicenceTests
    {
        /// <summary>
        /// Product name used in the file names and as the XML section.
        /// </summary>
        static string Pn { get { return SoftCommonTests.Product; } }

        [Fact]
        public void SoftCf_refuses_a_missing_malformed_or_unverified_key_and_exits()
        {
            Ui.Run(() =>
            {
                // Each case pairs key file content with the code the refusal must show: no file
                // gives 1, text without a comma gives 2, and two comma parts that fail
                // verification give 3.
                foreach (string[] c in new[] { new[] { null, "1" }, new[] { "one part only", "2" }, new[] { "abc,def", "3" } })
                {
                    string dir = SoftCommonTests.Install();
                    if (c[0] != null) File.WriteAllText(dir + Pn + ".Key", c[0]);
                    Pub_Config.UseCf = true;
                    Pub_Static.initApplication();
                    Form host = new Form();
                    host.Show();
                    // The refusal arrives only after more than 900 ms, so no window has been seen
                    // yet.
                    Ui.Pump(900);
                    Assert.Empty(Ui.Seen);
                    Assert.True(Ui.Saw("Key 文件错误(" + c[1] + "),不能再继续执行。"), c[1]);
                    // The refusal ends the application, which disposes the host within a second.
                    Assert.True(Ui.Pump(() => host.IsDisposed, 1000));
                    // Drain takes the quit message, so the next case's windows are not closed at
                    // once.
                    Ui.Drain();
                    Ui.Seen.Clear();
                }
            });
        }

        [Fact]
        public void SoftSnex_records_reads_and_expires_the_trial_and_erases_refused_serials()
        {
            Ui.Run(() =>
            {
                string data = SoftCommonTests.Install() + Pn + ".data";
                Func<UM_Return> start = () =>
                {
                    Pub_Config.UseSn = true;
                    Pub_Static.initApplication();
                    return Pub_Static.RunSn.checkSn();
                };
                // UseSnPd is the trial length in days; it is set again before each start.
                Pub_Config.UseSnPd = 30;
                UM_Return r = start();
                string end = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd");
                Assert.Equal(0, r.State);
                Assert.Equal("30天试用版.到期时间" + end, r.Message);
                // A second checkSn returns the very same result object.
                Assert.Same(r, Pub_Static.RunSn.checkSn());
                Assert.NotNull(Ui.Field<SoftPrev>(Pub_Static.RunSn, "_Prev"));
                string date = new XmlOption(data).getValue(Pn, "pr_date");
                // The record stores the start time in pr_date and its Enx form in pr_code.
                Assert.Equal(PubFun.Enx(date), new XmlOption(data).getValue(Pn, "pr_code"));

                Pub_Config.UseSnPd = 30;
                Assert.Equal("30天试用版.到期时间" + end, start().Message);
                // A second start keeps the stored start date, so the end date does not move.
                Assert.Equal(date, new XmlOption(data).getValue(Pn, "pr_date"));
                Pub_Config.UseSnPd = 0;
                Assert.Equal("无期限试用版.", start().Message);
                // With UseSnPd 0 the trial has no end, and OverTime lies more than nine years
                // ahead.
                Assert.True(Pub_Static.RunSn.OverTime > DateTime.Now.AddYears(9));

                Action<string, string> store = (d, code) =>
                {
                    XmlOption xo = new XmlOption(data);
                    xo.setValue(Pn, "pr_date", d);
                    xo.setValue(Pn, "pr_code", code);
                };
                Pub_Config.UseSnPd = 30;
                string old = DateTime.Now.AddDays(-40).ToString("yyyy-MM-dd HH:mm");
                // Worked case: a start 40 days back with a matching code is past its 30 days.
                store(old, PubFun.Enx(old));
                Assert.Equal("30天试用版.已经过期", start().Message);
                // A code that does not match pr_date makes the trial expire at once and rewrites
                // pr_date.
                store(date, PubFun.Enx("2020-01-01 00:00"));
                start();
                Assert.True(Pub_Static.RunSn.OverTime < DateTime.Now);
                Assert.NotEqual(date, new XmlOption(data).getValue(Pn, "pr_date"));
                string future = DateTime.Now.AddDays(5).ToString("yyyy-MM-dd HH:mm");
                // A start date in the future expires the trial as well, even with a matching code.
                store(future, PubFun.Enx(future));
                start();
                Assert.True(Pub_Static.RunSn.OverTime < DateTime.Now);

                // A stored serial that checkSn does not accept is erased from both RunSn.Sn and
                // the file, and the trial result stays at State 0.
                new XmlOption(data).setValue(Pn, "sn", "SN-2026");
                r = start();
                Assert.Equal(0, r.State);
                Assert.Equal("", Pub_Static.RunSn.Sn);
                Assert.Equal("", new XmlOption(data).getValue(Pn, "sn"));
            });
        }

        [Fact]
        public void checkPirate_warns_about_a_flagged_serial_and_ends_the_application()
        {
            Ui.Run(() =>
            {
                SoftCommonTests.Install();
                Pub_Config.UseSn = true;
                Pub_Static.initApplication();
                Pub_Static.RunSet.setValue("Soft_Oem", "Oem_Title", "代理商");
                Pub_Static.RunSet.setValue("Soft_Oem", "Oem_Url", "http://oem.example");
                Form host = new Form();
                host.Show();
                // The timer closes frmPirate and records its description in Ui.Seen.
                Ui.AutoClose.Add("frmPirate");
                try
                {
                    Pub_Static.RunSn.Sn = "SN-PIRATE";
                    Pub_Static.RunSn.checkPirate();
                    // The description starts with the form title and includes the warning label
                    // and the OEM link text.
                    Assert.Contains(Ui.Seen, s => s.StartsWith("盗版序列号提示.|") && s.Contains("本软件您的使用授权是非法盗版。") && s.Contains("http://oem.example"));
                    // The warning ends the application, which disposes the host.
                    Assert.True(host.IsDisposed);

                    Ui.Seen.Clear();
                    Pub_Static.RunSn.Sn = "";
                    Pub_Static.RunSn.checkPirate();
                    Pub_Static.RunSn.Sn = "SN-PIRATE";
                    Pub_Static.RunSn.checkPirate();
                    // Neither the empty serial nor the flagged serial checked a second time shows
                    // the warning.
                    Assert.Empty(Ui.Seen);
                }
                finally { Ui.AutoClose.Remove("frmPirate"); }
            });
        }

        [Fact]
        public void SoftPrev_opens_one_reminder_and_changes_interval_at_the_end_time()
        {
            Ui.Run(() =>
            {
                // With the end time an hour ahead, the reminder timer runs at 2000 ms; with it an
                // hour past, it runs at 3000 ms.
                SoftPrev prev = new SoftPrev(1, 2, 3, DateTime.Now.AddHours(1));
                Timer t = Ui.Field<Timer>(prev, "_Time");
                Assert.True(Ui.Pump(() => Ui.Open<frmPrev>("frmPrev") != null, 3000));
                Assert.Equal(2000, t.Interval);
                frmPrev first = Ui.Open<frmPrev>("frmPrev");
                Ui.Pump(2500);
                // After further ticks there is still only the first reminder window.
                Assert.Single(Application.OpenForms.OfType<frmPrev>());
                Assert.False(first.IsDisposed);
                // The timer is stopped before closing, so it cannot open another reminder.
                t.Enabled = false;
                first.Close();

                prev = new SoftPrev(1, 2, 3, DateTime.Now.AddHours(-1));
                t = Ui.Field<Timer>(prev, "_Time");
                Assert.True(Ui.Pump(() => Ui.Open<frmPrev>("frmPrev") != null, 3000));
                Assert.Equal(3000, t.Interval);
                t.Enabled = false;
                Ui.Open<frmPrev>("frmPrev").Close();
            });
        }

        [Fact]
        public void frmSn_stores_a_typed_serial_and_refuses_an_empty_one()
        {
            Ui.Run(() =>
            {
                string data = SoftCommonTests.Install() + Pn + ".data";
                Pub_Config.UseSn = true;
                Pub_Static.initApplication();
                frmSn f = new frmSn();
                f.Show();
                Ui.Field<Button>(f, "btnOk").PerformClick();
                Assert.True(Ui.Saw("请输入正版序列号."));
                Assert.False(f.IsDisposed);
                // The serial is trimmed before it is stored.
                Ui.Field<TextBox>(f, "txtSn").Text = " SN-2026 ";
                Ui.Field<Button>(f, "btnOk").PerformClick();
                Assert.True(Ui.Saw("序列号已经保存,下次启动软件时生效."));
                Assert.True(f.IsDisposed);
                Assert.Equal("SN-2026", new XmlOption(data).getValue(Pn, "sn"));

                f = new frmSn();
                f.Show();
                Ui.Field<TextBox>(f, "txtSn").Text = "OTHER";
                // Cancel closes the form without storing the typed text.
                Ui.Field<Button>(f, "btnCancel").PerformClick();
                Assert.True(f.IsDisposed);
                Assert.Equal("SN-2026", new XmlOption(data).getValue(Pn, "sn"));

                Ui.AutoClose.Add("frmSn");
                try
                {
                    frmPrev p = new frmPrev();
                    p.Show();
                    Ui.Field<Button>(p, "btnSn").PerformClick();
                    // The button opens frmSn, whose prompt label appears after a | in its
                    // description.
                    Assert.True(Ui.Saw("|请输入正版序列号:"));
                    p.Close();
                }
                finally { Ui.AutoClose.Remove("frmSn"); }
            });
        }
    }
}
