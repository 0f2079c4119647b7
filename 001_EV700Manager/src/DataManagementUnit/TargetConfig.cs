/*
 * Holds one object of each setting group for a target device, with a shared instance created on
 * first use of the class. Initialize, run by the constructor, builds every group afresh, and the
 * setters let callers swap in a whole group.
 */
namespace EV700Manager.DataManagementUnit
{
	public class TargetConfig
	{
		private BroadcastSetting broadcastSetting;
		private SystemSetting systemSetting;
		private NetworkSetting networkSetting;
		private StreamingSetting streamingSetting;
		private WakeUpMode wakeupMode;
		private ControlOut controlOut;
		private ErrorCordRead errorCordTable;

		/// <summary>
		/// Built when the class is first used; the constructor is public, so independent instances
		/// can exist beside this one.
		/// </summary>
		public static TargetConfig Instance = new TargetConfig();

		public TargetConfig()
		{
			this.Initialize();
		}

		/// <summary>
		/// Replaces each group with a new object, so references obtained earlier keep pointing at
		/// the old objects.
		/// </summary>
		public void Initialize()
		{
			this.broadcastSetting = new BroadcastSetting();
			this.systemSetting = new SystemSetting();
			this.networkSetting = new NetworkSetting();
			this.streamingSetting = new StreamingSetting();
			this.wakeupMode = new WakeUpMode();
			this.controlOut = new ControlOut();
			this.errorCordTable = new ErrorCordRead();
		}

		public BroadcastSetting BroadcastSetting
		{
			get { return this.broadcastSetting; }
			set { this.broadcastSetting = value; }
		}

		public SystemSetting SystemSetting
		{
			get { return this.systemSetting; }
			set { this.systemSetting = value; }
		}

		public NetworkSetting NetworkSetting
		{
			get { return this.networkSetting; }
			set { this.networkSetting = value; }
		}

		public StreamingSetting StreamingSetting
		{
			get { return this.streamingSetting; }
			set { this.streamingSetting = value; }
		}
		public WakeUpMode WakeUpMode
		{
			get { return this.wakeupMode; }
			set { this.wakeupMode = value; }
		}
		public ControlOut ControlOut
		{
			get { return this.controlOut; }
			set { this.controlOut = value; }
		}
	}
}
