using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using EV700Manager.DataManagementUnit;
using System.Linq;
using EV700Manager.Common;
using System.Windows.Threading;

namespace EV700Manager.FileManagementUnit{
    public static class SettingControlManager
    {
		/// <summary>
		/// Returns bit flags: bits 0 to 5 mark differing sections, in the order broadcast, system,
		/// network, streaming, wake-up, busy outputs. Bit 8 means the first file could not be read
		/// or created, and bit 9 means the second could not be read. For example, 0x24 means
		/// network and busy outputs differ.
		/// </summary>
		public static int CompareSetting(string filePath1, string filepath2){
			int retValue = 0;

			TargetConfig configData1 = ConfigFileManager.ReadSetting( filePath1);

			//First, the configuration file is confirmed whether in the target
			if( configData1 == null){
				// If the first setting is missing, a default temp setting is created and read once
				// more before giving up.
				if (CreateNewSettingDataTemp(filePath1))
				{
					configData1 = ConfigFileManager.ReadSetting(filePath1);
					if (configData1 == null)
					{
						// Bit 8 replaces any earlier value. If the first config is still null, the
						// section comparisons below are skipped.
						retValue = 1 << 8;
					}
				}
				else
				{
					retValue = 1 << 8;
				}
			}

			// Configuration file to check whether it is to create the USB directory
			TargetConfig configData2 = ConfigFileManager.ReadSetting( filepath2);
			if( configData2 == null){
				// Returns at once with only bit 9 set, dropping bit 8 even if it was set.
				retValue = 1 << 9;
				return retValue;
			}

			if( configData1 == null){
				return retValue;
			}

			// Comparison of the configuration file
			if( CompBroadcastSetting( configData1. BroadcastSetting, configData2. BroadcastSetting) == false){
				retValue = retValue | 1;
			}
			if( CompSystemSetting( configData1. SystemSetting, configData2. SystemSetting) == false){
				retValue = retValue | 1 << 1;
			}
			if( CompNetworkSetting( configData1. NetworkSetting, configData2. NetworkSetting) == false){
				retValue = retValue | 1 << 2;
			}
			if( CompStreamingSetting( configData1. StreamingSetting, configData2. StreamingSetting) == false){
				retValue = retValue | 1 << 3;
			}
			if( CompWakeUpModeSetting( configData1. WakeUpMode, configData2. WakeUpMode) == false){
				retValue = retValue | 1 << 4;
			}
			if( CompControlOutSetting( configData1. ControlOut, configData2. ControlOut) == false){
				retValue = retValue | 1 << 5;
			}
			return retValue;
		}


		/// <summary>
		/// Read Temp Setting data.
		/// Specified Temp Setting data isn't exist, is newly read device's Setting data.
		/// </summary>
		/// <param name="path">Path of Temp Setting data</param>
		/// <returns>true/false</returns>
		public static bool CreateNewSettingDataTemp(string path)
		{
			// Refuses to overwrite: it only writes defaults when no EV700.cfg is found, so path is
			// treated as a folder.
			if (IsFileExist(path))
			{
				return false;
			}
			else
			{
				TargetConfigTemp.Instance.Initialize();
				if (WriteSettingTemp(path) == false)
				{
					return false;
				}
			}
			return true;
		}


		private static bool CompBroadcastSetting( BroadcastSetting src1, BroadcastSetting src2){
			// Broadcast delay time
			if( src1.Delaytime != src2.Delaytime){
				return false;
			}
			// Priority is indexed by the length of Enable, so both arrays must be at least that
			// long.
			for( int i = 0; i < src1. Enable. Length; i++){
				// Wideband enable
				if( src1. Enable[ i] != src2. Enable[ i]){
					return false;
				}
				// Broadcast Priority
				if( src1. Priority[ i] != src2. Priority[ i]){
					return false;
				}
			}
			// Broadcast volume
			if( src1. Volume != src2. Volume){
				return false;
			}
			return true;
		}

		private static bool CompSystemSetting( SystemSetting src1, SystemSetting src2){
			// Backup enable
			if( src1. EnableBackUp != src2. EnableBackUp){
				return false;
			}
			// Interval of monitoring script
			if( src1. HealthCheckTerm != src2. HealthCheckTerm){
				return false;
			}
			// Number of alive monitoring
			if( src1. KeepAliveNum != src2. KeepAliveNum){
				return false;
			}
			// Interval alive monitoring
			if( src1. KeepAliveTerm != src2. KeepAliveTerm){
				return false;
			}
			// Alive monitoring time
			if( src1. KeepAliveTime != src2. KeepAliveTime){
				return false;
			}
			// Quick Stop/Break enable
			if( src1. EnableQuickStop != src2. EnableQuickStop){
				return false;
			}
			return true;
		}

		private static bool CompNetworkSetting( NetworkSetting src1, NetworkSetting src2){
			// IP address
			if( compip( src1. IpAddress, src2. IpAddress) == false){
				return false;
			}
			// Sub mask
			if( compip( src1. SubnetMask, src2. SubnetMask) == false){
				return false;
			}
			// Default gateway
			if( compip( src1. DefaultGateway, src2. DefaultGateway) == false){
				return false;
			}
			// HTTP port number
			if( src1. HttpPortNo != src2. HttpPortNo){
				return false;
			}
			// FTP-Ctrl port number
			if( src1. FtpCtrlPortNo != src2. FtpCtrlPortNo){
				return false;
			}
			// FTP-DATA port No.
			if( src1. FtpDataPortNo != src2. FtpDataPortNo){
				return false;
			}
			// Target-Ctrl port No.
			if( src1. TargetCtrlPortNo != src2. TargetCtrlPortNo){
				return false;
			}
			// Target name
			if( src1. TargetName != src2. TargetName){
				return false;
			}
			return true;
		}

		private static bool CompStreamingSetting( StreamingSetting src1, StreamingSetting src2){
			// Enable streaming function
			if( src1. StreamingEnable != src2. StreamingEnable){
				return false;
			}
			// Broadcast specifications
			if( src1. BroadcastSpec != src2. BroadcastSpec){
				return false;
			}
			// Packet Size
			if( src1. PacketSize != src2. PacketSize){
				return false;
			}
			// Sending target
			if( src1. Target != src2. Target){
				return false;
			}

			// Broadcast Method
			if( src1. BroadcasMethod != src2. BroadcasMethod){
				return false;
			}
			// Control Multicast IP address
			if( compip( src1. OutputCtrlMulticast. IpAddress, src2. OutputCtrlMulticast. IpAddress) == false){
				return false;
			}
            // Control multicast port number
            if (src1.OutputCtrlMulticast.Port != src2.OutputCtrlMulticast.Port)
            {
				return false;
			}
			// Voice Multicast IP address
			if( compip( src1. OutputSoundMulticast. IpAddress, src2. OutputSoundMulticast. IpAddress) == false){
				return false;
			}
			// Sound multicast port number
			if( src1. OutputSoundMulticast. Port != src2. OutputSoundMulticast. Port){
				return false;
			}
			// Exactly 32 unicast outputs are compared, so both arrays must hold at least 32
			// entries.
			for( int i = 0; i < 32; i++){
				// Output unicast # xIP address
				if( compip( src1. OutputUnicast[ i]. IpAddress, src2. OutputUnicast[ i]. IpAddress) == false){
					return false;
				}
				// Output unicast # x control port number
				if( src1. OutputUnicast[ i]. CtrlPort != src2. OutputUnicast[ i]. CtrlPort){
					return false;
				}
				// The output group No. of the output unicast # x
				if( src1. OutputUnicast[ i]. GroupNo != src2. OutputUnicast[ i]. GroupNo){
					return false;
				}
				// Output unicast # x Message port number
				if( src1. OutputUnicast[ i]. SoundPort != src2. OutputUnicast[ i]. SoundPort){
					return false;
				}
				// The Output type of Output unicast # x
				if( src1. OutputUnicast[ i]. Type != src2. OutputUnicast[ i]. Type){
					return false;
				}
			}
			return true;
		}

		private static bool CompWakeUpModeSetting( WakeUpMode src1, WakeUpMode src2){
			// Calls up the mode selection
			if( src1. ControlMode != src2. ControlMode){
				return false;
			}
			for( int i = 0; i < 5; i++){
				// The contents setting of wake-up target (Action)
				if( src1. Target[ i]. Action != src2. Target[ i]. Action){
					return false;
				}
				// The contents setting (type) of the wake-up target
				if( src1. Target[ i]. Type != src2. Target[ i]. Type){
					return false;
				}
			}
			return true;
		}

		private static bool CompControlOutSetting( ControlOut src1, ControlOut src2){
			for( int i = 0; i < 8; i++){
				// Line Output busy setting
				if( src1. LineOutBusy[ i] != src2. LineOutBusy[ i]){
					return false;
				}
				// Streaming Output busy setting
				if( src1. StreamingOutBusy[ i] != src2. StreamingOutBusy[ i]){
					return false;
				}
				// Program Play busy  setting
				if( src1. ProgramPlayBusy[ i] != src2. ProgramPlayBusy[ i]){
					return false;
				}
				// Mic cell busy setting
				if( src1. MicBroadcastBusy[ i] != src2. MicBroadcastBusy[ i]){
					return false;
				}
				// Line cel busy setting
				if( src1. LineBroadcastBusy[ i] != src2. LineBroadcastBusy[ i]){
					return false;
				}
				// Record Busy setting
				if( src1. RecordBusy[ i] != src2. RecordBusy[ i]){
					return false;
				}
				// Delete Busy setting
				if( src1. DeleteBusy[ i] != src2. DeleteBusy[ i]){
					return false;
				}
				// REM Busy  setting
				if( src1. RemBusy[ i] != src2. RemBusy[ i]){
					return false;
				}
				// Maintenance Busy setting
				if( src1. MaintenanceBusy[ i] != src2. MaintenanceBusy[ i]){
					return false;
				}
			}
			// EMG1 Busy setting
			if( src1. EmergencyBusy[ 0] != src2. EmergencyBusy[ 0]){
				return false;
			}
			// EMG2 Busy setting
			if( src1. EmergencyBusy[ 1] != src2. EmergencyBusy[ 1]){
				return false;
			}
			return true;
		}

		/// <summary>
		/// Compares by text form, and two nulls count as equal.
		/// </summary>
		private static bool compip( IPAddress src1, IPAddress src2){
			if( src1 == null && src2 == null){
				return true;
			}
			if( src1 != null && src2 == null){
				return false;
			}
			if( src1 == null && src2 != null){
				return false;
			}
			if( src1. ToString() != src2. ToString()){
				return false;
			}
			return true;
		}

		public static bool ReadSetting( string filePath){
			bool resultFlag = true;
			TargetConfig settingFile = new TargetConfig();
			try{
				settingFile = ConfigFileManager. ReadSetting( filePath);
				if( settingFile == null){
					resultFlag = false;
				}else{
					// Replaces the live config and then rebuilds every edit copy in DataBanker
					// from it, so unsaved edits are thrown away.
					TargetConfig.Instance = settingFile;
					DataBanker banker = DataBanker.GetInstance();

					// Settings edit data: Broadcast
					if (banker.Contains("editBroadcast")) banker.Remove("editBroadcast");
					banker["editBroadcast"] = new BroadcastSetting();
					((BroadcastSetting)banker["editBroadcast"]).Clone(TargetConfig.Instance.BroadcastSetting);

					// Settings edit data: System
					if (banker.Contains("editSystem")) banker.Remove("editSystem");
					banker["editSystem"] = new SystemSetting();
					((SystemSetting)banker["editSystem"]).Clone(TargetConfig.Instance.SystemSetting);

					// Settings edit data: Network
					if (banker.Contains("editNetwork")) banker.Remove("editNetwork");
					banker["editNetwork"] = new NetworkSetting();
					((NetworkSetting)banker["editNetwork"]).Clone(TargetConfig.Instance.NetworkSetting);

					// Settings edit data: Streaming
					if (banker.Contains("editStreaming")) banker.Remove("editStreaming");
					banker["editStreaming"] = new StreamingSetting();
					((StreamingSetting)banker["editStreaming"]).Clone(TargetConfig.Instance.StreamingSetting);

					// Settings edit data: WakeUp
					if (banker.Contains("editWakeUp")) banker.Remove("editWakeUp");
					banker["editWakeUp"] = new WakeUpMode();
					((WakeUpMode)banker["editWakeUp"]).Clone(TargetConfig.Instance.WakeUpMode);

					// Settings edit data: Control
					if (banker.Contains("editControl")) banker.Remove("editControl");
					banker["editControl"] = new ControlOut();
					((ControlOut)banker["editControl"]).Clone(TargetConfig.Instance.ControlOut);
				}
			}catch{
				resultFlag = false;
			}
			return resultFlag;
		}

		public static bool WriteSetting( string filePath){
			bool resultFlag = true;
			TargetConfig settingFile = new TargetConfig();
			try{
				settingFile = TargetConfig. Instance;
				resultFlag = ConfigFileManager. WriteSetting( filePath, settingFile);
			}catch{
				resultFlag = false;
			}
			return resultFlag;
		}

		public static bool WriteSettingCSV( string filePath){
			bool resultFlag = true;
			TargetConfig settingFile = new TargetConfig();
			try{
				settingFile = TargetConfig. Instance;
				resultFlag = ConfigFileManager. WriteSettingCSV( filePath, settingFile);
			}catch{
				resultFlag = false;
			}
			return resultFlag;
		}

		public static bool WriteSettingTemp( string filePath){
			bool resultFlag = true;
			TargetConfigTemp settingFile = new TargetConfigTemp();
			try{
				settingFile = TargetConfigTemp. Instance;

				resultFlag = ConfigFileManager. WriteSettingTemp( filePath, settingFile);
			}catch{
				resultFlag = false;
			}
			return resultFlag;
		}

		public static bool IsFileExist( string folderPath){
			bool resultFlag = true;
			try{
				string[] settingFileList = Directory.GetFiles( folderPath, "EV700.cfg");
				if( settingFileList.Length <= 0){
					resultFlag = false;
				}
			}catch{
				resultFlag = false;
			}
			return resultFlag;
		}

		/// <summary>
		/// Returns null if the file cannot be read, not an empty list. The entries are the config's
		/// own objects.
		/// </summary>
		public static List<OutputUnicast> ReadProgramBusyPattern( string filePath){
			List<OutputUnicast> resultData = new List<OutputUnicast>();
			try{
				TargetConfig settingFile = ConfigFileManager. ReadSetting( filePath);
				for( int i = 0; i < settingFile. StreamingSetting. OutputUnicast. Length; i++){
					resultData. Add( settingFile. StreamingSetting. OutputUnicast[i]);
				}
			}catch{
				resultData = null;
			}
			return resultData;
		}
	}
}
