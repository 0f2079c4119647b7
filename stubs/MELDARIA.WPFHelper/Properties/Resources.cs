// Stand-in for the strings of MELDARIA.WPFHelper's resources (the maker's helper library is not served by any registry).
namespace MELDARIA.WPFHelper.Properties
{
    public static class Resources
    {
        public static string MES_RECEIVEDDATA_INCORRECT { get { return "The received data is incorrect."; } }
        public static string IP_SETTING { get { return "IP Setting"; } }
        public static string OK { get { return "OK"; } }
        public static string CANCEL { get { return "Cancel"; } }
    }
}
