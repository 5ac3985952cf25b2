/*
 * Starts the Windows Forms message loop on an STA thread with frmPtool as the main window.
 */
using System;
using System.Windows.Forms;

namespace PhotosTool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmPtool());
        }
    }
}
