/*
 * Checks how EVWaveFileManager and EvFileManager accept or refuse WAV files for import. The
 * outcome depends on the sampling frequency set in the ProjectConfig singleton, so the test
 * changes it between checks. Files are made by ProgramFiles.Wave as 16-bit PCM silence. A
 * hand-edited copy checks that padded chunks are skipped. MCI calls check audition. Exceptions
 * thrown by Read carry the kind of error.
 */
using System;
using System.IO;
using System.Linq;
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
            // MSEC32 is the setting under which the 32000 Hz file below is accepted.
            ProjectConfig.Instance.ArticleInfo.SamplingFrequency = CAN_PERIOD.MSEC32;
            string good = ProgramFiles.Wave(Path.Combine(m_dir, "good.wav"), 32000, nMilliseconds: 1500);
            EVWaveFileManager wave = new EVWaveFileManager();
            wave.Read(good);
            Assert.Equal(32000u, wave.GetSamplingRate());
            // At 32000 Hz mono for 1500 ms there are 96000 data bytes, which gives back 1500 ms.
            Assert.Equal(1500, wave.GetTotalPlayTimeMs());
            Assert.True(wave.IsNormalWaveFormat());
            Assert.True(EvFileManager.ValidateFormat(good));
            Assert.Equal(1500, (int)EvFileManager.GetEVFIleInfo(good).TotalMilliseconds);
            // Audition, as the play buttons do it.
            EvFileManager.Play(good);
            // mciSendString returns 0 on success. The device named good.wav is open after Play, so
            // stop succeeds.
            Assert.Equal(0, EvFileManager.mciSendString("stop good.wav", null, 0, System.IntPtr.Zero));
            EvFileManager.Stop();
            // After Stop the same name no longer accepts play.
            Assert.NotEqual(0, EvFileManager.mciSendString("play good.wav", null, 0, System.IntPtr.Zero));

            // A chunk of odd size before the data is followed by its pad byte.
            byte[] plain = File.ReadAllBytes(good);
            // A LIST chunk of size 3: four id bytes, four size bytes, three data bytes and one pad
            // byte, 12 in all.
            byte[] extra = { (byte)'L', (byte)'I', (byte)'S', (byte)'T', 3, 0, 0, 0, 1, 2, 3, 0 };
            // The first 36 bytes are the RIFF header, WAVE, the fmt chunk header and its 16 bytes,
            // so the chunk goes just before data.
            byte[] withList = plain.Take(36).Concat(extra).Concat(plain.Skip(36)).ToArray();
            // The RIFF size at offset 4 grows by the 12 inserted bytes.
            BitConverter.GetBytes(BitConverter.ToInt32(plain, 4) + extra.Length).CopyTo(withList, 4);
            string odd = Path.Combine(m_dir, "odd.wav");
            File.WriteAllBytes(odd, withList);
            EVWaveFileManager padded = new EVWaveFileManager();
            padded.Read(odd);
            // The same 1500 ms shows that the pad byte was skipped and data was found.
            Assert.Equal(1500, padded.GetTotalPlayTimeMs());

            string cd = ProgramFiles.Wave(Path.Combine(m_dir, "cd.wav"), 44100);
            Assert.False(EvFileManager.ValidateFormat(cd));
            ProjectConfig.Instance.ArticleInfo.SamplingFrequency = CAN_PERIOD.MSEC441;
            Assert.True(EvFileManager.ValidateFormat(cd));
            // Stereo is refused even at the accepted rate.
            Assert.False(EvFileManager.ValidateFormat(ProgramFiles.Wave(Path.Combine(m_dir, "stereo.wav"), 44100, 2)));

            WaveHeaderException rate = Assert.Throws<WaveHeaderException>(() => new EVWaveFileManager().Read(ProgramFiles.Wave(Path.Combine(m_dir, "phone.wav"), 8000)));
            Assert.Equal(FormatError.IllegalSamplingRate, rate.m_fe);
            // A file name with a non-ASCII character fails in Read with FileNameError, even though
            // the rate is valid.
            WaveFileException name = Assert.Throws<WaveFileException>(() => new EVWaveFileManager().Read(ProgramFiles.Wave(Path.Combine(m_dir, "\u97f3.wav"), 32000)));
            Assert.Equal(WaveFileErr.FileNameError, name.m_We);
        }
    }
}
