/*
 * Holds the latest device status in one shared object, filled by SetData from a comma-separated
 * status message and read through properties elsewhere in the program. SetData splits the message
 * and decodes bit flags, hexadecimal digits and text fields into the private fields. It then
 * advances small counters that a caller arms with 1 or 17 to follow a status change across later
 * messages, and may refresh the main form's menu. An error-code list keeps TargetStatusError
 * entries whose flag the ErrorCodeList methods move between 0, 1 and 2. GetOperateMode, GetStatus
 * and GetPlayMethod turn the stored numbers of Instance into resource text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EV700Manager.DataManagementUnit
{
    /// <summary>
    /// 本製品の状態を保持する為のクラスです。
    /// </summary>
    public class TargetStatus
    {
        #region Constants of Backup

        /// <summary>
        /// Constant to mean that "Backup Function is OFF".
        /// </summary>
        public const String BackupFunctionOFF = "0";

        /// <summary>
        /// Constant to mean that "Backup Function is stand-by".
        /// </summary>
        public const String BackupFunctionINACTIVE = "1";

        /// <summary>
        /// Constant to mean that "Backup Function is active".
        /// </summary>
        public const String BackupFunctionACTIVE = "F";

        #endregion

        #region Static member

        /// <summary>
        /// シングルトンパターンで生成するためのインスタンス保持用フィールド。
        /// </summary>
        public static TargetStatus Instance = new TargetStatus();

        #endregion

        #region Private member

        /// <summary>
        /// Line入力の接続状態フラグ
        /// </summary>
        private bool lineInputStatus;

        /// <summary>
        /// Mic入力の接続状態フラグ
        /// </summary>
        private bool micInputStatus;

        /// <summary>
        /// 本製品のファームウェアバージョン
        /// </summary>
        private string firmwareVersion;

        /// <summary>
        /// 運用モード
        /// （0:ライブ 1:トレース 2:メンテナンス）
        /// </summary>
        private int operateMode;

        /// <summary>
        /// ステータス
        /// （0:停止 1:再生中 2:リスタート準備中 32:バックアップ中 FFFFF:CF情報なし）
        /// ※リファレンスガイド参照
        /// </summary>
        private int status;

        /// <summary>
        /// Text last returned by GetStatus; every status case except 48 overwrites it, and 48
        /// returns it unchanged.
        /// </summary>
        private string beforeStatus;

        /// <summary>
        /// ステータス（Step）
        /// （0:停止 1:再生中 2:リスタート準備中 FFFF:CF情報なし（-1:変化しない））
        /// </summary>
        private int statusstep;

        /// <summary>
        /// ステータス（確認ポップアップ表示用）
        /// （0:停止 1:再生中 2:リスタート準備中 32:バックアップ中 FFFFF:CF情報なし）
        /// ※リファレンスガイド参照
        /// </summary>
        private int statusconfirm;

        /// <summary>
        /// Cardステータス(バックアップ)
        /// </summary>
        private int cardstatusbackup;

        /// <summary>
        /// Cardステータス(比較)
        /// </summary>
        private int cardstatuscomp;

        /// <summary>
        /// Cardステータス(削除)
        /// </summary>
        private int carddeletestatus;

        /// <summary>
        /// Wavステータス(波形データ切り替え)
        /// </summary>
        private int wavstatusshift;

        /// <summary>
        /// ステータス状態監視（バックアップ中にしたいボタン類表示切り替え待ち用）
        /// </summary>
        private int cardstatusbackupwait;

        /// <summary>
        /// ステータス状態監視（比較中にしたいボタン類表示切り替え待ち用）
        /// </summary>
        private int cardstatuscompwait;

        /// <summary>
        /// ステータス状態監視（CF削除中にしたいボタン類表示切り替え待ち用）
        /// </summary>
        private int carddeletestatuswait;

        /// <summary>
        /// ステータス状態監視（WAV切り替え中にしたいボタン類表示切り替え待ち用）
        /// </summary>
        private int wavstatusshiftwait;

        /// <summary>
        /// トランスポート優先度
        /// 0:MXF 1:FTP 2:RTP
        /// </summary>
        private int[] priority;

        /// <summary>
        /// CFスロット有無 true=カードあり false=カード無し
        /// 0:CF1 1:CF2
        /// </summary>
        private Boolean[] cfCard;

        /// <summary>
        /// 動作中のCFスロット
        /// 0:なし 1:CF1 2:CF2
        /// </summary>
        private int operatingCf;

        /// <summary>
        /// CFスロットエラー true=エラー false=エラーなし
        /// 0:CF1 1:CF2
        /// </summary>
        private Boolean[] cfError;

        /// <summary>
        /// バックアップ情報
        /// （000=バックアップOFF 0～999=バックアップ中の経過時間）
        /// </summary>
        private String backup;

        /// <summary>
        /// エラーコード
        /// </summary>
        private String errorCode;
        /// <summary>
        /// Entries handled by the ErrorCodeList methods; one code may appear several times, and the
        /// methods here only ever store 0, 1 or 2 in an entry's flag.
        /// </summary>
        private List<TargetStatusError> errorCodeList = new List<TargetStatusError>();

        /// <summary>
        /// ライン出力状態
        /// true=Enable false=Disable
        /// 0:Line1 1:Line2
        /// </summary>
        private Boolean[] lineOutputStaus;

        /// <summary>
        /// ストリーム状態
        /// 0:無効 1:有効 2:転送中
        /// </summary>
        private int[] streamStatus;

        /// <summary>
        /// コントロール出力
        /// </summary>
        private Boolean[] controlOutput;

        /// <summary>
        /// プログラム番号
        /// </summary>
        private int programNo;
        /// <summary>
        /// Program number kept from the last message with status 4, 5 or 0x0A, so a later message
        /// with status 0x30 can show it again; any other status resets it to 0.
        /// </summary>
        private int beforeProgramNo;

        /// <summary>
        /// 再生中プログラムの各チャンネルの再生方式
        /// 0:ノーマル 1:ストレッチ 2:オルタネーティング 3:コンカテネーティング
        /// </summary>
        private int playMethod;

        /// <summary>
        /// メンテナンスモードの場合、何をしているのか格納する。
        /// status=32の場合：CFBKP,CFWRT,CF2RM,__COM,FFFFF
        /// status=35の場合：DL-WP,_FWUD,__COM,FFFFF
        /// status上記以外の場合:""
        /// </summary>
        private String maintenanceMode;

        /// <summary>
        /// modedetail値によるモードの詳細設定.
        /// 運用モード毎に詳細モードを設定することができる.
        /// 0:ライブモード
        /// 1:ライブモード(再起動)
        /// 2:メンテナンスモード
        /// 3:メンテナンスモード(再起動)
        /// </summary>
        private int modeDetail = 0;

        /// <summary>
        /// バックアップの進捗を監視するか否か
        /// </summary>
        private bool stateWatch = false;

        /// <summary>
        /// Set true by SetData on the first message that arrives while StateWatchs is on; nothing
        /// in this class sets it back to false.
        /// </summary>
        private bool startWatch = false;

        /// <summary>
        /// Backup progress taken from the first three characters of field 11 while status is 0x30,
        /// otherwise 0; exposed as BackupStatus.
        /// </summary>
        short backupP;

        #endregion Private member

        #region Construct

        /// <summary>
        /// コンストラクタを非公開
        /// </summary>
        private TargetStatus()
        {
            // 初期化処理
            this.Initialize();
        }
        //CFカードの有無の確認用（カードの無・有で表示更新するため）の保持変数を宣言。
        private short preCard = 0x18;
        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        public void Initialize()
        {
            // Resets the fields SetData fills. cardstatusbackup, backupP, modeDetail, stateWatch,
            // startWatch, preCard and the error list keep their current values, and cfError is not
            // assigned here, so CfError returns null until SetData or its setter runs.
            lineInputStatus = false;
            micInputStatus = false;
            firmwareVersion = "";
            operateMode = 0;
            // -1 marks that no status has been parsed yet; GetStatus falls to its default case and
            // returns empty text for it.
            status = -1;
            statusstep = -1;
            statusconfirm = -1;
            // The counters start at -1, a value none of the CardStatus or WavStatus step methods
            // handle, so they stay idle until a caller sets 1 or 17.
            cardstatuscomp = -1;
            carddeletestatus = -1;
            wavstatusshift = -1;
            cardstatusbackupwait = -1;
            cardstatuscompwait = -1;
            carddeletestatuswait = -1;
            wavstatusshiftwait = -1;
            // The arrays get the same lengths SetData later produces: 3 priorities, 2 card slots,
            // 2 line outputs, 32 stream entries and 8 control outputs.
            priority = new int[3];
            cfCard = new bool[2];
            operatingCf = 0;
            // Backup holds raw text copied from the message, so it starts as the string "0" rather
            // than a number.
            backup = "0";
            errorCode = "";
            lineOutputStaus = new bool[2];
            streamStatus = new int[32];
            controlOutput = new bool[8];
            // -1 for play method and program number means nothing is playing; GetPlayMethod
            // returns empty text for -1.
            playMethod = -1;
            programNo = -1;
            beforeProgramNo = -1;
            maintenanceMode = "";
            // Clearing beforeStatus means a status of 48 received right after Initialize shows
            // empty text.
            beforeStatus = "";
        }

        #endregion Construct

        #region Public member

        /// <summary>
        /// Line入力状態(true=ﾘﾝｸ状態OK！false=ﾘﾝｸ状態NG！)
        /// </summary>
        public Boolean LineInputStatus
        {
            set { this.lineInputStatus = value; }
            get { return this.lineInputStatus; }
        }

        /// <summary>
        /// Mic入力状態(true=ﾘﾝｸ状態OK！false=ﾘﾝｸ状態NG！)
        /// </summary>
        public Boolean MicInputStatus
        {
            set { this.micInputStatus = value; }
            get { return this.micInputStatus; }
        }

        /// <summary>
        /// 本製品のフームウェアバージョン
        /// </summary>
        public string FirmwareVersion
        {
            // SetData does not write this field, so it keeps whatever a caller set until
            // Initialize clears it.
            set { this.firmwareVersion = value; }
            get { return this.firmwareVersion; }
        }

        /// <summary>
        /// 運用モード
        /// （0:ﾗｲﾌﾞ 1:ﾄﾚｰｽ 2:ﾒﾝﾃﾅﾝｽ）
        /// </summary>
        public int OperateMode
        {
            // The setter and SetData write the same field, so the next message overwrites a value
            // set here.
            set { this.operateMode = value; }
            get { return this.operateMode; }
        }

        /// <summary>
        /// Reads the backup progress parsed by SetData; a value set here lasts only until the next
        /// SetData.
        /// </summary>
        public short BackupStatus
        {
            set { this.backupP = value; }
            get { return this.backupP; }
        }

        /// <summary>
        /// ステータス
        /// （0:停止 1:再生中 2:リスタート準備中 32:バックアップ中 FFFFF:CF情報なし）
        /// ※リファレンスガイド参照
        /// </summary>
        public int Status
        {
            // Raw status number parsed from hexadecimal field 6; the step methods compare it with
            // 32, 33, 34, 36, 52, 5 and 21.
            set { this.status = value; }
            get { return this.status; }
        }

        /// <summary>
        /// ステータス
        ///  （状態確認用の暫定対策）
        /// （0:停止 1:再生中 2:リスタート準備中 FFFF:CF情報なし（１秒毎に-1に戻る））
        /// </summary>
        public int StatusStep
        {
            // Only this setter and Initialize change statusstep; SetData leaves it alone.
            set { this.statusstep = value; }
            get { return this.statusstep; }
        }


        /// <summary>
        /// ステータス（確認ポップアップ表示用）
        /// （0:停止 1:再生中 2:リスタート準備中 32:バックアップ中 FFFFF:CF情報なし）
        /// ※リファレンスガイド参照
        /// </summary>
        public int StatusConfirm
        {
            // SetData copies every new status here, so a caller may overwrite it without touching
            // Status and will see it refreshed on the next message.
            set { this.statusconfirm = value; }
            get { return this.statusconfirm; }
        }

        /// <summary>
        /// Cardステータス監視、状態判定（バックアップ中にしたいボタン類表示切り替え待ち用）
        /// </summary>
        public int CardStatusbackupwait
        {
            // Setting 1 starts CardStatusBackupwait, which moves it to 2 and then 3 on the
            // following SetData calls without looking at status.
            set { this.cardstatusbackupwait = value; }
            get { return this.cardstatusbackupwait; }
        }

        /// <summary>
        /// Cardステータス監視、状態判定（比較中にしたいボタン類表示切り替え待ち用）
        /// </summary>
        public int CardStatuscompwait
        {
            // Both compare wait steps advance this field during one SetData, so a value of 1
            // becomes 3 after a single message.
            set { this.cardstatuscompwait = value; }
            get { return this.cardstatuscompwait; }
        }

        /// <summary>
        /// Cardステータス監視、状態判定（CF削除中にしたいボタン類表示切り替え待ち用）
        /// </summary>
        public int CardDeleteStatuswait
        {
            // Setting 1 or 17 starts CardStatusDaletewait, which follows status 52.
            set { this.carddeletestatuswait = value; }
            get { return this.carddeletestatuswait; }
        }

        /// <summary>
        /// Cardステータス監視、状態判定（CF削除中にしたいボタン類表示切り替え用）
        /// </summary>
        public int CardDeleteStatus
        {
            // Setting 1 or 17 starts CardStatusDelete, which follows status 36 and ends at 4 or 5,
            // or at 20 or 21.
            get { return this.carddeletestatus; }
            set { this.carddeletestatus = value; }
        }

        /// <summary>
        /// Cardステータス監視、状態判定（WAV切り替え中にしたいボタン類表示切り替え待ち用）
        /// </summary>
        public int WavStatusshiftwait
        {
            // Setting 1 starts WavStatusSwitchwait, which follows status 21 and ends at 4.
            set { this.wavstatusshiftwait = value; }
            get { return this.wavstatusshiftwait; }
        }

        /// <summary>
        /// Cardステータス監視、状態判定（バックアップ中にしたいボタン類表示切り替え用）
        /// </summary>
        public int CardStatusbackup
        {
            // Setting 1 starts CardStatusBackup, which follows status 32 and ends at 4 after
            // status 32 was seen and then left, or at 5 after two messages in a row without it.
            get { return this.cardstatusbackup; }
            set { this.cardstatusbackup = value; }
        }

        /// <summary>
        /// Cardステータス監視、状態判定（比較中にしたいボタン類表示切り替え用）
        /// </summary>
        public int CardStatuscomp
        {
            // The value range picks the step method: 1 to 5 are driven by CardStatusEasyCompare on
            // status 33, and 17 to 21 by CardStatusCompare on status 34.
            get { return this.cardstatuscomp; }
            set { this.cardstatuscomp = value; }
        }

        /// <summary>
        /// Cardステータス監視、状態判定（WAV切り替え中にしたいボタン類表示切り替え用）
        /// </summary>
        public int WavStatusshift
        {
            // Setting 1 starts WavStatusSwitch, which follows status 5 and ends at 4 whether or
            // not status 5 was seen.
            get { return this.wavstatusshift; }
            set { this.wavstatusshift = value; }
        }

        /// <summary>
        /// ﾄﾗﾝｽﾎﾟｰﾄ優先度
        /// 0:MXF 1:FTP 2:RTP
        /// </summary>
        public int[] Priority
        {
            // Index 0 is MXF, 1 FTP and 2 RTP; SetData replaces the array rather than filling the
            // old one, so a reference read earlier keeps old values.
            set { this.priority = value; }
            get { return this.priority; }
        }

        /// <summary>
        /// CFｽﾛｯﾄ有無 true=ｶｰﾄﾞ有り false=ｶｰﾄﾞ無し
        /// 0:CF1 1:CF2
        /// </summary>
        public Boolean[] CfCard
        {
            set { this.cfCard = value; }
            // SetData builds a new array for each message, so an array read before a message does
            // not change afterwards.
            get { return this.cfCard; }
        }

        /// <summary>
        /// 動作中のCFｽﾛｯﾄ
        /// 0:なし 1:CF1 2:CF2
        /// </summary>
        public int OperatingCf
        {
            // SetData stores only 0 or 1 here, from bit 0x04 of the slot field.
            set { this.operatingCf = value; }
            get { return this.operatingCf; }
        }

        /// <summary>
        /// CFｽﾛｯﾄｴﾗｰ　true=ｴﾗｰ　false=ｴﾗｰなし
        /// 0:CF1 1:CF2
        /// </summary>
        public Boolean[] CfError
        {
            set { this.cfError = value; }
            // Null until SetData or this setter assigns it.
            get { return this.cfError; }
        }

        /// <summary>
        /// ﾊﾞｯｸｱｯﾌﾟ情報
        /// （000=ﾊﾞｯｸｱｯﾌﾟOFF 0～999=ﾊﾞｯｸｱｯﾌﾟ中の経過時間）
        /// </summary>
        public string Backup
        {
            // Read-only; only SetData changes it, copying field 7 as text.
            get { return this.backup; }
        }


        /// <summary>
        /// Error Code
        /// </summary>
        public string ErrorCode
        {
            set { this.errorCode = value; }
            get { return this.errorCode; }
        }
        /// <summary>
        /// While StateWatchs is on, SetData keeps this at 2 or 3 in maintenance mode and 0 or 1
        /// otherwise; the lower value of each pair marks a switch that also refreshed the menu.
        /// </summary>
        public int ModeDetails
        {
            get { return this.modeDetail; }
            set { this.modeDetail = value; }
        }

        /// <summary>
        /// ステータス（Mainfromで定期実行のステータス監視のonoff状態）比較で使用
        /// </summary>
        public bool StateWatchs
        {
            // When true, SetData updates ModeDetails, MaintenanceMode and StartWatchs; when false,
            // those keep their values.
            set { this.stateWatch = value; }
            get { return this.stateWatch; }
        }

        /// <summary>
        /// ステータス（Mainfromで定期実行のステータス監視の定期実行がスタートしているかのフャラグ）比較で使用
        /// </summary>
        public bool StartWatchs
        {
            set { this.startWatch = value; }
            get { return this.startWatch; }
        }

        /// <summary>
        /// エラーリストにフラグ0でエラーコードを追加し、件数を返す
        /// </summary>
        public int ErrorCodeListAdd(string ErrCode)
        {
            // Appends even if the code is already listed, so one code can appear several times;
            // returns the new count.
            this.errorCodeList.Add(new TargetStatusError() { ErrorCode = ErrCode, flag = 0 });
            return this.errorCodeList.Count;
        }
        /// <summary>
        /// 追加
        /// </summary>
        /// <param name="ErrCode"></param>
        public void RestrainErrorCodeAdd(string ErrCode)
        {
            // For a code already listed, every matching entry is flagged 1 and nothing is added; a
            // new code is added already flagged 1, so ErrorCodeListDisp never returns it.
            if (this.errorCodeList.Any(item => item.ErrorCode == ErrCode))
            {
                foreach (TargetStatusError b in this.errorCodeList.Where(item => item.ErrorCode == ErrCode))
                {
                    b.flag = 1;
                }
            }
            else
            {
                this.errorCodeList.Add(new TargetStatusError() { ErrorCode = ErrCode, flag = 1 });
            }
        }
        /// <summary>
        /// Counts entries of every flag, duplicates included.
        /// </summary>
        public int GetErrorCodeListCount()
        {
            return this.errorCodeList.Count;
        }

        /// <summary>
        /// 追加
        /// </summary>
        /// <param name="ErrCode"></param>
        public bool ErrorCodeListIs(string ErrCode)
        {
            // True only for an entry flagged 1; entries with the same code at flag 0 or 2 do not
            // count.
            return this.errorCodeList.Any(item => item.flag == 1 && item.ErrorCode == ErrCode);
        }

        /// <summary>
        /// 追加
        /// </summary>
        public Boolean ErrorCodeListDelete()
        {
            Boolean ret = false;
            int i = 0;
            // After RemoveAt the next entry moves into index i, so i steps back to test it; for
            // example flags [1,1,0] leave only the flag-0 entry.
            for (i = 0; i < this.errorCodeList.Count; i++)
            {
                if (this.errorCodeList[i].flag == 1)
                {
                    this.errorCodeList.RemoveAt(i); i--;
                    ret = true;
                }
            }
            // True when at least one entry was removed.
            return ret;
        }

        /// <summary>
        /// 追加　停止、再生などステータスが変わったときに使用　※但し、ErrorCodeListRestrainでフラグを全て1にした後保持されているエラーと、セットトップボックスでエラータイムアウトし、フラグが2の状態で保持されている場合は、例外
        /// </summary>
        public Boolean ErrorCodeListAllDelete()
        {
            Boolean ret = false;
            int i = 0;
            // The i--, i++ update leaves i at 0, so each pass removes the first entry until the
            // list is empty; the result stays false.
            for (i = 0; i < this.errorCodeList.Count; i--, i++)
            {
                this.errorCodeList.RemoveAt(i);
            }
            return ret;
        }

        /// <summary>
        ///  追加　ステータス・エラーが復帰した場合に、エラーが残ってしまわないようにする
        /// </summary>
        public Boolean ErrorCodeListCmpDelete(string ErrCode)
        {
            Boolean ret = true;
            int i = 0;

            // Removes every entry with the given code, whatever its flag, stepping i back after
            // each removal; the result is true even when nothing matched.
            for (i = 0; i < this.errorCodeList.Count; i++)
            {
                if (this.errorCodeList[i].ErrorCode == ErrCode)
                {
                    this.errorCodeList.RemoveAt(i); i--;
                }
            }
            return ret;
        }

        /// <summary>
        /// 追加
        /// 引数のErrCodeの型を持つtargetstatusのエラーリストを探しフラグを2に変更
        /// </summary>
        public bool ErrorCodeListSearch(string ErrCode)
        {
            bool flag = false;
            int i = 0;
            // i counts the foreach position, so errorCodeList[i] is the same entry as data; only
            // flags change, so the enumeration stays valid.
            foreach (TargetStatusError data in this.errorCodeList)
            {
                if (data.ErrorCode == ErrCode)
                {
                    // Entries still at flag 0 keep it, but they still make the result true.
                    if (errorCodeList[i].flag != 0)
                    {
                        errorCodeList[i].flag = 2;
                    }
                    flag = true;
                }
                i++;
            }
            return flag;
        }

        /// <summary>
        /// 追加
        /// フラグが2のエラーリストを1に変更
        /// </summary>
        public bool ErrorCodeListUpdate()
        {
            bool ret = true;
            int i = 0;
            // Turns every flag-2 entry, as marked by ErrorCodeListSearch, back to 1; the result is
            // always true.
            foreach (TargetStatusError data in this.errorCodeList)
            {
                if (data.flag == 2)
                {
                    errorCodeList[i].flag = 1;
                }
                i++;
            }
            return ret;
        }

        /// <summary>
        /// 追加
        /// フラグ0のエラーリストを1に変更
        /// </summary>
        public bool ErrorCodeListRestrain(string ErrCode)
        {
            bool ret = true;
            int i = 0;
            // Turns every flag-0 entry in the list to 1, so ErrorCodeListDisp has nothing left to
            // return afterwards.
            foreach (TargetStatusError data in this.errorCodeList)
            {
                if (data.flag == 0)
                {
                    errorCodeList[i].flag = 1;
                }
                i++;
            }
            return ret;
        }

        /// <summary>
        /// 追加
        /// targetstatusから送られたエラーリストを表示し、使用済みのエラーリストの中身を変更
        /// </summary>
        public string ErrorCodeListDisp()
        {
            string ret = string.Empty;
            int i = 0;
            // Returns at most one code per call: the first flag-0 entry, prefixed with a comma,
            // which is then flagged 1. For example, with E1 at flag 1 and E2 and E3 at flag 0,
            // calls give ",E2", then ",E3", then empty text.
            foreach (TargetStatusError data in this.errorCodeList)
            {
                if (data.flag == 0)
                {
                    ret += "," + errorCodeList[i].ErrorCode;
                    errorCodeList[i].flag = 1;
                    break;
                }
                i++;
            }
            return ret;
        }

        /// <summary>
        /// ﾗｲﾝ出力状態 
        /// true=Enable false=Disable
        /// 0:Line1 1:Line2
        /// </summary>
        public Boolean[] LineOutputStaus
        {
            // Index 0 is Line1 and index 1 is Line2; SetData replaces the array with each message.
            set { this.lineOutputStaus = value; }
            get { return this.lineOutputStaus; }
        }

        /// <summary>
        /// ｽﾄﾘｰﾑ状態
        /// 0:無効 1:有効 2:転送中 
        /// </summary>
        public int[] StreamStatus
        {
            // After SetData this holds 32 entries of 0 or 1, laid out as described in SetData.
            set { this.streamStatus = value; }
            get { return this.streamStatus; }
        }

        /// <summary>
        /// ｺﾝﾄﾛｰﾙ出力
        /// </summary>
        public Boolean[] ControlOutput
        {
            // Eight entries after SetData; entry 0 is bit 0x01 of the second digit of field 10.
            set { this.controlOutput = value; }
            get { return this.controlOutput; }
        }

        /// <summary>
        /// ﾌﾟﾛｸﾞﾗﾑ番号
        /// </summary>
        public int ProgramNo
        {
            // -1 when no program applies; SetData decides from the status which messages fill it.
            set { this.programNo = value; }
            get { return this.programNo; }
        }

        /// <summary>
        /// 再生方式（再生中プログラムの各チャンネル再生方式）
        /// 0:ﾉｰﾏﾙ 1:ｽﾄﾚｯﾁ 2:ｵﾙﾀﾈｰﾃｨﾝｸﾞ 3:ｺﾝｶﾃﾈｰﾃｨﾝｸﾞ
        /// </summary>
        public int PlayMethod
        {
            set { this.playMethod = value; }
            get { return this.playMethod; }
        }

        /// <summary>
        /// NIC接続中ならtrue
        /// </summary>
        public bool Online
        {
            // Not stored here; reads the connection state of MainController on each access.
            get { return EV700Manager.Main.MainController.Instance.Connected; }
        }

        /// <summary>
        /// メンテナンスモードならこの括弧付のなかが入る
        /// </summary>
        public String MaintenanceMode
        {
            // SetData fills it only while StateWatchs is on and operate mode is 2; otherwise it
            // keeps its last value.
            set { this.maintenanceMode = value; }
            get { return this.maintenanceMode; }
        }


        /// <summary>
        /// Status情報を格納する。最優先は通信してきた値を優先する。
        /// </summary>
        /// <param name="msg">受信データ</param>
        public void SetData(string msg)
        {
            //受信データ解析
            //------------------------------------------------
            // 受信データをカンマで分割
            //------------------------------------------------
            string[] data = msg.Split(','); // 3.3.11対応

            //------------------------------------------------
            // Lineはデータ内は2バイトめ、Micは3バイトめのデータ内の
            // 接続状態フラグをそれぞれ格納
            //------------------------------------------------
            byte uchar1 = Convert.ToByte(data[2]);
            // Field 2 is a decimal byte with bit 0x02 for the line input and 0x04 for the mic, so
            // "6" sets both true. Any field that fails to parse throws out of SetData and leaves
            // the fields assigned before it already updated.
            this.lineInputStatus = ((uchar1 & 0x02) != 0x00);
            this.micInputStatus = ((uchar1 & 0x04) != 0x00);

            //------------------------------------------------
            // 5バイトめは、（0:ライブ 1:トレース 2:メンテナンス）
            // にあたるのでそのままセット
            //------------------------------------------------
            byte uchar2 = Convert.ToByte(data[5]);
            // Field 5 is stored as is; GetOperateMode and the ModeDetails logic read it, and 2
            // means maintenance.
            this.operateMode = uchar2;

            //------------------------------------------------
            // 6バイトめ　ステータス
            //------------------------------------------------
            this.status = Convert.ToInt32(data[6], 16);
            // StatusConfirm is overwritten on every message, so a caller's change to it lasts only
            // until the next SetData.
            this.statusconfirm = this.status;
            string backupStatus;
            // Field 6 is hexadecimal, so this test matches the text "30", that is 48, the same
            // value for which GetStatus repeats its previous text.
            if (this.status == 0x30) // バックアップ中であれば、続く３文字でステータスが入っているので、そいつを取り出す
            {
                backupStatus = data[11].Substring(0, 3);
                // The first three characters of field 11 are read as a decimal number, so "057"
                // gives 57; a shorter field throws.
                backupP = Convert.ToInt16(backupStatus);
            }
            else
            {
                // バックアップ中ではないなら0
                backupP = 0;
            }

            #region 再生優先度ステータス取得

            //------------------------------------------------
            // 9バイトめ　(0:MXF 1:FTP 2:RTP)
            //------------------------------------------------

            string prio = data[8];//prio[0] = [8][x]

            // Field 8 is read one character at a time: index 0 is MXF, 1 FTP, 2 RTP. A non-digit
            // gives 0 through TryParse, but a field shorter than three characters throws. For
            // example "120" gives {1,2,0}.
            int itop = 0;
            int.TryParse(prio[2].ToString(), out itop);
            int.TryParse(prio[1].ToString(), out int itfp);
            int.TryParse(prio[0].ToString(), out int imxf);

            this.priority = new int[] { imxf, itfp, itop };

            #endregion

            //------------------------------------------------
            // 2-3バイトめ　CFｽﾛｯﾄ有無 
            //  0:CF1 1:CF2 2:動作中 3:CF1ｴﾗｰ 4:CF2 ｴﾗｰ
            //------------------------------------------------
            short cfSlot = Convert.ToInt16(data[1], 16);
            // Field 1 is hexadecimal: 0x01 and 0x02 are card presence, 0x04 the operating flag,
            // 0x08 and 0x10 the slot errors. For example "1B" sets both cards and both errors, and
            // the checks below then report both cards absent.
            this.cfCard = new Boolean[]{((cfSlot & 0x01) != 0x00),
            ((cfSlot & 0x02) != 0x00)};
            //CF1 or CF2動作中？
            this.operatingCf = Convert.ToInt16((cfSlot & 0x04) != 0x00);
            //CF1 or CF2エラー発生中？
            this.cfError = new Boolean[]{((cfSlot & 0x08) != 0x00),
            ((cfSlot & 0x10) != 0x00)};

            //カードにエラーが発生している場合はカードはなかったとして扱う。
            if (this.cfError[0] == true)
            {
                this.cfCard[0] = false;
            }

            if (this.cfError[1] == true)
            {
                this.cfCard[1] = false;
            }

            //------------------------------------------------
            // 7バイトめ　ﾊﾞｯｸｱｯﾌﾟ情報
            // （000+I-6=ﾊﾞｯｸｱｯﾌﾟOFF 0～999=ﾊﾞｯｸｱｯﾌﾟ中の経過時間）
            //------------------------------------------------
            this.backup = data[7];

            //------------------------------------------------
            // 4バイトめ　Line出力ﾌﾗｸﾞ 
            // 0:Line1 1:Line2
            // true=Enable false=Disable
            //------------------------------------------------
            uchar1 = Convert.ToByte(data[3]);
            // Field 3 is decimal; bit 0x01 is Line1 and 0x02 is Line2.
            this.lineOutputStaus = new Boolean[]{((uchar1 & 0x01) != 0x00),
            ((uchar1 & 0x02) != 0x00)};

            //------------------------------------------------
            // 5～8バイトめ ｽﾄﾘｰﾑ状態
            // 0:無効 1:有効 2:転送中 
            //------------------------------------------------
            string filter2 = data[4];
            // Field 4 needs at least eight hexadecimal digits. They are read from last to first,
            // each adding four 0/1 entries lowest bit first, so the last digit fills entries 0 to
            // 3 and the first fills 28 to 31. For example "00000001" sets only entry 0.
            byte nstream33 = Convert.ToByte(filter2[7].ToString(), 16);
            byte nstream34 = Convert.ToByte(filter2[6].ToString(), 16);
            byte nstream41 = Convert.ToByte(filter2[5].ToString(), 16);
            byte nstream42 = Convert.ToByte(filter2[4].ToString(), 16);
            byte nstream13 = Convert.ToByte(filter2[3].ToString(), 16);
            byte nstream14 = Convert.ToByte(filter2[2].ToString(), 16);
            byte nstream24 = Convert.ToByte(filter2[1].ToString(), 16);
            byte nstream23 = Convert.ToByte(filter2[0].ToString(), 16);
            this.streamStatus = new int[]{
                Convert.ToInt16((nstream33 & 0x01) != 0x00), Convert.ToInt16((nstream33 & 0x02) != 0x00),
                Convert.ToInt16((nstream33 & 0x04) != 0x00), Convert.ToInt16((nstream33 & 0x08) != 0x00),
                Convert.ToInt16((nstream34 & 0x01) != 0x00), Convert.ToInt16((nstream34 & 0x02) != 0x00),
                Convert.ToInt16((nstream34 & 0x04) != 0x00), Convert.ToInt16((nstream34 & 0x08) != 0x00),
                Convert.ToInt16((nstream41 & 0x01) != 0x00), Convert.ToInt16((nstream41 & 0x02) != 0x00),
                Convert.ToInt16((nstream41 & 0x04) != 0x00), Convert.ToInt16((nstream41 & 0x08) != 0x00),
                Convert.ToInt16((nstream42 & 0x01) != 0x00), Convert.ToInt16((nstream42 & 0x02) != 0x00),
                Convert.ToInt16((nstream42 & 0x04) != 0x00), Convert.ToInt16((nstream42 & 0x08) != 0x00),
                Convert.ToInt16((nstream13 & 0x01) != 0x00), Convert.ToInt16((nstream13 & 0x02) != 0x00),
                Convert.ToInt16((nstream13 & 0x04) != 0x00), Convert.ToInt16((nstream13 & 0x08) != 0x00),
                Convert.ToInt16((nstream14 & 0x01) != 0x00), Convert.ToInt16((nstream14 & 0x02) != 0x00),
                Convert.ToInt16((nstream14 & 0x04) != 0x00), Convert.ToInt16((nstream14 & 0x08) != 0x00),
                Convert.ToInt16((nstream24 & 0x01) != 0x00), Convert.ToInt16((nstream24 & 0x02) != 0x00),
                Convert.ToInt16((nstream24 & 0x04) != 0x00), Convert.ToInt16((nstream24 & 0x08) != 0x00),
                Convert.ToInt16((nstream23 & 0x01) != 0x00), Convert.ToInt16((nstream23 & 0x02) != 0x00),
                Convert.ToInt16((nstream23 & 0x04) != 0x00), Convert.ToInt16((nstream23 & 0x08) != 0x00)
            };

            //------------------------------------------------
            // 10バイトめ　（gpo(Out1～8)-1）
            //------------------------------------------------
            string filter1 = data[10];
            // Field 10 gives two hexadecimal digits: the second fills outputs 0 to 3 and the first
            // fills 4 to 7, lowest bit first, so "80" sets only output 7.
            byte ngpo2 = Convert.ToByte(filter1[1].ToString(), 16);
            byte ngpo1 = Convert.ToByte(filter1[0].ToString(), 16);
            this.controlOutput = new Boolean[]{((ngpo2 & 0x01) != 0x00), ((ngpo2 & 0x02) != 0x00),
            ((ngpo2 & 0x04) != 0x00), ((ngpo2 & 0x08) != 0x00),
            ((ngpo1 & 0x01) != 0x00), ((ngpo1 & 0x02) != 0x00),
            ((ngpo1 & 0x04) != 0x00), ((ngpo1 & 0x08) != 0x00)};

            //------------------------------------------------
            // 11バイトめ　プログラム番号、再生方式
            //------------------------------------------------
            string proginfo = data[11];

            // Program number and play method are cleared on every message and refilled only by the
            // status cases below.
            this.programNo = -1;
            this.playMethod = -1;

            //再生中ならプログラム番号　再生方式を格納
            if ((this.status == 0x01) || (this.status == 0x09))
            {
                // For status 1 or 9, field 11 is two letters followed by a number, so "PS012"
                // gives program 12 and play method 1; an unknown prefix leaves play method at -1.
                this.programNo = int.Parse(proginfo.Substring(2));
                string meth = proginfo.Substring(0, 2);
                switch (meth)
                {
                    case "PP"://通常再生
                        this.playMethod = 0;
                        break;
                    case "PS"://延伸再生
                        this.playMethod = 1;
                        break;
                    case "PA"://オルタネイト再生
                        this.playMethod = 2;
                        break;
                    case "PC"://コンカテ再生
                        this.playMethod = 3;
                        break;
                }
            }
            //ステータスが停止中と再生中以外のステータスはプログラム番号を表示し続けるため、
            //情報を格納する。
            //バックアップ、比較、削除中も最後に取得したプログラム番号を表示する。
            if ((this.status == 0x04) || (this.status == 0x05) || (this.status == 0x0A))
            {
                // For status 4, 5 or 0x0A the whole field is the number; text that does not parse
                // gives 0. The value is saved for a later status 0x30.
                if (int.TryParse(proginfo, out this.programNo) == false)
                {
                    this.programNo = 0;
                }
                beforeProgramNo = programNo;
            }
            else if (this.status == 0x30)
            {
                // During status 0x30 the program number saved by an earlier 4, 5 or 0x0A message
                // is shown again.
                this.programNo = beforeProgramNo;
            }
            else
            {
                // Any other status, 1 and 9 included, clears the saved number, so a later 0x30
                // message shows program 0.
                this.beforeProgramNo = 0;
            }

            #region ステータスチェック

            // The step methods run after status is updated, so each compares against this
            // message's status. Both compare wait steps act on cardstatuscompwait, one after the
            // other.
            CardStatusBackup();
            CardStatusBackupwait();
            CardStatusEasyCompare();
            CardStatusCompare();
            CardStatusEasyComparewait();
            CardStatusComparewait();
            CardStatusDelete();
            CardStatusDaletewait();
            WavStatusSwitch();
            WavStatusSwitchwait();

            #endregion

            // Mode tracking runs only while StateWatchs is on; otherwise ModeDetails and
            // MaintenanceMode keep their values.
            if (Instance.StateWatchs)
            {
                if (!this.StartWatchs)
                {
                    this.StartWatchs = true;
                }
                if (this.operateMode == 2)//Mnt時
                {
                    this.maintenanceMode = proginfo.Substring(0, 5);
                    // Arriving from a value other than 2 or 3 sets 2 and refreshes the menu once;
                    // staying in maintenance sets 3. A field 11 shorter than five characters
                    // throws just above.
                    if ((this.ModeDetails != 2) && (this.ModeDetails != 3))//前の詳細ステータスが正常動作中ではない
                    {
                        this.ModeDetails = 2;
                        //Mainformのはステータスとして比較して使用するため、
                        //比較の対象は静止画面のステータスとする。
                        ((MainForm)Program.MainForm).SetMenuEnable();
                    }
                    else//前の詳細ステータスが動作状態
                    {
                        this.ModeDetails = 3;
                    }
                }
                else
                {
                    // Leaving maintenance (2 or 3) sets 0 and refreshes the menu; otherwise 1 is
                    // set. Because modeDetail starts at 0, the first watched message outside
                    // maintenance sets 1 without a refresh.
                    if ((this.ModeDetails != 0) && (this.ModeDetails != 1))//前の詳細ステータスが正常動作中ではない
                    {
                        this.ModeDetails = 0;
                        //Mainformのはステータスとして比較して使用するため、
                        //比較の対象は静止画面のステータスとする。
                        ((MainForm)Program.MainForm).SetMenuEnable();
                    }
                    else//前の詳細ステータスが動作状態
                    {
                        this.ModeDetails = 1;
                    }
                }
            }
            //前回の状態と現在のカードの状態が違う場合メニューの再生が正常に行われるよう再描画
            if (this.preCard != cfSlot)
            {
                //メニューのファイル→閲覧のみの再生、ファイル→再生が正常に行われるよう再描画
                ((MainForm)Program.MainForm).SetMenuEnable();
                // preCard keeps the last slot field, starting from 0x18, so the menu is refreshed
                // only when the slot field changes.
                this.preCard = cfSlot;
            }
        }

        /// <summary>
        /// ステーテスがバックアップに移行する途中、確定したタイミングを判断し、CF削除、バックアップ、Easy比較、比較のボタン表示切り替え用
        /// </summary>
        public void CardStatusBackup()
        {
            // Each message moves an armed value one step. 1 goes to 3 if status is 32, else to 2.
            // 2 goes to 3 on 32, else to the end value 5. 3 waits for status to leave 32 and then
            // becomes the end value 4. For example, statuses 32, 32, 0 after arming give 3, 3, 4,
            // and statuses 0, 0 give 2, 5. Values 4, 5 and any others are left as they are.
            switch (this.cardstatusbackup)
            {
                case 1://移行前
                    if (this.status != 32)
                    {
                        this.cardstatusbackup = 2;//戻った
                    }
                    else
                    {
                        this.cardstatusbackup = 3;//移行した
                    }
                    break;
                case 2://戻った待ち
                    if (this.status != 32)
                    {
                        this.cardstatusbackup = 5;//戻り完了おわり
                    }
                    else
                    {
                        this.cardstatusbackup = 3;//移行した
                    }
                    break;
                case 3://移行した
                    if (this.status != 32)//バックアップ中がリセットされた
                    {
                        this.cardstatusbackup = 4;//解除の確認状態へ
                    }
                    break;
            }
        }

        /// <summary>
        /// CF削除、バックアップ、Easy比較、比較のボタン表示切り替え処理の待ち状態
        /// </summary>
        public void CardStatusBackupwait()
        {
            // Ignores status: 1 becomes 2 on the next message and 3 on the one after, a fixed
            // two-message delay.
            switch (this.cardstatusbackupwait)
            {
                case 1://当該Status移行の待ち状態
                    this.cardstatusbackupwait = 2;//解除の待ち状態
                    break;
                case 2://当該Status移行の待ち状態から解除されるのを待つ状態
                    this.cardstatusbackupwait = 3;
                    break;
            }
        }



        /// <summary>
        /// ステーテスがＥＡｓｙ比較に移行する途中、確定したタイミングを判断し、比較、Easy比較ボタン表示切り替え用
        /// </summary>
        public void CardStatusEasyCompare()
        {
            // Same steps as CardStatusBackup but on status 33, using only values 1 to 3 of
            // cardstatuscomp, so CardStatusCompare's values 17 to 19 are untouched.
            switch (this.cardstatuscomp)
            {
                case 1://移行前
                    if (this.status != 33)
                    {
                        this.cardstatuscomp = 2;//戻った
                    }
                    else
                    {
                        this.cardstatuscomp = 3;//移行した
                    }
                    break;
                case 2://戻った待ち
                    if (this.status != 33)
                    {
                        this.cardstatuscomp = 5;//戻り完了おわり
                    }
                    else
                    {
                        this.cardstatuscomp = 3;//移行した
                    }
                    break;
                case 3://移行した
                    if (this.status != 33)//遷移中がリセットされた
                    {
                        this.cardstatuscomp = 4;//解除の確認状態へ
                    }
                    break;
            }
        }

        /// <summary>
        /// 比較、Easy比較ボタン表示切り替え処理の待ち状態
        /// </summary>
        public void CardStatusEasyComparewait()
        {
            // SetData calls this and then CardStatusComparewait, which has the same steps on the
            // same field, so 1 reaches 3 within one message.
            switch (this.cardstatuscompwait)
            {
                case 1://当該Status移行の待ち状態
                    this.cardstatuscompwait = 2;//解除の待ち状態
                    break;
                case 2://当該Status移行の待ち状態から解除されるのを待つ状態
                    this.cardstatuscompwait = 3;
                    break;
            }
        }


        /// <summary>
        /// ステーテスが比較に移行する途中、確定したタイミングを判断し、比較、Easy比較ボタン表示切り替え用
        /// </summary>
        public void CardStatusCompare()
        {
            // Same steps on status 34 with values 17, 18 and 19, ending at 20 after status 34 was
            // seen and left, or at 21 after two messages without it.
            switch (this.cardstatuscomp)
            {
                case 17://移行前
                    if (this.status != 34)
                    {
                        this.cardstatuscomp = 18;//戻った
                    }
                    else
                    {
                        this.cardstatuscomp = 19;//移行した
                    }
                    break;
                case 18://戻った待ち
                    if (this.status != 34)
                    {
                        this.cardstatuscomp = 21;//戻り完了おわり
                    }
                    else
                    {
                        this.cardstatuscomp = 19;//移行した
                    }
                    break;
                case 19://移行した
                    if (this.status != 34)//遷移中がリセットされた
                    {
                        this.cardstatuscomp = 20;//解除の確認状態へ
                    }
                    break;
            }
        }

        /// <summary>
        /// 比較、Easy比較ボタン表示切り替え処理の待ち状態
        /// </summary>
        public void CardStatusComparewait()
        {
            // Runs right after CardStatusEasyComparewait, so a 2 left by that method becomes 3
            // here during the same SetData.
            switch (this.cardstatuscompwait)
            {
                case 1://当該Status移行の待ち状態
                    this.cardstatuscompwait = 2;//解除の待ち状態
                    break;
                case 2://当該Status移行の待ち状態から解除されるのを待つ状態
                    this.cardstatuscompwait = 3;
                    break;
            }
        }

        /// <summary>
        /// ステーテスがCF削除に移行する途中、確定したタイミングを判断し、CF削除ボタン表示切り替え用
        /// </summary>
        public void CardStatusDelete()
        {
            // Two separate sequences on status 36, chosen by the value set beforehand: 1 to 3
            // ending at 4 or 5, and 17 to 19 ending at 20 or 21.
            switch (this.carddeletestatus)
            {
                case 1://移行前
                    if (this.status != 36)
                    {
                        this.carddeletestatus = 2;//戻った
                    }
                    else
                    {
                        this.carddeletestatus = 3;//移行した
                    }
                    break;
                case 2://戻った待ち
                    if (this.status != 36)
                    {
                        this.carddeletestatus = 5;//戻り完了おわり
                    }
                    else
                    {
                        this.carddeletestatus = 3;//移行した
                    }
                    break;
                case 3://移行した
                    if (this.status != 36)//遷移中がリセットされた
                    {
                        this.carddeletestatus = 4;//解除の確認状態へ
                    }
                    break;
                case 17://移行前
                    if (this.status != 36)
                    {
                        this.carddeletestatus = 18;//戻った
                    }
                    else
                    {
                        this.carddeletestatus = 19;//移行した
                    }
                    break;
                case 18://戻った待ち
                    if (this.status != 36)
                    {
                        this.carddeletestatus = 21;//戻り完了おわり
                    }
                    else
                    {
                        this.carddeletestatus = 19;//移行した
                    }
                    break;
                case 19://移行した
                    if (this.status != 36)//遷移中がリセットされた
                    {
                        this.carddeletestatus = 20;//解除の確認状態へ
                    }
                    break;
            }
        }

        /// <summary>
        /// CF削除ボタン表示切り替え処理の待ち状態
        /// </summary>
        public void CardStatusDaletewait()
        {
            // Follows status 52 with the same two sequences as CardStatusDelete, while the backup
            // and compare wait steps ignore status.
            switch (this.carddeletestatuswait)
            {
                case 1://移行前
                    if (this.status != 52)
                    {
                        this.carddeletestatuswait = 2;//戻った
                    }
                    else
                    {
                        this.carddeletestatuswait = 3;//移行した
                    }
                    break;
                case 2://戻った待ち
                    if (this.status != 52)
                    {
                        this.carddeletestatuswait = 5;//戻り完了おわり
                    }
                    else
                    {
                        this.carddeletestatuswait = 3;//移行した
                    }
                    break;
                case 3://移行した
                    if (this.status != 52)//遷移中がリセットされた
                    {
                        this.carddeletestatuswait = 4;//解除の確認状態へ
                    }
                    break;
                case 17://当該Status移行の待ち状態
                    if (this.status != 52)
                    {
                        this.carddeletestatuswait = 18;//解除の待ち状態
                    }
                    else
                    {
                        this.carddeletestatuswait = 19;
                    }
                    break;
                case 18://当該Status移行の待ち状態から解除されるのを待つ状態
                    if (this.status != 52)
                    {
                        this.carddeletestatuswait = 21;
                    }
                    else
                    {
                        this.carddeletestatuswait = 19;
                    }
                    break;
                case 19:
                    if (this.status != 52)//遷移中がリセットされた
                    {
                        this.carddeletestatuswait = 20;//解除の確認状態へ
                    }
                    break;
            }
        }

        /// <summary>
        /// ステーテスがＷＡＶ切り替えに移行する途中、確定したタイミングを判断し、波形データ切り替えボタン表示切り替え用
        /// </summary>
        public void WavStatusSwitch()
        {
            // On status 5; both exits end at 4, so 4 only means the wait is over. For example,
            // statuses 0, 0 give 2, 4, and statuses 5, 0 give 3, 4.
            switch (this.wavstatusshift)
            {
                case 1://移行前
                    if (this.status != 5)
                    {
                        this.wavstatusshift = 2;//戻った
                    }
                    else
                    {
                        this.wavstatusshift = 3;//移行した
                    }
                    break;
                case 2://戻った待ち
                    if (this.status != 5)
                    {
                        this.wavstatusshift = 4;//戻り完了おわり
                    }
                    else
                    {
                        this.wavstatusshift = 3;//移行した
                    }
                    break;
                case 3://移行した
                    if (this.status != 5)//遷移中がリセットされた
                    {
                        this.wavstatusshift = 4;//解除の確認状態へ
                    }
                    break;
            }
        }

        /// <summary>
        /// 波形データ切り替えボタン表示切り替え処理の待ち状態
        /// </summary>
        public void WavStatusSwitchwait()
        {
            // The same steps on status 21, ending at 4.
            switch (this.wavstatusshiftwait)
            {
                case 1://移行前
                    if (this.status != 21)
                    {
                        this.wavstatusshiftwait = 2;//戻った
                    }
                    else
                    {
                        this.wavstatusshiftwait = 3;//移行した
                    }
                    break;
                case 2://戻った待ち
                    if (this.status != 21)
                    {
                        this.wavstatusshiftwait = 4;//戻り完了おわり
                    }
                    else
                    {
                        this.wavstatusshiftwait = 3;//移行した
                    }
                    break;
                case 3://移行した
                    if (this.status != 21)//遷移中がリセットされた
                    {
                        this.wavstatusshiftwait = 4;//解除の確認状態へ
                    }
                    break;
            }
        }

        /// <summary>
        /// 動作中の運用モードを返す。
        /// </summary>
        public string GetOperateMode()
        {
            // 返却値
            string ret = "";

            // Reads the shared Instance rather than this object; values outside 0 to 3 give empty
            // text.
            switch (TargetStatus.Instance.OperateMode)
            {
                //ライブ
                case 0: ret = Language.Resource.INF_00215; break;
                //トレース
                case 1: ret = Language.Resource.INF_00216; break;
                //メンテナンス
                case 2: ret = Language.Resource.INF_00217; break;
                //その他
                case 3: ret = Language.Resource.INF_00218; break;
                default: ret = string.Empty; break;
            }

            return ret;
        }

        /// <summary>
        /// 動作中のステータスを返す。
        /// </summary>
        public string GetStatus()
        {
            // 返却値
            string ret = "";

            // Each recognised value stores its text in beforeStatus, but 48 returns the last
            // stored text instead, so a run of 48s keeps showing the status that came before them.
            switch (TargetStatus.Instance.Status)
            {
                // 停止
                case 0: ret = Language.Resource.INF_00219; beforeStatus = ret; break;
                // 再生
                case 1: ret = Language.Resource.INF_00220; beforeStatus = ret; break;
                // リスタート準備中
                case 2: ret = Language.Resource.INF_00221; beforeStatus = ret; break;
                // 出力中
                case 3: ret = Language.Resource.INF_00222; beforeStatus = ret; break;
                // 内臓ﾃﾞｰﾀ転送中
                case 4: ret = Language.Resource.INF_00223; beforeStatus = ret; break;
                // 内臓ﾃﾞｰﾀ受信中
                case 5: ret = Language.Resource.INF_00224; beforeStatus = ret; break;
                // 不明
                case 6:
                // 不明
                case 7:
                // 不明
                case 8: ret = ""; beforeStatus = ret; break;
                // 切り替え中
                case 9: ret = Language.Resource.INF_00225; beforeStatus = ret; break;
                // ﾚｰｻﾞｰﾃｽﾄ生成/停止中
                case 10: ret = Language.Resource.INF_00226; beforeStatus = ret; break;
                // 入換予約中
                case 11: ret = Language.Resource.INF_00227; beforeStatus = ret; break;
                // 諸設定中
                case 12: ret = Language.Resource.INF_00228; beforeStatus = ret; break;
                // 不明
                case 13:
                // 不明
                case 14:
                // 不明
                case 15: ret = ""; beforeStatus = ret; break;
                // NTPｻｰﾊﾞｰ同期中
                case 16: ret = Language.Resource.INF_00229; beforeStatus = ret; break;
                // ｼｬｯﾄﾀﾞｳﾝ中
                case 17: ret = Language.Resource.INF_00230; beforeStatus = ret; break;
                // 再接続中
                case 18: ret = Language.Resource.INF_00231; beforeStatus = ret; break;
                // ﾊﾞｯｸｱｯﾌﾟ中
                case 32: ret = Language.Resource.INF_00232; beforeStatus = ret; break;
                // 比較中
                case 33: ret = Language.Resource.INF_00233; beforeStatus = ret; break;
                // 内臓ﾃﾞｰﾀ波形切り替え中
                case 34: ret = Language.Resource.INF_00234; beforeStatus = ret; break;
                // ﾌｧｲﾙ更新中
                case 35: ret = Language.Resource.INF_00235; beforeStatus = ret; break;
                // 内臓データ削除中
                case 36: ret = Language.Resource.INF_00396; beforeStatus = ret; break;
                // 前回のステータスを表示
                case 48: ret = beforeStatus; break;
                case 80: ret = Language.Resource.INF_00236; beforeStatus = ret; break;
                case 81: ret = Language.Resource.INF_00237; beforeStatus = ret; break;
                // 不明
                default: ret = ""; beforeStatus = ret; break;
            }
            // In maintenance mode the device's activity code may replace the text; no replacement
            // happens when the code is FFFFF or status is 4, 5, 9 or 48.
            if (TargetStatus.Instance.OperateMode == 0x02)
            {
                if (TargetStatus.Instance.MaintenanceMode == "FFFFF" || TargetStatus.Instance.Status == 4 || TargetStatus.Instance.Status == 5
                    || TargetStatus.Instance.Status == 9 || TargetStatus.Instance.Status == 0x30)
                {
                    return ret;
                }
                // バックアップ中
                switch (TargetStatus.Instance.Status)
                {
                    case 32:
                        // For status 32 the codes CFBKP and __COM and empty text keep the status
                        // text; any other code, for example CFWRT, is returned as is.
                        if (TargetStatus.Instance.MaintenanceMode == "CFBKP" ||
                            TargetStatus.Instance.MaintenanceMode == string.Empty ||
                            TargetStatus.Instance.MaintenanceMode == "__COM")
                        {
                            break;
                        }
                        ret = TargetStatus.Instance.MaintenanceMode;
                        break;

                    // For status 35 the same rule applies, with _FWUD in place of CFBKP.
                    case 35:
                        if (TargetStatus.Instance.MaintenanceMode == "_FWUD" ||
                            TargetStatus.Instance.MaintenanceMode == string.Empty ||
                            TargetStatus.Instance.maintenanceMode == "__COM")
                        {
                            break;
                        }

                        ret = TargetStatus.Instance.MaintenanceMode;
                        break;

                    // Any other status shows the code unless it is empty or __COM.
                    default:
                        if (TargetStatus.Instance.MaintenanceMode != string.Empty &&
                            TargetStatus.Instance.maintenanceMode != "__COM")
                        {
                            ret = TargetStatus.Instance.MaintenanceMode;
                        }
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// プログラム再生方式を返す。
        /// </summary>
        public string GetPlayMethod()
        {
            // 返却値
            string ret = "";

            // Maps 0 to 3 to resource texts; -1, set when nothing is playing, gives empty text.
            switch (TargetStatus.Instance.PlayMethod)
            {
                case 0: ret = Language.Resource.INF_00083; break;
                case 1: ret = Language.Resource.INF_00084; break;
                case 2: ret = Language.Resource.INF_00085; break;
                case 3: ret = Language.Resource.INF_00086; break;
                default: ret = string.Empty; break;
            }

            return ret;
        }

        #endregion

    }

    /// <summary>
    /// Error list entry. flag is 0 when added by ErrorCodeListAdd and not yet returned by
    /// ErrorCodeListDisp. It is 1 after that, or when RestrainErrorCodeAdd or ErrorCodeListRestrain
    /// sets it, and 2 once ErrorCodeListSearch marks it.
    /// </summary>
    public class TargetStatusError
    {
        /// <summary>
        /// Public field; the list methods compare and set it directly.
        /// </summary>
        public int flag;
        public string ErrorCode;
    }
}
