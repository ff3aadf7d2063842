/*
 * Runs the app as a single-instance WinForms program through the Visual Basic application base.
 * Main fills in the last-used directory setting and then runs the lazily created singleton. A
 * later launch hands its command line to the existing main form instead of opening another window.
 */
using System;
using System.Windows.Forms;

namespace Image.NET
{
    class Program : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
    {
        private static Program _instance;

        public static Program Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Program();
                }

                return _instance;
            }
        }

        private Program()
        {
            // Makes a second launch raise OnStartupNextInstance in the already running process.
            IsSingleInstance = true;
        }

        [STAThread]
        static void Main(string[] args)
        {
            // Reset default directory if it's not set.
            if (string.IsNullOrEmpty(Properties.Settings.Default.LastDirectory))
            {
                Properties.Settings.Default.LastDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                Properties.Settings.Default.Save();
            }

            Application.EnableVisualStyles();
            // Must run before any window is created, so it precedes Run.
            Application.SetCompatibleTextRenderingDefault(false);
            Instance.Run(args);
        }

        protected override void OnCreateMainForm()
        {
            MainForm = new MainForm();
        }

        protected override void OnStartupNextInstance(Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventArgs eventArgs)
        {
            // The new launch's arguments then go to the running form as image filenames.
            base.OnStartupNextInstance(eventArgs);
            ((MainForm)MainForm).SetImageFilenames(eventArgs.CommandLine);
        }
    }
}
