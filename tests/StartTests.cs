/*
 * Checks the main window as Program opens it. Each top menu and its first item carry an image, and
 * the form icon matches the one in the DianTai resource set. The first item of the second menu
 * opens AboutInfo showing the version text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DianTai.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithMenuImagesAndIconFromResources()
        {
            using (var w = new Window())
            {
                foreach (ToolStripMenuItem menu in w.Form.MainMenuStrip.Items)
                {
                    Assert.NotNull(menu.Image);
                    Assert.NotNull(menu.DropDownItems[0].Image);
                }
                var resources = new ComponentResourceManager(typeof(DianTai));
                // The icons are compared through their saved bytes, since Icon has no value
                // equality.
                Assert.Equal(Bytes((Icon)resources.GetObject("$this.Icon")), Bytes(w.Form.Icon));
            }
        }

        static byte[] Bytes(Icon icon)
        {
            var stream = new MemoryStream();
            icon.Save(stream);
            return stream.ToArray();
        }

        [Fact]
        public void VersionMenuOpensAboutInfo()
        {
            using (var w = new Window())
            {
                var help = (ToolStripMenuItem)w.Form.MainMenuStrip.Items[1];
                // The click is queued with BeginInvoke, so the test thread stays free to find the
                // modal dialog and close it.
                w.Form.BeginInvoke((Action)(() => help.DropDownItems[0].PerformClick()));
                var about = w.Dialog(f => f is AboutInfo);
                Assert.Contains(about.Controls.Cast<Control>(), c => c.Text == "V001.00.00");
                w.Press(about, "确定");
            }
        }
    }
}
