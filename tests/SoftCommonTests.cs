/*
 * Drives Soft_Common the way a host program does. Install makes a fresh folder holding Common.dat,
 * switches every Pub_Config flag off, stops the timers of the previous services and nulls the
 * Pub_Static service slots, so that each test starts from the same static state. All of that state
 * is static, so the assembly attribute turns off parallel test runs. Proxy sends WebRequest
 * traffic to a local port, and the tests that call it restore the earlier proxy. The tests then
 * cover initApplication, the network probes, help parsing and its tree, the skin window and the
 * on-screen keyboard.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using telraRen.Cur.OTH;
using telraRen.SoftWare.Soft_Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace telraRen.Tests
{
    /// <summary>
    /// Soft_Common as a host program uses it: Pub_Config set, initApplication run, windows opened.
    /// </summary>
    public class SoftCommonTests
    {
        /// <summary>
        /// Application.ProductName, which names the data, key and settings entries of the product.
        /// </summary>
        public static string Product { get { return Application.ProductName; } }

        /// <summary>
        /// The resource pack must be deployed next to the test assembly, because Install copies it
        /// from there.
        /// </summary>
        public static readonly string Pack = Path.Combine(Path.GetDirectoryName(typeof(SoftCommonTests).Assembly.Location), "Common.dat");

        /// <summary>
        /// A fresh install folder holding the example's resource pack, every switch off.
        /// </summary>
        public static string Install()
        {
            // A trailing "/" is added because callers join file names straight onto the returned
            // folder, as in dir + "Common.xml".
            string dir = Temp.Dir() + "/";
            File.Copy(Pack, dir + "Common.dat");
            Pub_Static.AppPath = dir;
            Pub_Config.UseSkin = Pub_Config.UseCf = Pub_Config.UseSn = Pub_Config.UseUpdate = Pub_Config.UseMsg = Pub_Config.UseFlash = false;
            Pub_Config.UseSnPd = 0;
            // Timers are stopped before the slots are nulled, so that services left by an earlier
            // test cannot fire during the next one.
            foreach (object service in new object[] { Pub_Static.RunSn, Pub_Static.RunUpdate, Pub_Static.RunCf }) Ui.StopTimers(service);
            Pub_Static.RunSkins = null; Pub_Static.RunCf = null; Pub_Static.RunSn = null; Pub_Static.RunUpdate = null; Pub_Static.RunMsg = null;
            // Clears the private static _testSoftService by reflection. The proxy test shows that
            // testSoftService keeps its answer after the service stops, so without this reset an
            // earlier result would carry into later tests.
            typeof(Pub_Static).GetField("_testSoftService", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
            return dir;
        }

        public static void Proxy(int port)
        {
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/");
        }

        [Fact]
        public void initApplication_loads_settings_pack_skin_and_switched_services()
        {
            Ui.Run(() =>
            {
                string dir = Install();
                // Skin 3 is written to Common.xml before initApplication, which must read it back
                // through RunSet.
                new XmlOption(dir + "Common.xml").setValue("Soft_Public", "Skin", 3);
                Pub_Config.UseSkin = true;
                Pub_Config.UseMsg = true;
                Pub_Static.initApplication();
                Assert.Equal(dir, Pub_Static.AppPath);
                Assert.Equal(3, Pub_Static.RunSet.getValueInt("Soft_Public", "Skin"));
                Assert.NotNull(Pub_Static.RunPack.Search("skin\\9.jpg"));
                // The skin stream is checked by its text: with Skin 3 it must read "skin 3" from
                // the pack.
                Assert.Equal(777777, Pub_Static.RunSkins.DisableTag);
                Assert.Equal("skin 3", new StreamReader(Pub_Static.RunSkins.SkinStream).ReadToEnd());
                // Only switched-on services are created: UseMsg yields RunMsg, and the services
                // left off stay null.
                Assert.NotNull(Pub_Static.RunMsg);
                Assert.Null(Pub_Static.RunSn);
                Assert.Null(Pub_Static.RunCf);
                Assert.Null(Pub_Static.RunUpdate);
                Assert.True(Pub_Static.AppVista());
                Assert.False(Pub_Static.AppFlash());

                // A second install with Skin 0 must give no skin stream. UseMsg is off again after
                // Install, so RunMsg must be null.
                Install();
                new XmlOption(Pub_Static.AppPath + "Common.xml").setValue("Soft_Public", "Skin", 0);
                Pub_Config.UseSkin = true;
                Pub_Static.initApplication();
                Assert.Null(Pub_Static.RunSkins.SkinStream);
                Assert.Null(Pub_Static.RunMsg);

            });
        }

        [Fact]
        public void testInternet_and_testSoftService_go_through_the_proxy()
        {
            IWebProxy before = WebRequest.DefaultWebProxy;
            try
            {
                Install();
                Proxy(LocalHttp.FreePort());
                // With nothing listening, both probes fail and testSoftService returns an empty
                // string.
                Assert.False(Pub_Static.testInternet());
                Assert.Equal("", Pub_Static.testSoftService());
                // A server that only returns plain HTML makes httpGet report State 1 and
                // testInternet pass. testSoftService still finds no service.
                using (LocalHttp web = new LocalHttp(r => "<html></html>"))
                {
                    Proxy(web.Port);
                    Assert.Equal(1, new telraRen.Cur.NET.HttpText().httpGet("http://www.baidu.com").State);
                    Assert.True(Pub_Static.testInternet());
                    Assert.Equal("", Pub_Static.testSoftService());
                }
                int port = LocalHttp.FreePort();
                using (telraRen.Stubs.SoftService.Start(port, "1.0"))
                {
                    Proxy(port);
                    // Once SoftService answers, testSoftService returns the service address, and
                    // it keeps returning it after the service is disposed.
                    Assert.Equal("http://www.service-one.example/site_service/", Pub_Static.testSoftService());
                }
                Assert.Equal("http://www.service-one.example/site_service/", Pub_Static.testSoftService());
            }
            finally { WebRequest.DefaultWebProxy = before; }
        }

        /// <summary>
        /// Two f folders hold n entries. An n entry may carry key, title and icon attributes. The
        /// second folder has expand="0", and its entry holds inline markup.
        /// </summary>
        const string Help = "<help><f title=\"入门\"><n key=\"a\" title=\"开始\" icon=\"home\">第一页</n><n title=\"普通\">正文</n></f>"
            + "<f title=\"更多\" expand=\"0\"><n key=\"b\" title=\"历史\" icon=\"history\"><b>旧</b></n></f></help>";

        [Fact]
        public void Help_finds_entries_and_frmHelp_builds_its_tree()
        {
            // getN returns the key, the title and the inner XML. For an unknown key the first
            // element is empty and the second is null.
            string[] n = new SoftHelp(Help).getN("b");
            Assert.Equal(new[] { "b", "历史", "<b>旧</b>" }, n);
            n = new SoftHelp(Help).getN("z");
            Assert.Equal("", n[0]);
            Assert.Null(n[1]);

            Ui.Run(() =>
            {
                Install();
                Pub_Static.initApplication();
                Pub_Config.HelpXml = Help;
                frmHelp f = new frmHelp();
                f.Show();
                TreeView tree = Ui.Field<TreeView>(f, "treDef");
                // Folders become top-level nodes. expand="0" leaves a folder collapsed, and
                // folders use the image key "f".
                Assert.Equal(new[] { "入门", "更多" }, tree.Nodes.Cast<TreeNode>().Select(t => t.Text));
                Assert.True(tree.Nodes[0].IsExpanded);
                Assert.False(tree.Nodes[1].IsExpanded);
                Assert.Equal("f", tree.Nodes[1].ImageKey);
                TreeNode start = tree.Nodes[0].Nodes[0];
                // An icon attribute sets the node's ImageKey. The first keyed entry is selected,
                // and its Tag holds the body text.
                Assert.Equal("home", start.ImageKey);
                Assert.Same(start, tree.SelectedNode);
                Assert.Equal("第一页", start.Tag);
                // An entry with no icon falls back to "n", with "n2" when selected.
                Assert.Equal("n", tree.Nodes[0].Nodes[1].ImageKey);
                Assert.Equal("n2", tree.Nodes[0].Nodes[1].SelectedImageKey);
                Assert.Equal("history", tree.Nodes[1].Nodes[0].ImageKey);
                f.Close();

                // Empty help XML must show the no-content message and leave the tree empty.
                Pub_Config.HelpXml = "";
                f = new frmHelp();
                f.Show();
                Assert.True(Ui.Saw("没有Help模块内容"));
                Assert.Empty(Ui.Field<TreeView>(f, "treDef").Nodes);
                f.Close();
            });
        }

        [Fact]
        public void frmSkin_previews_saves_and_resets_the_skin()
        {
            Ui.Run(() =>
            {
                string dir = Install();
                new XmlOption(dir + "Common.xml").setValue("Soft_Public", "Skin", 3);
                Pub_Config.UseSkin = true;
                Pub_Static.initApplication();
                frmSkin f = new frmSkin();
                f.Show();
                ToolStrip ts = Ui.Field<ToolStrip>(f, "tsDef");
                PictureBox pic = Ui.Field<PictureBox>(f, "picPreview");
                Button save = Ui.Field<Button>(f, "btnSave");
                // The toolbar holds nine skin items, the last tagged "9". Indices start at zero,
                // so the saved Skin 3 previews Items[2].
                Assert.Equal(9, ts.Items.Count);
                Assert.Equal("9", ts.Items[8].Tag);
                Assert.Same(ts.Items[2].Image, pic.Image);

                // Clicking Items[4] previews its image, and saving writes 5 to Common.xml and
                // reloads the stream as "skin 5".
                Ui.Call(f, "tsDef_ItemClicked", ts, new ToolStripItemClickedEventArgs(ts.Items[4]));
                Assert.Same(ts.Items[4].Image, pic.Image);
                save.PerformClick();
                Assert.Equal(5, new XmlOption(dir + "Common.xml").getValueInt("Soft_Public", "Skin"));
                Assert.Equal("skin 5", new StreamReader(Pub_Static.RunSkins.SkinStream).ReadToEnd());

                // btnDefault writes 0, clears the stream and empties the preview. Saving then
                // shows the prompt to pick a skin and leaves the setting at 0.
                Ui.Field<Button>(f, "btnDefault").PerformClick();
                Assert.Equal("0", new XmlOption(dir + "Common.xml").getValue("Soft_Public", "Skin"));
                Assert.Null(Pub_Static.RunSkins.SkinStream);
                Assert.Null(pic.Image);
                save.PerformClick();
                Assert.True(Ui.Saw("请先在左边列表中选择一个要使用的外观."));
                Assert.Equal(0, Pub_Static.RunSet.getValueInt("Soft_Public", "Skin"));
                f.Close();
            });
        }

        [Fact]
        public void ctlKeyboard_types_clears_and_answers_through_Ctl_Static()
        {
            Ui.Run(() =>
            {
                ctlKeyboard k = new ctlKeyboard();
                k.Show();
                List<Label> keys = Ui.Field<FlowLayoutPanel>(k, "flpDef").Controls.Cast<Label>().ToList();
                // There are 94 key labels, from "!" to "~", which is the printable ASCII range
                // without the space.
                Assert.Equal(94, keys.Count);
                Assert.Equal("!", keys[0].Text);
                Assert.Equal("~", keys[93].Text);
                // Each key press must sink the label to Fixed3D on mouse down and restore
                // FixedSingle on mouse up.
                Action<string> type = t =>
                {
                    Label l = keys.First(x => x.Text == t);
                    Ui.Call(k, "lbls_MouseDown", l, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                    Assert.Equal(BorderStyle.Fixed3D, l.BorderStyle);
                    Ui.Call(k, "lbls_MouseUp", l, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                    Assert.Equal(BorderStyle.FixedSingle, l.BorderStyle);
                };
                TextBox value = Ui.Field<TextBox>(k, "txtValue");
                // The label text "&&" types a single "&", and btnKong adds a space, so a, &, space
                // and Z give "a& Z".
                type("a"); type("&&");
                Ui.Field<Button>(k, "btnKong").PerformClick();
                type("Z");
                Assert.Equal("a& Z", value.Text);
                // btnDel clears the whole text, not one character.
                Ui.Field<Button>(k, "btnDel").PerformClick();
                Assert.Equal("", value.Text);
                type("9");
                // btnOk stores the text in Ctl_Static, sets ctlKeyboard_Ed and disposes the
                // control.
                Ui.Field<Button>(k, "btnOk").PerformClick();
                Assert.True(Ctl_Static.ctlKeyboard_Ed);
                Assert.Equal("9", Ctl_Static.ctlKeyboard_Input);
                Assert.True(k.IsDisposed);

                k = new ctlKeyboard();
                k.Show();
                // btnCancel clears ctlKeyboard_Ed and leaves ctlKeyboard_Input empty.
                Ui.Field<Button>(k, "btnCancel").PerformClick();
                Assert.False(Ctl_Static.ctlKeyboard_Ed);
                Assert.Equal("", Ctl_Static.ctlKeyboard_Input);
            });
        }
    }
}
