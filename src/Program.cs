/*
 * Runs the Windows Forms message loop with a new HostMain as its main window.
 */
using System;
using System.Windows.Forms;

namespace HostPC
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new HostMain());
        }
    }
}
