/*
 * Serves as the base user control for the settings sub-screens and gives each hook a neutral
 * default that derived screens override. Validation and save hooks report success by default. The
 * data, program, clipboard, history and copy/paste queries report false by default, and the
 * display, save, copy, paste and menu hooks do nothing. SaveCheck is the only member with real
 * behavior: unless its flag is set, it asks the user for confirmation in a modal dialog. The base
 * control itself is 1260 by 565 and wires its Load event to a handler with an empty body.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EV700Manager.Common;
using EV700Manager.DataManagementUnit;
using EV700Manager.Language;

namespace EV700Manager.UI
{
    /// -------------------------------------------------------------
    /// <summary>
    ///      各設定を行うサブ画面UIクラスの基底クラス </summary>
    ///  <remarks>
    ///      各設定用サブ画面のUIクラスは、このクラスを継承します。
    ///  </remarks>
    /// <seealso cref="System.Windows.Forms.UserControl"/> 
    //-------------------------------------------------------------- 
    public class SubCtrlBase : UserControl
    {
        /*-- Member variable declaration -------------------------------*/
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Field initializers run before the constructor body, so this instance is fetched from
        /// DataBanker.GetInstance when the control is created.
        /// </summary>
        private DataBanker context = DataBanker.GetInstance();
        #region 基本処理
        /// -------------------------------------------------------------
        /// <summary>
        ///      コンストラクタ </summary>
        //-------------------------------------------------------------- 
        public SubCtrlBase()
        {
            // Sets the control's size and font scaling and hooks the Load event.
            InitializeComponent();
        }
        #endregion

        #region 判断処理
        /// -------------------------------------------------------------
        /// <summary>
        ///      入力値が適切かを判断する </summary>
        /// <returns>
        ///      <para> true    : 正常 </para>
        ///      <para> false   : 異常 </para>
        /// </returns>
        /// <remarks>
        ///      入力値が適切かを判断
        ///      (( 派生クラスで実装 ))
        /// </remarks>
        //-------------------------------------------------------------- 
        public virtual bool IsValid()
        {
            // The default accepts every input, so a screen that does not override this never
            // blocks on validation.
            return true;
        }
        public virtual bool chkHistory()
        {
            // The default reports false, so screens that do not override it have nothing to report
            // here.
            return false;
        }
        #endregion

        #region 表示処理
        /// -------------------------------------------------------------
        /// <summary>
        ///      エディットボックス等の画面入力用のデータを引数の値で更新します </summary>
        /// <param name="option">
        ///      強制表示更新フラグ </param>
        //-------------------------------------------------------------- 
        public virtual void DispDataSet(bool option = false)
        {
            //派生クラスで実装
        }
        /// -------------------------------------------------------------
        /// <summary>
        ///      画面表示内容の修正を行う </summary>
        /// <param name="option">
        ///      強制保存フラグ <param>
        /// /// <param name="ngPopup">
        ///      無効値時ポップアップ表示フラグ </param>
        /// <returns>
        ///      <para> true : 正常値 </para>
        ///      <para> false : 無効値 又は ユーザー編集中止時 </para>
        /// </returns>
        //-------------------------------------------------------------- 
        public virtual bool DispDataSave(bool option = false, bool ngPopup = false)
        {
            // The default reports a valid value, so callers continue as if saving succeeded; the
            // option and ngPopup flags are ignored here.
            return true;
        }
        /// <summary>
        /// The base ignores the handler; only a derived screen that overrides this can raise change
        /// notifications through it.
        /// </summary>
        public virtual void setDispChangedEvent(EventHandler<String> handler)
        {
        }
        #endregion

        #region ファイルIO
        /// -------------------------------------------------------------
        /// <summary>
        ///      各クラスの値をファイルへ保存する </summary>
        //-------------------------------------------------------------- 
        public virtual void DataSave(string folderPath = null)
        {
            //派生クラスで実装
        }
        #endregion

        #region 登録前チェック
        /// -------------------------------------------------------------
        /// <summary>
        ///      保存前の入力チェックを行う </summary>
        /// <param name="option">
        ///      true : チェックのポップアップを出す </param>
        /// <returns>
        ///      <para> true : 正常値 </para>
        ///      <para> false : 無効値 </para>
        /// </returns>
        //-------------------------------------------------------------- 
        public virtual bool SaveCheck(bool option = false)
        {
            // Going by the code, option false shows the confirmation dialog, and option true skips
            // it and returns true at once.
            if (option == false)
            {
                // The dialog is built from three language resource strings, and the using block
                // disposes it once ShowDialog returns.
                using (ConfirmDialog dlg = new ConfirmDialog(Resource.MSG_00044, Resource.INF_00392, Resource.INF_00393))
                {
                    // Any result other than OK, such as closing the dialog, returns false so the
                    // caller does not save.
                    if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region 初期表示
        /// -------------------------------------------------------------
        /// <summary>
        ///      画面初期表示内容 </summary>
        //-------------------------------------------------------------- 
        public virtual void InitialDisplay()
        {

        }
        #endregion

        #region 保存データ有無判断
        /// -------------------------------------------------------------
        /// <summary>
        ///      保存するデータが存在するかを判断する </summary>
        /// <returns>
        ///      <para> true : データが存在する </para>
        ///      <para> false : データが存在しない </para>
        /// </returns>
        /// <remarks>
        ///      (( 派生クラスで実装 ))
        /// </remarks>
        //-------------------------------------------------------------- 
        public virtual bool CheckData()
        {
            // The default reports that there is no data to save.
            return false;
        }
        #endregion

        /// -------------------------------------------------------------
        /// <summary>
        ///      フォームの表示時の処理を行います </summary>
        /// <param name="sender">
        ///      オブジェクト </param>
        /// <param name="e">
        ///      イベント引数 </param>
        //-------------------------------------------------------------- 
        private void SubCtrlBase_Load(object sender, EventArgs e)
        {
            // The handler returns at once, so loading the base control does nothing beyond the
            // layout.
            return;
        }

        /// <summary>
        /// 設定ファイル(ALLプログラム)の読み込み判断処理
        /// </summary>
        /// <returns>true:読み込みされている case：設定ファイルの読み込みを行ったことがあるクラスを継承した場合 false:読み込みされていない</returns>
        public virtual bool GetProgramExist()
        {

            // The default reports that no settings file has been read for this screen.
            return false;
        }

        /// <summary>
        /// クリップボードの存在有無
        /// </summary>
        /// <returns>true：存在してる case：コピーしたことがあるクラスを継承した場合、現在使用しているクラス　false：存在していない</returns>
        public virtual bool GetClipBoardExist()
        {

            // The default reports that no copied data is held for this screen.
            return false;
        }

        public virtual void StopWordPlaying()
        {
        }
        /// <summary>
        /// Both default to false, so a screen must override these together with Copy and Paste to
        /// offer copy and paste.
        /// </summary>
        public virtual bool CanCopy { get { return false; } }
        public virtual bool CanPaste { get { return false; } }
        public virtual void Copy() { }
        public virtual void Paste() { }
        public virtual void menuItem_Click(object obj) { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the base control at 1260 by 565, using font-based scaling with 6 by 12 as the
        /// design font size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SubCtrlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SubCtrlBase";
            this.Size = new System.Drawing.Size(1260, 565);
            this.Load += new System.EventHandler(this.SubCtrlBase_Load);
            this.ResumeLayout(false);
        }
    }
}
