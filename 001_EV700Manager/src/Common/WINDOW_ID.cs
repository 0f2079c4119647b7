/*
 * Gives each screen or form a fixed integer identifier, so code can refer to a window by number;
 * values run without gaps from 0 to 21.
 */
namespace EV700Manager.Common {
    public enum WINDOW_ID {
        
        /// <summary>
        /// -1 lies outside the 0-based range, so it cannot clash with any real window identifier
        /// and can stand for no window.
        /// </summary>
        NONE = -1,
        
        OPERATIONMONITORINGFORM = 0,
        
        MAINTENANCEFORM = 1,
        
        BROADCASTINGSYSTEM = 2,
        
        NETWORKSETTING = 3,
        
        STREAMING = 4,
        
        CONTROLSETTINGFORM = 5,
        
        LISTINGFORM = 6,
        
        SETSOUND = 7,
        
        PROGRAMFORM = 8,
        
        EDITPROGRAMFORM = 9,
        
        EDITSTEPFORM = 10,
        
        EMGPLAYITEMSETTINGFORM = 11,
        
        STREAMINGOUTPUTFORM = 12,
        
        EMGREPEATITEMSETTINGFORM = 13,
        
        MONITORINGFORM = 14,
        
        HISTORYDISPFORM = 15,
        
        EQUIPMENTOPERATIONFORM = 16,
        
        SIMPLYMAINFORM = 17,
        
        OPERATIONSIMPLY = 18,
        
        SETTINGSIMPLY = 19,
        
        STEPOPERATIONEDIT = 20,
        
        EVFILEEDIT = 21,
    }
}
