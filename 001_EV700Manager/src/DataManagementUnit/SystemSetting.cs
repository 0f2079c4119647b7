/*
 * Holds system-wide settings: the backup and quick-stop switches, a link-check request interval,
 * and the KeepAlive detection time, query interval and query count. Initialize sets defaults, and
 * Clone copies another instance's values. All fields are value types, so after a copy the two
 * objects share no state.
 */
namespace EV700Manager.DataManagementUnit
{
    public class SystemSetting
    {
        //==========================================
        //〔役割〕
        //・システムに関する設定情報を保持するクラス。
        //==========================================
        #region メンバ変数
        private bool enableBackUp;          // バックアップ機能の有効/無効 0:無効 1:有効
        private long healthCheckTerm;       // リンクチェック要求インターバル
        private long keepAliveTime;         // KeepAlive 検出時間
        private long keepAliveTerm;         // KeepAlive 問い合わせインターバル
        private long keepAliveNum;          // KeepAlive 問い合わせ回数
        /// <summary>
        /// The trailing 0/1 note gives the meaning of the bool: false means disabled and true means
        /// enabled. The same holds for enableBackUp.
        /// </summary>
        private bool enableQuickStop;       // 急停止機能の有効/無効 0:無効 1:有効
        #endregion

        //--------------
        // コンストラクタ
        //--------------
        //-----------------------
        // システム
        //-----------------------
        public SystemSetting()
        {
            Initialize();
        }

        //-----------------------
        // 初期化
        //-----------------------
        public void Initialize()
        {
            enableBackUp        = false;    // バックアップ機能の有効/無効 0:無効 1:有効
            healthCheckTerm     = 15;       // リンクチェック要求インターバル
            // With the defaults, 3 queries × 10000 = 30000, the same number as the detection time.
            // Nothing in this class keeps those three values consistent when one of them is
            // changed.
            keepAliveTime       = 30000;    // KeepAlive 検出時間
            keepAliveTerm       = 10000;    // KeepAlive 問い合わせインターバル
            keepAliveNum        = 3;        // KeepAlive 問い合わせ回数
            enableQuickStop     = false;    // 急停止機能の有効/無効 0:無効 1:有効
        }

        //=========================
        // プロパティ
        //=========================
        #region プロパティ
        public bool EnableBackUp
        {
            get { return enableBackUp; }
            set { enableBackUp = value; }
        }

        public long HealthCheckTerm
        {
            get { return healthCheckTerm; }
            set { healthCheckTerm = value; }
        }

        public long KeepAliveTime
        {
            get { return keepAliveTime; }
            set { keepAliveTime = value; }
        }

        public long KeepAliveTerm
        {
            get { return keepAliveTerm; }
            set { keepAliveTerm = value; }
        }

        public long KeepAliveNum
        {
            get { return keepAliveNum; }
            set { keepAliveNum = value; }
        }

        public bool EnableQuickStop
        {
            get { return enableQuickStop; }
            set { enableQuickStop = value; }
        }
        #endregion

        //==============================
        // コピー生成(ディープコピー)
        //==============================
        public void Clone(SystemSetting dist)
        {
            // Values flow from the argument into this instance. A null argument throws
            // NullReferenceException on this first line, before any field changes.
            this.EnableBackUp        = dist.EnableBackUp;
            this.HealthCheckTerm     = dist.HealthCheckTerm;
            this.KeepAliveTime       = dist.KeepAliveTime;
            this.KeepAliveTerm       = dist.KeepAliveTerm;
            this.KeepAliveNum        = dist.KeepAliveNum;
            this.EnableQuickStop     = dist.EnableQuickStop;
        }
    }
}
