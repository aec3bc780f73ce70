/*
 * Starts the desktop application. It refuses to run a second copy, and fills in the saved font and
 * language settings when they are missing or unsupported. It then applies the language to the UI
 * thread and runs the main form until it closes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Globalization;
using Zenderen.Zenderen_DATA.GUI;

namespace Zenderen.Zenderen_DATA
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool newInstance = false;

            // Creating the named mutex with initial ownership reports through newInstance whether
            // another process already holds it.
            Mutex mutex = new Mutex(true, "SingleProgramInstanceMutex", out newInstance);
            if (!newInstance)
            {
                MessageBox.Show(Resources.SingleProgramInstanceMessage);
                return;
            }

            if (Settings.Default.appfont == null)
            {
                Settings.Default.appfont = SystemFonts.DialogFont;
                Settings.Default.Save();
            }

            List<string> langs = new List<string>() { "ru-RU", "en-US" };
            if (!langs.Contains(Settings.Default.lang))
            {
                Settings.Default.lang = Thread.CurrentThread.CurrentCulture.Name;
                Settings.Default.Save();
            }
            // The culture is set before FormMain is created, so its resources load in the chosen
            // language.
            CultureInfo ci = new CultureInfo(Settings.Default.lang);
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new FormMain());

            // Keeps the mutex reachable until Run returns, so it cannot be collected while the
            // form is open.
            GC.KeepAlive(mutex); // To protect from GC
        }
    }
}
