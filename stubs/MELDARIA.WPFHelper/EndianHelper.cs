// Stand-in for MELDARIA.WPFHelper.EndianHelper (the maker's helper library is not served by any registry).
namespace MELDARIA.WPFHelper
{
    public static class EndianHelper
    {
        /// <summary>Reverses the byte order of the value.</summary>
        public static uint Change(uint nValue)
        {
            return (nValue >> 24) | ((nValue >> 8) & 0x0000FF00) | ((nValue << 8) & 0x00FF0000) | (nValue << 24);
        }
    }
}
