/*
 * Parses and rebuilds the RIFF/WAVE header for 16-bit linear PCM at 44100 or 32000 Hz with one or
 * two channels. The constructor runs Read and turns any non-OK result into a WaveHeaderException,
 * so a constructed instance holds validated fmt fields and the data chunk size. It also leaves the
 * reader positioned at the first sample byte. Extra chunks and oversized fmt chunks are accepted
 * but clear IsNormalWave. Write emits only the fields held here, and StereoToMonoral rescales them
 * for the mono layout the caller then writes.
 */
using System;
using System.Text;

using System.IO;

namespace EV700Manager.FileManagementUnit
{
    /// <summary>
    /// Wave ファイルヘッダ管理の例外クラス
    /// </summary>
    class WaveHeaderException : Exception
    {
        /// <summary>
        /// Reason code returned by Read; no message text is set.
        /// </summary>
        public FormatError m_fe;

        public WaveHeaderException(FormatError fe)
        {
            m_fe = fe;
        }
    }

    /// <summary>
    /// Wave ファイルヘッダ管理クラス 
    /// </summary>
    class WaveHeader
    {
        /// <summary>
        /// On a successful Read, each of the four ID arrays holds exactly the four bytes matched
        /// against RIFF, WAVE, "fmt " and data, and Write copies them back unchanged.
        /// </summary>
        private byte[] m_riffID;	//	RIFF ID	
        private uint m_size;		//	ファイルサイズ
        private byte[] m_waveID;	//	WAVE ID	
        private byte[] m_fmtID;    	//	fmt ID
        private uint m_fmtSize;	    //	fmtチャンクのバイト数	
        private ushort m_format;	//	フォーマットID	
        private ushort m_channels;	//	チャンネル数 
        private uint m_sampleRate;	//	サンプリングレート
        private uint m_bytePerSec;	//	データ速度	
        private ushort m_blockSize;	//	ブロックサイズ	
        private ushort m_bit;	    //	サンプルあたりのビット数
        private byte[] m_dataID;	//  data ID
        private uint m_dataSize;	//	波形データのバイト数

        /// <summary>
        /// Starts true. Read clears it when it meets chunks other than fmt and data, or a fmt chunk
        /// longer than 16 bytes.
        /// </summary>
        private bool m_isNormalWave = true;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WaveHeader(BinaryReader br)
        {
            FormatError fe = Read(br);
            if (fe != FormatError.OK)
            {
                // A non-OK code becomes an exception here, so callers never receive a partly
                // filled header.
                throw new WaveHeaderException(fe);
            }
        }

        /// <summary>
        /// ヘッダ情報読込み
        /// </summary>
        private FormatError Read(BinaryReader br)
        {
            try
            {
                // 読込まれたバイナリを文字列に変換
                m_riffID = br.ReadBytes(4);
                // A file shorter than four bytes yields a shorter string, which fails this
                // comparison and returns BadFormat rather than BadSize.
                string riffString = Encoding.ASCII.GetString(m_riffID);
                if (riffString != "RIFF")
                {
                    return FormatError.BadFormat;
                }

                // The stored RIFF size is not checked against the file length; Write recomputes
                // it.
                m_size = br.ReadUInt32();

                m_waveID = br.ReadBytes(4);
                string waveString = Encoding.ASCII.GetString(m_waveID);
                if (waveString != "WAVE")
                {
                    return FormatError.BadFormat;
                }

                byte[] readData = null;
                byte[] fmtData;
                
                #region ファイル記述の定義を読み込み

                // fmt記述定義
                while(true)
                {
                    // Chunks before fmt are skipped by their declared size. Reaching data first
                    // would leave the fmt fields unread, so that order is rejected.
                    fmtData = br.ReadBytes(4);
                    string fmtStr = Encoding.ASCII.GetString(fmtData);

                    if (fmtStr == "fmt ")
                    {
                        break;
                    }
                    else if (fmtStr == "data")
                    {
                        return FormatError.BadFormat;
                    }

                    uint otherChunkSize = br.ReadUInt32();
                    // 未知の定義の読み飛ばし
                    br.ReadBytes((int)otherChunkSize);
                    // RIFF pads odd-length chunks to an even boundary, so one more byte is
                    // consumed; for example, a 7-byte chunk occupies 8 bytes.
                    if ((otherChunkSize & 1) != 0)
                    {
                        br.ReadBytes(1);
                    }

                    m_isNormalWave = false;
                }

                m_fmtID = fmtData;

                m_fmtSize = br.ReadUInt32();
                
                // EVで共通化のためバイト数指定の定義は短いのは設計的には認めない
                if(16 > m_fmtSize)
                {
                    // Fewer than 16 bytes cannot hold the six fields read below at offsets 0
                    // through 14.
                    return FormatError.BadFormat;
                }

                // EVで共通化のためバイト数指定の定義は長いのは通常でないと使用しない
                if(16 < m_fmtSize)
                {
                    // Bytes past the first 16 are read here and then dropped, because Write emits
                    // a 16-byte fmt chunk.
                    m_isNormalWave = false;
                }

                readData = new byte[m_fmtSize];

                // "fmt "記述のサイズ分読み込み
                readData = br.ReadBytes((int)m_fmtSize);
                #endregion
                // フォーマットID
                m_format = BitConverter.ToUInt16(readData, 0);
                // Format tag 1 is integer PCM; any other tag returns NotLenearPCM.
                if (m_format != 1)
                {
                    return FormatError.NotLenearPCM;
                }

                // チャンネル数
                m_channels = BitConverter.ToUInt16(readData, 2);
                if (m_channels < 1 || m_channels > 2)
                {
                    return FormatError.IllegalChannel;
                }

                // サンプリングレート
                m_sampleRate = BitConverter.ToUInt32(readData, 4);
                // Only these two sampling rates are accepted; any other returns
                // IllegalSamplingRate.
                if (m_sampleRate != 44100 && m_sampleRate != 32000)
                {
                    return FormatError.IllegalSamplingRate;
                }

                // データ速度
                m_bytePerSec = BitConverter.ToUInt32(readData, 8);
                
                // 量子化ビット数 byte単位
                UInt32 QuantizationByte = m_bytePerSec / m_sampleRate / m_channels;
                // Example: 176400 bytes/s / 44100 Hz / 2 channels = 2, so 16-bit stereo at 44.1
                // kHz passes; 8-bit data would give 1 and be rejected.
                if (QuantizationByte != 2)
                {
                    return FormatError.IllegalQuantize;
                }

                // ブロックサイズ
                m_blockSize = BitConverter.ToUInt16(readData, 12);

                // ブロックサイズからも量子化ビット数を算出
                int QuantTest = m_blockSize / m_channels;
                // Block size must also equal two bytes per channel: 4 for stereo, 2 for mono.
                if (QuantTest != 2)
                {
                    return FormatError.IllegalQuantize;
                }

                // サンプルあたりのビット数
                m_bit = BitConverter.ToUInt16(readData, 14);
                // Bytes per second, block size and bit depth are checked separately, and all three
                // must agree on 16-bit samples.
                if (m_bit != 16)
                {
                    return FormatError.IllegalQuantize;
                }

                #region ファイル記述の定義を読んで"data"の位置まで飛ばす
                byte[] matchData;

                while(true)
                {
                    // Any chunk between fmt and data, such as a LIST chunk, is skipped with the
                    // same padding rule and marks the file non-standard.
                    matchData = br.ReadBytes(4);
                    string matchStr = Encoding.ASCII.GetString(matchData);

                    if (matchStr == "data")
                    {
                        break;
                    }
                    
                    uint otherChunkSize = br.ReadUInt32();
                    // 未知の定義の読み飛ばし
                    br.ReadBytes((int)otherChunkSize);
                    if ((otherChunkSize & 1) != 0)
                    {
                        br.ReadBytes(1);
                    }

                    m_isNormalWave = false;
                }

                m_dataID = matchData;
                #endregion

                // 波形データを取り出す処理は、ここでは行わない。
                // ステレオ→モノラルのフラグにより、WaveDataの生成サイズが異なるため。

                m_dataSize = br.ReadUInt32();
            }
            catch (Exception)
            {
                // Running out of stream while reading IDs or sizes, or a chunk size too large for
                // ReadBytes, is reported as BadSize instead of escaping as an exception.
                return FormatError.BadSize;
            }
            return FormatError.OK;
        }

        /// <summary>
        /// ヘッダ情報書込み
        /// </summary>
        public bool Write(BinaryWriter bw)
        {
            try
            {
                // Forcing 16 keeps the written fmt size consistent with the six fields emitted
                // below, even when the source had a longer fmt chunk.
                m_fmtSize = 16;
                // The RIFF size counts everything after the size field: 4 + 4 + 4 + 16 + 4 + 4 +
                // dataSize = 36 + dataSize, e.g. 88236 for 88200 data bytes.
                m_size = (UInt32)(m_waveID.Length + m_fmtID.Length + 4 + m_fmtSize + m_dataID.Length + 4 + m_dataSize);

                bw.Write(m_riffID);
                bw.Write(m_size);
                bw.Write(m_waveID);
                bw.Write(m_fmtID);
                bw.Write(m_fmtSize);
                bw.Write(m_format);
                bw.Write(m_channels);
                bw.Write(m_sampleRate);
                bw.Write(m_bytePerSec);
                bw.Write(m_blockSize);
                bw.Write(m_bit);
                // Only the data chunk header is written; the caller writes the samples, and other
                // chunks from the source are not reproduced.
                bw.Write(m_dataID);
                bw.Write(m_dataSize);
            }
            catch (Exception)
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// チャネル取得
        /// </summary>
        public ushort GetChannel()
        {
            return m_channels;
        }
        /// <summary>
        /// ブロックサイズ取得
        /// </summary>
        public ushort GetBlockSize()
        {
            return m_blockSize;
        }
        /// <summary>
        /// データサイズ取得
        /// </summary>
        public UInt32 GetDataSize()
        {
            return m_dataSize;
        }
        /// <summary>
        /// サンプリングレート
        /// </summary>
        public UInt32 GetSamplingRate()
        {
            return m_sampleRate;
        }
        /// <summary>
        /// バイト／秒
        /// </summary>
        public UInt32 GetBytePerSec()
        {
            return m_bytePerSec;
        }

        /// <summary>
        /// 読み出したWaveファイルが標準形式かどうか。
        /// </summary>
        public bool IsNormalWave
        {
            set
            {
                m_isNormalWave = value;
            }
            get
            {
                return m_isNormalWave;
            }
        }

        /// <summary>
        /// ステレオからモノラルへ変換
        /// </summary>
        public bool StereoToMonoral()
        {
            // ステレオでない
            if (m_channels != 2)
            {
                // Mono headers are left unchanged, and the caller treats false as nothing to
                // convert.
                return false;
            }

            // サイズ更新
            m_size = m_size - (m_dataSize / 2);
            
            // ステレオ→モノラル化
            m_channels = (ushort)(m_channels / 2);
            // Example: 44100 Hz stereo goes from 176400 to 88200 bytes/s and from block size 4 to
            // 2, and a 352800-byte data chunk becomes 176400. The RIFF size drops by the same
            // 176400, and the sample rate stays as it was.
            m_bytePerSec = m_bytePerSec / 2;
            m_blockSize = (ushort)(m_blockSize / 2);
            m_dataSize = m_dataSize / 2;

            return true;
        }
    }
}
