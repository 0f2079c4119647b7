/*
 * A mutable record of one step's display data. The cell and the editing control copy it field by
 * field.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EV700Manager.UI
{
	public class StepEditingCellValue
	{
		public object Value1;
		public object Value2;
		public object Value3;
		public Image Image;
		public byte WordType;
		public bool Visible;
		public bool IsChange;
		public int SilentTime;

		public StepEditingCellValue()
		{
			Value1 = null;
			Value2 = null;
			Value3 = null;
			Image = null;
			// 0xff matches neither WordType branch in StepEditCell.Paint, so a default value gets
			// no icon or outline.
			WordType = 0xff;
			Visible = false;
			IsChange = false;
			SilentTime = 0;
		}
	}
}
