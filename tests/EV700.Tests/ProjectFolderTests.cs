/*
 * Builds a project in the shared ProjectConfig singleton, saves it into a fresh folder with
 * ProjectFileControlManager, resets the singleton and reads the folder back. It then checks that
 * the article data, a word with its WAV file and comment, a numbered program and the EvPrgEmg and
 * EvPrgRem programs survive the round trip. Initialize runs before building and again before
 * reading, so the values checked come only from the files. The assembly disables parallel tests,
 * so no other test touches the singleton meanwhile.
 */
using System.IO;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using Xunit;

namespace EV700.Tests
{
    /// <summary>001: a project folder (EV700T, EVWRD, EVCMT, EVPRG, EVEMG, WORDnnnn) through ProjectFileControlManager.</summary>
    public class ProjectFolderTests
    {
        /// <summary>
        /// The trailing slash is needed because paths below are joined by plain concatenation.
        /// xUnit makes a new instance for each test, so each run gets its own folder.
        /// </summary>
        private readonly string m_dir = ProgramFiles.NewFolder() + "/";

        [Fact]
        public void AProjectIsSavedAndReopenedWithItsProgramsWordsAndComments()
        {
            ProgramFiles.InstallData();
            ProjectConfig.Instance.Initialize();
            ProjectConfig project = ProjectConfig.Instance;
            project.ArticleInfo.ArticleName = "Station";
            project.ArticleInfo.Auther = "Ops";
            project.ArticleInfo.Explanation = "Platform 1";
            project.ArticleInfo.SamplingFrequency = CAN_PERIOD.MSEC441;
            Directory.CreateDirectory(m_dir + "WORD0001");
            // Mono at 44100 Hz for 2000 ms gives 44100 * 2000 / 1000 * 2 = 176400 data bytes, from
            // which the 2000 ms play time is read back.
            ProgramFiles.Wave(m_dir + "WORD0001/chime.wav", 44100, nMilliseconds: 2000);
            project.WordObject[130].Evwrd = "chime.wav";
            project.WordObject[130].EvCmt = "Chime";

            EvPrg program = project.EvPrg[5];
            program.FileStatus = 1;
            program.ProgamName = "Arrival";
            program.PlayMethod = (int)EnumPlayMethod.REPEAT;
            program.RepeatNum = 3;
            program.BusyPattern[0] = 1;
            program.BusyPattern[6] = 1;
            program.EvPrgStep[0].Type = (int)EnumStepType.EVENT;
            program.EvPrgStep[0].CNum = 130;
            program.EvPrgStep[1].Type = (int)EnumStepType.SILENT;
            program.EvPrgStep[1].SilentTime = 20;
            project.EvPrgEmg.ProgamName = "Evacuate";
            project.EvPrgRem.ProgamName = "Remote";
            project.EvPrgRem.Volume = 5;
            // Cloned so the expected values stay apart from the array the project holds.
            bool[] busyOut = { true, false, false, false, false, false, true, false };
            project.ArticleInfo.BusyOut = (bool[])busyOut.Clone();

            Assert.True(ProjectFileControlManager.WriteFile(m_dir));
            Assert.True(ProjectFileControlManager.IsProjectExist(m_dir));
            Assert.True(ProjectFileControlManager.CheckEvFile(m_dir));

            // A program file at another position than its number is read into the slot of its number.
            File.Move(m_dir + "EVPRG/EVPRG005.xml", m_dir + "EVPRG/EVPRG007.xml");
            ProjectConfig.Instance.Initialize();
            Assert.True(ProjectFileControlManager.ReadFile(m_dir));
            project = ProjectConfig.Instance;
            Assert.Equal("Station", project.ArticleInfo.ArticleName);
            Assert.Equal("Platform 1", project.ArticleInfo.Explanation);
            Assert.Equal(CAN_PERIOD.MSEC441, project.ArticleInfo.SamplingFrequency);
            Assert.Equal(busyOut, project.ArticleInfo.BusyOut);
            Assert.Equal("chime.wav", project.WordObject[130].Evwrd);
            Assert.Equal("Chime", project.WordObject[130].EvCmt);
            // This play time is not saved by the code above and has to come from the WAV file in
            // WORD0001.
            Assert.Equal(2000, (int)project.WordObject[130].Playtime.TotalMilliseconds);
            // Word 130 is the one referenced by step 0 of program 5.
            Assert.True(project.WordObject[130].Usedflg);
            program = project.EvPrg[5];
            Assert.Equal(1, program.FileStatus);
            Assert.Equal("Arrival", program.ProgamName);
            Assert.Equal(3, program.RepeatNum);
            Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 1, 0 }, program.BusyPattern);
            Assert.Equal(130, program.EvPrgStep[0].CNum);
            Assert.Equal(20, program.EvPrgStep[1].SilentTime);
            // Slot 7 stays empty even though the file is now named EVPRG007.
            Assert.Equal(0, project.EvPrg[7].FileStatus);
            Assert.Equal("Evacuate", project.EvPrgEmg.ProgamName);
            Assert.Equal(5, project.EvPrgRem.Volume);
        }
    }
}
