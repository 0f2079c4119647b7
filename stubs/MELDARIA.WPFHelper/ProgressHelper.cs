// Stand-in for MELDARIA.WPFHelper.ProgressHelper (the maker's helper library is not served by any registry).
using System;

namespace MELDARIA.WPFHelper
{
    /// <summary>Counts done units against a total and gives the share done in percent (0 to 100).</summary>
    public class ProgressHelper
    {
        private readonly long m_nTotal;
        private long m_nDone;

        public ProgressHelper(long nTotal)
        {
            m_nTotal = nTotal;
        }

        public void Add(long nCount)
        {
            m_nDone += nCount;
        }

        public int Percentage
        {
            get { return (m_nTotal <= 0) ? 100 : (int)Math.Min(100, m_nDone * 100 / m_nTotal); }
        }
    }
}
