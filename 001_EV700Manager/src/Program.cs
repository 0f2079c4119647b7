/*
 * Starts the application as a single instance, loads the tool settings and display language, picks
 * normal or easy mode from the command line, shows a splash screen for a fixed time, then runs the
 * main form and removes the temporary folder when it closes. The language is applied before the
 * splash is created so the splash text is translated too. Helper statics expose the main form and
 * create or delete the per-product folder under the system temp path.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.IO;
using EV700Manager.DataManagementUnit;
using EV700Manager.Common;
using EV700Manager.FileManagementUnit;
using EV700Manager.Language;

namespace EV700Manager
{
    //==========================================================
    /// <summary>
    /// プログラムエントリー
    /// </summary>
    //==========================================================
    static class Program
    {
        /// <summary>
        /// メインフォーム
        /// </summary>
        private static Form _MainForm;

        //--------------------------------------------------
        /// <summary>
        /// 各処理の入り口
        /// </summary>
        /// <param name="args">Form起動時の引数</param>
        //--------------------------------------------------
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            // The mutex is named after the product; WaitOne(0) returns at once, so an instance
            // that cannot take it exits without showing anything.
            using (Mutex mutex = new Mutex(false, Application.ProductName))
            {
                if (mutex.WaitOne(0, false))
                {
                    // Settings must be loaded first because DispLanguage reads
                    // ToolSetting.instance.
                    ToolSetting.instance = IniFIleManager.Read();
                    //Splashのタイトル部分の翻訳が初期化される前に呼ばれるとまずいため
                    //初期言語の設定とSplashの描画順序は逆にしない。

                    //コンフィグファイルを使って言語変更
                    DataBanker banker = DataBanker.GetInstance();
                    DispLanguage();
                    //言語の設定がMainFormより前にないとスプラッシュだけ言語設定が反映されない。
                    
                    String mode = String.Empty;
                    String msgInf = String.Empty;
                    
                    //---<< 本来無駄だと思う処理ここから >>-------------------------
                    //モードを引数から指示された時のみ違うモードになるようにする
                    bool modeNormal = true;
                    // Any argument equal to Resource.TYPE_MODE switches to easy mode; with no
                    // matching argument the mode stays normal.
                    for(int i = 0; i < args.Length; i++ )
                    {
                        if (args[i].Equals(Resource.TYPE_MODE))
                        {
                            modeNormal = false;
                        }
                    }
                    //---<< 本来無駄だと思う処理ここまで >>-------------------------

                    if (modeNormal)
                    {
                        //ノーマルモード画面遷移
                        msgInf = Resource.INF_00349;
                        banker["MODE"] = "NORMAL";
                    }
                    else
                    {
                        // Easy mode also stores the first screen to show in the shared DataBanker.
                        banker["MODE"] = "EASY";
                        banker["ScreenId"] = "K-001";
                        //簡単モード画面遷移
                        msgInf = Resource.INF_00348;
                    }

                    // スプラッシュ画面を最初に表示
                    Main.FormSplash splash = new Main.FormSplash();
                    splash.Show();
                    splash.Refresh();
                    splash.ProgressMsg = msgInf;
                    // DoEvents lets the splash paint before Thread.Sleep blocks this UI thread for
                    // 3000 ms.
                    Application.DoEvents();

                    //スプラッシュ表示時間調整
                    System.Threading.Thread.Sleep(3000);

                    // スプラッシュ画面を閉じます
                    splash.Close();
                    splash.Dispose();

                    //スプラッシュ完了後にメインフォーム表示
                    EV700Manager.Main.DispatcherPump.Start();
                    _MainForm = new MainForm();
                    // Run blocks until the main form closes, so the temp folder is removed only
                    // after that.
                    Application.Run(_MainForm);
                    
                    // アプリケーション終了時に一時フォルダを削除する
                    DeleteTempDirectory();
                }
            }
        }

        //--------------------------------------------------
        /// <summary>
        /// 使用している言語を適用させる
        /// </summary>
        //--------------------------------------------------
        public static void DispLanguage()
        {
            ToolSetting setting = ToolSetting.instance;
            String language = setting.Language;
            //コンフィグファイルから言語情報を取得
            if (!String.IsNullOrEmpty(language))
            {
                // Only the current thread's culture and UI culture change; an empty setting keeps
                // the system defaults, and an unknown culture name makes the CultureInfo
                // constructor throw.
                Thread.CurrentThread.CurrentCulture = new CultureInfo(language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
            }
        }

        /// <summary>
        /// メインフォームプロパティ
        /// </summary>
        public static Form MainForm
        {
            // Null until Main creates the form.
            get { return _MainForm; }
        }

        /// <summary>
        /// 一時フォルダ作成
        /// </summary>
        /// <returns>一時フォルダが保存されているパス</returns>
        public static string CreateTempDirectory()
        {
            try
            {
                // Same path that DeleteTempDirectory removes.
                string tempDirectory = Path.Combine(Path.GetTempPath(), Application.ProductName);

                // ファイルが同名で存在していた場合は削除する。
                if (File.Exists(tempDirectory))
                {
                    // A file with the folder's name would block CreateDirectory, so it is removed
                    // first.
                    File.Delete(tempDirectory);
                }

                // 存在していない場合は生成する。
                if (!Directory.Exists(tempDirectory))
                {
                    Directory.CreateDirectory(tempDirectory);
                }
                return tempDirectory;
            }
            catch
            {
            }
            // Reached when any step throws, such as on denied access, so callers must handle a
            // null path.
            return null;
        }

        /// <summary>
        /// 一時フォルダ削除　アプリケーションの終了時に必ず呼び出す
        /// </summary>
        public static void DeleteTempDirectory()
        {
            try
            {
                string tempDirectory = Path.Combine(Path.GetTempPath().ToString(), Application.ProductName);
                if (Directory.Exists(tempDirectory))
                {
                    // Deletes recursively; failures such as files still held open are ignored and
                    // the folder remains.
                    Directory.Delete(tempDirectory, true);
                }
            }
            catch
            {
            }
        }
    }
}
