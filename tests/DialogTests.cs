/*
 * Opens the log box, the message history, the warning, the preview and the movie windows on the
 * shared UI thread through Ui.Run, and checks what each one shows and does. Private controls are
 * reached by field name with Ui.Field, message boxes are read from Ui.Seen, and a save dialog is
 * answered through Ui.SaveAs. The preview test writes a private static Flash field of Pub_Static
 * and sets it back to 0 at its end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Soft_Saamovie;
using telraRen.SoftWare.Soft_Common;
using Xunit;

namespace telraRen.Tests
{
    public class DialogTests
    {
        [Fact]
        public void ctlLogBox_adds_trims_and_its_menu_copies_saves_and_clears()
        {
            Ui.Run(() =>
            {
                Form host = new Form();
                ctlLogBox box = new ctlLogBox();
                host.Controls.Add(box);
                host.Show();
                ListView logs = Ui.Field<ListView>(box, "logs");
                // The list uses the box's own cmsLog as its context menu; items 0, 1 and 2 are
                // pressed below.
                Assert.Same(box.cmsLog, logs.ContextMenuStrip);
                Assert.Equal("", box.LogText());

                box.addLog("一");
                box.addLog("二", "b2");
                box.addLog("三", "", Color.Red);
                box.addLog("四", "c1", Color.Blue, Color.Yellow);
                // An image key that is left out or given as empty falls back to a1.
                Assert.Equal(new[] { "a1", "b2", "a1", "c1" }, logs.Items.Cast<ListViewItem>().Select(i => i.ImageKey));
                Assert.Equal(Color.Red, logs.Items[2].ForeColor);
                Assert.Equal(Color.Yellow, logs.Items[3].BackColor);
                string[] lines = box.LogText().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(4, lines.Length);
                // Each LogText line holds the month and day, the time, a tab, then the message;
                // the month and day may have one or two digits.
                Assert.Matches("^[0-9]{1,2}-[0-9]{1,2} [0-9]{2}:[0-9]{2}:[0-9]{2}\t二$", lines[1]);

                // Worked trim: four entries plus 五 and 六 make six, which is above LogMaxCount 5,
                // yet nothing is dropped; adding 七 then drops the three oldest, leaving 四 to 七.
                box.LogMaxCount = 5;
                box.LogDelCount = 3;
                box.addLog("五"); box.addLog("六");
                Assert.Equal(6, logs.Items.Count);
                box.addLog("七");
                // SubItems[2] holds the message text.
                Assert.Equal(new[] { "四", "五", "六", "七" }, logs.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));

                box.cmsLog.Items[0].PerformClick();
                Assert.True(Ui.Saw("当前日志内容已经被保存到剪切板中..."));
                string file = Path.Combine(Temp.Dir(), "log.txt");
                // The Ui timer answers the save dialog opened by item 1 with this path.
                Ui.SaveAs = file;
                box.cmsLog.Items[1].PerformClick();
                // The saved file must match LogText exactly.
                Assert.Equal(box.LogText(), PubFunRead(file));
                box.cmsLog.Items[2].PerformClick();
                Assert.Empty(logs.Items);
                Ui.Seen.Clear();
                // Once the list is cleared, item 1 only reports that there is no log content to
                // save.
                box.cmsLog.Items[1].PerformClick();
                Assert.True(Ui.Saw("当前没有任何日志内容可以被保存..."));
                host.Close();
            });
        }

        /// <summary>
        /// Returns null for a missing file, so a save that wrote nothing fails the comparison
        /// instead of throwing.
        /// </summary>
        static string PubFunRead(string file)
        {
            return File.Exists(file) ? telraRen.Cur.PubFun.TFRead(file) : null;
        }

        [Fact]
        public void frmMsgs_lists_history_and_shows_the_selected_message()
        {
            Ui.Run(() =>
            {
                frmMsgs f = new frmMsgs();
                f.Show();
                // Each entry is a time and a message; the time goes to SubItems[1], and the
                // message goes to lInfo when its row is selected.
                f.initMsgs(new List<string[]> { new[] { "2026-1-1 8:00", "第一条" }, new[] { "2026-1-2 9:00", "第二条" } });
                ListView logs = Ui.Field<ListView>(f, "logs");
                Assert.Equal(2, logs.Items.Count);
                Assert.Equal("2026-1-2 9:00", logs.Items[1].SubItems[1].Text);
                logs.Items[1].Selected = true;
                // Pump lets the selection change reach the form before lInfo is read.
                Ui.Pump(200);
                Assert.Equal("第二条", Ui.Field<Label>(f, "lInfo").Text);
                logs.SelectedItems.Clear();
                Ui.Pump(200);
                Assert.Equal("", Ui.Field<Label>(f, "lInfo").Text);
                // An empty list is accepted.
                f.initMsgs(new List<string[]>());
                Ui.Field<Button>(f, "btnClose").PerformClick();
                Assert.True(f.IsDisposed);
            });
        }

        [Fact]
        public void frmPirate_shows_its_text_and_OEM_link_and_closing_ends_the_application()
        {
            Ui.Run(() =>
            {
                SoftCommonTests.Install();
                // initApplication sets up RunSet, whose Oem_Url value becomes the text of the
                // llaSoft link.
                Pub_Static.initApplication();
                Pub_Static.RunSet.setValue("Soft_Oem", "Oem_Title", "代理商");
                Pub_Static.RunSet.setValue("Soft_Oem", "Oem_Url", "http://oem.example");
                Form host = new Form();
                host.Show();
                frmPirate f = new frmPirate();
                f.initShow("标题", "第一行", "第二行");
                f.Show();
                Assert.Equal("标题", f.Text);
                Assert.Equal("第一行", Ui.Field<Label>(f, "lInfo1").Text);
                Assert.Equal("第二行", Ui.Field<Label>(f, "lInfo2").Text);
                Assert.Equal("http://oem.example", Ui.Field<LinkLabel>(f, "llaSoft").Text);
                // Closing the warning ends the application, which takes the unrelated host form
                // with it; the Drain in Ui.Run then takes the quit message that is left behind.
                f.Close();
                Assert.True(host.IsDisposed);

                host = new Form();
                host.Show();
                f = new frmPirate();
                f.Show();
                // Without initShow, the OK button ends the application in the same way.
                Ui.Field<Button>(f, "btnOk").PerformClick();
                Assert.True(host.IsDisposed);
                Assert.True(f.IsDisposed);
            });
        }

        [Fact]
        public void frmPrev_shows_the_picture_or_the_movie()
        {
            // Writing this private static field is what lets both branches of frmPrev be reached.
            FieldInfo flash = typeof(Pub_Static).GetField("_AppFlash", BindingFlags.NonPublic | BindingFlags.Static);
            Ui.Run(() =>
            {
                // With 0, frmPrev keeps its picture and adds no movie control.
                flash.SetValue(null, 0);
                frmPrev f = new frmPrev();
                f.Show();
                Assert.True(Ui.Field<PictureBox>(f, "picMovie").Visible);
                Assert.Empty(f.Controls.OfType<f_in_box__control>());
                f.Close();

                // A Flash player of version 10, as the registry of a Windows machine may report.
                flash.SetValue(null, 10);
                f = new frmPrev();
                f.Show();
                f_in_box__control movie = f.Controls.OfType<f_in_box__control>().Single();
                Assert.False(Ui.Field<PictureBox>(f, "picMovie").Visible);
                // The movie control holds bytes that start with the characters FWS, takes the
                // picture's bounds and scales with ExactFit.
                Assert.Equal("FWS", new string(movie.Movie.Take(3).Select(b => (char)b).ToArray()));
                Assert.Equal(Ui.Field<PictureBox>(f, "picMovie").Bounds, movie.Bounds);
                Assert.Equal("ExactFit", movie.FlashProperty_Scale);
                f.Close();
                // Set back so that later tests start without a player.
                flash.SetValue(null, 0);
            });
        }

        [Fact]
        public void ctlFlashWindow_shows_a_centred_playing_movie_window()
        {
            Ui.Run(() =>
            {
                MemoryStream swf = new MemoryStream(new byte[] { 0x46, 0x57, 0x53, 6 });
                // The window is 400 by 400 and centred on the primary working area; for example,
                // an area 1920 wide gives Left = 1920 / 2 - 200 = 760.
                Ctl_Static.ctlFlashWindow(swf);
                f_in_box__form f = Application.OpenForms.OfType<f_in_box__form>().Single();
                Assert.True(f.Visible);
                Assert.Equal(new Size(400, 400), f.Size);
                Assert.Equal(Screen.PrimaryScreen.WorkingArea.Width / 2 - 200, f.Left);
                Assert.Equal(Screen.PrimaryScreen.WorkingArea.Height / 2 - 200, f.Top);
                // The form holds the stream's bytes and is already playing.
                Assert.Equal(swf.ToArray(), f.Movie);
                Assert.True(f.Playing);
                f.Close();
            });
        }
    }
}
