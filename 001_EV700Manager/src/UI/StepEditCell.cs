/*
 * A DataGridView cell that keeps its step data in one private StepEditingCellValue and draws that
 * data itself instead of drawing text. SetValue and ParseFormattedValue copy each field of an
 * incoming value into the held object. GetValue hands out a new copy of it.
 * InitializeEditingControl pushes the held text and image into the StepEditingControl when editing
 * starts. Paint fills the background, then builds the highlight or outline, icon and three strings
 * on an off-screen bitmap the size of the cell. It lets the base class draw only the parts it did
 * not cover.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EV700Manager.Properties;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace EV700Manager.UI
{
	public class StepEditCell : DataGridViewTextBoxCell
	{
		/// <summary>
		/// Returns the held object itself rather than a copy, so writes through it change what
		/// Paint and GetValue see.
		/// </summary>
		internal StepEditingCellValue CellValue
		{
			get => cellValue;
			set => cellValue = value;
		}
		/// <summary>
		/// The same instance lives for the cell's whole life; SetValue and ParseFormattedValue
		/// overwrite its fields instead of replacing it.
		/// </summary>
		private StepEditingCellValue cellValue = new StepEditingCellValue();

		public StepEditCell() : base()
		{

		}
		public override Type EditType
		{
			get { return typeof(StepEditingControl); }
		}

		public override Type ValueType
		{
			get { return typeof(StepEditingCellValue); }
		}

		/// <summary>
		/// Each call builds a new default value, so new rows never share one instance.
		/// </summary>
		public override object DefaultNewRowValue
		{
			get
			{
				return new StepEditingCellValue();
			}
		}

		public override void InitializeEditingControl(int rowIndex,
			object initialFormattedValue,
			DataGridViewCellStyle dataGridViewCellStyle)
		{
			// The values below come from the held cellValue, not from initialFormattedValue.
			base.InitializeEditingControl(rowIndex,
				initialFormattedValue, dataGridViewCellStyle);
			
			StepEditingControl ctl =
				DataGridView.EditingControl as StepEditingControl;
			ctl.SetValue1(cellValue.Value1);
			ctl.SetValue2(cellValue.Value2);
			ctl.SetValue3(CellValue.Value3);
			// SetValue4 also gives the picture box its own Bitmap copy of the image.
			ctl.SetValue4(cellValue.Image);
			ctl.SetAlignment(this.InheritedStyle.Alignment);
		}

		/// <summary>
		/// formattedValue must be a StepEditingCellValue, which the editing control returns. Its
		/// fields are copied into the held object, and the same incoming object is returned as the
		/// parsed value.
		/// </summary>
		public override object ParseFormattedValue(object formattedValue,
			DataGridViewCellStyle cellStyle,
			TypeConverter formattedValueTypeConverter,
			TypeConverter valueTypeConverter)
		{
			StepEditingCellValue newValue = formattedValue as StepEditingCellValue;
			cellValue.Value1 = newValue.Value1;
			cellValue.Value2 = newValue.Value2;
			cellValue.Value3 = newValue.Value3;
			cellValue.WordType = newValue.WordType;
			cellValue.Visible = newValue.Visible;
			cellValue.IsChange = newValue.IsChange;
			cellValue.Image = newValue.Image;
			cellValue.SilentTime = newValue.SilentTime;
			
			return newValue;
		}

		/// <summary>
		/// rowIndex is ignored. Callers get a new object, so changing it does not touch the cell,
		/// although Image is the same reference.
		/// </summary>
		protected override object GetValue(int rowIndex)
		{
			StepEditingCellValue retVal = new StepEditingCellValue();
			retVal.Value1 = cellValue.Value1;
			retVal.Value2 = cellValue.Value2;
			retVal.Value3 = cellValue.Value3;
			retVal.WordType = cellValue.WordType;
			retVal.Visible = cellValue.Visible;
			retVal.IsChange = cellValue.IsChange;
			retVal.Image = cellValue.Image;
			retVal.SilentTime = cellValue.SilentTime;
			return retVal;
		}

		/// <summary>
		/// Copies field by field so the instance exposed by CellValue stays the same. The cell is
		/// then invalidated so Paint runs with the new data. The grid check lets this work for a
		/// cell not yet added to a grid, and the result is true in every case.
		/// </summary>
		protected override bool SetValue(int rowIndex, object value)
		{
			StepEditingCellValue edited = value as StepEditingCellValue;
			cellValue.Value1 = edited.Value1;
			cellValue.Value2 = edited.Value2;
			cellValue.Value3 = edited.Value3;
			cellValue.WordType = edited.WordType;
			cellValue.Visible = edited.Visible;
			cellValue.IsChange = edited.IsChange;
			cellValue.Image = edited.Image;
			cellValue.SilentTime = edited.SilentTime;
			
			if (this.DataGridView != null)
			{
				this.DataGridView.InvalidateCell(this.OwningColumn.Index, rowIndex);
			}
			return true;
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			 
			Point pos = new Point(cellBounds.X, cellBounds.Y);
			Size size = new Size(cellBounds.Width, cellBounds.Height);
			Rectangle rec = new Rectangle(pos, size);
			// The background is filled straight onto the grid's Graphics, before any off-screen
			// drawing.
			using (SolidBrush bgBrush = new SolidBrush(cellStyle.BackColor))
			{
				graphics.FillRectangle(bgBrush, rec);
			}

			graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			// Writes both colours to the console on every paint.
			Console.WriteLine(cellStyle.BackColor + "" + this.InheritedStyle.BackColor);

			string text = "";
			string text1 = "";
			string text2 = "";
			// The resource icon is used whenever the value has no Image of its own.
			System.Drawing.Image image = new Bitmap(Resources.init_step);

			if (cellValue.Value1 != null) { text = cellValue.Value1.ToString(); }
			if (cellValue.Value2 != null) { text1 = cellValue.Value2.ToString(); }
			if (cellValue.Value3 != null) { text2 = cellValue.Value3.ToString(); }
			if (cellValue.Image != null) { image = cellValue.Image; }

			// Only the font family comes from the style; sizes are fixed at 9, 12 and 9 points.
			Font fnt = new Font(cellStyle.Font.Name, 9);
			Font fnt1 = new Font(cellStyle.Font.Name, 12);
			Font fnt2 = new Font(cellStyle.Font.Name, 9);
			Size tsize = TextRenderer.MeasureText(graphics, text, fnt);
			Size tsize1 = TextRenderer.MeasureText(graphics, text1, fnt1);
			// Caps the name width at 154 px, the width of the name label in StepEditingControl. A
			// name measured at 200 px becomes 154, and WordEllipsis then cuts it with an ellipsis.
			if (tsize1.Width > 154)
			{
				tsize1.Width = 154;
			}
			Size tsize2 = TextRenderer.MeasureText(graphics, text2, fnt2);
			// Positions are relative to the bitmap, which is the cell's top-left corner.
			Point tpos = new Point(56, 9);
			Point tpos1 = new Point(56, 27);
			Point tpos2 = new Point(151, 54);
			TextFormatFlags format = TextFormatFlags.NoPrefix | TextFormatFlags.WordEllipsis;
			
			using (Image bitmap = new Bitmap(cellBounds.Width, cellBounds.Height))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{

					// With Visible false, nothing is copied from the bitmap, so an unselected
					// hidden step shows only the background fill.
					if (cellValue.Visible)
					{

						Color col = Color.Black;
						if (cellValue.IsChange)
						{
							col = Color.Red;
						}
					
						// Selection takes precedence: a selected cell gets a filled SandyBrown
						// rounded box, whatever its WordType. Only an unselected WordType 1 cell
						// gets the 4 px black outline instead.
						if (this.Selected)
						{
							// The box spans x 3 to 226 and y 3 to 73, inside a 248 by 76 control.
							Rectangle rect = new Rectangle(3, 3, 223, 70); //矩形を表示する領域
							int rw = 15;//楕円の幅
							int rh = 15;//楕円の高さ
							
								//角丸四角形描画用のパスオブジェクトの取得
								using (GraphicsPath gp = new GraphicsPath())
								{
									//角丸四角形の描画。パスをセットして、
									//閉曲線を締めてやる。角は時計回りで
									gp.StartFigure();
									// Each corner is a quarter of a 15 by 15 ellipse. The
									// top-right arc sits at (211, 3), and the path goes through
									// the corners from 270 degrees onward. CloseFigure's joining
									// lines form the straight edges.
									gp.AddArc(
										rect.Right - rw, rect.Top, rw, rh, 270, 90);
									gp.AddArc(
										rect.Right - rw, rect.Bottom - rh, rw, rh, 0, 90);
									gp.AddArc(
										rect.Left, rect.Bottom - rh, rw, rh, 90, 90);
									gp.AddArc(
										rect.Left, rect.Top, rw, rh, 180, 90);
									gp.CloseFigure();

									//角丸四角形の描画
									g.SmoothingMode = SmoothingMode.AntiAlias;
									using (SolidBrush brush = new SolidBrush(Color.SandyBrown))
									{
										g.FillPath(brush, gp);
									}
								}
						}else if (cellValue.WordType == 1)
						{
							Rectangle rect = new Rectangle(3, 3, 223, 70); //矩形を表示する領域
							int rw = 15;//楕円の幅
							int rh = 15;//楕円の高さ

							//角丸四角形描画用のパスオブジェクトの取得
							using (GraphicsPath gp = new GraphicsPath())
							{
								//角丸四角形の描画。パスをセットして、
								//閉曲線を締めてやる。角は時計回りで
								gp.StartFigure();
								gp.AddArc(
									rect.Right - rw, rect.Top, rw, rh, 270, 90);
								gp.AddArc(
									rect.Right - rw, rect.Bottom - rh, rw, rh, 0, 90);
								gp.AddArc(
									rect.Left, rect.Bottom - rh, rw, rh, 90, 90);
								gp.AddArc(
									rect.Left, rect.Top, rw, rh, 180, 90);
								gp.CloseFigure();

								//角丸四角形の描画
								g.SmoothingMode = SmoothingMode.AntiAlias;
								using (Pen pen = new Pen(new SolidBrush(Color.Black), 4))
								{
									g.DrawPath(pen, gp);
								}
							}
						}

						// The icon is drawn at its natural size, at (15, 9) for WordType 0 and (8,
						// 15) for WordType 1. Any other value, such as the default 0xff, draws no
						// icon.
						if (cellValue.WordType == 0)
						{
							Point iPos = new Point(15, 9);
							g.DrawImage(image, iPos.X, iPos.Y, image.Width, image.Height);
						}else if (cellValue.WordType == 1)
						{
							Point iPos = new Point(8, 15);
							g.DrawImage(image, iPos.X, iPos.Y, image.Width, image.Height);
						}

						TextRenderer.DrawText(g, text, fnt, new Rectangle(tpos, tsize), col);
						// Only the name gets the ellipsis flag; the number and time are drawn in
						// rectangles of their measured size.
						TextRenderer.DrawText(g, text1, fnt1, new Rectangle(tpos1, tsize1), col, format);
						TextRenderer.DrawText(g, text2, fnt2, new Rectangle(tpos2, tsize2), col);
						// The composed bitmap is placed at the cell's origin on the grid's
						// Graphics.
						graphics.DrawImage(bitmap, cellBounds.X, cellBounds.Y);

					}else if (this.Selected)
					{
						Rectangle rect = new Rectangle(3, 3, 223, 70); //矩形を表示する領域
						int rw = 15;//楕円の幅
						int rh = 15;//楕円の高さ
							
								//角丸四角形描画用のパスオブジェクトの取得
								using (GraphicsPath gp = new GraphicsPath())
								{
									//角丸四角形の描画。パスをセットして、
									//閉曲線を締めてやる。角は時計回りで
									gp.StartFigure();
									gp.AddArc(
										rect.Right - rw, rect.Top, rw, rh, 270, 90);
									gp.AddArc(
										rect.Right - rw, rect.Bottom - rh, rw, rh, 0, 90);
									gp.AddArc(
										rect.Left, rect.Bottom - rh, rw, rh, 90, 90);
									gp.AddArc(
										rect.Left, rect.Top, rw, rh, 180, 90);
									gp.CloseFigure();

									//角丸四角形の描画
									g.SmoothingMode = SmoothingMode.AntiAlias;
									using (SolidBrush brush = new SolidBrush(Color.SandyBrown))
									{
										g.FillPath(brush, gp);
									}
								}
					}
					
				}
			}
			// Background and ContentForeground are removed so the base text cell does not paint
			// over the custom drawing or print a text form of the value. It still draws the other
			// parts, such as the border.
			paintParts &= ~(DataGridViewPaintParts.Background | DataGridViewPaintParts.ContentForeground);
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState,
				value, formattedValue, errorText,
				cellStyle, advancedBorderStyle, paintParts);


		}
	}
}
