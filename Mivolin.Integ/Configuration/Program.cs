/*
 * Entry point of the configuration program: turns on visual styles, then runs the preferences form
 * on an STA thread until the form closes.
 */
using System;
using System.Windows.Forms;
using Mivolin.Integ.UI;

namespace Mivolin.Integ.Configuration
{
    /// <summary>
    /// The configuration program: opens the preferences.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PreferencesForm());
        }
    }
}
