/*
 * Holds a second, separate set of the same setting groups as TargetConfig, with its own shared
 * instance, so edits made through it leave TargetConfig.Instance untouched unless one group object
 * is assigned to both.
 */
namespace EV700Manager.DataManagementUnit
{
	public class TargetConfigTemp
	{
		private BroadcastSetting broadcastSetting;
		private SystemSetting systemSetting;
		private NetworkSetting networkSetting;
		private StreamingSetting streamingSetting;
		private WakeUpMode wakeupMode;
		private ControlOut controlOut;
		private ErrorCordRead errorCordTable;

		/// <summary>
		/// Independent of TargetConfig.Instance; each is created on first use of its own class.
		/// </summary>
		public static TargetConfigTemp Instance = new TargetConfigTemp();

		public TargetConfigTemp()
		{
			this.Initialize();
		}
		/// <summary>
		/// Building new objects here also detaches any group that was shared with another
		/// configuration through a setter.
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
