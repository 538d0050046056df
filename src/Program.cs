/*
 * Starts Form1, turning on its advanced mode only when the first argument is exactly "debug".
 */
using System;
using System.Windows.Forms;

namespace VFD_Setup
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Form1 form = new Form1();
            form.advancedMode = args.Length > 0 && args[0] == "debug";
            form.ApplyDebugMode();
            Application.Run(form);
        }
    }
}
