/*
 * Starts the Windows Forms message loop with a new Form1 as its main window.
 */
using System;
using System.Windows.Forms;

namespace Overlay2ShapeFile
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
