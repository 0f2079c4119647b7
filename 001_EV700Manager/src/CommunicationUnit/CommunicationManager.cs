/*
 * Defines the event argument types for socket connect/close state and FTP sizes, an exception type
 * for FTP cancellation, and CommunicationManager, a holder of string constants for the device
 * command protocol. The codes are mostly three letters. A few carry a comma-separated suffix, such
 * as the REM recording and playing codes. Set, confirm and receive codes usually come in groups
 * that share their last two letters, and most receive codes begin with R. CommunicationManager
 * itself has an empty constructor and keeps no state, so its members are used only as constants
 * through the type name.
 */
using System;

using EV700Manager.Common;

namespace EV700Manager.CommunicationUnit
{
    /// <summary>
    /// ソケットイベント用引数
    /// </summary>
    public class SocketEventArgs
    {
        /// <summary>
        /// 初期化します
        /// </summary>
        /// <param name="sts">ステータス</param>
        public SocketEventArgs(State sts)
        {
            this.Sts = sts;
        }

        /// <summary>
        /// Connect and Close are the only two states a socket event can report.
        /// </summary>
        public enum State
        {
            Connect,
            Close
        };

        /// <summary>
        /// ステータス
        /// </summary>
        public State Sts
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Carries a single int Size and nothing else, so a handler gets no other details with an FTP
    /// event.
    /// </summary>
    public class FtpEventArgs
    {
        public FtpEventArgs(int size)
        {
            this.Size = size;
        }

        public int Size
        {
            get;
            set;
        }

    }

    public class CommunicationManager
    {
        //制御チャンネル
        /// <summary>
        /// 制御系コマンド "再生命令(IPP)"
        /// </summary>
        public const string PRG_PLAY_START = "IPP";

        /// <summary>
        /// 制御系コマンド "再生停止(ISP)"
        /// </summary>
        public const string PRG_PLAY_STOP = "ISP";

        /// <summary>
        /// 制御系コマンド "録音開始(IRW)"
        /// </summary>
        public const string WRD_REC_START = "IRW";

        public const string WRD_REC_STOP = "ISR";

        /// <summary>
        /// 制御系コマンド "メッセージ消去(IDW)" 
        /// </summary>
        public const string WRD_DEL = "IDW";

        /// <summary>
        /// 制御系コマンド "優先番組再生(IIP)"
        /// </summary>
        public const string PRG_PRI_PLAY_START = "IIP";

        public const string CLEAR_BUFF_MEMORY = "IBC";

        /// <summary>
        /// 制御系コマンド "緊急再生(EMP)"
        /// </summary>
        public const string EMERGENCY_PLAY = "EMP";

        /// <summary>
        /// REM録音 (Remote Recording)
        /// </summary>
        public const string REM_REC_START = "REM,R";

        /// <summary>
        /// REM再生 (Remote Playing)
        /// </summary>
        public const string REM_PLAY_START = "REM,P";

        /// <summary>
        /// REM (Remote Playback)
        /// </summary>
        public const string REM_REC = "REM";

        /// <summary>
        /// 制御系コマンド "緊急停止（EMS）"
        /// </summary>
        public const string EMERGENCY_STOP = "EMS";

        /// <summary>
        /// 制御系コマンド "緊急再生録音（EMR）"
        /// </summary>
        public const string EMERGENCY_REC = "EMR";

        public const string EMERGENCY_DEL = "EMD";

        /// <summary>
        /// 応答 "変化・結果"
        /// </summary>
        public const string ACK = "A";

        /// <summary>
        /// 制御系コマンド "バージョン確認"
        /// </summary>
        public const string CONFIRM_FIRM_VER = "CFV";

        /// <summary>
        /// 制御系コマンド "最新ステータス確認"
        /// </summary>
        public const string CONFIRM_UNIT_STA = "CUS";

        public const string CONFIRM_ERR_STA = "CES";

        /// <summary>
        /// RESET is the only code here that is longer than three letters and has no comma suffix.
        /// </summary>
        public const string RESET = "RESET";

        public const string SET_UNIT_VOL = "SUV";

        public const string CONFIRM_UNIT_VOL = "CUV";

        public const string SET_DELAY_TIME = "SDT";

        public const string CONFIRM_DELAY_TIME = "CDT";

        public const string SELF_CHECK = "IFD";

        public const string FILE_CHECK = "IFC";

        public const string SET_BROD_PRI = "SBP";

        public const string CONFIRM_BROD_PRI = "CBP";

        //パソコンソフト固有
        public const string SET_DATETIME = "SRC";

        //パソコンソフト固有
        public const string CONFIRM_DATETIME = "CRC";

        public const string START_TABLE_READ = "ITR";

        public const string SET_HEALTH_TIME = "SHT";

        public const string CONFIRM_HEALTH_TIME = "CHT";

        /// <summary>
        /// A has the same text as ACK, so a received "A" matches both names.
        /// </summary>
        public const string A = "A";

        public const string SET_AWAKE_MODE = "SAM";
        /// <summary>
        /// SAM, CAM and the receive code RAM share their last two letters, like SHT, CHT and RHT
        /// above.
        /// </summary>
        public const string CONFIRM_AWAKE_MODE = "CAM";

        public const string SET_NETWORK = "SNW";

        public const string CONFIRM_NETWORK = "CNW";

        public const string SET_PORT_NUM = "SPN";
        /// <summary>
        /// SMP has no confirm or receive code of its own among these constants, while the
        /// single-port set code SPN pairs with CPN and RPN.
        /// </summary>
        public const string SET_MULTIPLE_PORT_NUM = "SMP";

        public const string CONFIRM_PORT_NUM = "CPN";

        public const string SET_STREAMING_ADDRES = "SSA";
        /// <summary>
        /// DSA has no confirm or receive code here, unlike SSA, which pairs with CSA and RSA.
        /// </summary>
        public const string DEL_STREAMING_ADDRES = "DSA";

        public const string CONFIRM_STREAMING_ADDRES = "CSA";

        public const string SET_CONT_OUT = "SCO";

        public const string CONFIRM_CONT_OUT = "CCO";

        public const string SET_BACKUP_FUNC = "SBF";

        public const string CONFIRM_BACKUP_FUNC = "CBF";

        public const string CARD_A = "ICA";

        public const string CREATE_SETTING = "ICS";
        public const string TEMP_SETTING = "ITS";

        public const string MAINTE_START = "IMS";        

        public const string MAINTE_QUIT = "IMQ";

        public const string CONTROL_START = "CCS";
        /// <summary>
        /// CCS and CCQ begin with C like the confirm codes but form a start/quit pair, as IMS and
        /// IMQ do.
        /// </summary>
        public const string CONTROL_QUIT = "CCQ";
        
        public const string INIT_SETTING = "IIS";      

        public const string CREATE_LOG = "ICL";

        public const string CARD_DEL = "ICD";
        public const string CARD_BACKUP = "ICB";
        public const string CARD_COMPARE = "ICC";

        public const string SET_FTP_PASS = "SFA";

        public const string CONFIRM_FTP_PASS = "CFA";

        /// <summary>
        /// CCL pairs with REPLY_CREATINGLOG, RCL, following the same shared last-two-letters
        /// pattern.
        /// </summary>
        public const string CONFIRM_CREATINGLOG = "CCL";

        /// <summary>
        /// ソフト固有 "バージョン受信"
        /// </summary>
        public const string RECEIVE_FIRM_VER = "RFV";

        /// <summary>
        /// ソフト固有 "最新ステータス受信"
        /// </summary>
        public const string RECEIVE_UNIT_STA = "RUS";

        public const string RECEIVE_ERR_STA = "RES";

        /// <summary>
        /// ソフト固有 "装置音量受信"
        /// </summary>
        public const string RECEIVE_UNIT_VOL = "RUV";

        /// <summary>
        /// ソフト固有 "遅延補正値受信"
        /// </summary>
        public const string RECEIVE_DELAY_TIME = "RDT";

        /// <summary>
        /// ソフト固有 "放送優先設定受信"
        /// </summary>
        public const string RECEIVE_BROD_PRI = "RBP";

        public const string RECEIVE_DATETIME = "RRC";

        public const string RECEIVE_HEALTH_TIME = "RHT";

        public const string RECEIVE_AWAKE_MODE = "RAM";

        public const string RECEIVE_NETWORK = "RNW";

        public const string RECEIVE_PORT_NUM = "RPN";

        public const string RECEIVE_STREAMING_ADDRES = "RSA";
        /// <summary>
        /// The multicast receive code has the same text, SSA, as SET_STREAMING_ADDRES, so comparing
        /// a string by value cannot tell the two names apart.
        /// </summary>
        public const string RECEIVE_STREAMING_ADDRES_MULTICAST = "SSA";
        public const string RECEIVE_CONT_OUT = "RCO";

        public const string RECEIVE_BACKUP_FUNC = "RBF";

        public const string RECEIVE_FTP_PASS = "RFA";

        public const string REPLY_CREATINGLOG = "RCL";

        /// <summary>
        /// Has no fields to set up, so creating an instance is not needed to use the constants.
        /// </summary>
        public CommunicationManager()
        {
            
        }

        
    }

    /// <summary>
    /// Declared without an access modifier, so it is internal to this assembly, and it carries no
    /// message or data of its own.
    /// </summary>
    class FtpCancelException : Exception
    {
        public FtpCancelException() { }
    }
}
