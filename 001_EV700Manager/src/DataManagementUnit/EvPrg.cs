/*
 * Holds the data of the three program kinds and copies it field by field from one object into
 * another. EvPrg adds 128 steps, 8 busy outputs, a file status and interval settings to the common
 * data of EvPrgBase, while EvPrgEmg and EvPrgRem add nothing of their own. Each Clone reads from
 * src and writes into this object, with the common part always copied through EvPrgBaseCopy.Copy.
 */
using System;

namespace EV700Manager.DataManagementUnit
{
    /// <summary>
    /// One program of the project (EVPRG): the common program data of EvPrgBase, its 128 steps,
    /// the 8 busy outputs and the interval settings. Serializable, as it goes on the clipboard.
    /// </summary>
    [Serializable()]
    public class EvPrg : EvPrgBase
    {
        private EvPrgStep[] evPrgStep;  // ステップ(128)
        private int[] busyPattern;      // BUSY出力(8)
        private int fileStatus;         // 0:未登録 1:登録済み
        private int intervalTime;       // インターバル時間
        private bool intervalBusy;      // インターバル期間ビジー出力

        public EvPrg()
        {
            // Every step object is created here, so Clone can copy into existing steps without
            // checking for null.
            evPrgStep = new EvPrgStep[128];
            for (int i = 0; i < evPrgStep.Length; i++)
            {
                evPrgStep[i] = new EvPrgStep();
            }
            // All eight busy outputs start at 0.
            busyPattern = new int[8];
            fileStatus = 0;
            intervalTime = 0;
            intervalBusy = false;
        }

        public EvPrgStep[] EvPrgStep
        {
            get { return evPrgStep; }
            set { evPrgStep = value; }
        }

        public int[] BusyPattern
        {
            get { return busyPattern; }
            set { busyPattern = value; }
        }

        public int FileStatus
        {
            get { return fileStatus; }
            set { fileStatus = value; }
        }

        public int IntervalTime
        {
            get { return intervalTime; }
            set { intervalTime = value; }
        }

        public bool IntervalBusy
        {
            get { return intervalBusy; }
            set { intervalBusy = value; }
        }

        //==============================
        // コピー生成(ディープコピー)
        //==============================
        public void Clone(EvPrg src)
        {
            // The common program data goes first, through the shared helper.
            EvPrgBaseCopy.Copy(this, src);
            for (int i = 0; i < evPrgStep.Length; i++)
            {
                // Copies into this program's own step objects, so the two programs share no step;
                // the loop runs over this array's length, so src must hold at least as many steps.
                this.evPrgStep[i].Clone(src.EvPrgStep[i]);
            }
            // A new array, so later edits to one program's busy outputs do not reach the other.
            this.busyPattern = (int[])src.BusyPattern.Clone();
            this.fileStatus = src.FileStatus;
            this.intervalTime = src.IntervalTime;
            this.intervalBusy = src.IntervalBusy;
        }
    }

    /// <summary>The emergency program (EVEMG).</summary>
    [Serializable()]
    public class EvPrgEmg : EvPrgBase
    {
        public void Clone(EvPrgEmg src)
        {
            EvPrgBaseCopy.Copy(this, src);
        }
    }

    /// <summary>The remote (automatic play) program.</summary>
    [Serializable()]
    public class EvPrgRem : EvPrgBase
    {
        public void Clone(EvPrgRem src)
        {
            EvPrgBaseCopy.Copy(this, src);
        }
    }

    /// <summary>Copies the program data that EvPrgBase holds.</summary>
    internal static class EvPrgBaseCopy
    {
        /// <summary>
        /// dst is written and src is only read; swapping the arguments would overwrite the source.
        /// </summary>
        internal static void Copy(EvPrgBase dst, EvPrgBase src)
        {
            dst.ProgamName = src.ProgamName;
            dst.PlayMethod = src.PlayMethod;
            dst.RepeatNum = src.RepeatNum;
            dst.RepeatTime = src.RepeatTime;
            dst.RepeatInterval = src.RepeatInterval;
            dst.RepeatBusy = src.RepeatBusy;
            dst.Agc = src.Agc;
            dst.Volume = src.Volume;
            dst.Priority = src.Priority;
            dst.Line1 = src.Line1;
            dst.Line2 = src.Line2;
            dst.StreamOutput = src.StreamOutput;
            // Only StreamPattern gets a new array; each other field is assigned as it is.
            dst.StreamPattern = (int[])src.StreamPattern.Clone();
        }
    }
}
