/*
 * Drives MainForm without showing it, passing names straight to SetImageFilenames and reading the
 * title to see which image is current. Test images are tiny bitmaps written to the temp folder.
 * The last test starts the built assembly twice under mono and expects the second start to exit
 * with code 0 while the first keeps running.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Image.NET.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Subclasses the form only to reach the protected ProcessCmdKey, so key presses can be
        /// simulated without a real window message.
        /// </summary>
        private class KeyForm : MainForm
        {
            public void Press(Keys key)
            {
                var msg = new Message();
                ProcessCmdKey(ref msg, key);
            }
        }

        private static string MakeImage(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            // The bitmap is disposed right after saving, so the form can open the file.
            using (var bitmap = new Bitmap(4, 4))
                bitmap.Save(path);
            return path;
        }

        [Fact]
        public void ShowsOnlyExistingImages()
        {
            string text = Path.Combine(Path.GetTempPath(), "notes.txt");
            File.WriteAllText(text, "");
            using (var form = new MainForm())
            {
                form.SetImageFilenames(new[] { text, "missing.png", MakeImage("a.png") });
                // Only a.png passes the filter, because the text file has no image extension and
                // missing.png does not exist.
                Assert.Equal("a.png", form.Text);
                form.SetImageFilenames(new[] { text });
                Assert.Equal("Image.NET", form.Text);
            }
        }

        [Fact]
        public void ArrowKeysStepAndWrap()
        {
            using (var form = new KeyForm())
            {
                form.SetImageFilenames(new[] { MakeImage("a.png"), MakeImage("b.png") });
                form.Press(Keys.Right);
                Assert.Equal("b.png", form.Text);
                // A second Right from the last image wraps back to the first.
                form.Press(Keys.Right);
                Assert.Equal("a.png", form.Text);
                form.Press(Keys.Left);
                Assert.Equal("b.png", form.Text);
            }
        }

        [Fact]
        public void SecondStartHandsOverAndEnds()
        {
            string exe = '"' + typeof(MainForm).Assembly.Location + "\" ";
            using (var first = Process.Start("mono", exe))
            {
                // Gives the first instance time to start before the second is launched.
                Thread.Sleep(2000);
                using (var second = Process.Start("mono", exe + MakeImage("c.png")))
                {
                    Assert.True(second.WaitForExit(10000));
                    Assert.Equal(0, second.ExitCode);
                }
                // The first instance must still be running after the second ends. It is then
                // killed so no process is left behind.
                Assert.False(first.HasExited);
                first.Kill();
            }
        }
    }
}
