using System;
using System.Windows.Threading;

namespace EV700Manager.Main
{
    /// <summary>
    /// Under Mono the Windows Forms message loop does not run the WPF Dispatcher of its thread, so
    /// the callbacks that the network parts post to it (Dispatcher.BeginInvoke, DispatcherTimer)
    /// would never run. A Windows Forms timer on the GUI thread runs what is queued every 20 ms.
    /// On .NET Framework the message loop does this itself and nothing is started.
    /// </summary>
    internal static class DispatcherPump
    {
        // One pump for each GUI thread that starts one (the program has one).
        [ThreadStatic]
        private static System.Windows.Forms.Timer timer;

        public static void Start()
        {
            if (timer != null || Type.GetType("Mono.Runtime") == null)
            {
                return;
            }
            timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += Pump;
            timer.Start();
        }

        private static void Pump(object sender, EventArgs e)
        {
            // Mono fires no tick of a timer whose tick is still running, so a dialog that a queued
            // callback shows modally gets a timer of its own that pumps while it is open.
            using (System.Windows.Forms.Timer nested = new System.Windows.Forms.Timer { Interval = 20 })
            {
                nested.Tick += Pump;
                nested.Start();
                DispatcherFrame frame = new DispatcherFrame();
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => frame.Continue = false));
                Dispatcher.PushFrame(frame);
            }
        }
    }
}
