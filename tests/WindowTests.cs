/*
 * Tests the window apart from retrieval: its start state, browsing, dropping, the placeholder and
 * saving. Handlers run by raising the protected On* methods of controls and dialogs, so no dialog
 * ever opens.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class WindowTests : FormTest
    {
        [Fact]
        public void StartOpensTheWindowWithItsControls()
        {
            Assert.True(form.Visible);
            Assert.Equal("EbootServerRetriever // someuser @ forum.example", form.Text);
            Assert.NotNull(form.Icon);
            Assert.Contains(form.Panel1, form.Controls.Cast<Control>());
            // At start, only the .com and .net boxes are checked.
            Assert.Equal(new[] { false, true, true, false }, new[] { form.chkHttp.Checked, form.chkCom.Checked, form.chkNet.Checked, form.chkOrg.Checked });
            Assert.True(form.serverlist.Multiline);
        }

        [Fact]
        public void BrowsePutsTheConfirmedPathIntoThePathBox()
        {
            // The filter lists only BIN and ELF files.
            Assert.Equal("EBOOT|*.BIN;*.ELF", form.OpenFileDialog1.Filter);
            form.OpenFileDialog1.FileName = "/games/EBOOT.BIN";
            // OnFileOk acts as if the user had confirmed the chosen name.
            Raise(form.OpenFileDialog1, "OnFileOk", new CancelEventArgs());
            Assert.Equal("/games/EBOOT.BIN", form.TextBox1.Text);
        }

        [Fact]
        public void DroppingFilesPutsTheLastPathIntoThePathBox()
        {
            // Each of these controls must accept drops on its own.
            foreach (Control target in new Control[] { form, form.Panel1, form.TextBox1, form.serverlist })
            {
                DragEventArgs text = new DragEventArgs(new DataObject(DataFormats.Text, "EBOOT.BIN"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                Raise(target, "OnDragEnter", text);
                // Plain text is refused, so only file drops are accepted.
                Assert.Equal(DragDropEffects.None, text.Effect);

                // The last file is named after the target, so each pass expects a different path.
                string[] files = { "/a/EBOOT.ELF", "/b/" + target.Name + ".BIN" };
                DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                Raise(target, "OnDragEnter", drop);
                Assert.Equal(DragDropEffects.Copy, drop.Effect);
                Raise(target, "OnDragDrop", drop);
                // When several files are dropped, the last path wins.
                Assert.Equal(files[1], form.TextBox1.Text);
            }
        }

        [Fact]
        public void ClickingThePathBoxClearsOnlyThePlaceholder()
        {
            Raise(form.TextBox1, "OnClick", EventArgs.Empty);
            // The first click clears the starting text.
            Assert.Equal("", form.TextBox1.Text);
            form.TextBox1.Text = "/games/EBOOT.ELF";
            Raise(form.TextBox1, "OnClick", EventArgs.Empty);
            // A path that has been typed in is not cleared by a click.
            Assert.Equal("/games/EBOOT.ELF", form.TextBox1.Text);
        }

        [Fact]
        public void SaveReplacesTheChosenFileWithTheList()
        {
            // The older file is longer than the new list, so any text left over at its end would
            // show up in the comparison.
            string path = MakeFile("list.txt", "an older and longer list of servers");
            form.serverlist.Text = "\r\ngame.example.net\r\nstats.example.org";
            form.SaveFileDialog1.FileName = path;
            Raise(form.SaveFileDialog1, "OnFileOk", new CancelEventArgs());
            // The list is saved exactly as shown, including its leading line break.
            Assert.Equal("\r\ngame.example.net\r\nstats.example.org", File.ReadAllText(path));
        }
    }
}
