/*
 * Starts the Windows Forms application and runs the Generate form on a single-threaded apartment
 * thread until it closes.
 */
using System;
using System.Windows.Forms;
using JavascriptIntelliSenseRemover;

namespace SiliverlightJavascriptIntelli
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Generate());
        }
    }

}
