/*
 * Opens the main window on an STA thread and loads the package named by the first argument, if
 * any, before running it.
 */
using System;
using System.Windows.Forms;

namespace SoldeRo
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            MainForm Form = new MainForm();
            if (args.Length > 0)
                Form.LoadPackage(args[0]);
            Application.Run(Form);
        }
    }
}
