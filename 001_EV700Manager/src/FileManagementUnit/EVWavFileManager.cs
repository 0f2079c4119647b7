/*
 * Loads a 16-bit PCM WAV file into per-channel sample arrays, can fold stereo into mono, and
 * writes the result back. Read checks the file name, hands header parsing and validation to
 * WaveHeader, then reads the interleaved samples that follow the header. StereoToMonoral changes
 * both the header fields and the left array. Write emits the header followed by samples according
 * to the header's current channel count. Read must complete before the other members are used:
 * every getter except GetPlayTimeSpan throws while no header is held.
 */
using System;
using System.Text;
using System.IO;

namespace EV700Manager.FileManagementUnit
{
    /// <summary>
    /// Wave ファイル処理の例外クラス
    /// </summary>
    class WaveFileException : Exception
    {
        /// <summary>
        /// Error code passed up to the caller; the base exception message stays at its default.
        /// </summary>
        public WaveFileErr m_We;
        public WaveFileException(WaveFileErr We)
        {
            m_We = We;
        }
    }

    /// <summary>
    /// ステレオ→モノラル変換処理の例外クラス
    /// </summary>
    class WaveStereoToMonoCnvException : Exception
    {
        public WaveStereoToMonoCnvErr m_WSE;

        /// <summary>
        /// Holds only the code, so callers read m_WSE to tell NotRead from DataNothing.
        /// </summary>
        public WaveStereoToMonoCnvException(WaveStereoToMonoCnvErr WSE)
        {
            m_WSE = WSE;
        }   
    }

    /// <summary>
    /// EV Wav ファイル管理クラス
    /// </summary>
    class EVWaveFileManager
    {
        // ヘッダ情報
        private WaveHeader m_header;
        // 再生時間[ms]
        private int m_totalPlayTimeMs;
        //   左チャンネル
        private short[] m_dataL;
        //   右チャンネル
        private short[] m_dataR;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EVWaveFileManager()
        {
        }

        /// <summary>
        /// ファイル読み込み
        /// </summary>
        public void Read(string filePath)
        {
            try
            {
                // Matches half-width katakana and punctuation in U+FF61–U+FF9F. These are one byte
                // each in Shift_JIS, so the byte-count comparison that follows cannot catch them
                // and this pattern is applied on its own.
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"[\uFF61-\uFF9F]");

                // ファイル名に全角文字または半角カナ文字が含まれる場合はエラー
                if (Path.GetFileName(filePath).Length != System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(Path.GetFileName(filePath)))
                {
                    // A character count that differs from the Shift_JIS byte count means at least
                    // one character took two bytes, such as a full-width letter, so the name is
                    // rejected before the file is opened.
                    throw new WaveFileException(WaveFileErr.FileNameError);
                }

                if (r.IsMatch(Path.GetFileName(filePath)))
                {
                    throw new WaveFileException(WaveFileErr.FileNameError);
                }

                // FileMode.Open throws if the file is missing. That exception passes to the caller
                // unchanged, as does a WaveHeaderException from the header constructor.
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // ヘッダ情報
                        WaveHeader header = new WaveHeader(br);

                        // Example: 44100 Hz stereo has block size 4 and 176400 bytes per second. A
                        // data size of 352800 gives 88200 frames per channel, and 352800 / 176400
                        // * 1000 = 2000 ms, truncated toward zero by the int cast.
                        if (header != null)
                        {
                            // ヘッダ情報保持
                            m_header = header;

                            // データサイズ
                            uint dataWordSize = header.GetDataSize() / (uint)header.GetBlockSize();
                            // 再生時間(ms)計算
                            m_totalPlayTimeMs = (int)(header.GetDataSize() / (double)header.GetBytePerSec() * 1000);

                            // 左チャンネル
                            m_dataL = new short[dataWordSize];
                            // ステレオなら右チャンネル
                            if (m_header.GetChannel() == 2)
                            {
                                // Both arrays are sized in frames, so each four-byte stereo frame
                                // fills one element in each array.
                                m_dataR = new short[dataWordSize];
                            }
                            else
                            {
                                // Cleared so that a mono read on a reused instance does not keep
                                // right-channel samples from an earlier stereo file.
                                m_dataR = null;
                            }

                            // データ読込み
                            for (uint i = 0; i < dataWordSize; i++)
                            {
                                // Within each frame, samples are read left first, then right, as
                                // little-endian shorts. A data chunk shorter than its declared
                                // size ends the read with EndOfStreamException.
                                m_dataL[i] = br.ReadInt16();

                                if (m_dataR != null)
                                {
                                    m_dataR[i] = br.ReadInt16();
                                }
                            }

                            try
                            {
                                // 末尾4Byteが空でなければ、イレギュラーなデータ
                                byte[] ext = br.ReadBytes(4);
                                // ReadBytes returns an empty array at end of stream. Any byte left
                                // after the declared sample data, such as a trailing chunk,
                                // therefore marks the file as non-standard.
                                if (ext.Length != 0)
                                {
                                    m_header.IsNormalWave = false;
                                }
                            }
                            catch
                            {
                               // 4Byte以内に終端まで行くかもしれないので、
                                // 通常利用は行われないと考えられる。4Byteの末尾ファイルを生成して検証。
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// ステレオ→モノラル変換
        /// </summary>
        public bool StereoToMonoral()
        {
            // 未読込
            if (m_header == null)
            {
                // Conversion needs the header's channel count, so it fails before any state is
                // touched when Read has not run.
                throw new WaveStereoToMonoCnvException(WaveStereoToMonoCnvErr.NotRead);
            }

            // ステレオでない
            if (m_header.StereoToMonoral() == false)
            {
                // Mono input is left unchanged and reported with false. For stereo, the header
                // call has already halved the channel, rate, block and size fields before the
                // sample checks below run.
                return false;
            }

            // データなし
            if (m_dataL == null)
            {
                throw new WaveStereoToMonoCnvException(WaveStereoToMonoCnvErr.DataNothing);
            }

            if (m_dataR == null)
            {
                throw new WaveStereoToMonoCnvException(WaveStereoToMonoCnvErr.DataNothing);
            }
            
            int dataWordSize = m_dataL.Length;

            double compVal;
            // サンプル単位で量子化平均値で変換
            for (uint i = 0; i < (uint)dataWordSize; i++)
            {
                // The average is computed in double and always fits back into a short. Math.Round
                // rounds halves to even, so L=3, R=4 gives 3.5 → 4, while L=2, R=3 gives 2.5 → 2.
                compVal = (double)m_dataL[i];
                compVal += m_dataR[i];
                compVal /= 2;

                // The mono result overwrites the left array in place. m_dataR is kept, but Write
                // no longer emits it because the header now reports one channel.
                m_dataL[i] = Convert.ToInt16(Math.Round(compVal));
            }

            return true;
        }
        /// <summary>
        /// ファイルに書込み
        /// </summary>
        public bool Write(string filePath)
        {
            try
            {
                // FileMode.Create truncates an existing file. The header goes first, as the WAV
                // layout requires, and WaveHeader.Write recomputes the RIFF size from the current
                // data size.
                using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        // ヘッダ情報書込み
                        m_header.Write(bw);

                        // データ書込み
                        int dataWordSize = m_dataL.Length;
                        for (uint i = 0; i < (uint)dataWordSize; i++)
                        {
                            bw.Write(m_dataL[i]);

                            // The channel count comes from the header, not from whether m_dataR
                            // exists, so after StereoToMonoral only the averaged left samples are
                            // written.
                            if (m_header.GetChannel() == 2)
                            {
                                bw.Write(m_dataR[i]);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return true;
        }
        /// <summary>
        /// サンプリングレート
        /// </summary>
        public UInt32 GetSamplingRate()
        {
            if (m_header == null)
            {
                // Getters that need header data throw a plain Exception when Read has not
                // completed.
                throw new Exception();
            }

            return m_header.GetSamplingRate();
        }
        /// <summary>
        /// チャネル
        /// </summary>
        public UInt16 GetChannel()
        {
            if (m_header == null)
            {
                throw new Exception();
            }

            return m_header.GetChannel();
        }

        /// <summary>
        /// 再生時間[ms]
        /// </summary>
        public int GetTotalPlayTimeMs()
        {
            if (m_header == null)
            {
                throw new Exception();
            }

            return m_totalPlayTimeMs;
        }
        /// <summary>
        /// 総再生時間
        /// </summary>
        public TimeSpan GetPlayTimeSpan()
        {
            if (m_header == null)
            {
                // Unlike the other getters, a missing header yields a zero duration instead of an
                // exception.
                return new TimeSpan(0, 0, 0, 0, 0);
            }

            return new TimeSpan(0, 0, 0, 0, m_totalPlayTimeMs);
        }

        /// <summary>
        /// 通常フォーマットかどうか
        /// </summary>
        public bool IsNormalWaveFormat()
        {
            if (m_header == null)
            {
                throw new Exception();
            }

            // False when the header parser skipped extra chunks or a longer fmt chunk, or when
            // Read found bytes after the sample data.
            return m_header.IsNormalWave;
        }
    }
}
