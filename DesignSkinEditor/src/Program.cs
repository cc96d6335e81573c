/*
 * Runs the skin editor as the main form of a single-threaded Windows Forms message loop, with
 * visual styles on.
 */
using System;
using System.Windows.Forms;
using DesignSkinEditor.Views;

namespace DesignSkinEditor
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmSkinEditor());
        }
    }
}
