/*
 * Declares the form's nested enums for record kinds, operation results and operation statuses.
 */
using System.Windows.Forms;

namespace EV700Manager.UI
{
	public partial class OperationMonitoringForm : SubCtrlBase
	{
		public enum RecKind
		{
			WORD = 0,
			EMG,
			REM,
			NOT_REC
		}

		private enum OpMoniResult
		{
			NG,
			OK
		}

		private enum OpMoniStatus
		{
			BACKUP,
			COMPARE,
			DEL,
			/// <summary>
			/// Explicit 255, apart from the implicit 0–2 above.
			/// </summary>
			NOSTATUS = 255
		}
	}
}
