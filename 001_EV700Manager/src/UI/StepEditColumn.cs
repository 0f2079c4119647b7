/*
 * A DataGridView column whose template is a StepEditCell. Its CellTemplate setter accepts null or
 * a StepEditCell, and throws InvalidCastException for any other cell type.
 */
using System;
using System.Windows.Forms;

namespace EV700Manager.UI
{
	public class StepEditColumn : DataGridViewColumn
	{
		public StepEditColumn() : base(new StepEditCell())
		{

		}
		public override DataGridViewCell CellTemplate
		{
			get { return base.CellTemplate; }
			set
			{
				if (value != null &&
					!(value is StepEditCell))
				{
					//StepEditCell以外がセットされるとき例外をスロー
					throw new InvalidCastException(
						"DoubleDeckCellオブジェクトを指定してください。");
				}
				base.CellTemplate = value;

			}
		}
	}
}
