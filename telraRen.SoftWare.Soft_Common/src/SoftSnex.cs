/*
 * Decides whether the program runs registered or as a trial, and keeps watching the registered
 * serial. The constructor starts a one-minute timer, then calls checkSn. checkSn reads the serial
 * and trial start from the product's .data XML file and verifies the serial; otherwise it records
 * or rewrites the trial start and computes OverTime. A trial result then gets a SoftPrev built
 * from that OverTime. Each timer tick calls checkPirate, which warns in a modal window about a
 * flagged, replaced or revoked serial.
 */
using System;
using System.Windows.Forms;
using telraRen.Cur;
using telraRen.Cur.OTH;
using telraRen.Uma;

namespace telraRen.SoftWare.Soft_Common
{
    /// <summary>
    /// 提供软件验证
    /// </summary>
    public sealed class SoftSnex
    {
        System.Windows.Forms.Timer _Time;
        /// <summary>
        /// Timer interval in milliseconds: 60000 is one minute between pirate checks.
        /// </summary>
        int _InitI = 60000;
        SoftPrev _Prev;
        /// <summary>
        /// 验证回话值
        /// </summary>
        public string Sn = "";
        /// <summary>
        /// 过期
        /// </summary>
        public DateTime OverTime = DateTime.Now.AddYears(10);
        public SoftSnex()
        {
            _Time = new System.Windows.Forms.Timer();
            _Time.Interval = _InitI;
            _Time.Tick += new EventHandler(_Time_Tick);
            _Time.Enabled = true;
            //一定要在上面代码之后运行,避免影响除试用期之外的内容.
            UM_Return ret = checkSn();
            // SoftPrev is built only for a trial result; a verified serial leaves _Prev null.
            if (ret.State == 0)
            {
                _Prev = new SoftPrev(OverTime);
            }
        }
        /// <summary>
        /// 设置用户注册的序列号
        /// </summary>
        /// <param name="sn"></param>
        public void SetSn(string sn)
        {
            // Writes the serial straight to the data file; an instance that already ran checkSn
            // keeps its cached result and does not re-read it.
            XmlOption xo = new XmlOption(Pub_Static.AppPath + Application.ProductName + ".data");
            xo.setValue(Application.ProductName, "sn", sn);
        }
        private UM_Return checkSn_Ret;
        /// <summary>
        /// 验证用户是否已经注册<br />
        /// 或者试用时间是否已经过期.
        /// </summary>
        /// <returns>注册用户为=1 试用为=0</returns>
        public UM_Return checkSn()
        {
            // The first result is cached for the life of the instance, so later calls return it
            // without touching the file.
            if (checkSn_Ret != null) { return checkSn_Ret; }
            //首先获取数据资料.
            XmlOption xo = new XmlOption(Pub_Static.AppPath + Application.ProductName + ".data");

            UM_Return cret = new UM_Return();
            //过期日期.
            Sn = xo.getValue(Application.ProductName, "sn");
            cret.State = 0;
            if (Pub_Config.UseSnPd == 0)
            {
                cret.Message = "无期限试用版.";
            }
            else
            {
                cret.Message = Pub_Config.UseSnPd + "天试用版";
            }

            // A serial that fails verification is erased from memory and from the file, so the
            // trial path below runs instead.
            if (Sn != "")
            {
                SoftSn sfsn = new SoftSn(Sn);
                UM_Return rets = sfsn.Verify();
                if (rets.State == 1)
                {
                    cret.State = 1;
                    cret.Message = rets.Message;
                }
                else//验证失效就丢弃.
                {
                    Sn = "";
                    xo.setValue(Application.ProductName, "sn", "");
                }
            }
            //验证有效序列号结束.
            //开始验证试用日期.
            //0=成功,1=需要返回写入.-1=需要返回写入.
            int _Step = 0;
            if (Sn == "")
            {
                string ss_en = xo.getValue(Application.ProductName, "pr_code");
                string ss_dt = xo.getValue(Application.ProductName, "pr_date");
                // No stored code means a first run, and the trial starts now.
                if (ss_en == "")
                {
                    _Step = 1;
                }
                else
                {
                    // The stored date must match its PubFun.Enx code and must not lie in the
                    // future; otherwise _Step becomes -1 and the record is rewritten below.
                    if (PubFun.Enx(ss_dt) == ss_en)
                    {
                        DateTime dt = Convert.ToDateTime(ss_dt);
                        if (dt <= DateTime.Now)
                        {
                            if (Pub_Config.UseSnPd != 0)
                            {
                                OverTime = dt.AddDays(Pub_Config.UseSnPd);
                                if (OverTime > DateTime.Now)
                                {
                                    cret.Message += ".到期时间" + OverTime.ToString("yyyy-MM-dd");
                                }
                                else
                                {
                                    cret.Message += ".已经过期";
                                }
                            }
                            else
                            {
                                // With no trial period the limit is pushed ten years past the
                                // start.
                                OverTime = dt.AddYears(10);
                            }
                        }
                        else
                        {
                            _Step = -1;
                        }
                    }
                    else
                    {
                        _Step = -1;
                    }
                }
                //others
                if (_Step == 1 || _Step == -1)
                {
                    DateTime dg = DateTime.Now;
                    if (_Step == -1)
                    {
                        // Backdates the start by the whole trial period plus three minutes, so
                        // OverTime below already lies in the past; with UseSnPd = 30 the start
                        // becomes 30 days 3 minutes ago and OverTime 3 minutes ago.
                        dg = dg.AddDays(-Pub_Config.UseSnPd).AddMinutes(-3);
                    }
                    // The date is stored to the minute beside its PubFun.Enx code, the pair the
                    // matching check above compares on the next run.
                    ss_dt = dg.ToString("yyyy-MM-dd HH:mm");
                    ss_en = PubFun.Enx(ss_dt);
                    xo.setValue(Application.ProductName, "pr_code", ss_en);
                    xo.setValue(Application.ProductName, "pr_date", ss_dt);
                    if (Pub_Config.UseSnPd != 0)
                    {
                        OverTime = dg.AddDays(Pub_Config.UseSnPd);
                        cret.Message += ".到期时间" + OverTime.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        OverTime = dg.AddYears(10);
                        cret.Message += "";
                    }
                }
            }
            checkSn_Ret = cret;
            return cret;
        }

        private void _Time_Tick(object sender, EventArgs e)
        {
            checkPirate();
        }
        private bool checkPirate_ed = false;
        /// <summary>
        /// 测试序列号是否盗版.
        /// </summary>
        public void checkPirate()
        {
            // The flag is set only at the end, when no warning was shown, so a warned serial is
            // checked again, and warned again, on every tick.
            if (checkPirate_ed) { return; }
            if (Sn != "")
            {
                SoftSn sn0 = new SoftSn(Sn);
                sn0.Verify();
                //测试盗版
                if (sn0.PiRate_Vx())
                {
                    frmPirate f1 = new frmPirate();
                    f1.initShow("盗版序列号提示.", "本软件您的使用授权是非法盗版。", "请立即访问官方站点并联系软件开发商举报。");
                    f1.ShowDialog();
                    return;
                }
                else
                {
                    // Only when PiRate_Vx does not flag the serial are the SoftSndb checks run,
                    // checkOldSn first and then checkBadSn.
                    SoftSndb sn1 = new SoftSndb();
                    if (sn1.checkOldSn(Sn))
                    {
                        frmPirate f2 = new frmPirate();
                        f2.initShow("序列号作废提示.", "您使用的序列号已经做过更换或者已经作废。", "如有疑问请访问官方站点与开发商或代理商联系。");
                        f2.ShowDialog();
                        return;
                    }
                    else if (sn1.checkBadSn(Sn))
                    {
                        frmPirate f1 = new frmPirate();
                        f1.initShow("盗版序列号提示.", "本软件您的使用授权是非法盗版。", "请立即访问官方站点并联系软件开发商举报。");
                        f1.ShowDialog();
                        return;
                    }
                }
            }
            checkPirate_ed = true;
        }

    }
}
