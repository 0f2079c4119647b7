/*
 * Holds a wake-up configuration made of one control-mode byte and five targets, each a type byte
 * and an action byte, with the target slots indexed by the TARGET_ constants. Construction and
 * Initialize zero every value. Clone copies values from another configuration into this one field
 * by field.
 */
using System;

namespace EV700Manager.DataManagementUnit
{
    public class WakeUpMode
    {
        // Control device (ControlMode)
        public const byte CONTROL_DEVICE_NX = 0;
        public const byte CONTROL_DEVICE_EV = 1;

        // Index of Target
        public const int TARGET_PLAY = 0;
        public const int TARGET_RECORD = 1;
        public const int TARGET_STOP = 2;
        public const int TARGET_EMG_PLAY = 3;
        public const int TARGET_EMG_STOP = 4;

        // WakeUpTarget.Type: the start targets are set by busy on or contact off, the stop
        // targets by hand; the defaults (0) are valid for every target.
        public const byte TYPE_BUSY_ON = 0;
        public const byte TYPE_CONT_OFF = 1;
        public const byte TYPE_MANUAL = 0;

        // WakeUpTarget.Action: start, restart or resume for the start targets, stop or pause for
        // the stop targets.
        public const byte ACTION_START = 0;
        public const byte ACTION_RESTART = 1;
        public const byte ACTION_RESUTART = 2;
        public const byte ACTION_STOP = 0;
        public const byte ACTION_PAUSE = 1;

        private byte controlMode;
        private WakeUpTarget[] target;

        public WakeUpMode()
        {
            Initialize();
        }

        public void Initialize()
        {
            controlMode = 0;
            // A new array of new targets replaces the old one, so any array or target previously
            // read from Target keeps its old values and is no longer part of this instance.
            target = new WakeUpTarget[5];
            for (int count = 0; count < 5; count++)
            {
                target[count] = new WakeUpTarget();
            }
        }

        public byte ControlMode
        {
            get { return this.controlMode; }
            set { this.controlMode = value; }
        }

        public WakeUpTarget[] Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// Values flow from the argument into this instance's existing targets, so no target object
        /// ends up shared. Both Target arrays must hold at least five non-null entries, or an
        /// exception is thrown.
        /// </summary>
        public void Clone(WakeUpMode dist)
        {
            ControlMode = dist.ControlMode;

            for (int count = 0; count < 5; count++)
            {
                Target[count].Clone(dist.Target[count]);
            }
        }

    }

    public class WakeUpTarget
    {
        private byte type;
        private byte action;

        public WakeUpTarget()
        {
            Initialize();
        }

        public void Initialize()
        {
            Type = 0;
            Action = 0;
        }

        public byte Type
        {
            get { return type; }
            set { type = value; }
        }

        public byte Action
        {
            get { return action; }
            set { action = value; }
        }

        /// <summary>
        /// Copies the argument's values into this target, leaving the argument unchanged.
        /// </summary>
        public void Clone(WakeUpTarget dist)
        {
            Type = dist.Type;
            Action = dist.Action;
        }

    }


}
