/*
 * A UserControl that the grid shows over a StepEditCell while the cell is edited. It holds its own
 * StepEditingCellValue, shows the text in three labels and the image in a picture box, and returns
 * that same object as its formatted value. The cell fills it through SetValue1 to SetValue4 in
 * InitializeEditingControl. When editing ends, the cell's ParseFormattedValue copies every field
 * of it back. Most interface members just store or return fields and do nothing else.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EV700Manager.UI
{
	public class StepEditingControl : UserControl, IDataGridViewEditingControl
	{
		#region フィールド
		/// <summary>
		/// SetValue1 to SetValue4 only write Value1 to Value3 and Image here. The other fields keep
		/// whatever this object already held, and they are copied back into the cell along with the
		/// rest.
		/// </summary>
		private StepEditingCellValue editVal = new StepEditingCellValue();

		//DataGridViewそのもの
		protected DataGridView dataGridView;
		//セルの値が変更されたかどうかを示す値
		protected bool valueChanged = false;
		// DataGridViewでのセルの行番号
		protected int rowIndex;

		private DataGridViewContentAlignment alignment;
		private PictureBox pictureBox1;
		private Label lblNum;
		private Label lblName;
		private Label lblTime;

		#endregion
		public StepEditingControl()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Each setter keeps the raw object in editVal and shows its ToString in a label; null
		/// clears the label.
		/// </summary>
		public void SetValue1(object value) { editVal.Value1 = value; lblNum.Text = value == null ? null : value.ToString(); }
		public void SetValue2(object value) { editVal.Value2 = value; lblName.Text = value == null ? null : value.ToString(); }
		public void SetValue3(object value) { editVal.Value3 = value; lblTime.Text = value == null ? null : value.ToString(); }
		/// <summary>
		/// The picture box gets its own Bitmap copy, while editVal keeps the caller's Image
		/// reference.
		/// </summary>
		public void SetValue4(Image value) { Bitmap bitmap = value == null ? null : new Bitmap(value);  editVal.Image = value; pictureBox1.Image = bitmap; }

		public void SetAlignment(DataGridViewContentAlignment alignment)
		{
			this.alignment = alignment;
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			return base.ProcessCmdKey(ref msg, keyData);
		}
		private void textBox_MouseDoubleClick(object sender,
			System.Windows.Forms.MouseEventArgs e)
		{
			(sender as TextBox).SelectAll();
		}
		#region IDataGridViewEditingControl
		/// <summary>
		/// 編集コントロールの表示形式のデータをDataGridViewのセルの値に変換してから返す機能を
		/// 実装するメソッド
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public object GetEditingControlFormattedValue(
			DataGridViewDataErrorContexts context)
		{
			//DataGridViewのセルの値を返すように実装する
			return editVal;
		}

		/// <summary>
		/// DateGridViewからEditingControlFormattedValueプロパティに対し、編集コントロールの
		/// フォーマット済みの現在値を提供するための機能を実装するプロパティ
		/// </summary>
		public object EditingControlFormattedValue
		{
			// Returns the same object the cell's ParseFormattedValue will copy from, not a
			// snapshot.
			get
			{
				return editVal;
			}
			set
			{
				// The as cast makes any value that is not a StepEditingCellValue set editVal to
				// null.
				editVal = value as StepEditingCellValue;
			}
		}

		/// <summary>
		/// 指定されたDataGridViewCellStyleに基づいてフォントやカラー等の書式設定を適用する機能を
		/// 実装するメソッド
		/// </summary>
		/// <param name="dataGridViewCellStyle"></param>
		public void ApplyCellStyleToEditingControl(
			DataGridViewCellStyle dataGridViewCellStyle)
		{
		}
		/// <summary>
		/// DataGridViewから、
		/// この編集機能が実装されているコントロールをホストしているDataGridViewを参照するための、
		/// EditingControlDataGridViewプロパティを実装
		/// </summary>
		public DataGridView EditingControlDataGridView
		{
			get { return dataGridView; }
			set { dataGridView = value; }

		}

		/// <summary>
		/// 編集コントロールの行番号をDataGridViewにより取得・設定する機能を実装するプロパティ
		/// </summary>
		public int EditingControlRowIndex
		{
			get { return rowIndex; }
			set { rowIndex = value; }

		}

		/// <summary>
		/// DataGridViewコントロールから編集コントロールの値が変更されたかどうかを取得するプロパティ
		/// </summary>
		public bool EditingControlValueChanged
		{
			get { return valueChanged; }
			set { valueChanged = value; }
		}
		/// <summary>
		/// 指定したキーの入力によって、DataGridView にその編集モードを開始させるべきか、
		/// また、変更のコミットやキャンセルなどの編集モード終了させるためにセルに通知するか
		/// を決定するメソッド、EditingControlWantsInputKeyを実装する
		/// </summary>
		/// <param name="keyData"></param>
		/// <param name="dataGridViewWantsInputKey"></param>
		/// <returns></returns>
		public bool EditingControlWantsInputKey(Keys keyData,
			bool dataGridViewWantsInputKey)
		{
			// Returning true for every key tells the grid the control handles all input keys while
			// editing, so the grid does not act on them itself.
			return true;
		}

		/// <summary>
		/// 編集コントロールのポインタ (カーソル) をDataGridViewコントロールから取得するための
		/// EditingPanelCursor プロパティを実装
		/// </summary>
		public Cursor EditingPanelCursor
		{
			get { return base.Cursor; }
		}

		/// <summary>
		/// 編集コントロールを編集用に準備するメソッド
		/// PrepareEditingControlForEdit を実装
		/// </summary>
		/// <param name="selectAll"></param>
		public void PrepareEditingControlForEdit(bool selectAll)
		{
		}

		/// <summary>
		/// EditingControlValue Changed の情報を、
		/// ValueChanged イベントを発生させるかどうかをDataGridViewに知らせるために使用するプロパティを実装
		/// </summary>
		public bool RepositionEditingControlOnValueChange
		{
			// False means the grid does not move the control when its value changes.
			get { return false; }
		}
		#endregion
		private void textBox_TextChanged(System.Object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// The control is 248 by 76, the same size the cell's drawing uses. The 154 px name label
		/// matches the width Paint allows for the name. The label texts are replaced when SetValue1
		/// to SetValue3 run.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblNum = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.lblTime = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(13, 9);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(29, 58);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// lblNum
			// 
			this.lblNum.Location = new System.Drawing.Point(49, 9);
			this.lblNum.Name = "lblNum";
			this.lblNum.Size = new System.Drawing.Size(129, 18);
			this.lblNum.TabIndex = 2;
			this.lblNum.Text = "無音間隔";
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("MS UI Gothic", 12F);
			this.lblName.Location = new System.Drawing.Point(48, 27);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(154, 23);
			this.lblName.TabIndex = 3;
			this.lblName.Text = "10秒";
			// 
			// lblTime
			// 
			this.lblTime.AutoSize = true;
			this.lblTime.Location = new System.Drawing.Point(193, 54);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(31, 12);
			this.lblTime.TabIndex = 4;
			this.lblTime.Text = "00:00";
			// 
			// StepEditingControl
			// 
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblNum);
			this.Controls.Add(this.pictureBox1);
			this.Name = "StepEditingControl";
			this.Size = new System.Drawing.Size(248, 76);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
