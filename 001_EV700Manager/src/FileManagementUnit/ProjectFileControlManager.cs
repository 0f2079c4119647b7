/*
 * Loads a project folder into a new ProjectConfig and publishes it as ProjectConfig.Instance,
 * writes all or part of that instance back to disk, and checks, deletes or copies whole project
 * folders. ReadFile builds the config from the article file, word and comment tables, per-word
 * audio files, the numbered program files and the EMG and REM programs. The writers read from the
 * shared ProjectConfig.Instance, and most of them call WriteArticle afterwards, which stamps the
 * article's update date. Most methods catch exceptions and report failure as false. ReadFile,
 * WriteFile and IsProjectExist join names straight onto folderPath, so that path must end with a
 * separator there; the Delete and Copy methods add their own separators.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EV700Manager.DataManagementUnit;
using EV700Manager.UI;
using System.Windows.Forms;

namespace EV700Manager.FileManagementUnit{
    public static class ProjectFileControlManager{
        /// <summary>
        /// CopyProject clears this flag and sets it only when a word file named in the config is
        /// missing from the source folder; the method returns false in that case as for any other
        /// copy failure.
        /// </summary>
        public static bool fileExistFlag;
		/// <summary>
		/// Builds a fresh ProjectConfig and assigns it to ProjectConfig.Instance only after every
		/// read has succeeded. A null table, a failed program read or any exception returns false
		/// and leaves the current instance as it was.
		/// </summary>
		public static bool ReadFile(string folderPath){
			ProjectConfig projectConfig = new ProjectConfig();
			Dictionary<string, string> evWordTable = new Dictionary<string,string>();
			Dictionary<string, string> commentTable = new Dictionary<string,string>();
            TimeSpan playTime = new TimeSpan();
			string wordkey = "";
			int wordNumber = 0;
			try{
				// Read article information
				projectConfig. ArticleInfo = ArticleFileManager. Read(folderPath);
				if( projectConfig. ArticleInfo == null){
					return false;
				}
				// Read word table
				evWordTable = WordTableManager. Read(folderPath);
				commentTable = CommentTableManager. Read(folderPath);
				if( (evWordTable == null) || (commentTable == null) ){
					return false;
				}
				// File of record
				for( int i = 0; i < projectConfig. WordObject. Length; i++){
					wordkey = i. ToString();
					if( evWordTable. ContainsKey( wordkey) == true){
						projectConfig. WordObject[ i]. Evwrd = evWordTable[ i. ToString()];
                        projectConfig.WordObject[i].Evdirectory = folderPath + "WORD" + (i/128).ToString("D4");
                        playTime = EvFileManager.GetEVFIleInfo(projectConfig.WordObject[i].Evdirectory + "\\" + projectConfig.WordObject[i].Evwrd);
                        projectConfig.WordObject[i].Playtime = playTime;
						if( commentTable. ContainsKey( wordkey) == true){
							projectConfig. WordObject[ i]. EvCmt = commentTable[ i. ToString()];
						}
					}
				}
                // Program file
                for (int i = 0; i < projectConfig.EvPrg.Length; i++)
                {
                    // ReadPrg reports the slot number in fileNo, so the table is stored at that
                    // slot and not at i. If fileNo stays at -1, or the table comes back null, the
                    // file is skipped without failing the read.
                    int fileNo = -1;
                    EvPrg programTable;
                    programTable = new EvPrg();
                    if (ProgramTableManager.ReadPrg(folderPath + @"EVPRG\EVPRG" + i.ToString("D3") + ".xml", ref fileNo, ref programTable) == false)
                    {
                        return false;
                    }
                    if (programTable != null && fileNo >= 0)
                    {
                        projectConfig.EvPrg[fileNo] = programTable;

                        // Steps are walked through slot fileNo, where the table was just stored.
                        for (int j = 0; j < projectConfig.EvPrg[fileNo].EvPrgStep.Length; j++)
                        {
                            // A negative CNum means the step uses no word. Any other value indexes
                            // WordObject directly, and the word is marked used only if it has a
                            // file name.
                            wordNumber = projectConfig.EvPrg[fileNo].EvPrgStep[j].CNum;
                            if (wordNumber >= 0)
                            {
                                if (projectConfig.WordObject[wordNumber].Evwrd != "")
                                {
                                    projectConfig.WordObject[wordNumber].Usedflg = true;
                                }
                            }
                        }
                    }
                }

				EvPrgEmg evPrgEmg = new EvPrgEmg();
				if( ProgramTableManager. ReadPrgEmg( folderPath + @"EVEMG\EVPRG_EMG.xml", ref evPrgEmg) == false){
					return false;
				}
				// The loaded EMG and REM programs are passed to Clone on the new config's objects
				// instead of replacing those objects.
				projectConfig. EvPrgEmg. Clone( evPrgEmg);
				EvPrgRem evPrgRem = new EvPrgRem();
				if( ProgramTableManager. ReadPrgRem( folderPath +  @"EVEMG\EVPRG_REM.xml", ref evPrgRem) == false){
					return false;
				}
				projectConfig. EvPrgRem. Clone( evPrgRem);
				// Project file
				ProjectConfig. Instance = projectConfig;
			}catch( Exception){
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes the whole of ProjectConfig.Instance in this order: article, word table, comment
		/// table, program files, then EMG and REM. It stops at the first failure, and files written
		/// before that point stay on disk.
		/// </summary>
		public static bool WriteFile( string folderPath){
			try{
				Dictionary<string, string> evWordTable = new Dictionary<string, string>();
				Dictionary<string, string> commentTable = new Dictionary<string, string>();
				// Write article information
				if( WriteArticle( folderPath) == false){
					return false;
				}
				// word table
				for( int i = 0; i < 32768; i++){
					if( ProjectConfig. Instance. WordObject[ i]. Evwrd. Length > 0){
						evWordTable[ i. ToString()] = ProjectConfig. Instance. WordObject[ i]. Evwrd;
					}
					if( ProjectConfig. Instance. WordObject[ i]. EvCmt. Length > 0){
						commentTable[ i. ToString()] = ProjectConfig. Instance. WordObject[ i]. EvCmt;
					}
				}
				if( WordTableManager. Write( folderPath, evWordTable) == false){
					return false;
				}
				if( CommentTableManager. Write( folderPath, commentTable) == false){
					return false;
				}
				if( Directory.Exists( folderPath + "EVPRG") == false){
					Directory.CreateDirectory( folderPath + "EVPRG");
				}
				for( int i = 0; i < ProjectConfig.Instance.EvPrg.Length; i++ ){
                    // Because && short-circuits, a program slot whose FileStatus is 0 is neither
                    // written nor removed here.
                    if (ProjectConfig.Instance.EvPrg[i].FileStatus != 0 && ProgramTableManager.WritePrg(folderPath + @"EVPRG\" + @"EVPRG" + i.ToString("D3") + ".xml", ProjectConfig.Instance.EvPrg[i], i) == false)
                    {
						return false;
					}
				}
				// Emg program
				if( Directory.Exists( folderPath + "EVEMG") == false){
					Directory.CreateDirectory( folderPath + "EVEMG");
				}
				if( ProgramTableManager. WritePrgEmg( folderPath + @"EVEMG\EVPRG_EMG.xml", ProjectConfig. Instance. EvPrgEmg) == false){
					return false;
				}
				if( ProgramTableManager. WritePrgRem( folderPath + @"EVEMG\EVPRG_REM.xml", ProjectConfig. Instance. EvPrgRem) == false){
					return false;
				}
			}catch( Exception){
				return false;
			}
			return true;
		}

		/// <summary>
		/// Sets UpdateDate to now before writing and restores the previous value if Write returns
		/// false, so the in-memory date matches the file. If Write throws instead, the new date
		/// stays in memory.
		/// </summary>
		public static bool WriteArticle( string folderPath){
			bool resultFlag = true;
			try{
				DateTime lastDateTime = ProjectConfig. Instance. ArticleInfo. UpdateDate;
				ProjectConfig. Instance. ArticleInfo. UpdateDate = DateTime. Now;
				if( ArticleFileManager. Write( folderPath, ProjectConfig. Instance. ArticleInfo) == false){
					ProjectConfig. Instance. ArticleInfo. UpdateDate = lastDateTime;
					resultFlag = false;
				}
			}catch( Exception){
				resultFlag = false;
			}
			return resultFlag;
		}

		/// <summary>
		/// Uses the same stamp-and-restore pattern as WriteArticle, but for DownloadDate.
		/// </summary>
		public static bool WriteArticleDownloadTime( string folderPath){
			bool resultFlag = true;
			try{
				DateTime lastDateTime = ProjectConfig. Instance. ArticleInfo. DownloadDate;
				ProjectConfig. Instance. ArticleInfo. DownloadDate = DateTime. Now;
				if( ArticleFileManager. Write( folderPath, ProjectConfig. Instance. ArticleInfo) == false){
					ProjectConfig. Instance. ArticleInfo. DownloadDate = lastDateTime;
					resultFlag = false;
				}
			}catch( Exception){
				resultFlag = false;
			}
			return resultFlag;
		}

		/// <summary>
		/// Unlike WriteFile, this records a comment entry for every named word, even an empty one,
		/// and drops comments on unnamed words. Both tables go to
		/// ToolSetting.instance.ProjectFolder while the article goes to folderPath. The article and
		/// comment writes run only if the word table was written, and a failed article write does
		/// not stop the comment write.
		/// </summary>
		public static bool WriteWord( string folderPath){
			bool resultFlag = true;
			try{
				Dictionary<string, string> evWordTable = new Dictionary<string, string>();
				Dictionary<string, string> commentTable = new Dictionary<string, string>();
				for( int i = 0; i < 32768; i++){
					if( ProjectConfig. Instance. WordObject[ i]. Evwrd != ""){
						evWordTable[ i. ToString()] = ProjectConfig. Instance. WordObject[ i]. Evwrd;
						commentTable[ i. ToString()] = ProjectConfig. Instance. WordObject[ i]. EvCmt;
					}
				}
				if( WordTableManager. Write( ToolSetting. instance. ProjectFolder, evWordTable) == true){
					if( WriteArticle( folderPath) == false){
						resultFlag = false;
					}
					if( CommentTableManager. Write( ToolSetting. instance. ProjectFolder, commentTable)== false){
						resultFlag = false;
					}
				}else{
					resultFlag = false;
				}
			}catch( Exception){
				resultFlag = false;
			}
			return resultFlag;
		}

		/// <summary>
		/// Accepts slots 0 to 255; for example, prgNo 7 writes EVPRG\EVPRG007.xml under the tool's
		/// project folder. On success FileStatus becomes 1, which makes WriteFile include this slot
		/// from then on, and the article date is then updated.
		/// </summary>
		public static bool WritePrg( string folderPath, int prgNo){
			bool resultFlag = true;
			try{
				if( (( 0 <= prgNo) && ( prgNo < 256)) == false){
					resultFlag = false;
				}else if( ProgramTableManager. WritePrg( ToolSetting. instance. ProjectFolder + "\\" + "EVPRG" + @"\" + "EVPRG%d.xml".Replace( "%d", prgNo. ToString( "D3")),
				                                    ProjectConfig. Instance. EvPrg[ prgNo], prgNo) == false){
					resultFlag = false;
				}else{
					ProjectConfig.Instance.EvPrg[prgNo].FileStatus = 1;
					if(WriteArticle(folderPath) == false){
						resultFlag = false;
					}
				}
			}catch( Exception){
				resultFlag = false;
			}
			return resultFlag;
		}

        /// <summary>
        /// This method expects folderPath without a trailing separator. Whether DeletePrg returns
        /// false or anything in the try throws, the user sees a modal Confirm1Dialog before the
        /// method returns false.
        /// </summary>
        public static bool DeletePrg(string folderPath, int PrgNo)
        {
            try
            {
                string path = folderPath + @"\EVPRG"
                              + @"\" + "EVPRG" + PrgNo.ToString("D3") + ".xml";

                if (ProgramTableManager.DeletePrg(path) == false)
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                using (Confirm1Dialog confirmDialog = new Confirm1Dialog(
                                        Language.Resource.MSG_00126, Language.Resource.INF_00332, "", null))
                {
                    confirmDialog.ShowDialog();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Goes through slots 000 to 255 and stops at the first slot whose delete returns false.
        /// Unlike DeletePrg, it shows no dialog.
        /// </summary>
        public static bool DeleteAllPrg(string folderPath)
        {
            try
            {
                for (int i = 0; i < 256; i++)
                {
                    string path = folderPath + @"\EVPRG"
                                  + @"\" + "EVPRG" + i.ToString("D3") + ".xml";
                    if (ProgramTableManager.DeletePrg(path) == false)
                    {
                        throw new Exception();
                    }
                }
            }
            catch(Exception)
            {
                return false;
            }
            return true;
        }

		/// <summary>
		/// The article date is updated even when the EMG write fails. The result is false if either
		/// step fails.
		/// </summary>
		public static bool WriteEmg( string folderPath){
			bool resultFlag = true;
			try{
				if( ProgramTableManager. WritePrgEmg( ToolSetting. instance. ProjectFolder + @"\EVEMG\EVPRG_EMG.xml", ProjectConfig. Instance. EvPrgEmg) == false){
					resultFlag = false;
				}
				if( WriteArticle( folderPath) == false){
					resultFlag = false;
				}
			}catch( Exception){
				resultFlag = false;
			}
			return resultFlag;
		}

		/// <summary>
		/// Follows the same pattern as WriteEmg, for the REM program file.
		/// </summary>
		public static bool WriteRem( string folderPath){
			bool resultFlag = true;
			try{
				if( ProgramTableManager. WritePrgRem( ToolSetting. instance. ProjectFolder + @"\EVEMG\EVPRG_REM.xml", ProjectConfig. Instance. EvPrgRem) == false){
					resultFlag = false;
				}
				if( WriteArticle( folderPath) == false){
					resultFlag = false;
				}
			}catch( Exception){
				resultFlag = false;
			}
			return resultFlag;
		}

		/// <summary>
		/// Has no try/catch, so exceptions from the comment or article write reach the caller. The
		/// comment folder is always EVCMT under ToolSetting.instance.ProjectFolder, whatever folder
		/// other calls used.
		/// </summary>
		public static bool WriteCommentFile( int fileIndex, int wordIndex, string comment){
			string folderPath = Path.Combine( ToolSetting. instance. ProjectFolder, "EVCMT");
			if( CommentTableManager. WriteWordCmt( folderPath, fileIndex, wordIndex, comment) == false){
				return false;
			}
			if( WriteArticle( ToolSetting. instance. ProjectFolder) == false){
				return false;
			}
			return true;
		}

		/// <summary>
		/// The comment check runs only after the word check passes, and it uses the word numbers
		/// that check produced. Any exception gives false.
		/// </summary>
		public static bool CheckEvFile( string folderPath){
			bool resultFlag = true;
			try{
				List<WordNumber> listWordNumber;
				if( WordTableManager. CheckEvwrdFile( folderPath, out listWordNumber) == true){
					// Comment check
					if( CommentTableManager. CheckEvcmtFile( folderPath, listWordNumber) == false){
						resultFlag = false;
					}
				}else{
					resultFlag = false;
				}
			}catch{
				resultFlag = false;
			}
			return resultFlag;
		}

		public static ErrorBusyList ConfirmProgramBusy( bool[] busyPattern){
			ErrorBusyList resultList = new ErrorBusyList();
			return resultList;
		}

		/// <summary>
		/// Returns true if any single marker is present: the EV700T file, EVWRD, EVPRG, EVCMT,
		/// EVEMG or a WORD folder. Subfolder names are found by cutting off folderPath, so
		/// folderPath needs its trailing separator. A path that cannot be listed throws and gives
		/// false.
		/// </summary>
		public static bool IsProjectExist( string folderPath){
			bool ret = false;
			try{
                // The flag folders that exist
				// Project Flag
				bool exist1Flag = false;
				// WordFolder
				bool exist2Flag = false;
				// prog folder
				bool exist3Flag = false;
				// cmt folder
				bool exist4Flag = false;
				// emg folder
				bool exist5Flag = false;
				// word folder
				bool exist6Flag = false;

				string[] fileList = Directory.GetFiles( folderPath, "EV700T");
				if( fileList. Length > 0){
					exist1Flag = true;
				}
				string[] dirList = Directory.GetDirectories( folderPath);
				for( int i = 0; i < dirList.Length; i++){
					// Confirm the folder name matches the convention
					switch( dirList[i].Substring( folderPath.Length)){
					case "EVWRD":
						exist2Flag = true;
						break;
					case "EVPRG":
						exist3Flag = true;
						break;
					case "EVCMT":
						exist4Flag = true;
						break;
					case "EVEMG":
						exist5Flag = true;
						break;
					default:
						// Is the WORD folder
						if( dirList[i].Length ==  folderPath.Length + "WORD".Length + 4
						  && dirList[i].Substring( folderPath.Length, "WORD".Length) == "WORD"){
							int num = 0;
							if( int.TryParse( dirList[i].Substring( folderPath.Length + "WORD".Length, 4), out num)){
								exist6Flag = true;
							}
						}
						break;
					}
				}
				// Folder name match
				if( exist1Flag | exist2Flag | exist3Flag | exist4Flag | exist5Flag | exist6Flag){
					ret = true;
				}
			}catch{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Deletes only the project's known files, and expects folderPath without a trailing
		/// separator. The method stops at the first failure, and files deleted before it stay
		/// deleted.
		/// </summary>
		public static bool DeleteProject( string folderPath){
			try{
				// Delete the word
				string targetPath;
				// Covers WORD0000 to WORD0255, the same 256 folders of 128 words used by ReadFile.
				// A folder is removed only when it is empty once its files are gone, so any
				// subfolder keeps it in place.
				for( int i = 0; i < 256; i++){
					targetPath = folderPath + Path.DirectorySeparatorChar + @"WORD" + i.ToString("D4");

					if (Directory.Exists(targetPath)){
						DirectoryInfo directory = new DirectoryInfo(targetPath);
						FileInfo[] file = directory.GetFiles();
						foreach (FileInfo fi in file)
						{
							string filename = targetPath + Path.DirectorySeparatorChar + fi.Name;
							File.Delete(filename);
						}
						if (Directory.GetFileSystemEntries(targetPath).Length == 0)
						{
							Directory.Delete(targetPath);
						}
					}
				}
				// Delete the EvWrd file
				targetPath = folderPath + Path.DirectorySeparatorChar + "EVWRD";

				// Word and comment table files 000 to 255 are deleted here, but the EVWRD and
				// EVCMT folders themselves remain.
				if(Directory.Exists(targetPath)){
					for(int i = 0 ; i < 256 ; i++){
						string wordTableFilePath = targetPath + Path.DirectorySeparatorChar + "EVWRD" + i.ToString("D3") + ".xml";
						if( File.Exists( wordTableFilePath)){
							File.Delete(wordTableFilePath);
						}
					}
				}
				// EvCmt File
				targetPath = folderPath + Path.DirectorySeparatorChar + "EVCMT";
				if(Directory.Exists(targetPath)){
					for(int i = 0 ; i < 256 ; i++){
						string wordTableFilePath = targetPath + Path.DirectorySeparatorChar + "EVCMT" + i.ToString("D3") + ".xml";
						if( File.Exists( wordTableFilePath)){
							File.Delete(wordTableFilePath);
						}
					}
				}
				// program folder
				if( DeleteAllPrg(folderPath) == false){
					return false;
				}
				// EvEmgPrg file
				string removeFilePath = folderPath + Path.DirectorySeparatorChar + "EVEMG" + Path.DirectorySeparatorChar + "EVPRG_EMG.xml";
				if( File.Exists( removeFilePath)){
					File.Delete(removeFilePath);
				}
                // EvEmgPrg Wav file
                removeFilePath = Path.Combine(folderPath,"EVEMG","evemg.wav");
                if (File.Exists(removeFilePath))
                {
                    File.Delete(removeFilePath);
                }
				// EvRemPrg file
				removeFilePath = folderPath + Path.DirectorySeparatorChar + "EVEMG" + Path.DirectorySeparatorChar + "EVPRG_REM.xml";
				if( File.Exists( removeFilePath)){
					File.Delete(removeFilePath);
				}
				// EV700T
				removeFilePath = folderPath + Path.DirectorySeparatorChar + "EV700T";
				if( File.Exists( removeFilePath)){
					File.Delete(removeFilePath);
				}
			}catch( System.Exception){
				return false;
			}
			return true;
		}

		/// <summary>
		/// The same path for source and destination returns true at once. Otherwise the tables and
		/// program files come from ProjectConfig.Instance through WriteFile, and only the audio
		/// files are copied from disk.
		/// </summary>
		public static bool CopyProject( string srcFolderPath, string dstFolderPath){
			try{
				if( srcFolderPath == dstFolderPath){
					return true;
				}
				// Whether a copy destination exists
				if( Directory.Exists( dstFolderPath) == false){
					Directory.CreateDirectory(dstFolderPath);
				}

				// Copy the recording data
				if( WriteFile(dstFolderPath + Path.DirectorySeparatorChar.ToString()) == false){
					throw new Exception();
				}

				// Whether the record file exists
				fileExistFlag = false;
				// Each named word's file must exist in the source WORDnnnn folder, or
				// fileExistFlag is set and the copy fails. File.Copy does not overwrite, so a file
				// already present at the destination throws and the method returns false.
				for( int i = 0; i < ProjectConfig. Instance. WordObject. Length; i++){
					if( ProjectConfig. Instance. WordObject[ i]. Evwrd. Length > 0){
						// File existence check
						int folderNo = i/128;
                        string srcPath = srcFolderPath + Path.DirectorySeparatorChar + "WORD" + folderNo.ToString("D4") + Path.DirectorySeparatorChar + ProjectConfig.Instance.WordObject[i].Evwrd;
						if( File.Exists( srcPath) == false){
							fileExistFlag = true;
							throw new Exception();
						}

						// If the folder that is under the command it's not, create the folder
						string copyFolderPath = dstFolderPath + Path.DirectorySeparatorChar + "WORD" + folderNo.ToString("D4");
						if( Directory.Exists( copyFolderPath) == false){
							Directory.CreateDirectory( copyFolderPath);
						}
						// File Copy
						string copyFilePath = copyFolderPath + Path.DirectorySeparatorChar + ProjectConfig. Instance. WordObject[ i].Evwrd;
						File.Copy( srcPath, copyFilePath);
					}
				}

                // Copy the wav file for emg
                string srcEmgFile = Path.Combine(ToolSetting.instance.ProjectFolder, "EVEMG", "evemg.wav");
                string copyEmgFile;
                if (File.Exists(srcEmgFile) && EvFileManager.ValidateFormat(srcEmgFile) == true)
                {
                    copyEmgFile = Path.Combine(dstFolderPath, "EVEMG");
                    if (Directory.Exists(copyEmgFile) == false)
                    {
                        Directory.CreateDirectory(copyEmgFile);
                    }
                    copyEmgFile = Path.Combine(copyEmgFile, "evemg.wav");
                    File.Copy(srcEmgFile, copyEmgFile);
                }
			}catch( Exception){
				return false;
			}
			return true;
		}
	}
}
