/*
 * Result codes for a file format check: 0 means OK, and each nonzero value names a failed check.
 */
namespace EV700Manager.FileManagementUnit {
    public enum FormatError {
        
        OK = 0,
        
        BadFormat = 1,
        
        BadSize = 2,
        
        NotLenearPCM = 3,
        
        IllegalChannel = 4,
        
        IllegalSamplingRate = 5,
        
        IllegalQuantize = 6,
        
        UnmatchSamplingRate = 7,
    }
}
