/*
 * Gathers the program's shared definitions in one place: byte-valued status codes for the unit,
 * its watch communication and its card and wave-file operations, command strings, screen, folder,
 * file and format names, error IDs and codes, and the colors of menus, grids and mode displays.
 * Every member is a constant, a static field or a nested enum, so code reads them through the
 * class name without an instance. Static initializers build the color fields and the two
 * data-folder paths when the type loads, and the static constructor then sets FirmVersion from a
 * profile entry or, when that entry is empty, from g_nFileVersion.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MELDARIA.WPFHelper;
using System.IO;

namespace EV700Manager.Common
{
    class Identification
    {
        /// <summary>
        /// Holds one byte per version part with the highest part in the top byte, the same packing
        /// VersionConv produces; the static constructor falls back to it when the profile entry is
        /// empty.
        /// </summary>
        private const uint g_nFileVersion = 0x01040000;

        /// <summary>
        /// Every value fits in one byte and the high nibble groups them; bytes with no member here,
        /// such as 0x06 to 0x08, still cast to UnitStatus but match no name, not even OTHER.
        /// </summary>
        public enum UnitStatus  // ユニットステータス
        {
            WAIT = 0x00,            // 待機中
            PLAY = 0x01,            // 再生中
            MIC = 0x02,             // MIC入力中
            LINE_INPUT = 0x03,      // ラインインプット中
            REC = 0x04,             // 録音中
            DEL = 0x05,             // 消去中
            MONITOR_PLAY = 0x09,    // モニター再生中
			WORD_MONITOR_PLAY = 0x0A,
            SELF_CHECK = 0x0B,      // 専用音源 自己診断中
            FILE_CHECK = 0x0C,	    // 専用音源 ファイル診断中
            EMG_PLAY = 0x10,        // 重要放送再生中
            REM_REC = 0x11,         // 遠隔放送受信中
            REM_PLAY = 0x12,        // 遠隔放送再生中
            REC_WAIT = 0x14,        // 録音ファイル名入力待機中
            DEL_WAIT = 0x15,        // 削除データ選択待機中

            BACKUP = 0x20,      // バックアップ中
            SIMPLE_COMPARE = 0x21,  // 簡易照合中
            DETAIL_COMPARE = 0x22,  // ベリファイ照合中
            UPDATE_FIRM = 0x23, // メイン基板ファームの書込み中
            CARD_DELETE = 0x24, // 全消去中

            /// <summary>
            /// Each waiting state is its running state plus 0x10: BACKUP 0x20 pairs with
            /// BACKUP_WAIT 0x30, and so on through CARD_DELETE 0x24 and CARD_DELETE_WAIT 0x34.
            /// </summary>
            BACKUP_WAIT = 0x30, // バックアップファイル名入力待機中
            SIMPLE_COMPARE_WAIT = 0x31, // 簡易照合ファイル名入力待機中
            DETAIL_COMPARE_WAIT = 0x32, // ベリファイ照合ファイル名入力待機中
            UPDATE_FIRM_WAIT = 0x33,    // メイン基板ファームの書込み中 読み込みファイル名入力待機中
            CARD_DELETE_WAIT = 0x34,    // 全消去ファイル名入力待機中

            CARD_READ = 0x50,   // カードデータ読み込み中
			TABLE_COMP = 0x51,  // テーブル照合中

            OTHER = 0xFF,           // その他
        };

        // ウォッチ通信ステータス   --@20160526_バックアップ再送信設計書　1.4	CF情報機能_ウォッチ電文設計書 P31
        public enum WatchStatus
        {
            /// <summary>
            /// WAIT to DELETE equal UnitStatus 0x00 to 0x05 plus 0xE0, but from PROG_MON on the
            /// values simply count up to 0xF2, so no single offset converts between the two enums;
            /// OTHER is 0xFF in both.
            /// </summary>
            WAIT = 0xE0,       // 待機
            PROG_PLAY = 0xE1,  // プログラム再生中
            MIC = 0xE2,     // マイク入力
            LINE = 0xE3,    // ライン入力
            REC = 0xE4, // レコード
            DELETE = 0xE5,  // 削除中
            PROG_MON = 0xE6,    // プログラムモニター中
            SELF = 0xE7,    // 専用音源システム自己診断中
            FILE = 0xE8,    // 専用音源システムファイル診断中
            EM_PLAY = 0xE9, // 重要放送再生中
            REM_REC = 0xEA, // 遠隔放送受信中
            REM_PLAY = 0xEB,    // 遠隔放送再生中
            CARD_BACK = 0xEC,    // CFバックアップ中
            CARD_COMP_E = 0xED, // CF 簡易照合中
            CARD_COMP_D = 0xEE, // CF ベリファイ照合中
            CARD_FIRM = 0xEF,   // CF メイン基板ファーム書込み中
            CARD_DEL = 0xF0,   // CF 全消去中
            CARD_READ = 0xF1,   // カードデータ読み込み中
            TABLE_COMP = 0xF2,  // テーブル照合中
            OTHER = 0xFF,      // その他
        }
        // @20160526_バックアップ再送信設計書　1.6	CFエラー内容取得機能 追加_コマンド P47
        public enum CFStatus        // 運用カードステータス
        {
            /// <summary>
            /// The low nibble gives the step, 1 shift, 2 switch, 3 delete, 4 complete, 5 failed,
            /// and the high nibble the card, 0x0 for A and 0x1 for B; for example 0x13 is
            /// CARD_B_DELETE.
            /// </summary>
            WAIT = 0x00,            // 待機中/プログラム完了後　ステータス異常無し
            CARD_A_SHIFT = 0x01,    // A系CF シフト中
            CARD_A_SWITCH = 0x02,   // A系CF スイッチ中
            CARD_A_DELETE = 0x03,   // A系CF 消去中
            CARD_A_COMPLETE = 0x04, // A系CF 消去済
            CARD_A_FAILED = 0x05,   // A系CF 消去失敗

            CARD_B_SHIFT = 0x11,    // B系CF シフト中
            CARD_B_SWITCH = 0x12,   // B系CF スイッチ中
            CARD_B_DELETE = 0x13,   // B系CF 消去中
            CARD_B_COMPLETE = 0x14, // B系CF 消去済
            CARD_B_FAILED = 0x15,   // B系CF 消去失敗
            OTHER = 0xFF,           // その他
        };
        // @20160526_バックアップ再送信設計書　1.6	CFエラー内容取得機能 追加_コマンド P48
        public enum CFDELStatuswait        // CF消去待機ステータス
        {
            /// <summary>
            /// Holds the same numbers as CFStatus, so a byte names the same card and step in either
            /// enum; only the member names differ.
            /// </summary>
            WAIT = 0x00,            // 待機中

            CARD_A_WAIT_SHIFT = 0x01,    // A系CF シフト中
            CARD_A_WAIT_SWITCH = 0x02,   // A系CF スイッチ中
            CARD_A_WAIT_DELETE = 0x03,   // A系CF 消去中
            CARD_A_WAIT_COMPLETE = 0x04, // A系CF 消去済
            CARD_A_WAIT_FAILED = 0x05,   // A系CF 消去失敗

            CARD_B_WAIT_SHIFT = 0x11,    // B系CF シフト中
            CARD_B_WAIT_SWITCH = 0x12,   // B系CF スイッチ中
            CARD_B_WAIT_DELETE = 0x13,   // B系CF 消去中
            CARD_B_WAIT_COMPLETE = 0x14, // B系CF 消去済
            CARD_B_WAIT_FAILED = 0x15,   // B系CF 消去失敗
            OTHER = 0xFF,           // その他
        };

        // @20160526_バックアップ再送信設計書　1.6	CFエラー内容取得機能 追加_コマンド P51
        public enum CFBackupStatus  // CFバックアップステータス
        {
            /// <summary>
            /// A single series that keeps the step numbers 1 to 5 of the A series in CFStatus.
            /// </summary>
            WAIT = 0x00,            // 待機中

            CARD_BACKUP_SHIFT = 0x01,       // シフト中
            CARD_BACKUP_SWITCH = 0x02,      // スイッチ中
            CARD_BACKUP_EXECUTE = 0x03,    // バックアップ中
            CARD_BACKUP_COMPLETE = 0x04,    // バックアップ済
            CARD_BACKUP_FAILED = 0x05,      // バックアップ失敗

            OTHER = 0xFF,           // その他
        };
        // @20160526_バックアップ再送信設計書　1.6	CFエラー内容取得機能 追加_コマンド P52/53
        public enum CFBackupwaitStatus  // CFバックアップステータス
        {
            /// <summary>
            /// Same numbers as CFBackupStatus.
            /// </summary>
            WAIT = 0x00,            // 待機中

            CARD_BACKUP_WAIT_SHIFT = 0x01,       // シフト中
            CARD_BACKUP_WAIT_SWITCH = 0x02,      // スイッチ中
            CARD_BACKUP_WAIT_EXECUTE = 0x03,     // バックアップ中
            CARD_BACKUP_WAIT_COMPLETE = 0x04,    // バックアップ済
            CARD_BACKUP_WAIT_FAILED = 0x05,      // バックアップ失敗

            OTHER = 0xFF,           // その他
        };
        // @20160526_バックアップ再送信設計書　1.6	CFエラー内容取得機能 追加_コマンド P55
        public enum CFCOMPStatus        // CF照合ステータス
        {
            /// <summary>
            /// Same layout as CFStatus, with the E series at 0x01 to 0x05 and the D series at 0x11
            /// to 0x15.
            /// </summary>
            WAIT = 0x00,            //    待機中
            CARD_ECOMP_SHIFT = 0x01,        //　E系CF シフト中
            CARD_ECOMP_SWITCH = 0x02,       //　E系CF スイッチ中
            CARD_ECOMP_COMPARE = 0x03,     //　E系CF 照合中
            CARD_ECOMP_COMPLETE = 0x04,    //　E系CF 照合済
            CARD_ECOMP_FAILED = 0x05,      //　E系CF 照合失敗

            CARD_DCOMP_SHIFT = 0x11,        //　D系CF シフト中
            CARD_DCOMP_SWITCH = 0x12,       //　D系CF スイッチ中
            CARD_DCOMP_COMPARE = 0x13,     //　D系CF 照合中
            CARD_DCOMP_COMPLETE = 0x14,    //　D系CF 照合済
            CARD_DCOMP_FAILED = 0x15,      //　D系CF 照合失敗
            OTHER = 0xFF,           // その他
        };
        // @20160526_バックアップ再送信設計書　1.6	CFエラー内容取得機能 追加_コマンド P55/56
        public enum CFCOMPwaitStatus    // CF照合ステータス
        {
            /// <summary>
            /// Only one series, numbered like the E series of CFCOMPStatus, so bytes 0x11 to 0x15
            /// have no name here.
            /// </summary>
            WAIT = 0x00,            //    待機中
            CARD_COMP_WAIT_SHIFT = 0x01,        //　CF シフト中
            CARD_COMP_WAIT_SWITCH = 0x02,       //　CF スイッチ中
            CARD_COMP_WAIT_COMPARE = 0x03,     //　CF 照合中
            CARD_COMP_WAIT_COMPLETE = 0x04,    //　CF 照合済
            CARD_COMP_WAIT_FAILED = 0x05,      //　CF 照合失敗
            OTHER = 0xFF,           // その他
        };

        // @20160526_バックアップ再送信設計書　1.6	CFエラー内容取得機能 追加_電文 P58
		public enum WAVStatus // ウェーブファイルステータス
		{
			/// <summary>
			/// Steps 1 to 5 as in the card enums, with E and D sharing one series.
			/// </summary>
			WAIT        = 0x00,	// 待機中

			WAV_SHIFT   = 0x01, // 　E/D系ウェーブファイル シフト中
			WAV_SWITCH  = 0x02,	// 　E/D系ウェーブファイル スイッチ中
			WAV_DELETE  = 0x03,	// 　E/D系ウェーブファイル 消去中     
			WAV_COMPLETE= 0x04, // 　E/D系ウェーブファイル 消去完了 
			WAV_FAILED  = 0x05,	// 　E/D系ウェーブファイル 消去失敗

			OTHER       = 0xFF,	// その他
		}
        // @20160526_バックアップ再送信設計書　1.6	CFエラー内容取得機能 追加_電文 P70
        public enum WAVwaitStatus // ウェーブファイルステータス
        {
            /// <summary>
            /// Same numbers as WAVStatus.
            /// </summary>
            WAIT = 0x00,            //    待機中
            WAV_WAIT_SHIFT = 0x01,        // 　E/D系ウェーブファイル シフト中
            WAV_WAIT_SWITCH = 0x02,       // 　E/D系ウェーブファイル スイッチ中
            WAV_WAIT_DELETE = 0x03,       // 　E/D系ウェーブファイル 消去中     
            WAV_WAIT_COMPLETE = 0x04,     // 　E/D系ウェーブファイル 消去完了 
            WAV_WAIT_FAILED = 0x05,       // 　E/D系ウェーブファイル 消去失敗

            OTHER = 0xFF,           // その他
        }

		public const int RECEIVE_COMMAND_TIMEOUT = 25000;

        // A command's reply: accepted
        public const int EXEC = 1;
        // Title of a dialog that is only acknowledged: the program's name
        public const string DIALOG_OK = "";
        // No program requested (program numbers run 0 to 255)
        public const int RECEIVE_TIMEOUT = 300;
        // TargetStatus.OperateMode of the emergency mode
        public const int MODE_EMERGENCY = 3;
        // TargetStatus.Status: card backup running, emergency start sound playing
        public const int STATUS_SD_BACKUP = 0x30;
        public const int STATUS_EMG_START_SOUND = 0x10;
        // Commands whose replies the operation screen waits for
        public const string SEND_EMG_PLAY = "EMP";
        public const string SEND_EMG_STOP = "EMS";
        // Wait state of the operation screen: emergency sound being replaced
        public const int STATE_SOUND2 = 2;
        // TargetStatus.WavStatusshift before the device takes the new sound
        public const int COMPOSE_VERIFICATION = 1;
        // Column of the phrase grid that holds the file name
        public const int MESSAGE_FILE_NAME = 1;
        // History: the tab of the operation screen, its display name, the CSV menu, its log types
        public const int TAB_HISTORY = 2;
        public const string HISTORY = "HISTORY";
        public const string CSV_MENU = "CSV";
        /// <summary>
        /// Defined as FILE_LOG rather than a second literal, so HISTORY_FILENAME and FILE_LOG
        /// cannot drift apart; changing FILE_LOG changes both.
        /// </summary>
        public const string HISTORY_FILENAME = FILE_LOG;
        /// <summary>
        /// One-letter forms of the three log types; LOG_TYPE_ACTION, LOG_TYPE_EVENT and
        /// LOG_TYPE_ERROR further down spell the same types out in full.
        /// </summary>
        public const string LOG_ACTION = "A";
        public const string LOG_EVENT = "V";
        public const string LOG_ERROR = "E";
        /// <summary>
        /// Widths of the five history columns, which add up to 1189.
        /// </summary>
        public const int HISTORY_NO_WIDTH = 100;
        public const int HISTORY_DATE_WIDTH = 180;
        public const int HISTORY_TYPE_WIDTH = 100;
        public const int HISTORY_CODE_WIDTH = 80;
        public const int HISTORY_COMMENT_WIDTH = 729;
        /// <summary>
        /// 17 less than HISTORY_COMMENT_WIDTH, named for the scrolling case.
        /// </summary>
        public const int HISTORY_COMMENT_SCROLL_WIDTH = 712;
        // IPv4 address text of the streaming screen: leading zeros of an octet are dropped
        public const string IP_DEFAULT_TEXT = "0.0.0.0";
        public const string IP_EDIT_REGULAR = @"\b0+(\d)";
        public const string IP_EDIT_FORMAT = "$1";
        /// <summary>
        /// Splitting a full address on the dot yields IP_ELEMENT_NUM parts.
        /// </summary>
        public const char IP_SPLIT_DOT = '.';
        public const int IP_ELEMENT_NUM = 4;
        // OutputUnicast.Type: a device by address, a device by group
        public const long CTRL_TYPE_COMMON = 0;
        public const long CTRL_TYPE_GROUP = 1;
        // Streaming screen: target model, method, which addresses apply, cycle, grid columns
        public const int ROOT_SPEC_TARGET_750 = 0;
        /// <summary>
        /// Values restart at 0 in each group, so 0 also stands for unicast, all routes, the minimum
        /// cycle, the address column and the group address; a value has meaning only together with
        /// the setting it belongs to.
        /// </summary>
        public const int ROOT_SPEC_TARGET_770 = 1;
        public const int ROOT_SPEC_METHOD_UNICAST = 0;
        public const int ROOT_SPEC_METHOD_MULTI_CAST = 1;
        public const int ROOT_SPEC_ROOT_ALL = 0;
        public const int ROOT_SPEC_ROOT_VOICE = 1;
        public const int ROOT_SPEC_ROOT_NONE_SETTING = 2;
        public const int ROOT_SPEC_CYCLE_MIN = 0;
        public const int ROOT_SPEC_CYCLE_MAX = 1;
        public const int ROOT_SPEC_INT_ADDRESS = 0;
        public const int ROOT_SPEC_INT_CONTROL = 1;
        public const int ROOT_SPEC_INT_VOICE = 2;
        public const int ROOT_SPEC_GROUP_ADDRESS = 0;

        // Streaming output of a program to one destination
        public enum Streaming
        {
            OFF = 0,
            ON = 1,
        }

        /// <summary>
        /// Plain static fields, not readonly, so any assignment at run time changes the color for
        /// every later reader, ColorTable's getters included.
        /// </summary>
        public static Color COLOR_MELDARIA_DGV = Color.FromArgb(252, 228, 208);
        public static Color COLOR_LIST_BOX = Color.FromArgb(252, 213, 181);
        public static Color COLOR_MENU_NEUTRAL = Color.FromArgb(233, 236, 238);
        public static Color COLOR_MENU_BORDER = Color.FromArgb(229, 195, 101);
        public static Color COLOR_INFO = Color.FromArgb(30, 140, 250);
        public static Color COLOR_DGV_HEADER = Color.Gainsboro;
        public static Color COLOR_DGV_UNDER = Color.FromArgb(150, 150, 150);
        public static Color COLOR_PANEL = Color.FromArgb(169, 169, 169);
        public static Color COLOR_LBL_HEADER = Color.FromArgb(192, 192, 192);
        public static Color COLOR_LBL_WHITE = Color.White;

        /// <summary>
        /// One color per operating mode of the display; NOT_CONNECTED is a neutral gray with equal
        /// red, green and blue.
        /// </summary>
        public static Color COLOR_MODE_STANDBY = Color.FromArgb(53, 161, 107);
        public static Color COLOR_MODE_PLAYING = Color.FromArgb(255, 153, 0);
        public static Color COLOR_MODE_REC_ERASURE = Color.FromArgb(154, 0, 121);
        public static Color COLOR_MODE_EMERGENCY = Color.FromArgb(255, 40, 0);
        public static Color COLOR_MODE_FACTORY = Color.FromArgb(238, 221, 51);
        public static Color COLOR_MODE_NOT_CONNECTED = Color.FromArgb(153, 153, 153);

        /// <summary>
        /// The Windows multimedia notification message number and its success code, which a window
        /// receives when an MCI command issued with notify ends.
        /// </summary>
        public static int MM_MCINOTIFY = 953;
        public static int MCI_NOTIFY_SUCCESSFUL = 1;

        public static Color COLOR_FRAME_BORDER = Color.FromArgb(255, 204, 153);
        /// <summary>
        /// Busy label colors: pure red for NG, black for OK.
        /// </summary>
        public static Color COLOR_LBL_BUSY_NG = Color.FromArgb(255, 0, 0);
        public static Color COLOR_LBL_BUSY_OK = Color.FromArgb(0, 0, 0);

        /// <summary>
        /// Built once at type load: the all-users application data folder, then the assembly's
        /// company name, then its product name, joined with the platform separator; USER_APPDATA
        /// builds the same path under the current user's roaming application data folder. Only text
        /// is built here; no folder is created.
        /// </summary>
        public readonly static string PROGRAM_DATA = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)
                                                    + System.IO.Path.DirectorySeparatorChar + Application.CompanyName
                                                    + System.IO.Path.DirectorySeparatorChar + Application.ProductName;
        public readonly static string USER_APPDATA = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)
                                                    + System.IO.Path.DirectorySeparatorChar + Application.CompanyName
                                                    + System.IO.Path.DirectorySeparatorChar + Application.ProductName;
        /// <summary>
        /// Assigned only in the static constructor, so it keeps one value for the life of the
        /// process.
        /// </summary>
        public static uint FirmVersion { get; private set; }

        // プログラム音量
        public static short[] ProgramVolume2dB = { -60, -30, -24, -18, -12, -9, -6, -3, 0, 3, 6 };

        // 自機デバッグ（プログラムファイルバージョン変更）
        private static uint VersionConv(string sVersion)
        {
            // Empty parts are dropped, so "1..4" reads as the two parts 1 and 4.
            string[] asVersion = sVersion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            uint nVerSion = 0;
            // Part i goes into the byte shifted by 24, 16, 8 and 0 bits in turn: "1.4.5" gives
            // 0x01040500, missing parts stay 0 and a fifth part is ignored. A part above 255
            // spills into the byte above it or, for the first part, loses its high bits, and
            // Convert.ToUInt32 throws on a part that is not a number.
            for (int i = 0; i < 4; ++i)
            {
                if (i < asVersion.Length)
                {
                    nVerSion |= (Convert.ToUInt32(asVersion[i]) << (8 * (4 - (i + 1))));
                }
            }
            return nVerSion;
        }

        /// <summary>
        /// Runs once, before the first use of Identification; an exception here, such as one from
        /// VersionConv, makes the type fail to initialize and every later use of it throw.
        /// </summary>
        static Identification()
        {
            String sFilePath = ProfileHelper.GetAppPath();
            String sSection = Path.GetFileNameWithoutExtension(sFilePath);
            // The file name from GetAppPath without its extension, "DEBUG" and "FIRMVERSION" are
            // the lookup values passed to ProfileHelper; the empty default makes a missing entry
            // fall through to g_nFileVersion.
            String sVersion = ProfileHelper.GetProfileString(sSection, "DEBUG", "FIRMVERSION", "");
            if (0 < sVersion.Length)
            {
                FirmVersion = VersionConv(sVersion);
            }
            else
            {
                FirmVersion = g_nFileVersion;
            }
        }

        public const string STR_SCREEN_ID = "ScreenId";         // 連動：ScreenId
        
        public const string STR_SCREEN_PRE_ID = "PreScreenId";

        public const string STR_MODE = "MODE";
        public const string STR_MODE_NORMAL = "NORMAL";
        public const string STR_MODE_EASY = "EASY";

        public const string STR_SCREEN_SUB_ID = "ScreenSubId";  // 設定メニュータグComponentIdを保持
        
        public const string STR_DISPLAY_MODE = "DISPLAY";       // 遷移先の画面モード　
        public const string STR_DISPLAY_NEW = "NEW";        // 新規追加
		public const string STR_DISPLAY_EXISTING = "EXISTING"; // 既存
        public const string STR_DISPLAY_MAINTENANCE = "MAINTENANCE"; // 保守モード

        public const string TAB_PROJECT = "tabPageProject";
        public const string TAB_SETTING = "tabPageSetting";

        public const string MENU_TOOL_STRIP = "ToolStrip";
        public const string MENU_STRIP = "MenuStrip";
        public const string STR_DISPLAY_ON = "ON";
        public const string STR_DISPLAY_OFF = "OFF";

        /// <summary>
        /// These are the names "ftpUserID" and "ftpPassword" only, not a user ID or password.
        /// </summary>
        public const string FTP_USER_ID = "ftpUserID";
        public const string FTP_PASSWORD = "ftpPassword";


        public const string FLG_BUSY_ERR = "busyErr";
        public const string FLG_NOT_BUSYCHECK = "notBusyCheck";
		public const string FLG_MAINTENANCEFORM = "FlgMaintenanceForm";

        /// <summary>
        /// One name for each settings area that can be edited: broadcast, system, network,
        /// streaming, wake-up and control.
        /// </summary>
        public const string EDIT_BROADCAST = "editBroadcast";
        public const string EDIT_SYSTEM = "editSystem";
        public const string EDIT_NETWORK = "editNetwork";
        public const string EDIT_STREAMING = "editStreaming";
        public const string EDIT_WAKEUP = "editWakeUp";
        public const string EDIT_CONTROL = "editControl";

        public const string FLG_FILE_NG = "flgFileNG";


        public const string STR_IP = "255";


        /// <summary>
        /// Packet sizes as text, each twice the one before, from 32 to 1024.
        /// </summary>
        public const string STR_PACKET_SIZE_32 = "32"; 
        public const string STR_PACKET_SIZE_64 = "64";
        public const string STR_PACKET_SIZE_128 = "128";
        public const string STR_PACKET_SIZE_256 = "256";
        public const string STR_PACKET_SIZE_512 = "512";
        public const string STR_PACKET_SIZE_1024 = "1024";

        public const string STR_TABLE_NAME = "TABLE";


        /// <summary>
        /// Sampling rates as kHz text; INT_KHZ_441 and INT_KHZ_32 further down give the same rates
        /// in Hz.
        /// </summary>
        public const string STR_32_KHZ = "32";
        public const string STR_44_KHZ = "44.1";

        /// <summary>
        /// A zero-filled sample of a date and time layout; its separators are the same characters
        /// as STR_POINT and STR_COLON.
        /// </summary>
        public const string STR_DATE_TIME = "0000.00.00.00:00";
        public const string STR_COLON = ":";
        public const string STR_POINT = ".";
        /// <summary>
        /// Fixed-width digits with no separators, down to the minute, so two such strings sort in
        /// time order as plain text.
        /// </summary>
        public const string STR_CHK_FORMAT = "yyyyMMddHHmm";
        /// <summary>
        /// Japanese unit characters follow each field as literal text, down to the second.
        /// </summary>
        public const string STR_PCSET_FORMAT = "yyyy年MM月dd日 HH時mm分ss秒";

        public const string STR_DISP_FORMAT	= "yyyy.MM.dd HH:mm";
        public const string STR_DAY_FORMAT = "yyyy/MM/dd";
        public const string STR_TIME_FORMAT = "HH:mm:ss";
        /// <summary>
        /// The comma puts date and time into two separate CSV fields.
        /// </summary>
        public const string STR_CSV_DATE_FORMAT = "yyyy/MM/dd,HH:mm:ss";

        /// <summary>
        /// A file dialog Filter string: the part before the bar is shown, the part after it selects
        /// the files.
        /// </summary>
        public const string STR_WAV_FILE = "Wav Files (*.wav)|*.wav";

        // ファイル内容
        public const int INT_KHZ_441 = 44100;
        /// <summary>
        /// With INT_KHZ_441 above, these are WAV format values: 44100 or 32000 samples per second,
        /// 16 bits per sample and one channel.
        /// </summary>
        public const int INT_KHZ_32 = 32000;
        public const short SHO_BIT = 16;
        public const short SHO_CH = 1;
        public const ushort USHO_COUNT = 32768;

        public const string STR_TEXT = "";

        // 発火回数、割込回数の初期値
        public const int INT_REPEAT_COUNT = 128;
        public const int INT_REPEAT_TIME_UNIT = 5;
        public const int INT_REPEAT_TIME_COUNT = 25;

        // 送信パケット関連
        public const string STR_CLEAR_MEMORY = "CL";
        /// <summary>
        /// Two-letter codes for clearing memory or keeping it, and one-letter codes for a normal or
        /// a forced stop.
        /// </summary>
        public const string STR_UN_CLEAR_MEMORY = "UC";
        public const string STR_STOP_NORMAL = "N";
        public const string STR_STOP_FORCE = "F";

        public const string STR_OLD_SCREEN = "OLDSCREEN";

        // プログラム番号リストア関連
        // @20160621_v_1.4.5.0 プログラム番号リストア機能追加
        public const string RESOTRE_PRGNO = "RSTPRGNO";
        public const string STR_RESOTRE_PRGSCREEN_ID = "STRPRGSCREENID";
        // --@20160526_バックアップ再送信設計書　1.6	エラー内容取得機能_コマンド／IPメッセージ(タクシー連動)P5

        //ID
        public const string STR_ID_O002 = "O-002";
        /// <summary>
        /// Message IDs take the form letter, hyphen, three digits, grouped by the letters O, E, C,
        /// K and H.
        /// </summary>
        public const string STR_ID_E001 = "E-001";
        public const string STR_ID_E002 = "E-002";
        public const string STR_ID_E003 = "E-003";
        public const string STR_ID_E004 = "E-004";
        public const string STR_ID_E005 = "E-005";
        public const string STR_ID_E006 = "E-006";
        public const string STR_ID_E007 = "E-007";
        public const string STR_ID_E008 = "E-008";
        public const string STR_ID_E009 = "E-009";
        public const string STR_ID_E010 = "E-010";
        public const string STR_ID_E011 = "E-011";
        public const string STR_ID_E012 = "E-012";
        public const string STR_ID_E013 = "E-013";
        public const string STR_ID_E014 = "E-014";
        public const string STR_ID_C001 = "C-001";
        public const string STR_ID_C002 = "C-002";
        public const string STR_ID_C003 = "C-003";
        public const string STR_ID_C004 = "C-004";
        public const string STR_ID_C005 = "C-005";
        public const string STR_ID_K001 = "K-001";
        public const string STR_ID_K002 = "K-002";
        public const string STR_ID_K003 = "K-003";
        public const string STR_ID_H001 = "H-001";

        //コード文字列
        public const string STR_ERR_CODE_E01 = "E01";
        /// <summary>
        /// Error codes are E plus two digits, numbered in groups of ten: E01 to E04, E10 to E17,
        /// E20 to E28, E30 to E34, E40 to E47, E50 to E52 and E60; numbers in between have no
        /// constant.
        /// </summary>
        public const string STR_ERR_CODE_E02 = "E02";
        public const string STR_ERR_CODE_E03 = "E03";
        public const string STR_ERR_CODE_E04 = "E04";
        public const string STR_ERR_CODE_E10 = "E10";
        public const string STR_ERR_CODE_E11 = "E11";
        public const string STR_ERR_CODE_E12 = "E12";
        public const string STR_ERR_CODE_E13 = "E13";
        public const string STR_ERR_CODE_E14 = "E14";
        public const string STR_ERR_CODE_E15 = "E15";
        public const string STR_ERR_CODE_E16 = "E16";
        public const string STR_ERR_CODE_E17 = "E17";
        public const string STR_ERR_CODE_E20 = "E20";
        public const string STR_ERR_CODE_E21 = "E21";
        public const string STR_ERR_CODE_E22 = "E22";
        public const string STR_ERR_CODE_E23 = "E23";
        public const string STR_ERR_CODE_E24 = "E24";
        public const string STR_ERR_CODE_E25 = "E25";
        public const string STR_ERR_CODE_E26 = "E26";
        public const string STR_ERR_CODE_E27 = "E27";
        public const string STR_ERR_CODE_E28 = "E28";
        public const string STR_ERR_CODE_E30 = "E30";
        public const string STR_ERR_CODE_E31 = "E31";
        public const string STR_ERR_CODE_E32 = "E32";
        public const string STR_ERR_CODE_E33 = "E33";
        public const string STR_ERR_CODE_E34 = "E34";
        public const string STR_ERR_CODE_E40 = "E40";
        public const string STR_ERR_CODE_E41 = "E41";
        public const string STR_ERR_CODE_E42 = "E42";
        public const string STR_ERR_CODE_E43 = "E43";
        public const string STR_ERR_CODE_E44 = "E44";
        public const string STR_ERR_CODE_E45 = "E45";
        public const string STR_ERR_CODE_E46 = "E46";
        public const string STR_ERR_CODE_E47 = "E47";
        public const string STR_ERR_CODE_E50 = "E50";
        public const string STR_ERR_CODE_E51 = "E51";
        public const string STR_ERR_CODE_E52 = "E52";
        public const string STR_ERR_CODE_E60 = "E60";

        // 判別処理
        public const int RET_OK = 0;    // 正常
        /// <summary>
        /// Only RET_NG is negative, so a general failure stays apart from RET_OK and the positive
        /// codes that name a specific input problem.
        /// </summary>
        public const int RET_NULL = 10; // 未入力
        public const int RET_VALUE_NG = 11; // 正常値以外の判定値
        public const int RET_IP_FORMAT_NG = 20; // IPアドレスフォーマット異常

        public const int RET_NG = -1;    // 異常

        // コンフィグファイル情報
        public const string FILE_INIT = "initconfig.xml";
        /// <summary>
        /// Plain file and folder names without directories.
        /// </summary>
        public const string FOLDER_CONFIG = "config";            // コンフィグフォルダ名
        public const string EXE_SETUPTOOL = "SetUpTool.exe";     // セットアップソフトEXE名
        public const string FILE_CONNECT_ORG = "save1.cfg";      // 接続先ファイル 予備
        public const string FILE_CONNECT = "ev700list.cfg";      // 接続先ファイル
        public const string FILE_CONFIG = "EV700.cfg";           // 全般設定ファイル

        // 記事ファイル情報
        public const string FILE_ARTICLE    = "EV700T";          // 記事ファイル

        /// <summary>
        /// Each folder name here equals the prefix of its file name below: EVWRD, EVCMT and EVPRG.
        /// </summary>
        public const string FOLDER_EVWRD = "EVWRD";         // 集中制御用フォルダ
        public const string FOLDER_EVCMT = "EVCMT";            // コメント文用フォルダ
        public const string FOLDER_EVPRG = "EVPRG";         // プログラム用フォルダ
        public const string FOLDER_EVEMG = "EVEMG";         // 専用音源用フォルダ
        public const string FOLDER_WORD = "WORD";			// コメント文/プログラム共通フォルダ

        /// <summary>
        /// Prefix and extension are kept as separate constants; FILE_EVPRGEMG and FILE_EVPRGREM are
        /// complete names that share the EVPRG prefix and the .xml extension.
        /// </summary>
        public const string FILE_EVWRD1 = "EVWRD";         // 集中制御用ファイル
        public const string FILE_EVWRD2 = ".xml";         // 集中制御用ファイル

        public const string FILE_EVCMT1 = "EVCMT";         // コメント用ファイル
        public const string FILE_EVCMT2 = ".xml";         // コメント用ファイル

        public const string FILE_EVPRG1 = "EVPRG";        // プログラム用ファイル
        public const string FILE_EVPRG2 = ".xml";        // プログラム用ファイル
        public const string FILE_EVPRGEMG = "EVPRG_EMG.xml";//プログラム用ファイル
        public const string FILE_EVPRGREM = "EVPRG_REM.xml";//プログラム用ファイル

        public const string FILE_EVEMG    = "evemg.wav";   // 防災音源ファイル

        // ログファイル
        public const string FOLDER_LOG = "LOG";    
        public const string FILE_LOG = "EV700.log";
        public const string FILE_LOGCONVERT = "historyconvert.xml";


        public const string WORD_FILE_TEMPORARY = "WordFileTemporary";
        public const string CONVERSION_TEMP_FILE = "conversion.tmp";


        // 最大項目数　フォルダ
        public const int NUM_FOLDER_MAX = 256;
        // 最大項目数　ファイル
        public const int NUM_FILE_MAX = 256;
        // 内部データを保持する変数
        public const int NUM_DATA_MAX = 128;


        // ログデータ
        public const string LOG_TYPE_ACTION = "Action";
        public const string LOG_TYPE_EVENT = "Event";
        public const string LOG_TYPE_ERROR = "Error";

        // メンテナンスモード
        public const string MENTENANCE_MODE_COM = "__COM";
        /// <summary>
        /// Every maintenance mode code is exactly five characters: shorter names are padded at the
        /// front with underscores, and MENTENANCE_MODE_NONE is five F characters.
        /// </summary>
        public const string MENTENANCE_MODE_PGVOL = "PGVOL";
        public const string MENTENANCE_MODE_EMEDT = "EMEDT";
        public const string MENTENANCE_MODE_SET = "__SET";
        public const string MENTENANCE_MODE_CFBKP = "CFBKP";
        public const string MENTENANCE_MODE_FWUD = "_FWUD";
        public const string MENTENANCE_MODE_INSET = "INSET";
        public const string MENTENANCE_MODE_NONE = "FFFFF";
    }
}
