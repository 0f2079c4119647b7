// Stand-in for MELDARIA.WPFHelper.TimerHelper (the maker's helper library is not served by any registry).
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// Keyed DispatcherTimers on the dispatcher of the thread that made the helper. A timer repeats
    /// until stopped; its Tag is its key. Start, Stop and Close may come from any thread: a tick
    /// that was already queued when its timer stopped is dropped.
    /// </summary>
    public class TimerHelper
    {
        public enum TIMERID { DISCONNECTED }

        private readonly Dispatcher m_dispatcher = Dispatcher.CurrentDispatcher;
        private readonly Dictionary<object, DispatcherTimer> m_timers = new Dictionary<object, DispatcherTimer>();
        private readonly HashSet<object> m_running = new HashSet<object>();

        public void RegisterTimer(object key, EventHandler handler)
        {
            lock (m_timers)
            {
                if (m_timers.ContainsKey(key)) { return; }
                DispatcherTimer timer = new DispatcherTimer(DispatcherPriority.Normal, m_dispatcher) { Tag = key };
                timer.Tick += (sender, e) =>
                {
                    if (IsEnabled(key)) { handler(sender, e); }
                };
                m_timers[key] = timer;
            }
        }

        public void Start(object key, int nMilliseconds)
        {
            lock (m_timers)
            {
                if (!m_timers.TryGetValue(key, out DispatcherTimer timer)) { return; }
                timer.Stop();
                timer.Interval = TimeSpan.FromMilliseconds(nMilliseconds);
                timer.Start();
                m_running.Add(key);
            }
        }

        public void Stop(object key)
        {
            lock (m_timers)
            {
                if (m_timers.TryGetValue(key, out DispatcherTimer timer)) { timer.Stop(); }
                m_running.Remove(key);
            }
        }

        public bool IsEnabled(object key)
        {
            lock (m_timers) { return m_running.Contains(key); }
        }

        public void Close()
        {
            lock (m_timers)
            {
                foreach (DispatcherTimer timer in m_timers.Values) { timer.Stop(); }
                m_timers.Clear();
                m_running.Clear();
            }
        }
    }
}
