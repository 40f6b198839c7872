/*
 * Tests the retrieve button end to end. Each test writes a file, sets the four filter boxes and
 * the path box, clicks Button1, and reads serverlist back as lines. The expected lists put links
 * first, with their scheme and trailing dots stripped, and then host names in file order, each
 * kept only when its box is checked. ELF files are read directly and BIN files go through the kit.
 * Any other extension, or a missing file, becomes an error message and leaves the list empty.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class RetrieveTests : FormTest
    {
        /// <summary>
        /// Each host is followed by two NULs. The link comes last in the data but first in the
        /// expected result, so the order depends on kind, not on position.
        /// </summary>
        private const string Servers = "shop.example.com\0\0game.example.net\0\0stats.example.org\0\0http://a.example.com/x..";

        private string[] Retrieve(string path, bool http, bool com, bool net, bool org)
        {
            form.chkHttp.Checked = http;
            form.chkCom.Checked = com;
            form.chkNet.Checked = net;
            form.chkOrg.Checked = org;
            form.TextBox1.Text = path;
            // PerformClick runs the click handler at once, so serverlist is already filled when
            // the next line reads it.
            form.Button1.PerformClick();
            // RemoveEmptyEntries drops blank lines, such as a leading or trailing line break, so
            // only real entries are compared.
            return form.serverlist.Text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void RetrieveListsTheServersOfAnElf()
        {
            string path = MakeFile("EBOOT.ELF", Servers);
            Assert.Equal(new[] { "a.example.com/x", "shop.example.com", "game.example.net", "stats.example.org" }, Retrieve(path, true, true, true, true));
        }

        [Theory]
        [InlineData(false, true, true, true, new[] { "shop.example.com", "game.example.net", "stats.example.org" })]
        [InlineData(true, false, true, true, new[] { "a.example.com/x", "game.example.net", "stats.example.org" })]
        [InlineData(true, true, false, true, new[] { "a.example.com/x", "shop.example.com", "stats.example.org" })]
        [InlineData(true, true, true, false, new[] { "a.example.com/x", "shop.example.com", "game.example.net" })]
        public void EachBoxLeftOutDropsItsServers(bool http, bool com, bool net, bool org, string[] expected)
        {
            // The lowercase "elf" extension shows that the type check ignores case. Each row
            // unchecks one box and loses exactly that box's entries.
            Assert.Equal(expected, Retrieve(MakeFile("EBOOT.elf", Servers), http, com, net, org));
        }

        [Fact]
        public void MailAddressesAreLeftOut()
        {
            string path = MakeFile("EBOOT.ELF", "\0support@example.com\0shop.example.com\0");
            // The .com box is on, yet the address containing @ is still not listed.
            Assert.Equal(new[] { "shop.example.com" }, Retrieve(path, false, true, false, false));
        }

        [Fact]
        public void HostNameOfOddLengthAfterTwoSeparatorsIsListed()
        {
            // The 40 filler bytes come before the name, so the name starts away from the file's
            // beginning. The name "xy.site.com" is 11 characters long.
            string path = MakeFile("EBOOT.ELF", new string('A', 40) + "\0\0xy.site.com\0\0\0");
            Assert.Equal(new[] { "xy.site.com" }, Retrieve(path, false, true, true, true));
        }

        [Fact]
        public void LinkEndsAtTheNextControlBytes()
        {
            string path = MakeFile("EBOOT.ELF", "http://update.example.com/list.xml\0\0\0\0some other text\0\0https://auth.example.net/login\0\0\0\0tail data");
            // With only the link box checked, each link stops at the NULs that follow it.
            Assert.Equal(new[] { "update.example.com/list.xml", "auth.example.net/login" }, Retrieve(path, true, false, false, false));
            // Checking every box gives the same result, so host names inside links are not listed
            // a second time.
            Assert.Equal(new[] { "update.example.com/list.xml", "auth.example.net/login" }, Retrieve(path, true, true, true, true));
        }

        [Fact]
        public void MissingFileAndWrongTypeAreShownAsErrors()
        {
            string missing = Path.Combine(dir, "EBOOT.ELF");
            Assert.Equal("Error: Cannot find " + missing, MessageOf(() => Retrieve(missing, false, true, true, false)));
            string text = MakeFile("servers.txt", Servers);
            Assert.Equal("Error: .txt is not a valid file type", MessageOf(() => Retrieve(text, false, true, true, false)));
            // After both errors the list is still empty.
            Assert.Equal("", form.serverlist.Text);
        }

        [Fact]
        public void RetrieveDecryptsABinThroughTheKit()
        {
            string path = MakeFile("EBOOT.BIN", "SCE\0\0\0game.example.net\0stats.example.org\0");
            // The "SCE" header marks the data as a BIN that the kit turns into an ELF.
            Assert.Equal(new[] { "game.example.net", "stats.example.org" }, Retrieve(path, false, true, true, true));
            // The ELF the kit wrote is deleted after it has been read.
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "kit", "EBOOT.ELF")));
            // HOME is left pointing at the kit folder, with a trailing backslash.
            Assert.Equal(Application.StartupPath + "\\kit\\", Environment.GetEnvironmentVariable("HOME"));
        }

        [Fact]
        public void BinThatIsNotDecryptedIsShownAsAnError()
        {
            string path = MakeFile("EBOOT.bin", "\0game.example.net\0");
            // Without the header no ELF appears, and the error names the path where the kit's
            // output was expected.
            Assert.Equal("Error: Couldn't find " + Application.StartupPath + "\\kit\\EBOOT.ELF", MessageOf(() => Retrieve(path, false, true, true, false)));
        }
    }
}
