/*
 * Event data that hands listeners the FirmUpdateManager itself, so they can read its current
 * state.
 */
using System;

namespace MELDARIA.FirmUpdate
{
    public class NotifyFirmUpdateEventArgs : EventArgs
    {
        public NotifyFirmUpdateEventArgs(FirmUpdateManager state)
        {
            this.DataTransferState = state;
        }

        public FirmUpdateManager DataTransferState { get; private set; }
    }
}
