/*
 * Keeps one registry of SubCtrlBase screens keyed by WINDOW_ID, switches which of them are
 * visible, and tracks the current one in showWindow. Screens are added once through RegistWindow.
 * ShowWindow, SubShowWindow and GrandsonShowWindow then check the current screen with IsValid,
 * hide the others, make the target visible and load it through DispDataSet. ShowWindow also saves
 * the outgoing screen through DispDataSave and refuses to switch if that save fails. The busyErr
 * and FlgMaintenanceForm entries of the shared DataBanker context decide whether the current
 * screen may be shown again. ShowWindowUpdateData and ShowWindowLoadData move to the UI thread and
 * commit any open grid edit first.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

using EV700Manager.UI;

namespace EV700Manager.Common
{
	/// <summary>
	/// Windowを管理する。
	/// </summary>
	public class WindowsManager
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WindowsManager"/> class.
		/// </summary>
		private WindowsManager() { }

        /// <summary>
        /// Singleton instance
        /// </summary>
        private static readonly WindowsManager _instance = new WindowsManager();
        /// <summary>
        /// The single instance is created at type initialization, and the private constructor
        /// prevents any other.
        /// </summary>
        public static WindowsManager Instance
        {
            get { return _instance; }
        }

		/// <summary>
		/// Gets the show window identifier.
		/// </summary>
		/// <value>
		/// The show window identifier.
		/// </value>
		public WINDOW_ID ShowWindowID
		{
			// Holds NONE until a show call assigns a screen.
			get { return showWindow; }
		}

        /// <summary>
        /// 編集中の入力セルを確定する
        /// </summary>
        /// <param name="ctrl"></param>
        private void EndEdit(Control ctrl, bool updateEditingCtrl)
        {
            //アクティブになっているUserコントロールの最終階層のコントロールを取得してくる
            Control editTextBox = ctrl;
            // Descends through nested ContainerControls by ActiveControl to reach the focused leaf
            // control. If a container has no active control, the result is null and no grid is
            // found.
            while (editTextBox is ContainerControl)
            {
                editTextBox = ((ContainerControl)editTextBox).ActiveControl;
            }

            //編集中のデータグリッドビューコントロールを取得する
            var editingGridView = this.GetEditingDataGridView(editTextBox);
            if (editingGridView != null)
            {
                try
                {
                    //編集中のテキストで確定
                    if (updateEditingCtrl)
                    {
                        // When updateEditingCtrl is true, the editing control's text is reset to
                        // the cell's stored value. The EndEdit below then commits that value
                        // instead of text typed before a reload.
                        if (editingGridView.IsCurrentCellInEditMode && editingGridView.EditingControl != null && editingGridView.CurrentCell.Value != null)
                        {
                            editingGridView.EditingControl.Text = editingGridView.CurrentCell.Value.ToString();
                        }
                    }
                    
                    editingGridView.EndEdit();
                    // Selecting cell [0,0] moves the selection off the edited cell. Any exception
                    // from this or from EndEdit, such as a grid with no rows, is swallowed by the
                    // empty catch.
                    editingGridView[0, 0].Selected = true;
                }
                catch { }
            }
        }

        /// <summary>
        /// 編集を行っているDataGridViewを取得する
        /// </summary>
        /// <returns></returns>
        private DataGridView GetEditingDataGridView(Control ctrl)
        {
            if (ctrl == null)
            {
                return null;
            }

            var grid = ctrl as DataGridView;
            // Walks up the Parent chain, so a grid's hosted editing control resolves to its grid.
            // Returns null when no ancestor is a DataGridView.
            return (grid != null) ? grid : GetEditingDataGridView(ctrl.Parent);
        }

		/// <summary>
		/// 表示するWindowを登録
		/// </summary>
		/// <param name="id">登録時のWindowID</param>
		/// <param name="userCtrl">登録するWindowのUserControl</param>
		public void RegistWindow(WINDOW_ID id, SubCtrlBase userCtrl)
		{
            // A second registration for an id already present is ignored, and the first control
            // stays in use.
            if (ucCollection.ContainsKey(id) == false)
            {
                // Each screen fills its host and starts hidden until a show method makes it
                // visible.
                userCtrl.Dock = DockStyle.Fill;
                userCtrl.Location = new System.Drawing.Point(0, 0);
                userCtrl.Visible = false;
                userCtrl.AutoScroll = true;
                ucCollection.Add(id, userCtrl); // 画面数以外での領域を消費しないように
            }
		}

		#region プロパティ
		/// <summary>
		/// 登録されているWindowの取得
		/// </summary>
		public SubCtrlBase[] RegistedWindow
		{
			// ToArray builds a new array, so changing the returned array does not alter the
			// registry.
			get { return ucCollection.Values.ToArray(); }
		}

		/// <summary>
		/// 表示しているWindowのデータを保存させます。
		/// </summary>
		public void ShowWindowUpdateData()
		{
            if (ucCollection.ContainsKey(this.showWindow))
            {
                SubCtrlBase ctrl = ucCollection[this.showWindow];
                // Off the UI thread, the method re-invokes itself synchronously on the control's
                // thread and returns, so the save body runs once, on the UI thread.
                if (ctrl.InvokeRequired)
                {
                    ctrl.Invoke(new MethodInvoker(ShowWindowUpdateData));
                    return;
                }

                this.EndEdit(ctrl, false);
                // The grid edit is committed first so the save includes the value in the cell
                // being edited.
                ctrl.DispDataSave(false, false);
            }
		}

        /// <summary>
        /// 表示しているWindowのデータを読ませます。
        /// </summary>
        public void ShowWindowLoadData()
        {
            if (ucCollection.ContainsKey(this.showWindow))
            {
                SubCtrlBase ctrl = ucCollection[this.showWindow];
                if (ctrl.InvokeRequired)
                {
                    ctrl.Invoke(new MethodInvoker(ShowWindowLoadData));
                    return;
                }
                // Open edits are committed before DispDataSet reloads. Afterwards, EndEdit with
                // true resets the editing control's text from the reloaded cell, so stale typed
                // text is not committed.
                this.EndEdit(ctrl, false);
                ctrl.DispDataSet(false);
                this.EndEdit(ctrl, true);
            }
        }

		/// <summary>
		/// 表示しているWindowを返します。
		/// </summary>
		/// <returns>今表示中のWindow。非表示中は<c>null</c>を返す</returns>
		public SubCtrlBase GetShowWindow() { return WINDOW_ID.NONE == showWindow ? null : ucCollection[showWindow]; }

		/// <summary>
		/// 指定されたWindowを返します。
		/// </summary>
		/// <param name="id">取得したいWindowのID</param>
		/// <returns>IDに対応したWindow</returns>
		public SubCtrlBase GetWindow(WINDOW_ID id) { return ucCollection[id]; }
		#endregion

		#region メソッド
		/// <summary>
		/// Windowを表示する。
		/// ID不正の時は、何もしない。
		/// </summary>
		/// <param name="id">表示するWindowのID</param>
		/// <returns>成否</returns>
		public bool ShowWindow(WINDOW_ID id)
		{
			// 表示しようとしているウィンドウが表示済み且つ異常表示ではないなら何もしない
            if ((id == showWindow) || (id == WINDOW_ID.NONE))
            {
                // Showing the current screen again, or asking for NONE, is refused only while
                // busyErr reads "False". Any other value lets the call go on and redisplay.
                if (context["busyErr"].ToString().Equals("False") == true)
                {
                    return false;
                }
            }

            // 表示中のUserCtrlが入力チェックを通らないならfalseを返す。
            if ((showWindow != WINDOW_ID.NONE) && (ucCollection[showWindow].Visible) && (!ucCollection[showWindow].IsValid()))
            {
                // A visible current screen that fails IsValid blocks navigation and stays shown.
                return false;
            }

            // 現在表示しているウィンドウを使ってデータを保存する
            if (showWindow != WINDOW_ID.NONE)
            {
                // When leaving one of the four settings screens, the save runs only if the target
                // is also one of those four. Moving from a settings screen to any other screen
                // skips the save.
                switch (showWindow)
                {
                    case WINDOW_ID.NETWORKSETTING:
                    case WINDOW_ID.BROADCASTINGSYSTEM:
                    case WINDOW_ID.STREAMING:
                    case WINDOW_ID.CONTROLSETTINGFORM:
                        {
                            //入力中の設定データを更新しない場合は表示先へ遷移しない。
                            switch (id)
                            {
                                case WINDOW_ID.BROADCASTINGSYSTEM:
                                case WINDOW_ID.NETWORKSETTING:
                                case WINDOW_ID.STREAMING:
                                case WINDOW_ID.CONTROLSETTINGFORM:
                                    {
                                        // A false result from DispDataSave keeps the current
                                        // settings screen and aborts the switch.
                                        if (!ucCollection[showWindow].DispDataSave(true, true))
                                        {
                                            return false;
                                        }
                                    }
                                    break;
                            }
                        }
                        break;
                    // Leaving any screen other than the four settings screens always saves first,
                    // and a failed save aborts the switch.
                    default:
                        {
                            // 次にデータを渡すと、設定を破壊する可能性があるので切る
                            if (!ucCollection[showWindow].DispDataSave(true, true))
                            {
                                return false;
                            }
                        }
                        break;
                }
            }

            // Windowを全非表示
            foreach (var window in ucCollection.Values)
			{
				// Every registered screen is hidden, including any main/sub pair left by the other
				// show methods, before the target alone is shown.
				window.Visible = false;
			}

            ucCollection[id].Visible = true;
            // ShowWindow passes true to DispDataSet, while SubShowWindow and GrandsonShowWindow
            // pass false.
            ucCollection[id].DispDataSet(true);

            //現在の監視モードを表示しているフォームと、遷移先のフォームが
            //下記の組み合わせの場合は、監視モードを変更しない。
            //「編集モード(EditProgramForm)」から「選局モード(ProgramForm)」
            if ((!this.showWindow.Equals(WINDOW_ID.EDITPROGRAMFORM) || (!id.Equals(WINDOW_ID.PROGRAMFORM))) &&
                (!this.showWindow.Equals(WINDOW_ID.EMGPLAYITEMSETTINGFORM) || (!id.Equals(WINDOW_ID.PROGRAMFORM))) &&
                (!this.showWindow.Equals(WINDOW_ID.EMGREPEATITEMSETTINGFORM) || (!id.Equals(WINDOW_ID.PROGRAMFORM))))
            {
                // showWindow keeps its old value when moving from EDITPROGRAMFORM,
                // EMGPLAYITEMSETTINGFORM or EMGREPEATITEMSETTINGFORM to PROGRAMFORM. For example,
                // going from EDITPROGRAMFORM to PROGRAMFORM shows the program form, but showWindow
                // still reads EDITPROGRAMFORM. GetActiveTab therefore still returns 1, and
                // ShowWindowUpdateData acts on the hidden edit form.
                this.showWindow = id;
            }
            
            // Returns true even when showWindow was left unchanged.
            return true;
		}

		/// <summary>
		/// ２つのWindowを表示する。
		/// ID不正の時は、何もしない。
		/// </summary>
		/// <param name="main">表示するメインWindowのID</param>
		/// <param name="sub">表示するサブWindowのID</param>
		/// <returns>成否</returns>
		public bool SubShowWindow(WINDOW_ID main, WINDOW_ID sub)
		{
            // 表示しようとしているウィンドウが表示済み且つ異常表示ではないなら何もしない
            // フォームを更新しないフラグを見て、サブ表示をしない
            if ((sub == showWindow) || (sub == WINDOW_ID.NONE))
            {
                // Here busyErr is compared with "True", so any other value counts as no error.
                // Redisplay of the current sub screen is refused unless busyErr is "True" or
                // FlgMaintenanceForm is present.
                bool flg = true;
                if (context["busyErr"].ToString().Equals("True") == true)
                {
                    flg = false;
                }
                if (context.Contains("FlgMaintenanceForm"))
                {
                    flg = false;
                }

                // The maintenance flag is removed each time this branch runs, so it allows one
                // redisplay per time it is set.
                context.Remove("FlgMaintenanceForm");

                if (flg == true)
                {
                    return false;
                }
            }

            // 表示中のUserCtrlが入力チェックを通らないならfalseを返す。
            if ((showWindow != WINDOW_ID.NONE) && (ucCollection[showWindow].Visible) && (!ucCollection[showWindow].IsValid()))
            {
                return false;
            }

            // Windowを全非表示
            foreach (var window in (from x in ucCollection.Values where x.Visible && !x.Equals(ucCollection[main]) select x))
			{
				window.Visible = false;
			}

            ucCollection[main].Visible = true;
            ucCollection[sub].Visible = true;
            ucCollection[sub].DispDataSet(false);
            // showWindow becomes sub, so later validation, saves and GetActiveTab act on the sub
            // screen.
            showWindow = sub;
            return true;
		}

        /// <summary>
        /// 3つのWindowを表示する。
        /// ID不正の時は、何もしない。
        /// </summary>
        /// <param name="main">表示するメインWindowのID</param>
        /// <param name="sub">表示するサブWindowのID</param>
        /// <returns>成否</returns>
        public bool GrandsonShowWindow(WINDOW_ID main, WINDOW_ID sub, WINDOW_ID Grandson)
        {

            // Unlike the other show methods, showing the current grandson again is refused
            // whatever busyErr holds.
            if ((Grandson == showWindow) || (Grandson == WINDOW_ID.NONE))
            {
                return false;
            }

            // 表示中のUserCtrlが入力チェックを通らないならfalseを返す。
            if ((showWindow != WINDOW_ID.NONE) && (ucCollection[showWindow].Visible) && (!ucCollection[showWindow].IsValid()))
            {
                return false;
            }

            // Windowを全非表示
            foreach (var window in (from x in ucCollection.Values where x.Visible select x))
            {
                window.Visible = false;
            }

            ucCollection[Grandson].Visible = true;
            ucCollection[Grandson].DispDataSet(false);

            ucCollection[main].Visible = true;
            ucCollection[sub].Visible = true;
            showWindow = Grandson;
            return true;
        }


        /// <summary>
        /// Maps showWindow to a tab index. The four settings ids give 0, the eight ids in the
        /// second group give 1, and any other id, including NONE, keeps the default 2.
        /// </summary>
        public byte GetActiveTab()
        {
            byte tabIndex = 2;
            switch (this.showWindow)
            {
                case WINDOW_ID.NETWORKSETTING:
                case WINDOW_ID.BROADCASTINGSYSTEM:
                case WINDOW_ID.STREAMING:
                case WINDOW_ID.CONTROLSETTINGFORM:
                    
                    tabIndex = 0;
                    break;

                case WINDOW_ID.LISTINGFORM:
                case WINDOW_ID.SETSOUND:
                case WINDOW_ID.PROGRAMFORM:
                case WINDOW_ID.EDITPROGRAMFORM:
                case WINDOW_ID.EDITSTEPFORM:
                case WINDOW_ID.EMGPLAYITEMSETTINGFORM:
                case WINDOW_ID.STREAMINGOUTPUTFORM:
                case WINDOW_ID.EMGREPEATITEMSETTINGFORM:
                    
                    tabIndex = 1;
                    break;

            }

            return tabIndex;
        }
		#endregion

		#region メンバ
        // コンテキストを参照します
        private DataBanker context = DataBanker.GetInstance();

        /// <summary>
        /// 登録されているWindow一覧
        /// </summary>
        private Dictionary<WINDOW_ID, SubCtrlBase> ucCollection = new Dictionary<WINDOW_ID, SubCtrlBase>();

        /// <summary>
        /// 現在表示しているウインドウのウインドウIID
        /// ・初期値は何もしない「NONE」とする。
        /// </summary>
        private WINDOW_ID showWindow = WINDOW_ID.NONE;
		#endregion
	}
}
