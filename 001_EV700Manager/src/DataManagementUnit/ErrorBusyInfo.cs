/*
 * Pairs one program number with a set of error/busy flags indexed by channel from ch0. Initialize
 * resets the flags to false and the number to 0.
 */
namespace EV700Manager.DataManagementUnit
{
    /// <summary>
    /// エラー・ビジー情報を管理するクラスです。
    /// </summary>
    public class ErrorBusyInfo
    {
        //--------
        // メンバ
        //--------
        private bool[] errBusyPattern;      // エラー・ビジー情報(ch0、ch1、ch2、…)
        private int programeNumber;         // プログラム番号

        //========================
        // コンストラクタ
        //========================
        public ErrorBusyInfo()
        {
            Initialize();
        }

        //------------------------------
        // 初期化
        //------------------------------
        public void Initialize()
        {
            // Eight entries cover ch0 to ch7. The setter can later replace the array with one of
            // any length.
            errBusyPattern = new bool[8];
            this.programeNumber = 0;
        }
        
        //------------------------------
        // プロパティ
        //------------------------------
        public bool[] ErrBusyPattern
        {
            get { return errBusyPattern; }
            set { errBusyPattern = value; }
        }

        public int ProgrameNumber
        {
            get { return programeNumber; }
            set { programeNumber = value; }
        }
    }
}
