using System;
using System.Windows.Forms;
using System.Drawing;
using EV700Manager.Properties;
using EV700Manager.Common;

namespace EV700Manager.UI
{
    public class PanelEx : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel;
        private Color solid = EV700Manager.Common.Identification.COLOR_MELDARIA_DGV;

        public PanelEx()
        {
            InitializeComponent();
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // フォーカス確認
            bool flg = hasFocus(this);

            if (flg)
            {
                Graphics g = pe.Graphics;

                //Penオブジェクトの作成
                Pen p = new Pen(EV700Manager.Common.Identification.COLOR_FRAME_BORDER, 5F);

                //グループボックスの四角を描く
                int rightPos = this.ClientRectangle.Right - 1;
                int bottomPos = this.ClientRectangle.Bottom - 1;
                g.DrawLine(p, 0, 0, rightPos, 0);
                g.DrawLine(p, 0, 0, 0, bottomPos);
                g.DrawLine(p, rightPos, 0, rightPos, bottomPos);
                g.DrawLine(p, 0, bottomPos, rightPos, bottomPos);
            }
        }

        /// <summary>
        /// フォーカスのあるコントローラがあるかどうかを再帰により確認します。
        /// </summary>
        /// <param name="ctrl">フォーカスを確認する対象のコントローラ</param>
        /// <returns>false  フォーカスのあるコントローラが見つからない。
        ///          true   フォーカスのあるコントローラが見つかった。</returns>
        private bool hasFocus(Control ctrl)
        {
            // 自分自身がフォーカスを持っていたら、trueを返却
            if (ctrl.Focused)
            {
                return true;
            }

            // 子要素確認
            foreach (Control iCtrl in ctrl.Controls)
            {
                bool res = hasFocus(iCtrl);
                if (res)
                {
                    return true;
                }
            }

            // 全ての要素を確認して、フォーカスをもっていなければ、falseを返却
            return false;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // イベント登録
            e.Control.ControlAdded += ChildControlAdded;
            // Controll追加時のフォーカスイベントを登録
            AddEvent(e.Control);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            // イベント登録解除
            e.Control.ControlAdded -= ChildControlAdded;
            // Controll削除時のフォーカスイベントを登録解除
            RemoveEvent(e.Control);

        }

        private void ChildControlAdded(object sender, ControlEventArgs e)
        {
            OnControlAdded(e);
        }

        private void ChildFocusChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Controll追加時のフォーカスイベント登録
        /// </summary>
        /// <param name="ctrl"></param>
        private void AddEvent(Control ctrl)
        {
            // フォーカス登録
            ctrl.GotFocus += ChildFocusChanged;
            ctrl.LostFocus += ChildFocusChanged;

            // 再帰的に子供もイベントを登録する
            foreach (Control iCtrl in ctrl.Controls)
            {
                AddEvent(iCtrl);
            }
        }

        /// <summary>
        /// Controll削除時のフォーカスイベント登録
        /// </summary>
        /// <param name="ctrl"></param>
        private void RemoveEvent(Control ctrl)
        {
            // フォーカス登録解除
            ctrl.GotFocus -= ChildFocusChanged;
            ctrl.LostFocus -= ChildFocusChanged;

            // 再帰的に子供もイベントを解除する
            foreach (Control iCtrl in ctrl.Controls)
            {
                RemoveEvent(iCtrl);
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(200, 100);
            this.panel.TabIndex = 0;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
