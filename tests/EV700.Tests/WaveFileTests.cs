using System.IO;
using EV700Manager.DataManagementUnit;
using EV700Manager.FileManagementUnit;
using Xunit;

namespace EV700.Tests
{
    /// <summary>001: the check of a WAV file that is imported into a project.</summary>
    public class WaveFileTests
    {
        private readonly string m_dir = ProgramFiles.NewFolder();

        [Fact]
        public void APcmFileAtTheProjectsRateIsAcceptedAndOtherRatesOrNamesAreRefused()
        {
            ProjectConfig.Instance.Initialize();
            ProjectConfig.Instance.ArticleInfo.SamplingFrequency = CAN_PERIOD.MSEC32;
            string good = ProgramFiles.Wave(Path.Combine(m_dir, "good.wav"), 32000, nMilliseconds: 1500);
            EVWaveFileManager wave = new EVWaveFileManager();
            wave.Read(good);
            Assert.Equal(32000u, wave.GetSamplingRate());
            Assert.Equal(1500, wave.GetTotalPlayTimeMs());
            Assert.True(wave.IsNormalWaveFormat());
            Assert.True(EvFileManager.ValidateFormat(good));
            Assert.Equal(1500, (int)EvFileManager.GetEVFIleInfo(good).TotalMilliseconds);
            // Audition, as the play buttons do it.
            EvFileManager.Play(good);
            Assert.Equal(0, EvFileManager.mciSendString("stop good.wav", null, 0, System.IntPtr.Zero));
            EvFileManager.Stop();
            Assert.NotEqual(0, EvFileManager.mciSendString("play good.wav", null, 0, System.IntPtr.Zero));

            string cd = ProgramFiles.Wave(Path.Combine(m_dir, "cd.wav"), 44100);
            Assert.False(EvFileManager.ValidateFormat(cd));
            ProjectConfig.Instance.ArticleInfo.SamplingFrequency = CAN_PERIOD.MSEC441;
            Assert.True(EvFileManager.ValidateFormat(cd));
            Assert.False(EvFileManager.ValidateFormat(ProgramFiles.Wave(Path.Combine(m_dir, "stereo.wav"), 44100, 2)));

            WaveHeaderException rate = Assert.Throws<WaveHeaderException>(() => new EVWaveFileManager().Read(ProgramFiles.Wave(Path.Combine(m_dir, "phone.wav"), 8000)));
            Assert.Equal(FormatError.IllegalSamplingRate, rate.m_fe);
            WaveFileException name = Assert.Throws<WaveFileException>(() => new EVWaveFileManager().Read(ProgramFiles.Wave(Path.Combine(m_dir, "\u97f3.wav"), 32000)));
            Assert.Equal(WaveFileErr.FileNameError, name.m_We);
        }
    }
}
