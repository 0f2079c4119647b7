/*
 * One history log entry; every text field starts as an empty string rather than null, and DateInfo
 * stays DateTime.MinValue until set.
 */
using System;

namespace EV700Manager.DataManagementUnit
{
    /// <summary>One entry of the device's history log.</summary>
    public class LogItem
    {
        public string No { get; set; } = "";
        public string Type { get; set; } = "";
        public string Code { get; set; } = "";
        public string Option1 { get; set; } = "";
        public string Option2 { get; set; } = "";
        public string Option3 { get; set; } = "";
        public string Comment { get; set; } = "";
        public DateTime DateInfo { get; set; }
    }
}
