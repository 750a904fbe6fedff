/*
 * Starts the WinForms message loop with FormOneQuery as its main window.
 */
using System;
using System.Windows.Forms;

namespace SplitExcel
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FormOneQuery());
        }
    }
}
