using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// WinForms under Mono keeps one display connection for the process: the windows of the tests are made one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HIPS.DemoHarness.Tests
{
    /// <summary>
    /// The demo harness window in the test process, not shown: on the machine's display, or with none on an X virtual
    /// frame buffer of the tests' own (Xvfb), which ends with the test process.
    /// </summary>
    public static class Window
    {
        private static readonly object Gate = new object();
        private static Process frameBuffer;

        /// <summary>Makes the window.</summary>
        public static DemoHarnessForm Form()
        {
            EnsureDisplay();
            return new DemoHarnessForm();
        }

        /// <summary>A control of the window by its name.</summary>
        public static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Calls a method of the window that is not public, as its controls' events do.</summary>
        public static object Call(Form form, string method, params object[] arguments)
        {
            return typeof(DemoHarnessForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, arguments);
        }

        /// <summary>Gives the process a display: starts Xvfb when DISPLAY names none.</summary>
        public static void EnsureDisplay()
        {
            lock (Gate)
            {
                if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                {
                    return;
                }

                // The shell ends the frame buffer once the test process has ended.
                string script = string.Format("Xvfb -displayfd 1 -nolisten tcp & while kill -0 {0} 2>/dev/null; do sleep 1; done; kill $!", Process.GetCurrentProcess().Id);
                frameBuffer = Process.Start(new ProcessStartInfo("sh", "-c \"" + script + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
                Environment.SetEnvironmentVariable("DISPLAY", ":" + frameBuffer.StandardOutput.ReadLine().Trim());
            }
        }
    }
}
