/*
 * Shows image files one at a time, scaled to the window, and steps through them with the arrow
 * keys. Each new list of names, from the command line on load or from the Ctrl+O dialog, goes
 * through SetImageFilenames, which filters the list, rebuilds the collector and shows its current
 * item. ShowCurrent is the only place that reads the collector, and it updates both the picture
 * and the title.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Image.NET
{
    /// <summary>
    /// Shows one image at a time, scaled to fit the window.
    /// </summary>
    internal class MainForm : Form
    {
        /// <summary>
        /// Entries are lowercase because the filter lowercases each extension before comparing, so
        /// "A.PNG" matches ".png".
        /// </summary>
        private static readonly string[] _extensions = { ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff" };
        private PictureBox _pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        private Collector<string> _images = new Collector<string>(null);

        public MainForm()
        {
            Text = "Image.NET";
            Controls.Add(_pictureBox);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetImageFilenames(Program.Instance.CommandLineArgs);
        }

        /// <summary>
        /// Keeps the names of existing image files and shows the first of them.
        /// </summary>
        public void SetImageFilenames(IEnumerable<string> filenames)
        {
            // A name is kept only if the file exists at this moment and has a listed extension, so
            // "missing.png" and "notes.txt" are both dropped.
            _images = new Collector<string>(filenames, f => File.Exists(f) && _extensions.Contains(Path.GetExtension(f).ToLowerInvariant()));
            _images.Reset();
            ShowCurrent();
        }

        private void ShowCurrent()
        {
            try
            {
                string filename = _images.Current();
                _pictureBox.Image = new Bitmap(filename);
                Text = Path.GetFileName(filename);
            }
            catch (CollectorIsEmptyException)
            {
                // When the collector is empty, the picture is cleared and the plain title comes
                // back, and the exception is not passed on.
                _pictureBox.Image = null;
                Text = "Image.NET";
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Because of the && short-circuit, ShowCurrent runs only when Next or Previous returns
            // true. A false result falls through to the Ctrl+O check and then to the base handler.
            if ((keyData == Keys.Right && _images.Next()) || (keyData == Keys.Left && _images.Previous()))
                ShowCurrent();
            else if (keyData == (Keys.Control | Keys.O))
                OpenImages();
            else
                return base.ProcessCmdKey(ref msg, keyData);
            // Returning true marks the key as handled, so it goes no further.
            return true;
        }

        /// <summary>
        /// Asks for images, starting in the last folder used, and remembers the folder chosen.
        /// </summary>
        private void OpenImages()
        {
            using (var dialog = new OpenFileDialog { Multiselect = true, InitialDirectory = Properties.Settings.Default.LastDirectory })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // FileName is the first selected file. Its folder becomes the dialog's next
                // starting folder and is saved at once so it outlasts a restart.
                Properties.Settings.Default.LastDirectory = Path.GetDirectoryName(dialog.FileName);
                Properties.Settings.Default.Save();
                SetImageFilenames(dialog.FileNames);
            }
        }
    }
}
