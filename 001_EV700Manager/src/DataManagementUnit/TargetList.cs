/*
 * Keeps a list of targets, a selected index and a current target under a shared instance.
 */
using System.Collections.Generic;


namespace EV700Manager.DataManagementUnit
{
	public class TargetList
	{

		private List<TargetInfo> target;
		private int selectTarget;

		public static TargetList instance = new TargetList();
		public TargetList()
		{
			this.Initialize();

		}

		public void Initialize()
		{
			this.target = new List<TargetInfo>();
			// -1 is below every list index, so nothing is selected after Initialize.
			this.selectTarget = -1;
		}
		
		public TargetInfo TargetInfo { get; set; }

		public int SelectTarget
		{
			get { return this.selectTarget; }
			set { this.selectTarget = value; }
		}
	}
}
