/*
 * Reads and writes program tables kept as XML files under an EVPRGTBL root, and checks folders of
 * such files. The full program table holds a play method, common settings, method-specific
 * characteristic settings and numbered EVPRG steps, while the Emg and Rem pairs handle a reduced
 * layout whose writers always record the play method as "P". Readers load the file with
 * XmlDocument and take the last node when an XPath matches several. They turn text into values
 * through GetInt32FromXml (range-checked integers) and GetBitFromXml (hexadecimal to bit arrays),
 * and report failure by returning false with the output set to null. Writers build the whole
 * element tree in memory, encode bit arrays with ConvertHexStrFromBool, and save only at the end.
 * All members are static and share no fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using EV700Manager.DataManagementUnit;

namespace EV700Manager.FileManagementUnit
{
    /// <summary>
    /// プログラムデータテーブル所管クラス
    /// </summary>
    public static class ProgramTableManager
    {
        /// <summary>
        /// 指定PRGテーブルの読み込み
        /// </summary>
        /// <param name="filePath">読み込むファイルのパス</param>
        /// <returns>読み込み結果</returns>
        public static bool ReadPrg(string filePath, ref int PrgNum, ref EvPrg retPrg)
        {
            // retPrg is replaced with a fresh EvPrg before anything is read, so the caller's
            // previous object is not filled in piece by piece. Every failure below ends in the
            // catch, which replaces this object with null.
            retPrg = new EvPrg();

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                int iret = -1;
                // These temporary arrays receive the decoded STREAM (32 bits) and CONTROLOUT (8
                // bits) patterns. Their contents are copied into retPrg only after GetBitFromXml
                // returns 0, because that helper can write some positions before it fails.
                int[] tmpCNum = new int[32];
                int[] tmpCtrlOut = new int[8];
                XmlElement wk;

                //ファイルが無いならnullを返して正常とする。
                if (!File.Exists(filePath))
                {
                    // A missing file is treated as an empty slot, not as an error: the method
                    // returns true with retPrg null and PrgNum -1. Callers must therefore look at
                    // retPrg, not only at the return value, to tell an absent program from a
                    // loaded one.
                    retPrg = null;
                    PrgNum = -1;
                    return true;
                }

                // Load throws on an unreadable file or malformed XML. The catch turns that into a
                // false return with retPrg null.
                xmldoc.Load(filePath);

                // The root element must be EVPRGTBL. None of the throws in this method carry a
                // message, because the catch only converts them into false.
                XmlNodeList nodes = xmldoc.SelectNodes("/EVPRGTBL");
                if (nodes.Count == 0)
                {
                    throw new Exception();
                }

                //PRGナンバー読み込み
                nodes = xmldoc.SelectNodes("/EVPRGTBL/PRG_NO");
                // PRG_NO must parse to 0–255. Wherever an XPath matches several elements, this
                // reader uses the last one, so a duplicated PRG_NO or PRG_NAME is settled in
                // favour of the later element. If PRG_NO is absent, the indexed lookup or the
                // helper fails, and the read returns false either way.
                if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 0, 255) == 0)
                    PrgNum = iret;
                else
                    throw new Exception();

                //プログラム名読み込み
                nodes = xmldoc.SelectNodes("/EVPRGTBL/PRG_NAME");
                // PRG_NAME is required, but its text is taken unchanged, so an empty element still
                // counts as present.
                if (nodes.Count > 0)
                    retPrg.ProgamName = nodes[nodes.Count - 1].InnerText;
                else
                    throw new Exception();

                //SETTINGノードあるか？
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING");
                // SETTING and COMMON must exist before any of their children are examined, so a
                // file missing either is rejected before a single setting is read.
                if (nodes.Count == 0)
                    throw new Exception();

                //COMMONノードあるか？
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON");
                if (nodes.Count == 0)
                    throw new Exception();

                //COMMON要素の読み込み
                //再生方式
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/METHOD");
                if (nodes.Count > 0)
                {
                    // METHOD letters map P→REPEAT, S→INTERVAL, A→DELAY and C→CONTINUE, the same
                    // letters WritePrg emits. The match is exact and case-sensitive, so "p" or
                    // text with surrounding spaces fails the read.
                    switch (nodes[nodes.Count - 1].InnerText)
                    {
                        case "P":
                            retPrg.PlayMethod = (int)EnumPlayMethod.REPEAT;
                            break;
                        case "S":
                            retPrg.PlayMethod = (int)EnumPlayMethod.INTERVAL;
                            break;
                        case "A":
                            retPrg.PlayMethod = (int)EnumPlayMethod.DELAY;
                            break;
                        case "C":
                            retPrg.PlayMethod = (int)EnumPlayMethod.CONTINUE;
                            break;
                        default:
                            throw new Exception();
                    }
                }
                else
                {
                    throw new Exception();
                }

                //AGC判別
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/AGC");
                if (nodes.Count > 0)
                {
                    // AGC, LINE1 and LINE2 accept only the exact strings "ON" and "OFF". Any other
                    // text, including lower case, makes the whole read fail.
                    switch (nodes[nodes.Count - 1].InnerText)
                    {
                        case ("ON"):
                            retPrg.Agc = true;
                            break;
                        case ("OFF"):
                            retPrg.Agc = false;
                            break;
                        default:
                            throw new Exception();
                    }
                }
                else
                {
                    throw new Exception();
                }

                //音量
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/VOL");
                if (nodes.Count > 0)
                {
                    // Volume must be 0–10. GetInt32FromXml returns 11 for a number outside the
                    // range and -1 for non-numeric text; both end the read through the throw.
                    if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 0, 10) == 0)
                        retPrg.Volume = iret;
                    else
                        throw new Exception();
                }
                else
                {
                    throw new Exception();
                }

                //プライオリティ
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/PRIORITY");
                if (nodes.Count > 0)
                {
                    // Priority must lie in 2–8. For example, "1" gives 11 from the helper and
                    // fails the read, while "2" is stored.
                    if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 2, 8) == 0)
                        retPrg.Priority = iret;
                    else
                        throw new Exception();
                }
                else
                {
                    throw new Exception();
                }

                //LINE1
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/LINE1");
                if (nodes.Count > 0)
                {
                    switch (nodes[nodes.Count - 1].InnerText)
                    {
                        case ("ON"):
                            retPrg.Line1 = true;
                            break;
                        case ("OFF"):
                            retPrg.Line1 = false;
                            break;
                        default:
                            throw new Exception();
                    }
                }
                else
                {
                    throw new Exception();
                }
                //LINE2
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/LINE2");
                if (nodes.Count > 0)
                {
                    switch (nodes[nodes.Count - 1].InnerText)
                    {
                        case ("ON"):
                            retPrg.Line2 = true;
                            break;
                        case ("OFF"):
                            retPrg.Line2 = false;
                            break;
                        default:
                            throw new Exception();
                    }
                }
                else
                {
                    throw new Exception();
                }

                //ストリームパターン
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/STREAM");
                if (nodes.Count > 0)
                {
                    // STREAM is optional. When present, it is parsed as hexadecimal, bit i goes to
                    // StreamPattern[i] (lowest bit first), and stream output is switched on. For
                    // example, "00000005" sets elements 0 and 2. A STREAM that does not parse
                    // fails the whole read instead of being ignored.
                    if (GetBitFromXml(ref tmpCNum, nodes[nodes.Count - 1], 32) == 0)
                    {
                        tmpCNum.CopyTo(retPrg.StreamPattern, 0);
                        retPrg.StreamOutput = true;
                    }
                    else
                        throw new Exception();
                }
                else
                {
                    // Without STREAM the pattern is cleared and stream output is off. This matches
                    // WritePrg, which leaves the element out when StreamOutput is false.
                    for (int i = 0; i < retPrg.StreamPattern.Length; i++)
                        retPrg.StreamPattern[i] = 0;
                    retPrg.StreamOutput = false;
                }

                //再生方式に応じたノードがあるか見る
                switch (retPrg.PlayMethod)
                {
                    //連続または、間欠または、遅延再生
                    case (int)EnumPlayMethod.REPEAT:
                    case (int)EnumPlayMethod.INTERVAL:
                    case (int)EnumPlayMethod.DELAY:
                        // REPEAT, INTERVAL and DELAY need a CHARACTERISTIC section; CONTINUE does
                        // not. For CONTINUE, the repeat, interval, busy and control-output fields
                        // keep whatever the new EvPrg holds.
                        nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC");
                        if (nodes.Count == 0)
                            throw new Exception();
                        break;
                }

                //再生方式に応じた特性設定ノードを解析する
                //REPEAT
                if (retPrg.PlayMethod == (int)EnumPlayMethod.REPEAT)
                {
                    // Only REPEAT uses REPEAT/COUNT. "INF" is stored as -1, the same marker
                    // WritePrg turns back into "INF"; any other text must be a count of 0–127.
                    nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/REPEAT");
                    if (nodes.Count == 0)
                        throw new Exception();

                    nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/REPEAT/COUNT");
                    if (nodes.Count > 0)
                    {
                        //繰り返し回数
                        if (nodes[nodes.Count - 1].InnerText == "INF")
                        {
                            retPrg.RepeatNum = -1;
                        }
                        else
                        {
                            // The count range 0–127 is checked here. A count such as 200 makes the
                            // helper return 11, and the read fails.
                            if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 0, 127) == 0)
                                retPrg.RepeatNum = iret;
                            else
                                throw new Exception();
                        }
                    }
                    else
                    {
                        throw new Exception();
                    }
                }

                //再生方式に応じた特性設定ノードを解析する
                //REPEAT, INTERVAL, DELAY OK
                if (retPrg.PlayMethod == (int)EnumPlayMethod.REPEAT ||
                    retPrg.PlayMethod == (int)EnumPlayMethod.INTERVAL ||
                    retPrg.PlayMethod == (int)EnumPlayMethod.DELAY)
                {
                    // All three timed methods share the INTERVAL element. Its TIME child is
                    // interpreted differently per method in the switch below.
                    nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/INTERVAL");
                    if (nodes.Count == 0)
                        throw new Exception();
                }

                //再生方式に応じた特性設定ノードを解析する
                switch (retPrg.PlayMethod)
                {
                    //REPEAT
                    case (int)EnumPlayMethod.REPEAT:
                        nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/INTERVAL/TIME");
                        // For REPEAT, the file holds tenths in 0–5940, and RepeatInterval is that
                        // value divided by ten with truncation: 125 → 12 and 9 → 0. WritePrg
                        // multiplies by ten, so a stored 12 is written back as 120.
                        if (nodes.Count > 0)
                        {
                            //リピートインターバル0.1~594sec(10min)
                            if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 0, 5940) == 0)
                                retPrg.RepeatInterval = iret / 10;
                            else
                                throw new Exception();
                        }
                        else
                        {
                            throw new Exception();
                        }
                        break;

                    //INTERVAL
                    case (int)EnumPlayMethod.INTERVAL:
                        nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/INTERVAL/TIME");
                        if (nodes.Count > 0)
                        {
                            // For INTERVAL, "INF" is stored as 0. A number must be 10–5940 and is
                            // divided by ten, so the smallest finite value kept is 1 and 0 is
                            // reserved for "INF". WritePrg turns 0 back into "INF".
                            if (nodes[nodes.Count - 1].InnerText == "INF")
                            {
                                retPrg.IntervalTime = 0;
                            }
                            else
                            {
                                //リピートインターバル
                                if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 10, 5940) == 0)
                                    retPrg.IntervalTime = iret / 10;
                                else
                                    throw new Exception();
                            }
                        }
                        else
                        {
                            throw new Exception();
                        }

                        break;

                    //DELAY
                    case (int)EnumPlayMethod.DELAY:
                        nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/INTERVAL/TIME");
                        // For DELAY, TIME is taken without scaling and must be 0–5. WritePrg also
                        // writes IntervalTime unscaled for this method, unlike the two methods
                        // above.
                        if (nodes.Count > 0)
                        {
                            //リピートインターバル
                            if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 0, 5) == 0)
                                retPrg.IntervalTime = iret;
                            else
                                throw new Exception();
                        }
                        else
                        {
                            throw new Exception();
                        }
                        break;
                    default:
                        break;
                }

                //再生方式に応じたノードがあるか見る
                switch (retPrg.PlayMethod)
                {
                    //連続再生
                    case (int)EnumPlayMethod.REPEAT:
                        // BUSY under INTERVAL is required for all three timed methods. Its value
                        // goes to RepeatBusy for REPEAT, but to IntervalBusy for INTERVAL and
                        // DELAY; the other flag keeps its default from the new EvPrg.
                        nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/INTERVAL/BUSY");
                        if (nodes.Count > 0)
                        {
                            //時間内リピートビジー
                            switch (nodes[nodes.Count - 1].InnerText)
                            {
                                case ("ON"):
                                    retPrg.RepeatBusy = true;
                                    break;
                                case ("OFF"):
                                    retPrg.RepeatBusy = false;
                                    break;
                                default:
                                    throw new Exception();
                            }
                        }
                        else
                        {
                            throw new Exception();
                        }

                        break;

                    //間欠再生
                    case (int)EnumPlayMethod.INTERVAL:
                    case (int)EnumPlayMethod.DELAY:
                        nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/INTERVAL/BUSY");
                        if (nodes.Count > 0)
                        {
                            //時間単位リピートビジー
                            switch (nodes[nodes.Count - 1].InnerText)
                            {
                                case ("ON"):
                                    retPrg.IntervalBusy = true;
                                    break;
                                case ("OFF"):
                                    retPrg.IntervalBusy = false;
                                    break;
                                default:
                                    throw new Exception();
                            }
                        }
                        else
                        {
                            throw new Exception();
                        }

                        break;

                    default:
                        break;
                }

                //再生方式に応じたノードがあるか見る
                switch (retPrg.PlayMethod)
                {
                    //連続または、間欠または、遅延再生
                    case (int)EnumPlayMethod.REPEAT:
                    case (int)EnumPlayMethod.INTERVAL:
                    case (int)EnumPlayMethod.DELAY:
                        nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/CONTROLOUT");
                        // CONTROLOUT is required for the timed methods and is decoded as 8 bits
                        // into BusyPattern, lowest bit first. For example, "81" sets elements 0
                        // and 7.
                        if (nodes.Count > 0)
                        {
                            //コントロール出力 
                            if (GetBitFromXml(ref tmpCtrlOut, nodes[nodes.Count - 1], 8) == 0)
                                tmpCtrlOut.CopyTo(retPrg.BusyPattern, 0);
                            else
                                throw new Exception();
                        }
                        else
                        {
                            throw new Exception();
                        }
                        break;

                    default:
                        break;
                }


                //EVPRGノード分ループ
                int iStepCount = 0;
                int iBlockNum = 0;
                int iCNum = 0;
                int iSilTime = 0;
                // iArrayCount records which children the current EVPRG element has supplied: -1
                // nothing yet, 0 SILENT only, 1 BLOCK only, 2 C_NUM only, 3 both BLOCK and C_NUM.
                // SILENT cannot be combined with BLOCK or C_NUM in either order. A repeated BLOCK,
                // C_NUM or SILENT keeps the state but overwrites the stored value.
                int iArrayCount = -1;
                // Every EVPRG element directly under the root is a step. Steps not mentioned in
                // the file keep the defaults of the new EvPrg.
                nodes = xmldoc.SelectNodes("/EVPRGTBL/EVPRG");
                for (int l = 0; l < nodes.Count; l++)
                {
                    // The per-element values are reset for each EVPRG, so nothing from the
                    // previous step carries into this one.
                    iStepCount = 0;
                    iBlockNum = 0;
                    iCNum = 0;
                    iSilTime = -1;
                    iArrayCount = -1;

                    wk = (XmlElement)nodes.Item(l);

                    // The STEP attribute is the index into EvPrgStep, not the element's position.
                    // Steps may therefore appear in any order, and a repeated STEP overwrites the
                    // earlier one. A missing attribute yields an empty string, which does not
                    // parse, and an index the array cannot hold throws; both fail the read.
                    if (int.TryParse(wk.GetAttribute("STEP"), out iStepCount) == false)
                        throw new Exception();

                    XmlNodeList tmpNode;
                    tmpNode = nodes[l].ChildNodes;
                    // Only children named BLOCK, C_NUM and SILENT are acted on. Other elements,
                    // text and comment nodes are passed over without effect.
                    for (int j = 0; j < tmpNode.Count; j++)
                    {
                        //BLOCKナンバー
                        if (tmpNode.Item(j).Name == "BLOCK")
                        {
                            // BLOCK must be 0–255. Later, C_NUM must be 0–127 and SILENT 0–600;
                            // any out-of-range or non-numeric child fails the read.
                            if (GetInt32FromXml(ref iret, tmpNode.Item(j), 0, 255) == 0)
                            {
                                iBlockNum = iret;
                                switch (iArrayCount)
                                {
                                    case -1:
                                        iArrayCount = 1;
                                        break;
                                    case 0:
                                        throw new Exception();
                                    case 2:
                                        iArrayCount = 3;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                                throw new Exception();
                        }

                        //CNUM
                        if (tmpNode.Item(j).Name == "C_NUM")
                        {
                            if (GetInt32FromXml(ref iret, tmpNode.Item(j), 0, 127) == 0)
                            {
                                iCNum = iret;
                                switch (iArrayCount)
                                {
                                    case -1:
                                        iArrayCount = 2;
                                        break;
                                    case 0:
                                        throw new Exception();
                                    case 1:
                                        iArrayCount = 3;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                                throw new Exception();
                        }

                        //SILENTタイム
                        if (tmpNode.Item(j).Name == "SILENT")
                        {
                            if (GetInt32FromXml(ref iret, tmpNode.Item(j), 0, 600) == 0)
                            {
                                iSilTime = iret;
                                switch (iArrayCount)
                                {
                                    case -1:
                                        iArrayCount = 0;
                                        break;
                                    case 1:
                                    case 2:
                                    case 3:
                                        throw new Exception();
                                    default:
                                        break;
                                }
                            }
                            else
                                throw new Exception();
                        }
                    }

                    // After all children are scanned, only two shapes are accepted: SILENT alone,
                    // or BLOCK together with C_NUM. An element with just one of BLOCK and C_NUM,
                    // or with none of the three, fails the read.
                    if (iArrayCount == 0)
                    {
                        retPrg.EvPrgStep[iStepCount].Type = (int)EnumStepType.SILENT;
                        retPrg.EvPrgStep[iStepCount].SilentTime = iSilTime;
                    }
                    else if (iArrayCount == 3)
                    {
                        retPrg.EvPrgStep[iStepCount].Type = (int)EnumStepType.EVENT;
                        // BLOCK and C_NUM are packed into one number with 128 codes per block, the
                        // inverse of the split in WritePrg. For example, BLOCK 2 and C_NUM 5 give
                        // 2 × 128 + 5 = 261; the largest possible value is 255 × 128 + 127 =
                        // 32767.
                        retPrg.EvPrgStep[iStepCount].CNum = iBlockNum * 128 + iCNum;
                    }
                    else
                    {
                        throw new Exception();
                    }

                }
                // This is reached only when every check has passed, so the read-only status
                // appears only on a successfully loaded object.
                retPrg.FileStatus = (int)PrgFileStatus.Read_Only;
            }
            catch
            {
                // Any exception in the try ends here, whether from file access, XML parsing, array
                // indexing or the explicit throws. The caller gets false and a null retPrg, which
                // differs from the missing-file case that returns true.
                retPrg = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定PRGテーブルへの保存
        /// </summary>
        /// <param name="filePath">書き込むファイルの絶対パス</param>
        /// <returns>書き込み結果</returns>
        public static bool WritePrg(string filePath, EvPrg PrgInfo, int PrgNum)
        {
            // blnReturn starts true and is cleared only by the catch. The two early "return false"
            // statements for an unknown play method leave before Save, so an existing file at
            // filePath is left unchanged.
            bool blnReturn = true;

            try
            {
                // hexText is reused for STREAM and for CONTROLOUT. ConvertHexStrFromBool clears it
                // at the start of each call, so the second value never contains text from the
                // first.
                string hexText = "";
                int cnum1, cnum2, silTime;
                cnum1 = 0;
                cnum2 = 0;
                silTime = 0;

                XmlElement xmlMain = null;
                XmlElement xmlChild = null;
                XmlElement Gc = null;
                XmlElement RepeatNumNum = null;
                XmlDocument xmldoc = new XmlDocument();
                // The declaration names UTF-8 and is appended before the root element, so it is
                // the first node of the document.
                XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
				XmlElement elem = xmldoc.CreateElement("EVPRGTBL");

				xmldoc.AppendChild(xmldecl);
				xmldoc.AppendChild(elem);

                //PRG_NO
                xmlMain = xmldoc.CreateElement("PRG_NO");
                // PrgNum is written as plain decimal without a range check. ReadPrg accepts only
                // 0–255 when reading it back.
                xmlMain.InnerText = PrgNum.ToString();
                elem.AppendChild(xmlMain);

                //PRG_NAME
                xmlMain = xmldoc.CreateElement("PRG_NAME");
                xmlMain.InnerText = PrgInfo.ProgamName;
                elem.AppendChild(xmlMain);

                //SETTING感
                xmlMain = xmldoc.CreateElement("SETTING");

                //Common感
                xmlChild = xmldoc.CreateElement("COMMON");

                //報知方式
                Gc = xmldoc.CreateElement("METHOD");
                // These are the same letters ReadPrg maps back to play methods. An unrecognized
                // PlayMethod returns false at once, before any file is written.
                switch (PrgInfo.PlayMethod)
                {
                    case (int)EnumPlayMethod.REPEAT:  //0:連続
                        Gc.InnerText = "P";
                        break;
                    case (int)EnumPlayMethod.INTERVAL:  //1:間欠
                        Gc.InnerText = "S";
                        break;
                    case (int)EnumPlayMethod.DELAY:  //2:遅延
                        Gc.InnerText = "A";
                        break;
                    case (int)EnumPlayMethod.CONTINUE:  //3:連鎖
                        Gc.InnerText = "C";
                        break;
                    default:
                        return false;
                }

                xmlChild.AppendChild(Gc);

                //AGC
                Gc = xmldoc.CreateElement("AGC");
                if (PrgInfo.Agc)
                    Gc.InnerText = "ON";
                else
                    Gc.InnerText = "OFF";
                xmlChild.AppendChild(Gc);


                //音量
                Gc = xmldoc.CreateElement("VOL");
                // Volume and priority are written without range checks. The ranges ReadPrg
                // enforces on them are 0–10 and 2–8.
                Gc.InnerText = PrgInfo.Volume.ToString();
                xmlChild.AppendChild(Gc);

                //プライオリティ
                Gc = xmldoc.CreateElement("PRIORITY");
                Gc.InnerText = PrgInfo.Priority.ToString();
                xmlChild.AppendChild(Gc);

                //LINE1
                Gc = xmldoc.CreateElement("LINE1");
                if (PrgInfo.Line1)
                {
                    Gc.InnerText = "ON";
                }
                else
                {
                    Gc.InnerText = "OFF";
                }
                xmlChild.AppendChild(Gc);

                //LINE2
                Gc = xmldoc.CreateElement("LINE2");
                if (PrgInfo.Line2)
                {
                    Gc.InnerText = "ON";
                }
                else
                {
                    Gc.InnerText = "OFF";
                }
                xmlChild.AppendChild(Gc);

                //ストリームパターン
                if (PrgInfo.StreamOutput && ConvertHexStrFromBool(PrgInfo.StreamPattern, ref hexText, 32) == 0)
                {
                    Gc = xmldoc.CreateElement("STREAM");
                    Gc.InnerText = hexText;
                    xmlChild.AppendChild(Gc);
                }

                //COMMON感追加
                xmlMain.AppendChild(xmlChild);


                //特性設定感
                if (PrgInfo.PlayMethod >= (int)EnumPlayMethod.REPEAT && PrgInfo.PlayMethod <= (int)EnumPlayMethod.DELAY)
                {
                    xmlChild = xmldoc.CreateElement("CHARACTERISTIC");

                    //連続再生のみ
                    if (PrgInfo.PlayMethod == (int)EnumPlayMethod.REPEAT)
                    {
                        //繰り返し回数
                        Gc = xmldoc.CreateElement("REPEAT");
                        RepeatNumNum = xmldoc.CreateElement("COUNT");
                        // RepeatNum -1 stands for an unlimited count and is written as "INF"; any
                        // other value is written as a number.
                        if (PrgInfo.RepeatNum == -1)
                            RepeatNumNum.InnerText = "INF";
                        else
                            RepeatNumNum.InnerText = PrgInfo.RepeatNum.ToString();
                        Gc.AppendChild(RepeatNumNum);
                        xmlChild.AppendChild(Gc);
                    }

                    //リピートインターバル感
                    Gc = xmldoc.CreateElement("INTERVAL");
                    // TIME is encoded per method. REPEAT stores RepeatInterval in tenths; INTERVAL
                    // stores IntervalTime in tenths, with 0 written as "INF"; DELAY stores
                    // IntervalTime unscaled. For example, INTERVAL with IntervalTime 30 writes
                    // "300", which ReadPrg divides back to 30.
                    switch (PrgInfo.PlayMethod)
                    {
                        case (int)EnumPlayMethod.REPEAT:  //0:連続
                            RepeatNumNum = xmldoc.CreateElement("TIME");
                            RepeatNumNum.InnerText = (PrgInfo.RepeatInterval * 10).ToString();
                            Gc.AppendChild(RepeatNumNum);
                            break;
                        case (int)EnumPlayMethod.DELAY:  //2:遅延
                            RepeatNumNum = xmldoc.CreateElement("TIME");
                            RepeatNumNum.InnerText = PrgInfo.IntervalTime.ToString();
                            Gc.AppendChild(RepeatNumNum);
                            break;
                        case (int)EnumPlayMethod.INTERVAL:  //1:間欠
                            RepeatNumNum = xmldoc.CreateElement("TIME");
                            if (PrgInfo.IntervalTime == 0)
                            {
                                RepeatNumNum.InnerText = "INF";
                            }
                            else
                            {
                                RepeatNumNum.InnerText = (PrgInfo.IntervalTime * 10).ToString();
                            }
                            Gc.AppendChild(RepeatNumNum);
                            break;
                        default:
                            return false;
                    }

                    //連続再生の時のみ
                    if (PrgInfo.PlayMethod == (int)EnumPlayMethod.REPEAT)
                    {
                        //時間内リピートビジー
                        RepeatNumNum = xmldoc.CreateElement("BUSY");
                        // For REPEAT, BUSY carries RepeatBusy. The branch below carries
                        // IntervalBusy for DELAY and INTERVAL, the same split ReadPrg uses when
                        // mapping the element back.
                        if (PrgInfo.RepeatBusy)
                        {
                            RepeatNumNum.InnerText = "ON";
                        }
                        else
                        {
                            RepeatNumNum.InnerText = "OFF";
                        }
                        Gc.AppendChild(RepeatNumNum);
                    }

                    //遅延、間欠再生の時のみ
                    else if (PrgInfo.PlayMethod == (int)EnumPlayMethod.DELAY || PrgInfo.PlayMethod == (int)EnumPlayMethod.INTERVAL)
                    {
                        //時間単位リピートビジー
                        RepeatNumNum = xmldoc.CreateElement("BUSY");
                        if (PrgInfo.IntervalBusy)
                        {
                            RepeatNumNum.InnerText = "ON";
                        }
                        else
                        {
                            RepeatNumNum.InnerText = "OFF";
                        }
                        Gc.AppendChild(RepeatNumNum);
                    }

                    xmlChild.AppendChild(Gc);

                }

                //再生方式に応じたノードがあるか見る
                switch (PrgInfo.PlayMethod)
                {
                    //連続または、間欠または、遅延再生
                    case (int)EnumPlayMethod.REPEAT:
                    case (int)EnumPlayMethod.INTERVAL:
                    case (int)EnumPlayMethod.DELAY:
                        Gc = xmldoc.CreateElement("CONTROLOUT");
                        // CONTROLOUT is appended only after the 8-bit BusyPattern converts. If
                        // conversion fails, the break skips the append, and the element does not
                        // appear in the file.
                        if (ConvertHexStrFromBool(PrgInfo.BusyPattern, ref hexText, 8) != 0)
                            break;
                        else
                            Gc.InnerText = hexText;
                        xmlChild.AppendChild(Gc);
                        break;

                    default:
                        break;
                }

                // For the timed methods, xmlChild is CHARACTERISTIC here. For CONTINUE it still
                // refers to COMMON, which is already a child of SETTING. Appending an existing
                // child moves it to the end, where it already sits, so SETTING then holds only
                // COMMON.
                xmlMain.AppendChild(xmlChild);

				elem.AppendChild(xmlMain);

                //EVPRGノード追加
                int StepCount = 0;
                // Only EVENT and SILENT entries are written, and StepCount numbers them
                // consecutively from 0. Entries of any other type are dropped, and later steps
                // shift down. For example, the types EVENT, other, SILENT produce STEP 0 and STEP
                // 1.
                for (int i = 0; i < PrgInfo.EvPrgStep.Length; i++)
                {
                    if (PrgInfo.EvPrgStep[i].Type == (int)EnumStepType.EVENT)
                    {
                        xmlMain = xmldoc.CreateElement("EVPRG");
                        // The "D" format writes the step number as plain decimal digits, which is
                        // the form ReadPrg parses with int.TryParse.
                        xmlMain.SetAttribute("STEP", StepCount.ToString("D"));

                        // A non-negative CNum is split into BLOCK = CNum / 128 and C_NUM = CNum %
                        // 128; for example, 261 gives BLOCK 2 and C_NUM 5. A negative CNum writes
                        // an EVPRG element with the STEP attribute and no children.
                        if (PrgInfo.EvPrgStep[i].CNum >= 0)
                        {
                            //BLOCK
                            cnum1 = PrgInfo.EvPrgStep[i].CNum / 128;
                            xmlChild = xmldoc.CreateElement("BLOCK");
                            xmlChild.InnerText = cnum1.ToString();

                            xmlMain.AppendChild(xmlChild);
                        
                            //CNUM
                            cnum2 = PrgInfo.EvPrgStep[i].CNum % 128;
                            xmlChild = xmldoc.CreateElement("C_NUM");
                            xmlChild.InnerText = cnum2.ToString();
                        
                            xmlMain.AppendChild(xmlChild);
                        }

                        elem.AppendChild(xmlMain);
                        StepCount++;
                    }
                    else if (PrgInfo.EvPrgStep[i].Type == (int)EnumStepType.SILENT)
                    {
                        xmlMain = xmldoc.CreateElement("EVPRG");
                        xmlMain.SetAttribute("STEP", StepCount.ToString("D"));

                        //SILENT
                        silTime = PrgInfo.EvPrgStep[i].SilentTime;
                        xmlChild = xmldoc.CreateElement("SILENT");
                        xmlChild.InnerText = silTime.ToString();

                        xmlMain.AppendChild(xmlChild);
                        elem.AppendChild(xmlMain);
                        StepCount++;
                    }
                }

                // Save is the only call that touches the file. An exception while the tree is
                // being built leaves any previous file as it was, and a failure inside Save itself
                // is caught and reported as false.
                xmldoc.Save(filePath);

            }
            catch
            {
                blnReturn = false;
            }

            return blnReturn;
        }

        /// <summary>
        /// PRGテーブルの削除
        /// </summary>
        /// <param name="filePath">削除するファイルの絶対パス</param>
        /// <returns>削除結果</returns>
        public static bool DeletePrg(string filePath)
        {
            try
            {
                // A file that does not exist counts as deleted and gives true. Only an exception
                // from the existence check or File.Delete, such as a locked file or denied access,
                // gives false.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch
            {
                return false; ;
            }

            return true;
        }

        /// <summary>
        /// 指定緊急手動テーブルの読み込み
        /// </summary>
        /// <param name="filePath">読み込むファイルのパス</param>
        /// <returns>読み込み結果</returns>
        public static bool ReadPrgEmg(string filePath, ref EvPrgEmg retPrg)
        {
            // Unlike ReadPrg, this reader treats a missing file as an error. After the root and
            // PRG_NAME checks it is lenient: a missing element, or an unrecognized or out-of-range
            // value, leaves that field as the new EvPrgEmg set it rather than failing the read.
            retPrg = new EvPrgEmg();

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                int iret = -1;
                int[] tmpCNum = new int[32];

                //ファイルあるか確認
                if (!File.Exists(filePath))
                    throw new Exception();

                xmldoc.Load(filePath);

                XmlNodeList nodes = xmldoc.SelectNodes("/EVPRGTBL");
                if (nodes.Count == 0)
                {
                    throw new Exception();
                }

                //プログラム名読み込み
                nodes = xmldoc.SelectNodes("/EVPRGTBL/PRG_NAME");
                if (nodes.Count > 0)
                    retPrg.ProgamName = nodes[nodes.Count - 1].InnerText;
                else
                    throw new Exception();

                //COMMON要素の読み込み
                //再生方式
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/METHOD");
                if (nodes.Count > 0)
                {
                    // Only "P" is recognized; any other letter leaves PlayMethod at its default.
                    // WritePrgEmg writes "P" as a fixed value.
                    switch (nodes[nodes.Count - 1].InnerText)
                    {
                        case "P":
                            retPrg.PlayMethod = (int)EnumPlayMethod.REPEAT;
                            break;
                        default:
                            break;
                    }
                }

                //AGC判別
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/AGC");
                if (nodes.Count > 0)
                {
                    switch (nodes[nodes.Count - 1].InnerText)
                    {
                        case ("ON"):
                            retPrg.Agc = true;
                            break;
                        case ("OFF"):
                            retPrg.Agc = false;
                            break;
                        default:
                            break;
                    }
                }

                //音量
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/VOL");
                if (nodes.Count > 0)
                {
                    // Volume is accepted here only in 0–9, a narrower range than ReadPrg's 0–10. A
                    // value outside it is silently ignored rather than failing the read.
                    if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 0, 9) == 0)
                        retPrg.Volume = iret;
                }

                //プライオリティ
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/PRIORITY");
                if (nodes.Count > 0)
                {
                    // Priority is accepted only when it is exactly 1. Any other value leaves
                    // Priority at the EvPrgEmg default.
                    if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 1, 1) == 0)
                        retPrg.Priority = iret;
                }

                //LINE1
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/LINE1");
                if (nodes.Count > 0)
                {
                    switch (nodes[nodes.Count - 1].InnerText)
                    {
                        case ("ON"):
                            retPrg.Line1 = true;
                            break;
                        case ("OFF"):
                            retPrg.Line1 = false;
                            break;
                        default:
                            break;
                    }
                }

                //LINE2
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/LINE2");
                if (nodes.Count > 0)
                {
                    switch (nodes[nodes.Count - 1].InnerText)
                    {
                        case ("ON"):
                            retPrg.Line2 = true;
                            break;
                        case ("OFF"):
                            retPrg.Line2 = false;
                            break;
                        default:
                            break;
                    }
                }

                //ストリームパターン
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/STREAM");
                if (nodes.Count > 0)
                {
                    // A present STREAM that parses fills the pattern. Stream output is turned off
                    // only when the text is exactly "00000000", so the test compares characters,
                    // not the parsed number. A STREAM that fails to parse leaves both fields
                    // untouched.
                    if (GetBitFromXml(ref tmpCNum, nodes[nodes.Count - 1], 32) == 0)
                    {
                        if (nodes[nodes.Count - 1].InnerText == "00000000")
                            retPrg.StreamOutput = false;
                        else
                            retPrg.StreamOutput = true;

                        tmpCNum.CopyTo(retPrg.StreamPattern, 0);
                    }
                }
                else
                {
                    // With no STREAM element, output is off and all 32 pattern entries are
                    // cleared, the same size as the temporary array used for decoding.
                    retPrg.StreamOutput = false;
                    for (int i = 0; i < 32; i++)
                        retPrg.StreamPattern[i] = 0;
                }


                // The count follows ReadPrg's rule: "INF" becomes -1, other text must be 0–127.
                // Here a bad value is skipped instead of failing the read.
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/REPEAT/COUNT");
                if (nodes.Count > 0)
                {
                    //繰り返し回数
                    if (nodes[nodes.Count - 1].InnerText == "INF")
                    {
                        retPrg.RepeatNum = -1;
                    }
                    else
                    {
                        if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 0, 127) == 0)
                            retPrg.RepeatNum = iret;
                    }

                }

                // REPEAT/TIME is read whether or not the count is unlimited. "INF" becomes -1;
                // otherwise the value must be 5–120 to be kept. WritePrgEmg writes this element
                // only when RepeatNum is -1.
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/REPEAT/TIME");
                if (nodes.Count > 0)
                {
                    //繰り返し時間
                    if (nodes[nodes.Count - 1].InnerText == "INF")
                    {
                        retPrg.RepeatTime = -1;
                    }
                    else
                    {
                        if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 5, 120) == 0)
                            retPrg.RepeatTime = iret;
                    }
                }

                // INTERVAL/TIME is in tenths and is truncated on division, so 55 gives 5.
                // WritePrgEmg writes RepeatInterval × 10, which reads back to the same value.
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/INTERVAL/TIME");
                if (nodes.Count > 0)
                {
                    //リピートインターバル0.1~594sec(10min)
                    if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 0, 5940) == 0)
                        retPrg.RepeatInterval = iret / 10;
                }

                // BUSY maps to RepeatBusy only, since this layout has no interval-busy flag; text
                // other than "ON" or "OFF" leaves the flag unchanged.
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/INTERVAL/BUSY");
                if (nodes.Count > 0)
                {
                    //時間内リピートビジー
                    switch (nodes[nodes.Count - 1].InnerText)
                    {
                        case ("ON"):
                            retPrg.RepeatBusy = true;
                            break;
                        case ("OFF"):
                            retPrg.RepeatBusy = false;
                            break;
                        default:
                            break;
                    }
                }

            }
            catch
            {
                // Only exceptions reach here: a missing file, a load failure, or a missing root or
                // PRG_NAME. The caller gets false and a null retPrg.
                retPrg = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定緊急手動テーブルへの保存
        /// </summary>
        /// <param name="filePath">書き込むファイルの絶対パス</param>
        /// <returns>書き込み結果</returns>
        public static bool WritePrgEmg(string filePath, EvPrgEmg PrgInfo)
        {
            // Builds the reduced layout: PRG_NAME, then SETTING with COMMON and a CHARACTERISTIC
            // holding REPEAT and INTERVAL. No PRG_NO, CONTROLOUT or EVPRG steps are written.
            bool blnReturn = true;

            try
            {
                string hexText = "";

                XmlElement xmlMain = null;
                XmlElement xmlChild = null;
                XmlElement Gc = null;
                XmlDocument xmldoc = new XmlDocument();
                XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
				XmlElement elem = xmldoc.CreateElement("EVPRGTBL");

				xmldoc.AppendChild(xmldecl);
				xmldoc.AppendChild(elem);

                //PRG_NAME
                xmlMain = xmldoc.CreateElement("PRG_NAME");
                xmlMain.InnerText = PrgInfo.ProgamName;
                elem.AppendChild(xmlMain);

                //SETTING感
                xmlMain = xmldoc.CreateElement("SETTING");

                //Common感
                xmlChild = xmldoc.CreateElement("COMMON");

                //報知方式 連続固定
                Gc = xmldoc.CreateElement("METHOD");
                // The play method is written as "P" regardless of PrgInfo.PlayMethod, which is the
                // only letter ReadPrgEmg recognizes.
                Gc.InnerText = "P";
                xmlChild.AppendChild(Gc);

                //AGC
                Gc = xmldoc.CreateElement("AGC");
                if (PrgInfo.Agc)
                    Gc.InnerText = "ON";
                else
                    Gc.InnerText = "OFF";
                xmlChild.AppendChild(Gc);


                //音量
                Gc = xmldoc.CreateElement("VOL");
                Gc.InnerText = PrgInfo.Volume.ToString();
                xmlChild.AppendChild(Gc);

                //プライオリティ
                Gc = xmldoc.CreateElement("PRIORITY");
                Gc.InnerText = PrgInfo.Priority.ToString();
                xmlChild.AppendChild(Gc);

                //LINE1
                Gc = xmldoc.CreateElement("LINE1");
                if (PrgInfo.Line1)
                {
                    Gc.InnerText = "ON";
                }
                else
                {
                    Gc.InnerText = "OFF";
                }
                xmlChild.AppendChild(Gc);

                //LINE2
                Gc = xmldoc.CreateElement("LINE2");
                if (PrgInfo.Line2)
                {
                    Gc.InnerText = "ON";
                }
                else
                {
                    Gc.InnerText = "OFF";
                }
                xmlChild.AppendChild(Gc);

                //ストリームパターン
                if (PrgInfo.StreamOutput && ConvertHexStrFromBool(PrgInfo.StreamPattern, ref hexText, 32) == 0)
                {
                    Gc = xmldoc.CreateElement("STREAM");
                    Gc.InnerText = hexText;
                    xmlChild.AppendChild(Gc);
                }

                //COMMON感追加
                xmlMain.AppendChild(xmlChild);

                xmlChild = xmldoc.CreateElement("CHARACTERISTIC");

                //繰り返し回数
                Gc = xmldoc.CreateElement("REPEAT");
                XmlElement RepeatNumNum = xmldoc.CreateElement("COUNT");
                // RepeatNum -1 is written as "INF", which ReadPrgEmg maps back to -1.
                if (PrgInfo.RepeatNum == -1)
                    RepeatNumNum.InnerText = "INF";
                else
                    RepeatNumNum.InnerText = PrgInfo.RepeatNum.ToString();
                Gc.AppendChild(RepeatNumNum);

                //繰り返し時間
                if (PrgInfo.RepeatNum == -1)
                {
                    // REPEAT/TIME is written only for an unlimited count, so with a finite count
                    // RepeatTime is not saved at all. A RepeatTime of -1 becomes "INF".
                    RepeatNumNum = xmldoc.CreateElement("TIME");
                    if (PrgInfo.RepeatTime == -1)
                        RepeatNumNum.InnerText = "INF";
                    else
                        RepeatNumNum.InnerText = PrgInfo.RepeatTime.ToString();

                    Gc.AppendChild(RepeatNumNum);
                }

                xmlChild.AppendChild(Gc);

                //リピートインターバル感
                Gc = xmldoc.CreateElement("INTERVAL");
                RepeatNumNum = xmldoc.CreateElement("TIME");
                // RepeatInterval is stored in tenths. For example, 5 is written as "50", and
                // ReadPrgEmg's division by ten gives 5 again.
                RepeatNumNum.InnerText = (PrgInfo.RepeatInterval * 10).ToString();
                Gc.AppendChild(RepeatNumNum);

                //時間内リピートビジー
                RepeatNumNum = xmldoc.CreateElement("BUSY");
                if (PrgInfo.RepeatBusy)
                {
                    RepeatNumNum.InnerText = "ON";
                }
                else
                {
                    RepeatNumNum.InnerText = "OFF";
                }
                Gc.AppendChild(RepeatNumNum);
                xmlChild.AppendChild(Gc);

                //特性設定感追加
                xmlMain.AppendChild(xmlChild);


                //感追加
                elem.AppendChild(xmlMain);


                // The file is saved only after the whole tree is built. Any exception before or
                // during Save is reported as false through blnReturn.
                xmldoc.Save(filePath);

            }
            catch
            {
                blnReturn = false;
            }

            return blnReturn;
        }

        /// <summary>
        /// 指定遠隔起動テーブルの読み込み
        /// </summary>
        /// <param name="filePath">読み込むファイルのパス</param>
        /// <returns>読み込み結果</returns>
        public static bool ReadPrgRem(string filePath, ref EvPrgRem retPrg)
        {
            // Reads the reduced layout into an EvPrgRem, with the same required elements and the
            // same lenient field rules as ReadPrgEmg. A missing file, load failure, or absent root
            // or PRG_NAME gives false and a null retPrg.
            retPrg = new EvPrgRem();

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                int iret = -1;
                int[] tmpCNum = new int[32];

                //ファイルあるか確認
                if (!File.Exists(filePath))
                    throw new Exception();

                xmldoc.Load(filePath);

                XmlNodeList nodes = xmldoc.SelectNodes("/EVPRGTBL");
                if (nodes.Count == 0)
                {
                    throw new Exception();
                }

                //プログラム名読み込み
                nodes = xmldoc.SelectNodes("/EVPRGTBL/PRG_NAME");
                if (nodes.Count > 0)
                    retPrg.ProgamName = nodes[nodes.Count - 1].InnerText;
                else
                    throw new Exception();

                //COMMON要素の読み込み
                //再生方式
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/METHOD");
                if (nodes.Count > 0)
                {
                    switch (nodes[nodes.Count - 1].InnerText)
                    {
                        // Only "P" is recognized, matching the fixed value WritePrgRem writes.
                        case "P":
                            retPrg.PlayMethod = (int)EnumPlayMethod.REPEAT;
                            break;
                        default:
                            break;
                    }
                }

                //AGC判別
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/AGC");
                if (nodes.Count > 0)
                {
                    switch (nodes[nodes.Count - 1].InnerText)
                    {
                        case ("ON"):
                            retPrg.Agc = true;
                            break;
                        case ("OFF"):
                            retPrg.Agc = false;
                            break;
                        default:
                            break;
                    }
                }

                //音量
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/VOL");
                if (nodes.Count > 0)
                {
                    // Volume is accepted in 0–9 and priority only as 1. Values outside these
                    // ranges are skipped instead of failing the read.
                    if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 0, 9) == 0)
                        retPrg.Volume = iret;
                }

                //プライオリティ
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/PRIORITY");
                if (nodes.Count > 0)
                {
                    if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 1, 1) == 0)
                        retPrg.Priority = iret;
                }

                //LINE1
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/LINE1");
                if (nodes.Count > 0)
                {
                    switch (nodes[nodes.Count - 1].InnerText)
                    {
                        case ("ON"):
                            retPrg.Line1 = true;
                            break;
                        case ("OFF"):
                            retPrg.Line1 = false;
                            break;
                        default:
                            break;
                    }
                }

                //LINE2
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/LINE2");
                if (nodes.Count > 0)
                {
                    switch (nodes[nodes.Count - 1].InnerText)
                    {
                        case ("ON"):
                            retPrg.Line2 = true;
                            break;
                        case ("OFF"):
                            retPrg.Line2 = false;
                            break;
                        default:
                            break;
                    }
                }

                //ストリームパターン
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/STREAM");
                // STREAM is decoded from the last matched node. On success, output is off only for
                // the exact text "00000000" and the pattern is copied. When GetBitFromXml returns
                // -1, which includes a null node, the pattern is cleared and output is off.
                if (GetBitFromXml(ref tmpCNum, nodes[nodes.Count - 1], 32) == 0)
                {
                    if (nodes[nodes.Count - 1].InnerText == "00000000")
                        retPrg.StreamOutput = false;
                    else
                        retPrg.StreamOutput = true;

                    tmpCNum.CopyTo(retPrg.StreamPattern, 0);
                }
                else
                {
                    retPrg.StreamOutput = false;
                    for (int i = 0; i < 32; i++)
                        retPrg.StreamPattern[i] = 0;
                }

                // The count rule is "INF" → -1, otherwise 0–127; a value outside that range is
                // skipped.
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/REPEAT/COUNT");
                if (nodes.Count > 0)
                {
                    //繰り返し回数
                    if (nodes[nodes.Count - 1].InnerText == "INF")
                    {
                        retPrg.RepeatNum = -1;
                    }
                    else
                    {
                        if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 0, 127) == 0)
                            retPrg.RepeatNum = iret;
                    }

                }

                // The time rule is "INF" → -1, otherwise 5–120. WritePrgRem writes this element
                // only for an unlimited count.
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/REPEAT/TIME");
                if (nodes.Count > 0)
                {
                    //繰り返し時間
                    if (nodes[nodes.Count - 1].InnerText == "INF")
                    {
                        retPrg.RepeatTime = -1;
                    }
                    else
                    {
                        if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 5, 120) == 0)
                            retPrg.RepeatTime = iret;
                    }
                }

                // The interval is in tenths with truncating division, matching the × 10 in
                // WritePrgRem.
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/INTERVAL/TIME");
                if (nodes.Count > 0)
                {
                    //リピートインターバル0.1~594sec(10min)
                    if (GetInt32FromXml(ref iret, nodes[nodes.Count - 1], 0, 5940) == 0)
                        retPrg.RepeatInterval = iret / 10;
                }

                // BUSY maps to RepeatBusy; any text other than "ON" or "OFF" keeps the default.
                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/INTERVAL/BUSY");
                if (nodes.Count > 0)
                {
                    //時間内リピートビジー
                    switch (nodes[nodes.Count - 1].InnerText)
                    {
                        case ("ON"):
                            retPrg.RepeatBusy = true;
                            break;
                        case ("OFF"):
                            retPrg.RepeatBusy = false;
                            break;
                        default:
                            break;
                    }
                }

            }
            catch
            {
                retPrg = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定遠隔起動テーブルへの保存
        /// </summary>
        /// <param name="filePath">書き込むファイルの絶対パス</param>
        /// <returns>書き込み結果</returns>
        public static bool WritePrgRem(string filePath, EvPrgRem PrgInfo)
        {
            // Writes the same reduced layout and encodings as WritePrgEmg, taken from an EvPrgRem,
            // so ReadPrgRem can read the file back.
            bool blnReturn = true;

            try
            {
                string hexText = "";

                XmlElement xmlMain = null;
                XmlElement xmlChild = null;
                XmlElement Gc = null;
                XmlDocument xmldoc = new XmlDocument();
                XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
				XmlElement elem = xmldoc.CreateElement("EVPRGTBL");

				xmldoc.AppendChild(xmldecl);
				xmldoc.AppendChild(elem);

                //PRG_NAME
                xmlMain = xmldoc.CreateElement("PRG_NAME");
                xmlMain.InnerText = PrgInfo.ProgamName;
                elem.AppendChild(xmlMain);

                //SETTING感
                xmlMain = xmldoc.CreateElement("SETTING");

                //Common感
                xmlChild = xmldoc.CreateElement("COMMON");

                //報知方式 連続固定
                Gc = xmldoc.CreateElement("METHOD");
                Gc.InnerText = "P";
                xmlChild.AppendChild(Gc);

                //AGC
                Gc = xmldoc.CreateElement("AGC");
                if (PrgInfo.Agc)
                    Gc.InnerText = "ON";
                else
                    Gc.InnerText = "OFF";
                xmlChild.AppendChild(Gc);


                //音量
                Gc = xmldoc.CreateElement("VOL");
                Gc.InnerText = PrgInfo.Volume.ToString();
                xmlChild.AppendChild(Gc);

                //プライオリティ
                Gc = xmldoc.CreateElement("PRIORITY");
                Gc.InnerText = PrgInfo.Priority.ToString();
                xmlChild.AppendChild(Gc);

                //LINE1
                Gc = xmldoc.CreateElement("LINE1");
                if (PrgInfo.Line1)
                {
                    Gc.InnerText = "ON";
                }
                else
                {
                    Gc.InnerText = "OFF";
                }
                xmlChild.AppendChild(Gc);

                //LINE2
                Gc = xmldoc.CreateElement("LINE2");
                if (PrgInfo.Line2)
                {
                    Gc.InnerText = "ON";
                }
                else
                {
                    Gc.InnerText = "OFF";
                }
                xmlChild.AppendChild(Gc);

                //ストリームパターン
                if (PrgInfo.StreamOutput && ConvertHexStrFromBool(PrgInfo.StreamPattern, ref hexText, 32) == 0)
                {
                    Gc = xmldoc.CreateElement("STREAM");
                    Gc.InnerText = hexText;
                    xmlChild.AppendChild(Gc);
                }

                //COMMON感追加
                xmlMain.AppendChild(xmlChild);

                xmlChild = xmldoc.CreateElement("CHARACTERISTIC");

                //繰り返し回数
                Gc = xmldoc.CreateElement("REPEAT");
                XmlElement RepeatNumNum = xmldoc.CreateElement("COUNT");
                if (PrgInfo.RepeatNum == -1)
                    RepeatNumNum.InnerText = "INF";
                else
                    RepeatNumNum.InnerText = PrgInfo.RepeatNum.ToString();
                Gc.AppendChild(RepeatNumNum);

                //繰り返し時間
                if (PrgInfo.RepeatNum == -1)
                {
                    // As in WritePrgEmg, TIME under REPEAT exists only when RepeatNum is -1.
                    // RepeatTime -1 is written as "INF".
                    RepeatNumNum = xmldoc.CreateElement("TIME");
                    if (PrgInfo.RepeatTime == -1)
                        RepeatNumNum.InnerText = "INF";
                    else
                        RepeatNumNum.InnerText = PrgInfo.RepeatTime.ToString();

                    Gc.AppendChild(RepeatNumNum);

                }

                xmlChild.AppendChild(Gc);

                //リピートインターバル
                Gc = xmldoc.CreateElement("INTERVAL");
                RepeatNumNum = xmldoc.CreateElement("TIME");
                // The stored interval is RepeatInterval × 10. For example, 12 becomes "120", which
                // ReadPrgRem divides back to 12.
                RepeatNumNum.InnerText = (PrgInfo.RepeatInterval * 10).ToString();
                Gc.AppendChild(RepeatNumNum);

                //時間内リピートビジー
                RepeatNumNum = xmldoc.CreateElement("BUSY");
                if (PrgInfo.RepeatBusy)
                {
                    RepeatNumNum.InnerText = "ON";
                }
                else
                {
                    RepeatNumNum.InnerText = "OFF";
                }
                Gc.AppendChild(RepeatNumNum);
                xmlChild.AppendChild(Gc);

                //特性設定感追加
                xmlMain.AppendChild(xmlChild);


                //感追加
                elem.AppendChild(xmlMain);


                xmldoc.Save(filePath);

            }
            catch
            {
                blnReturn = false;
            }

            return blnReturn;
        }


        /// <summary>
        /// XML文書の特定Nodeから読み込んで、Intで返す
        /// </summary>
        /// <param name="retValue">取得した値</param>
        /// <param name="xmlNode">ターゲットのXMLノード</param>
        /// <param name="minValue">許容する最小値</param>
        /// <param name="maxValue">許容する最大値</param>
        /// <returns>0:正常 11:範囲外 -1:異常</returns>
        private static int GetInt32FromXml(ref int retValue, XmlNode xmlNode, int minValue, int maxValue)
        {
            // Returns 0 and sets retValue when the text parses and lies in [minValue, maxValue].
            // It returns 11 when the text parses but falls outside the range, and -1 when the node
            // is null or the text is not an integer. retValue changes only on success. With min 0
            // and max 10: "7" → 0 with retValue 7; "12" → 11; "abc" → -1.
            int iret = 0;
            try
            {
                string sTmp = xmlNode.InnerText;
                // int.Parse uses the current culture and accepts surrounding white space and a
                // leading sign, so " 5 " is read as 5. A decimal point such as "5.0" throws and
                // gives -1.
                int iTmp = int.Parse(sTmp);
                if (iTmp < minValue || iTmp > maxValue)
                {
                    iret = 11;
                }
                else
                {
                    retValue = iTmp;
                }
            }
            catch
            {
                iret = -1;
            }
            return iret;
        }

        /// <summary>
        /// XML文書の特定Nodeから16進数文字列を読み込んで、Int配列(bit)で返す
        /// </summary>
        /// <param name="retValue">取得したビット配列</param>
        /// <param name="xmlNode">ターゲットのXMLノード</param>
        /// <param name="bitNum">取得するビット数</param>
        /// <returns>0:正常 -1:異常</returns>
        private static int GetBitFromXml(ref int[] retValue, XmlNode xmlNode, Int32 bitNum)
        {
            // Returns 0 after writing bitNum entries of retValue as 0 or 1, with bit i of the
            // parsed number going to element i. It returns -1 for a null node, text that is empty,
            // not hexadecimal or too large for 32 bits, or an array shorter than bitNum; in that
            // last case, the entries before the failing index have already been written.
            int iret = 0;
            try
            {
                if (xmlNode == null)
                {
                    return -1;
                }
                string strTmp = xmlNode.InnerText;
                // Base-16 conversion accepts up to eight hex digits. "FFFFFFFF" parses to -1,
                // whose two's-complement form has all 32 bits set, so every element becomes 1.
                int iTmp = Convert.ToInt32(strTmp, 16);
                for (int i = 0; i < bitNum; i++)
                {
                    if ((iTmp & (1 << i)) != 0)
                    {
                        retValue[i] = 1;
                    }
                    else
                    {
                        retValue[i] = 0;
                    }
                }
            }
            catch
            {
                iret = -1;
            }
            return iret;
        }

        /// <summary>
        /// Bool(bit)配列から、16進数文字列に変換　1byteづつ16進数
        /// </summary>
        /// <param name="boolBefore">16進数に変換する配列</param>
        /// <param name="stringAfter">16進数に変換後文字列</param>
        /// <param name="size">対象配列のサイズ（bit）</param>
        /// <returns>処理結果</returns>
        public static int ConvertHexStrFromBool(int[] boolBefore, ref string stringAfter, int size)
        {
            // Packs size/8 bytes, most significant byte first. Each byte is built from eight
            // consecutive entries, with the lower index as the lower bit, and is emitted as two
            // uppercase hex digits, the inverse of GetBitFromXml. For example, with size 8 and
            // entries 0 and 7 set, the result is "81". Only entries equal to 1 set a bit; any
            // other value counts as 0.
            int iret = 0;

            try
            {
                stringAfter = "";

                //byteカウントを上から数える
                for (int countByte = size / 8; countByte > 0; countByte--)
                {
                    // countByte runs from size/8 down to 1, so the bytes from the end of the array
                    // are emitted first. A size not divisible by 8 leaves its last few entries out
                    // of the text.
                    byte convertByte = 0;

                    //byte変換をbit0から
                    for (int countBit = 0; countBit < 8; countBit++)
                    {
                        if (boolBefore[(countByte - 1) * 8 + countBit] == 1)
                            convertByte = (byte)(convertByte | (1 << countBit));
                    }
                    // "X2" always gives two digits, so size 32 yields exactly eight characters and
                    // size 8 yields two.
                    stringAfter = stringAfter + convertByte.ToString("X2");

                }
            }
            catch
            {
                // An array shorter than size throws while indexing. stringAfter may then hold
                // digits for the bytes already done, so callers use it only when 0 is returned.
                iret = -1;
            }

            return iret;
        }

        /// <summary>
        /// Examines program files in the EVPRG and EVEMG folders of the directory that contains
        /// folderPath. Files missing a required section are skipped rather than failing the check.
        /// False comes from a missing EVPRG folder while evwrd is non-empty, or from any exception,
        /// such as a non-numeric file number, malformed XML, an unparsable STEP or a missing EVEMG
        /// folder.
        /// </summary>
        public static bool CheckEvprgFile(string folderPath, ref List<WordNumber> evwrd)
        {
            const string HEADER = "EVPRG";
            const string PRG = "EVPRG_";
            const string REM = "REM";
            const string EMG = "EMG";
            const string EVPRGPATH = "\\EVPRG";
            const string EVPRGSPATH = "\\EVEMG";

            //形式が合っているか見る。
            bool isAns = true;
            try
            {
                XmlDocument xmldoc = new XmlDocument(); ;
                XmlNodeList nodes;
                XmlElement wk;

                //wav数
                string prgFile_num = "";

                //報知方式
                int repeatType = -1;

                // GetDirectoryName drops the last path component, so a folderPath of dir\name
                // leads to dir\EVPRG. The folder suffixes are joined with a backslash.
                string PrgPath = Path.GetDirectoryName(folderPath);
                string fullPath = PrgPath + EVPRGPATH;
                //EVPRG読み込み
                if (!Directory.Exists(fullPath))
                {
                    // When the EVPRG folder does not exist, the result depends only on whether
                    // evwrd is empty. The EVEMG folder is not examined in either case.
                    if (evwrd.Count != 0)
                    {
                        isAns = false;
                        return isAns;
                    }
                    else
                    {
                        return isAns;
                    }
                }

                string[] files = Directory.GetFiles(fullPath, HEADER + "???.xml");
                for (int i = 0; i < files.GetLength(0); i++)
                {
                    var fileStrings = files[i].ToString();
                    string fileName = System.IO.Path.GetFileName(fileStrings);

                    var start = HEADER.Length;
                    // The three characters after the five-letter header are taken as the program
                    // number. Text that is not an integer makes int.Parse throw, and the whole
                    // check returns false; a negative number such as "-01" skips the file.
                    prgFile_num = fileName.Substring(start, 3);

                    //ファイル名から提携のファイル番号なのか判断
                    if (int.Parse(prgFile_num) >= 0)
                    {
                        // One XmlDocument is reused for every file, and each Load replaces its
                        // previous content.
                        xmldoc.Load(files[i]);

                        //形式ここから確認
                        //EVPRGTBLの確認
                        nodes = xmldoc.SelectNodes("/EVPRGTBL");
                        if (nodes.Count == 0)
                        {
                            // Unlike ReadPrg, a missing root or SETTING moves on to the next file
                            // instead of failing the check.
                            continue;
                        }
                        //SETTING感の確認
                        nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING");
                        if (nodes.Count == 0)
                        {
                            continue;
                        }

                        //報知方式の取得
                        nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON/METHOD");
                        if (nodes.Count > 0)
                        {
                            // repeatType is declared outside the loop, so a file without METHOD is
                            // judged with the value left by the previous file, or -1 for the
                            // first. An unrecognized letter skips the file, because this continue
                            // applies to the enclosing for loop.
                            switch (nodes[nodes.Count - 1].InnerText)
                            {
                                case "P":
                                    repeatType = (int)EnumPlayMethod.REPEAT;
                                    break;
                                case "S":
                                    repeatType = (int)EnumPlayMethod.INTERVAL;
                                    break;
                                case "A":
                                    repeatType = (int)EnumPlayMethod.DELAY;
                                    break;
                                case "C":
                                    repeatType = (int)EnumPlayMethod.CONTINUE;
                                    break;
                                default:
                                    continue;
                            }
                        }

                        nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC");
                        // The section and step checks below run only when CHARACTERISTIC exists. A
                        // file without it passes with no further checks.
                        if (nodes.Count != 0)
                        {
                            //連続再生
                            if (repeatType == (int)EnumPlayMethod.REPEAT)
                            {
                                //再生回数の確認
                                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/REPEAT");
                                // REPEAT needs its REPEAT element. Every method except CONTINUE
                                // needs INTERVAL, the same requirements ReadPrg applies.
                                if (nodes.Count == 0)
                                {
                                    continue;
                                }
                            }

                            //連鎖以外の再生
                            if (repeatType != (int)EnumPlayMethod.CONTINUE)
                            {
                                //再生インターバルの確認
                                nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/INTERVAL");
                                if (nodes.Count == 0)
                                {
                                    continue;
                                }
                            }

                            //EVPRGノード分の数
                            nodes = xmldoc.SelectNodes("/EVPRGTBL/EVPRG");
                            int iBlockNum = 0;
                            int iCNum = 0;
                            for (int j = 0; j < nodes.Count; j++)
                            {
                                wk = (XmlElement)nodes.Item(j);
                                // STEP must parse as an integer; otherwise int.Parse throws and
                                // the check returns false. The parsed value is not kept.
                                int.Parse(wk.GetAttribute("STEP"));

                                XmlNodeList tmpNode;
                                tmpNode = nodes[j].ChildNodes;
                                for (int k = 0; k < tmpNode.Count; k++)
                                {
                                    //SILENTナンバー
                                    if (tmpNode.Item(k).Name == "SILENT")
                                    {
                                        // Scanning a step's children stops at the first SILENT
                                        // child, so children that follow it are not examined.
                                        break;
                                    }
                                    else
                                    {
                                        //BLOCKの数確認
                                        if (tmpNode.Item(k).Name == "BLOCK")
                                        {
                                            GetInt32FromXml(ref iBlockNum, tmpNode.Item(k), 0, 255);
                                        }

                                        //CNUMの数確認
                                        if (tmpNode.Item(k).Name == "C_NUM")
                                        {
                                            GetInt32FromXml(ref iCNum, tmpNode.Item(k), 0, 127);
                                        }
                                    }
                                }
                            }

                            if (!isAns)
                            {
                                break;
                            }
                        }
                    }
                }
                if (!isAns)
                {
                    return isAns;
                }

                //EVEMG読み込み
                //PRGパス作成
                PrgPath = Path.GetDirectoryName(folderPath);

                //EMGパス作成
                fullPath = PrgPath + EVPRGSPATH;

                //EVPRGEMGのパス生成
                files = Directory.GetFiles(fullPath);
                for (int i = 0; i < files.GetLength(0); i++)
                {
                    string fullpath = files[i];
                    string fileName = System.IO.Path.GetFileName(fullpath);

                    // Only EVPRG_EMG.xml and EVPRG_REM.xml are examined, by exact name comparison.
                    // Any other file in the folder, including one whose name differs only in
                    // letter case, is skipped.
                    if (fileName != PRG + EMG + ".xml" && fileName != PRG + REM + ".xml")
                    {
                        continue;
                    }

                    xmldoc.Load(files[i]);

                    //形式ここから確認
                    //EVPRGTBLの確認
                    nodes = xmldoc.SelectNodes("/EVPRGTBL");
                    // Each of the two files must have the root, SETTING, COMMON, CHARACTERISTIC,
                    // REPEAT and INTERVAL elements that WritePrgEmg and WritePrgRem produce. A
                    // missing element skips the file rather than failing the check.
                    if (nodes.Count == 0)
                    {
                        continue;
                    }
                    //SETTING感の確認
                    nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING");
                    if (nodes.Count == 0)
                    {
                        continue;
                    }
                    //COMMON感の確認
                    nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/COMMON");
                    if (nodes.Count == 0)
                    {
                        continue;
                    }

                    //再生方式（連続のみ）
                    //再生回数の確認
                    nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC");
                    if (nodes.Count == 0)
                    {
                        continue;
                    }

                    nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/REPEAT");
                    if (nodes.Count == 0)
                    {
                        continue;
                    }

                    //再生方式（連続のみ）
                    nodes = xmldoc.SelectNodes("/EVPRGTBL/SETTING/CHARACTERISTIC/INTERVAL");
                    if (nodes.Count == 0)
                    {
                        continue;
                    }
                }

                evwrd = null;
            }
            catch
            {
                // Any exception from folder listing, file parsing or number parsing makes the
                // check return false.
                isAns = false;
            }

            return isAns;
        }
    }
}
