namespace EV700Manager.CommunicationUnit
{
    public static class Defines
    {
        /// <summary>TargetStatus.ModeDetails: 0 and 1 normal operation, 2 and 3 maintenance.</summary>
        public enum Mode
        {
            NORMAL = 0,
        }
    }
}
