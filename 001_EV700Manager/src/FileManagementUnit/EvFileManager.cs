/*
 * Reads the header of WAV files, checks them against the project's audio format, copies them into
 * a minimal RIFF layout, and plays them through the Windows MCI command interface. ReadWaveHeader
 * is the shared parser. ValidateFormat and GetEVFIleInfo both call it and work from the fields it
 * fills, including the play time it derives from the data chunk size. Playback keeps one piece of
 * static state, the MCI alias in SOUND_NAME: Play sets it from the file name and opens the device
 * under it, and Stop later stops and closes whatever alias was set last. CopyWaveFile works on its
 * own, walking the chunk list rather than using the parsed header.
 */
using System;
using System.Data;
using System.IO;
using EV700Manager.DataManagementUnit;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace EV700Manager.FileManagementUnit
{
    public static class EvFileManager
    {
        /// <summary>
        /// Imports the MCI entry point from winmm.dll. Every command below is a text string such as
        /// "open", "play", "stop" or "close" sent through it, and the integer result is an MCI
        /// error code, zero meaning success.
        /// </summary>
        [DllImport("winmm.dll")]
        public static extern int mciSendString(string lpszCommand, string lpszReturnString, int cchReturn, IntPtr hwndCallback);

        /// <summary>
        /// Parses the RIFF, fmt and data headers of a WAV file into a WaveHeaderObj. A missing
        /// file, or one under 48 bytes, yields the default struct with null strings and zero
        /// numbers. A file whose first three tags are not RIFF, WAVE and fmt yields only those tags
        /// and the RIFF size. The fmt tag must sit directly after WAVE, because the fmt fields are
        /// read at fixed offsets 12 to 35. I/O errors are rethrown to the caller.
        /// </summary>
        public static WaveHeaderObj ReadWaveHeader(string sFilePath)
        {
            WaveHeaderObj tWaveHeader = new WaveHeaderObj();
            try
            {
                if (!File.Exists(sFilePath))
                {
                    return tWaveHeader;
                }

                // ファイル読込
                System.IO.FileStream fsObj = new System.IO.FileStream(sFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                BinaryReader brObj;

                try
                {
                    // ファイルの長さが４８バイトに満たない場合は空のヘッダを返す
                    if (fsObj.Length < 48)
                    {
                        // The finally block below still closes the stream on this early return.
                        return tWaveHeader;
                    }

                    brObj = new BinaryReader(fsObj);

                    // RIFFヘッダ
                    tWaveHeader.riffHeader = System.Text.Encoding.GetEncoding(20127).GetString(brObj.ReadBytes(4));

                    // ファイルサイズ - 8byte
                    tWaveHeader.fileSize = BitConverter.ToInt32(brObj.ReadBytes(4), 0);

                    // WAVEヘッダ
                    tWaveHeader.waveHeader = System.Text.Encoding.GetEncoding(20127).GetString(brObj.ReadBytes(4));

                    // fmtチャンク
                    tWaveHeader.fmtChank = System.Text.Encoding.GetEncoding(20127).GetString(brObj.ReadBytes(4));

                    // RIFFヘッダかつWAVEヘッダかつ"fmt"であればWAVEファイル
                    if (tWaveHeader.riffHeader.ToUpper() == "RIFF" && tWaveHeader.waveHeader.ToUpper() == "WAVE"
                        && tWaveHeader.fmtChank.ToLower().Trim() == "fmt")
                    {

                        // fmtチャンク以下のサイズ
                        tWaveHeader.fmtChankSize = BitConverter.ToInt32(brObj.ReadBytes(4), 0);

                        // フォーマットID（リニアPCMなら１）
                        tWaveHeader.formatID = BitConverter.ToInt16(brObj.ReadBytes(2), 0);

                        // チャンネル数
                        tWaveHeader.channel = BitConverter.ToInt16(brObj.ReadBytes(2), 0);

                        // サンプリングレート
                        tWaveHeader.sampleRate = BitConverter.ToInt32(brObj.ReadBytes(4), 0);

                        // データ速度
                        tWaveHeader.bytePerSec = BitConverter.ToInt32(brObj.ReadBytes(4), 0);

                        // ブロックサイズ
                        tWaveHeader.blockSize = BitConverter.ToInt16(brObj.ReadBytes(2), 0);

                        // サンプルあたりのビット数
                        tWaveHeader.bitPerSample = BitConverter.ToInt16(brObj.ReadBytes(2), 0);

                        //'data'チャンクを探す。
                        bool isFind = false;
                        int tmp = 0;
                        string strBuffer = "";

                        // Scans forward one byte at a time from offset 36 for the text "data" in
                        // any letter case. It can match anywhere in the bytes, not only at a chunk
                        // header, and any fmt bytes beyond the 16 read above are simply passed
                        // over. tmp counts how many letters have matched so far, and a mismatching
                        // 'd' restarts the count at 1 rather than 0, so "ddata" is still found.
                        // Past the end, ReadBytes returns no bytes and the count resets, so the
                        // header comes back without a data chunk.
                        for (int i = 0; i < brObj.BaseStream.Length; i++)
                        {
                            strBuffer = System.Text.Encoding.GetEncoding(20127).GetString(brObj.ReadBytes(1));
                            switch (tmp)
                            {
                                case 1:
                                    if (strBuffer.ToLower() == "a")
                                    {
                                        tmp++;
                                    }
                                    else if (strBuffer.ToUpper() == "D")
                                    {
                                        tmp = 1;
                                    }
                                    else
                                    {
                                        tmp = 0;
                                    }
                                    break;
                                case 2:
                                    if (strBuffer.ToLower() == "t")
                                    {
                                        tmp++;
                                    }
                                    else if (strBuffer.ToUpper() == "D")
                                    {
                                        tmp = 1;
                                    }
                                    else
                                    {
                                        tmp = 0;
                                    }
                                    break;
                                case 3:
                                    if (strBuffer.ToLower() == "a")
                                    {
                                        // tmp is not advanced for the fourth letter because the
                                        // isFind check right after the switch leaves the loop.
                                        isFind = true;
                                    }
                                    else if (strBuffer.ToUpper() == "D")
                                    {
                                        tmp = 1;
                                    }
                                    else
                                    {
                                        tmp = 0;
                                    }
                                    break;
                                default:
                                    if (strBuffer.ToLower() == "d")
                                    {
                                        tmp = 1;
                                    }
                                    else
                                    {
                                        tmp = 0;
                                    }
                                    break;
                            }
                            // dataチャンクが見つかった
                            if (isFind)
                            {
                                // dataチャンク文字列をセット
                                tWaveHeader.dataChank = "data";
                                // dataチャンクサイズ
                                tWaveHeader.dataChankSize = BitConverter.ToInt32(brObj.ReadBytes(4), 0);
                                //データサイズｘ1000/（周波数 x チャンネル数 x 量子化ビット数/8）（小数点以下切り捨て)
                                int tmpBuf = tWaveHeader.sampleRate * tWaveHeader.channel * tWaveHeader.bitPerSample / 8;
                                // Example: 44100 Hz mono 16-bit gives tmpBuf 88200 bytes per
                                // second, and a data size of 176400 gives 176400 / 88200 × 1000 =
                                // 2000 ms. The double division keeps the fraction until the int
                                // cast drops it.
                                tWaveHeader.PlayTimeMs = (int)((double)tWaveHeader.dataChankSize / tmpBuf * 1000);
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // The BinaryReader is not disposed separately; closing the underlying stream
                    // releases the file.
                    fsObj.Close();
                    fsObj.Dispose();
                }
                
            }
            catch
            {
                throw;
            }
            return tWaveHeader;
        }

        //オーディオファイル名
        private static string SOUND_NAME = string.Empty;

        /// <summary>
        /// The path is quoted so spaces inside it are kept. The alias must be a single word, which
        /// is why FilePath strips spaces before calling this.
        /// </summary>
        private static int Open(string path)
        {
            return mciSendString("open \"" + path + "\" alias " + SOUND_NAME, null, 0, IntPtr.Zero);
        }

        /// <summary>
        /// Opens the file under a fresh alias and starts playback from the start; an MCI play
        /// without "wait" returns without waiting for playback to finish.
        /// </summary>
        public static void Play(string path)
        {
            FilePath(path);
            mciSendString("play " + SOUND_NAME + " from 0 notify", null, 0, IntPtr.Zero);
        }

        /// <summary>
        /// Passes window as the callback handle, so the "notify" flag makes MCI post MM_MCINOTIFY
        /// to that window when playback ends or is interrupted.
        /// </summary>
        public static void Play(string path,IntPtr window)
        {
            FilePath(path);
            mciSendString("play " + SOUND_NAME + " from 0 notify", null, 0, window);
        }

        /// <summary>
        /// Acts only on the alias set by the most recent Play; before any Play the alias is empty.
        /// Stopping comes before closing so playback halts before the device is released.
        /// </summary>
        public static void Stop()
        {
            mciSendString("stop " + SOUND_NAME, null, 0, IntPtr.Zero);
            mciSendString("close " + SOUND_NAME, null, 0, IntPtr.Zero);
        }

        public static void ParseWave(string path)
        {
            ReadWaveHeader(path);
        }

        /// <summary>
        /// Returns true only when every rule holds: the file name is single-byte text, the audio is
        /// 16-bit mono, and the sample rate is the one the project expects. Each check can only set
        /// ret to false, so all checks run and any one failure is enough. A missing or too-short
        /// file leaves bit depth and channels at zero and therefore fails.
        /// </summary>
        public static bool ValidateFormat(string path)
        {
            bool ret = true;

            //ファイル名を取得
            string fileName = Path.GetFileName(path);

           //ファイルの情報を取得
          //  WAVEファイルの情報を得る
            WaveHeaderObj WaveHeader = ReadWaveHeader(path);
            int sanplingFrequency = WaveHeader.sampleRate;
            short bit = WaveHeader.bitPerSample;
            short channel = WaveHeader.channel;

            //半角カナ文字を含んでいないか調べるのに使用する
            Regex reg = new Regex(@"[\uFF61-\uFF9F]");

            //プロジェクト情報
            ArticleInfo info = ProjectConfig.Instance.ArticleInfo;

            //ファイル名がShift_JISのマルチバイト文字または半角カナを含んでいないか調べる
            if (fileName.Length != Encoding.GetEncoding("Shift_JIS").GetByteCount(fileName))
            {
                // A name whose Shift_JIS byte count differs from its character count holds a
                // double-byte character; for example, one kanji is 1 char but 2 bytes.
                ret = false;
            }
            else
            {
                // Half-width katakana (U+FF61 to U+FF9F) are single bytes in Shift_JIS, so the
                // byte count above cannot catch them, and the regex does.
                if (reg.IsMatch(fileName))
                {
                    ret = false;
                }
            }

            //モノラル16Bitかを調べる
            if (16 != bit)
            {
                ret = false;
            }
            else if (1 != channel) //ステレオなら不可
            {
                ret = false;
            }

            //サンプリングレートを調べる
            if (CAN_PERIOD.MSEC32 == info.SamplingFrequency)//32kHz
            {
                if (32000 != sanplingFrequency)
                {
                    ret = false;
                }
            }
            else
            {
                // Every project setting other than 32 kHz, not only a 44.1 kHz one, requires 44100
                // Hz.
                if (44100 != sanplingFrequency)
                {
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Converts the play time derived by ReadWaveHeader into a TimeSpan. A missing file, or one
        /// with no data chunk, gives TimeSpan.Zero.
        /// </summary>
        public static TimeSpan GetEVFIleInfo(string filePath)
        {
            WaveHeaderObj WaveHeader = ReadWaveHeader(filePath);
            return new TimeSpan(0, 0, 0, 0, WaveHeader.PlayTimeMs);
        }

        /// <summary>
        /// Must run before any other MCI command for the file. It replaces the shared alias with
        /// the file name minus spaces, so "my tone.wav" becomes "mytone.wav", and then opens the
        /// device under that alias. Two names that differ only by spaces map to the same alias.
        /// </summary>
        private static void FilePath(string path)
        {
            SOUND_NAME = Path.GetFileName(path).Replace(" ", "");
            Open(path);
        }

        /// <summary>
        /// Rewrites inFile into outFile as a RIFF/WAVE file that holds exactly one fmt chunk and
        /// one data chunk, leaving out every other chunk. The output is created and truncated
        /// before the input is opened and checked, so a rejected input leaves an empty or partial
        /// outFile. Validation failures throw ApplicationException with the input file name in the
        /// message.
        /// </summary>
        public static void CopyWaveFile(string inFile, string outFile)
        {
            using (FileStream fsOut = new FileStream(outFile, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                using (BinaryWriter bwObj = new BinaryWriter(fsOut))
                {
                    using (FileStream fsIn = new FileStream(inFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        using (BinaryReader brObj = new BinaryReader(fsIn))
                        {
                            byte[] fmtData = null;
                            long dataPosition = 0;
                            uint dataSize = 0;

                            // RIFFヘッダの確認
                            if (fsIn.Length <= 12)
                            {
                                throw new ApplicationException(inFile + "にRIFFヘッダがありません。");
                            }

                            // BinaryReader's default UTF-8 decoding reads the four ASCII tag bytes
                            // as four chars.
                            string chunkId = new string(brObj.ReadChars(4));
                            uint chunkSize = brObj.ReadUInt32();
                            string formType = new string(brObj.ReadChars(4));

                            // For a well-formed file the declared RIFF size equals the file length
                            // minus 8. A smaller value is rejected, while a larger one is
                            // accepted.
                            if (chunkSize < fsIn.Length - 8 || chunkId != "RIFF")
                            {
                                throw new ApplicationException(inFile + "はRIFFファイルではありません。");
                            }

                            if (formType != "WAVE")
                            {
                                throw new ApplicationException(inFile + "は音源データではありません。");
                            }

                            // fmtチャンクとdataチャンクを探す
                            while (fsIn.Position < fsIn.Length)
                            {
                                chunkId = new string(brObj.ReadChars(4));
                                chunkSize = brObj.ReadUInt32();

                                if (chunkId == "fmt " && chunkSize > 0)
                                {
                                    fmtData = brObj.ReadBytes((int)chunkSize);
                                }
                                else if (chunkId == "data" && chunkSize > 0)
                                {
                                    // This is the first sample byte; the copy below seeks back
                                    // here.
                                    dataPosition = fsIn.Position;
                                    dataSize = chunkSize;
                                    fsIn.Seek(dataSize, SeekOrigin.Current);
                                }
                                else
                                {
                                    fsIn.Seek(chunkSize, SeekOrigin.Current);
                                }

                                // 奇数サイズのチャンクはパディングバイトを読み飛ばす
                                if ((chunkSize & 1) == 1)
                                {
                                    fsIn.Seek(1, SeekOrigin.Current);
                                }
                            }

                            // A PCM fmt chunk needs at least 16 bytes (format, channels, rate,
                            // byte rate, block align, bits per sample).
                            if (fmtData == null || fmtData.Length < 16)
                            {
                                throw new ApplicationException(inFile + "にFMTチャンクがありません。");
                            }

                            if (dataSize < 1)
                            {
                                throw new ApplicationException(inFile + "にDATAチャンクがありません。");
                            }

                            // ヘッダ書込
                            bwObj.Write(new char[] { 'R', 'I', 'F', 'F' });
                            // The RIFF size counts everything after itself: 4 for "WAVE", 8 plus
                            // the fmt length, and 8 plus dataSize. For example, a 16-byte fmt and
                            // 1000 data bytes give 1036, for a 1044-byte file.
                            bwObj.Write((uint)(12 + fmtData.Length + 8 + dataSize));
                            // BinaryWriter's default UTF-8 writes each ASCII char as one byte, so
                            // every tag takes exactly four bytes.
                            bwObj.Write(new char[] { 'W', 'A', 'V', 'E' });
                            bwObj.Write(new char[] { 'f', 'm', 't', ' ' });
                            bwObj.Write((uint)fmtData.Length);
                            bwObj.Write(fmtData);
                            bwObj.Write(new char[] { 'd', 'a', 't', 'a' });
                            bwObj.Write(dataSize);

                            // データ書込
                            fsIn.Seek(dataPosition, SeekOrigin.Begin);
                            byte[] buffer = new byte[10240];
                            uint readSize = 0;
                            uint writeSize = 0;

                            // Copies the samples in 10240-byte blocks and counts dataSize down to
                            // zero. The last block is cut to what remains, so 25000 bytes go out
                            // as 10240, 10240 and 4520, and bytes of any chunk that follows are
                            // not copied. The loop also stops if the input runs out first.
                            while (dataSize != 0)
                            {
                                readSize = (uint)fsIn.Read(buffer, 0, buffer.Length);
                                if (readSize == 0)
                                {
                                    break;
                                }

                                if (dataSize > readSize)
                                {
                                    writeSize = readSize;
                                    dataSize -= readSize;
                                }
                                else
                                {
                                    writeSize = dataSize;
                                    dataSize = 0;
                                }
                                bwObj.BaseStream.Write(buffer, 0, (int)writeSize);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds the parsed header fields in file order, plus the derived play time. The strings
        /// are the decoded tags and the numbers are the raw header values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct WaveHeaderObj
        {
            //RIFFチャンク
            public string riffHeader;
            /// <summary>
            /// RIFF size field, equal to the file length minus 8 for a well-formed file.
            /// </summary>
            public int fileSize;
            public string waveHeader;

            //fmtチャンク
            public string fmtChank;
            public int fmtChankSize;
            public short formatID;
            public short channel;
            public int sampleRate;
            public int bytePerSec;
            public short blockSize;
            public short bitPerSample;
            public string dataChank;
            /// <summary>
            /// Size in bytes of the sample data; PlayTimeMs is derived from it.
            /// </summary>
            public int dataChankSize;

            //その他
            public int PlayTimeMs;
            public byte[] byteFmtchank;
            public byte[] byteDataChank;
        }
       
    }
}
