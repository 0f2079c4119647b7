// Stand-in for MELDARIA.WPFHelper.FIFOQueue (the maker's helper library is not served by any registry).
using System;
using System.Collections.Generic;

namespace MELDARIA.WPFHelper
{
    /// <summary>A byte queue: Write appends, Read takes up to the count asked from the front.</summary>
    public class FIFOQueue
    {
        private readonly List<byte> m_data;

        public FIFOQueue(int nCapacity)
        {
            m_data = new List<byte>(nCapacity);
        }

        public void Write(byte[] data)
        {
            lock (m_data) { m_data.AddRange(data); }
        }

        public byte[] Read(int nCount)
        {
            lock (m_data)
            {
                nCount = Math.Min(nCount, m_data.Count);
                byte[] result = m_data.GetRange(0, nCount).ToArray();
                m_data.RemoveRange(0, nCount);
                return result;
            }
        }

        public int GetCount()
        {
            lock (m_data) { return m_data.Count; }
        }

        public void Clear()
        {
            lock (m_data) { m_data.Clear(); }
        }
    }
}
