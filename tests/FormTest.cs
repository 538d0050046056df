using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace VFD_Setup.Tests
{
    /// <summary>
    /// Drives Form1 as Program joins it, against the display stand-in that stubs/with-display.sh
    /// runs: its log is VFD_DISPLAY_LOG, and COM3 beside the log leads to it.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        static readonly string LogPath = Environment.GetEnvironmentVariable("VFD_DISPLAY_LOG");
        protected readonly Form1 form;
        protected readonly List<string> messages = new List<string>();
        readonly int logStart;

        protected FormTest()
        {
            Directory.SetCurrentDirectory(Path.GetDirectoryName(LogPath));
            form = new Form1();
            form.advancedMode = true;
            form.ApplyDebugMode();
            form.Show();
            Application.DoEvents();
            Thread.Sleep(100);
            logStart = File.ReadAllLines(LogPath).Length;
        }

        public void Dispose()
        {
            if (!form.IsDisposed) form.Close();
        }

        protected T Get<T>(string name) where T : Control
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        protected object Call(string method, params object[] args)
        {
            return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        protected void Drop(string file)
        {
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { file });
            Call("OnFileDrop", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        /// <summary>Clicks the button; the message boxes it shows are closed and their texts kept.</summary>
        protected void Click(string button)
        {
            Run(() => Get<Button>(button).PerformClick());
        }

        protected void Run(Action action)
        {
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                closer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(open => open != form).ToArray())
                    {
                        messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                closer.Start();
                action();
            }
        }

        /// <summary>The bursts the display has logged since the test began.</summary>
        protected string[] DisplayLog()
        {
            Thread.Sleep(100);
            return File.ReadAllLines(LogPath).Skip(logStart).ToArray();
        }

        /// <summary>Runs the action while COM3 leads nowhere, as when the display is off.</summary>
        protected void WithoutDisplay(Action action)
        {
            File.Move("COM3", "COM3.off");
            try
            {
                action();
            }
            finally
            {
                File.Move("COM3.off", "COM3");
            }
        }
    }
}
