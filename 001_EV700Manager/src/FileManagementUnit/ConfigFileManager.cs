/*
 * Converts a device configuration between a TargetConfig buffer and an XML file whose root is
 * EV700SETTING, and also exports a display-oriented CSV listing. ReadSetting loads the XML and
 * checks values against fixed ranges or keyword sets while filling a new buffer; it returns null
 * at the first violation. The GetInt32FromXml, GetIpFromXml and GetBit8FromXml helpers decode one
 * node each and report success as 0. WriteSetting and WriteSettingTemp walk the same sections in
 * the same order and encode them back with ConvertHexStrFromIpStr, ConvertHexStrFromBool and
 * AppendStreamAddress, so their files use the element names and encodings ReadSetting expects. In
 * the XML, IP addresses are eight hex digits and 8-entry flag arrays are a two-digit hex byte; the
 * CSV spells both out in readable form. No state is kept between calls, and every method builds
 * its own document or writer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Xml;
using System.IO;

namespace EV700Manager.FileManagementUnit
{
    /// <summary>
    /// コンフィグファイル管理クラス
    /// </summary>
    public static class ConfigFileManager
    {
        /// <summary>
        /// コンフィグファイル読み込みメソッド(xmlフォーマット)
        /// </summary>
        /// <param name="filePath">読み込むファイルのパス</param>
        /// <returns>読み込みファイル設定バッファ(読込エラー発生時はnull)</returns>
        /// <remarks>対象のファイルを読み込んで、設定保持バッファの作成と値の保存を行う。</remarks>
        /// <remarks>エラーと判定する条件は以下の通りです</remarks>
        /// <remarks>ファイルの読み込みエラー</remarks>
        /// <remarks>xmlフォーマットのスキーマ違反</remarks>
        /// <remarks>数値データ読込エラー</remarks>
        /// <remarks>文字列読込エラー(フォーマット違反等)</remarks>
        public static DataManagementUnit.TargetConfig ReadSetting(string filePath)
        {
            // The buffer is created outside the try so the single catch at the end can replace it
            // with null. Every failure below ends in that catch: an explicit throw, an absent
            // element, or an exception from the XML library. Callers therefore get either a buffer
            // that passed every check or null, never one that is only partly filled.
            DataManagementUnit.TargetConfig setBuffer = new DataManagementUnit.TargetConfig();

            try
            {
                // nodeList is reused by every section. Each section takes the last matching
                // element (index Count - 1), so when an element appears twice the later one wins.
                // When an element is absent, that access either yields no node or throws. The
                // helpers or the outer catch turn both outcomes into a failed read.
                XmlNodeList nodeList;
                // tmpStr and tmpInt are scratch values shared by all sections. Each section
                // overwrites them before use, so no value carries over from one element to the
                // next.
                string tmpStr = "";//一時使用
                int tmpInt = 0;//数値一時使用
                // ip receives each decoded address. It is reset to null before every address read,
                // and the buffer field is assigned only after GetIpFromXml reports 0.
                IPAddress ip = null;

                // XmlResolver is cleared before Load, so the parser does not fetch external
                // resources such as a referenced DTD or external entity. Load throws on a missing
                // file or malformed markup, and the outer catch turns that into a null result.
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filePath);

                // The XPath is absolute, so a document with any other root element name yields an
                // empty list. Such a document is rejected here, before any value is read.
                nodeList = doc.SelectNodes("/EV700SETTING");
                if (nodeList.Count == 0)
                {
                    throw new Exception();
                }

                //Broadcast_setting
                //Base_volume
                nodeList = doc.SelectNodes("/EV700SETTING/BASE_VOL");
                // BASE_VOL must parse as an integer from 0 to 60 inclusive. GetInt32FromXml
                // returns 11 when the number is out of range and -1 when the text is not numeric
                // or the node is absent. Any non-zero code aborts the read. Example: "45" stores
                // 45, while "61" returns 11 and the method ends with null.
                if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 0, 60) == 0)
                {
                    setBuffer.BroadcastSetting.Volume = tmpInt;
                }
                else
                {
                    // Failures are signalled by throwing a bare Exception. Its only job is to
                    // reach the outer catch, so no message or exception type is inspected anywhere
                    // in this method.
                    throw new Exception();
                }

                //Delay-time
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/DELAY_TIME");
                // DELAY_TIME accepts 0 to 99 inclusive. The value reaches the buffer only on a
                // zero result, so a rejected number never overwrites the field before the read is
                // abandoned.
                if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 0, 99) == 0)
                {
                    setBuffer.BroadcastSetting.Delaytime = tmpInt;
                }
                else
                {
                    throw new Exception();
                }

                //PLAY優先度
                tmpInt = 0;
                // Each of the three PRIORITY children is required. It holds either the keyword OFF
                // or a number from 1 to 3. OFF disables the source and parks its priority at 0 for
                // the fill-in loop below; a number enables the source with that rank. The
                // comparison is exact and case-sensitive, so "off" takes the numeric path and
                // fails to parse.
                nodeList = doc.SelectNodes("/EV700SETTING/PRIORITY/PROGRAM_PLAY");
                if (nodeList.Count > 0)
                {
                    tmpStr = nodeList[nodeList.Count - 1].InnerText;
                    if (tmpStr == "OFF")
                    {
                        setBuffer.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Play] = false;
                        setBuffer.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Play] = 0;
                    }
                    else
                    {
                        // The same query runs again and returns the same list, so the node parsed
                        // here is the same last PROGRAM_PLAY element whose text was just compared
                        // with OFF.
                        nodeList = doc.SelectNodes("/EV700SETTING/PRIORITY/PROGRAM_PLAY");
                        // Ranks are range-checked one element at a time. Nothing in this section
                        // compares the three numbers with each other.
                        if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 1, 3) == 0)
                        {
                            setBuffer.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Play] = true;
                            setBuffer.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Play] = tmpInt;
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                }
                else
                {
                    throw new Exception();
                }

                //マイク放送優先度
                nodeList = doc.SelectNodes("/EV700SETTING/PRIORITY/MIC_BROADCAST");
                // MIC_BROADCAST follows the same OFF-or-1-to-3 rule. An absent element throws
                // instead of defaulting, so all three priority entries must be present for the
                // file to load.
                if (nodeList.Count > 0)
                {
                    tmpStr = nodeList[nodeList.Count - 1].InnerText;
                    if (tmpStr == "OFF")
                    {
                        setBuffer.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Mic] = false;
                        setBuffer.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Mic] = 0;

                    }
                    else
                    {
                        nodeList = doc.SelectNodes("/EV700SETTING/PRIORITY/MIC_BROADCAST");
                        if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 1, 3) == 0)
                        {
                            setBuffer.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Mic] = true;
                            setBuffer.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Mic] = tmpInt;
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                }
                else
                {
                    throw new Exception();
                }

                //回線放送優先度
                nodeList = doc.SelectNodes("/EV700SETTING/PRIORITY/LINE_BROADCAST");
                // LINE_BROADCAST uses the same rule, filling the Line slot of the Enable and
                // Priority arrays.
                if (nodeList.Count > 0)
                {
                    tmpStr = nodeList[nodeList.Count - 1].InnerText;
                    if (tmpStr == "OFF")
                    {
                        setBuffer.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Line] = false;
                        setBuffer.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Line] = 0;
                    }
                    else
                    {
                        nodeList = doc.SelectNodes("/EV700SETTING/PRIORITY/LINE_BROADCAST");
                        if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 1, 3) == 0)
                        {
                            setBuffer.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Line] = true;
                            setBuffer.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Line] = tmpInt;
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                }
                else
                {
                    throw new Exception();
                }

                //優先度が0のものには未使用の優先度を割り当てる
                for (int i = 0; i < 3; i++)
                {
                    // Only slots still at 0 are changed; enabled sources keep the rank read from
                    // the file.
                    if (setBuffer.BroadcastSetting.Priority[i] == 0)
                    {
                        for (int j = 1; j <= 3; j++)
                        {
                            if (Array.IndexOf(setBuffer.BroadcastSetting.Priority, (long)j) == -1)
                            {
                                setBuffer.BroadcastSetting.Priority[i] = j;
                                // break stops at the first free number, so each zero slot takes
                                // exactly one rank and the next zero slot sees it as taken.
                                break;
                            }
                        }
                    }
                }

                //System_setting
                //バックアップ設定
                nodeList = doc.SelectNodes("/EV700SETTING/BACKUP");
                // BACKUP has no count check before the access. The last BACKUP element must exist
                // and read exactly ON or OFF. Any other text, or an absent element, makes the read
                // fail.
                tmpStr = nodeList[nodeList.Count - 1].InnerText;
                if (tmpStr == "ON")
                {
                    setBuffer.SystemSetting.EnableBackUp = true;
                }
                else if (tmpStr == "OFF")
                {
                    setBuffer.SystemSetting.EnableBackUp = false;
                }
                else
                {
                    throw new Exception();
                }

                //ヘルスチェック
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/HEALTH_CHECK");
                // HEALTH_CHECK accepts 0 to 43200 inclusive. Like every numeric field, it must be
                // a plain integer, because GetInt32FromXml uses int.Parse.
                if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 0, 43200) == 0)
                {
                    setBuffer.SystemSetting.HealthCheckTerm = tmpInt;
                }
                else
                {
                    throw new Exception();
                }

                //キープアライブ(起動時間)
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/KEEP_ALIVE/START_UP");
                // KEEP_ALIVE/START_UP accepts 0 to 86400000. WriteSettingCSV later prints this
                // stored value divided by 1000.
                if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 0, 86400000) == 0)
                {
                    setBuffer.SystemSetting.KeepAliveTime = tmpInt;
                }
                else
                {
                    throw new Exception();
                }

                //キープアライブ(NOTIFICATION通知間隔)
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/KEEP_ALIVE/NOTIFICATION");
                // KEEP_ALIVE/NOTIFICATION accepts 0 to 60000, and the CSV export also divides it
                // by 1000.
                if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 0, 60000) == 0)
                {
                    setBuffer.SystemSetting.KeepAliveTerm = tmpInt;
                }
                else
                {
                    throw new Exception();
                }

                //キープアライブ(回数)
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/KEEP_ALIVE/COUNT");
                // KEEP_ALIVE/COUNT accepts 0 to 10.
                if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 0, 10) == 0)
                {
                    setBuffer.SystemSetting.KeepAliveNum = tmpInt;
                }
                else
                {
                    throw new Exception();
                }

                //緊急停止設定
                nodeList = doc.SelectNodes("/EV700SETTING/QSTOP");
                // QSTOP is the one optional system setting. When it is absent, quick stop defaults
                // to off instead of failing the read. When it is present, it must be exactly ON or
                // OFF.
                if (nodeList.Count > 0)
                {
                    tmpStr = nodeList[nodeList.Count - 1].InnerText;
                    if (tmpStr == "ON")
                    {
                        setBuffer.SystemSetting.EnableQuickStop = true;
                    }
                    else if(tmpStr == "OFF")
                    {
                        setBuffer.SystemSetting.EnableQuickStop = false;
                    }
                    else
                    {
                        throw new Exception();
                    }
                }
                else
                {
                    setBuffer.SystemSetting.EnableQuickStop = false;
                }


                //Network-setting
                //IP_ADDRESS
                ip = null;
                nodeList = doc.SelectNodes("/EV700SETTING/IP_ADDRESS");
                // Addresses are stored as eight hex digits, two per octet, and decoded by
                // GetIpFromXml. For example, "0A000001" becomes 10.0.0.1. Any non-zero code, such
                // as 20 for a bad hex pair, aborts the read.
                if ((GetIpFromXml(ref ip, nodeList[nodeList.Count - 1]) == 0))
                {
                    setBuffer.NetworkSetting.IpAddress = ip;
                }
                else
                {
                    throw new Exception();
                }

                //SUBNET_MASK
                ip = null;
                nodeList = doc.SelectNodes("/EV700SETTING/SUBNETMASK");
                // SUBNETMASK uses the same eight-hex-digit form. The element name has no
                // underscore, and the writers emit the same name.
                if ((GetIpFromXml(ref ip, nodeList[nodeList.Count - 1])) == 0)
                {
                    setBuffer.NetworkSetting.SubnetMask = ip;
                }
                else
                {
                    throw new Exception();
                }

                //DEFAULT_GATEWAY
                ip = null;
                nodeList = doc.SelectNodes("/EV700SETTING/DEFAULT_GATEWAY");
                // DEFAULT_GATEWAY uses the same hex form and is also mandatory.
                if ((GetIpFromXml(ref ip, nodeList[nodeList.Count - 1])) == 0)
                {
                    setBuffer.NetworkSetting.DefaultGateway = ip;
                }
                else
                {
                    throw new Exception();
                }

                //WEB_PORT
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/WEB_PORT");
                // WEB_PORT accepts the full 0 to 65535 range, including 0.
                if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 0, 65535) == 0)
                {
                    setBuffer.NetworkSetting.HttpPortNo = tmpInt;
                }
                else
                {
                    throw new Exception();
                }

                //FTPC_PORT
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/FTPC_PORT");
                // FTPC_PORT, FTPD_PORT and CMD_PORT use the same 0 to 65535 range. Each is checked
                // on its own, so the reader imposes no relation between the four port numbers.
                if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 0, 65535) == 0)
                {
                    setBuffer.NetworkSetting.FtpCtrlPortNo = tmpInt;
                }
                else
                {
                    throw new Exception();
                }

                //FTPD_PORT
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/FTPD_PORT");
                if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 0, 65535) == 0)
                {
                    setBuffer.NetworkSetting.FtpDataPortNo = tmpInt;
                }
                else
                {
                    throw new Exception();
                }

                //CMD_PORT
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/CMD_PORT");
                if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 0, 65535) == 0)
                {
                    setBuffer.NetworkSetting.TargetCtrlPortNo = tmpInt;
                }
                else
                {
                    throw new Exception();
                }

                //EV_NAME
                tmpStr = "";
                // EV_NAME is stored as found, with no length or character checks. An empty element
                // gives an empty name, but an absent one fails the read.
                nodeList = doc.SelectNodes("/EV700SETTING/EV_NAME");
                if (nodeList.Count > 0)
                {
                    tmpStr = nodeList[nodeList.Count - 1].InnerText;
                    // InnerText returns the unescaped text, so entity-escaped characters written
                    // by XmlDocument come back in their literal form.
                    setBuffer.NetworkSetting.TargetName = tmpStr;
                }
                else
                {
                    throw new Exception();
                }

                //Streaming_setting
                byte target = 0;
                // target holds the receiver model code (0 for NX100, 1 for NX220) and booMet the
                // delivery method (0 for UNICAST, 1 for MULTICAST). Both start at 0 and decide
                // which UDP and DEVICE children are read further down.
                byte booMet = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/STREAM_ADDRESS");
                // The mere presence of STREAM_ADDRESS turns streaming on. Without that element,
                // streaming is marked disabled and no other streaming field of the buffer is
                // touched.
                if (nodeList.Count == 0)
                {
                    setBuffer.StreamingSetting.StreamingEnable = false;
                }
                else
                {
                    setBuffer.StreamingSetting.StreamingEnable = true;
                    //放送方式
                    nodeList = doc.SelectNodes("/EV700SETTING/STREAM_ADDRESS/FS");
                    // FS must be exactly "32" (stored as 0) or "16" (stored as 1). Because the
                    // match is on the whole InnerText, surrounding spaces or "32.0" fail the read.
                    if (nodeList.Count > 0)
                    {
                        tmpStr = nodeList[nodeList.Count - 1].InnerText;
                        if (tmpStr == "32")
                        {
                            setBuffer.StreamingSetting.BroadcastSpec = 0;
                        }
                        else if (tmpStr == "16")
                        {
                            setBuffer.StreamingSetting.BroadcastSpec = 1;
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                    else
                    {
                        throw new Exception();
                    }

                    //パケットサイズ
                    nodeList = doc.SelectNodes("/EV700SETTING/STREAM_ADDRESS/PACKET_SIZE");
                    // PACKET_SIZE maps the byte counts 32, 64, 128, 256, 512 and 1024 to codes 0
                    // to 5, one step per doubling. For example, "256" is stored as 3. Any other
                    // text aborts the read.
                    if (nodeList.Count > 0)
                    {
                        tmpStr = nodeList[nodeList.Count - 1].InnerText;
                        if (tmpStr == "32")
                        {
                            setBuffer.StreamingSetting.PacketSize = 0;
                        }
                        else if (tmpStr == "64")
                        {
                            setBuffer.StreamingSetting.PacketSize = 1;
                        }
                        else if (tmpStr == "128")
                        {
                            setBuffer.StreamingSetting.PacketSize = 2;
                        }
                        else if (tmpStr == "256")
                        {
                            setBuffer.StreamingSetting.PacketSize = 3;
                        }
                        else if (tmpStr == "512")
                        {
                            setBuffer.StreamingSetting.PacketSize = 4;
                        }
                        else if (tmpStr == "1024")
                        {
                            setBuffer.StreamingSetting.PacketSize = 5;
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                    else
                    {
                        throw new Exception();
                    }

                    //受信機種別
                    target = 0;
                    booMet = 0;
                    // MODEL must be NX100 or NX220. target keeps the chosen code so the UDP and
                    // DEVICE parsing below can depend on it.
                    nodeList = doc.SelectNodes("/EV700SETTING/STREAM_ADDRESS/MODEL");
                    if (nodeList.Count > 0)
                    {
                        tmpStr = nodeList[nodeList.Count - 1].InnerText;
                        if (tmpStr == "NX100")
                        {
                            target = 0;
                            setBuffer.StreamingSetting.Target = target;
                        }
                        else if (tmpStr == "NX220")
                        {
                            target = 1;
                            setBuffer.StreamingSetting.Target = target;
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                    else
                    {
                        throw new Exception();
                    }

                    //放送形態
                    nodeList = doc.SelectNodes("/EV700SETTING/STREAM_ADDRESS/METHOD");
                    // METHOD must be UNICAST or MULTICAST, and booMet keeps the choice. MODEL must
                    // come first in this sequence because the combination of both is what the
                    // following branches test.
                    if (nodeList.Count > 0)
                    {
                        tmpStr = nodeList[nodeList.Count - 1].InnerText;
                        if (tmpStr == "UNICAST")
                        {
                            booMet = 0;
                            setBuffer.StreamingSetting.BroadcasMethod = booMet;
                        }
                        else if (tmpStr == "MULTICAST")
                        {
                            booMet = 1;
                            setBuffer.StreamingSetting.BroadcasMethod = booMet;
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                    else
                    {
                        throw new Exception();
                    }

                    //UDP通信設定
                    if ((target == 1) && (booMet == 1))
                    {
                        //放送制御用マルチキャストIPアドレス
                        ip = null;
                        nodeList = doc.SelectNodes("/EV700SETTING/STREAM_ADDRESS/UDP/CONTROL_ADDRESS");
                        // CONTROL_ADDRESS is mandatory in this branch: an absent or malformed
                        // address aborts the whole read, like the top-level addresses.
                        if ((GetIpFromXml(ref ip, nodeList[nodeList.Count - 1])) == 0)
                        {
                            setBuffer.StreamingSetting.OutputCtrlMulticast.IpAddress = ip;
                        }
                        else
                        {
                            throw new Exception();
                        }

                        //放送制御用マルチキャストポート番号
                        tmpInt = 0;
                        nodeList = doc.SelectNodes("/EV700SETTING/STREAM_ADDRESS/UDP/CONTROL_PORT");
                        if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 0, 65535) == 0)
                        {
                            setBuffer.StreamingSetting.OutputCtrlMulticast.Port = tmpInt;
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }

                    // Every multicast configuration needs SOUND_ADDRESS and SOUND_PORT under UDP,
                    // whichever model is chosen. Unicast skips them.
                    if (booMet == 1)
                    {
                        //放送音声用マルチキャストIPアドレス
                        ip = null;
                        nodeList = doc.SelectNodes("/EV700SETTING/STREAM_ADDRESS/UDP/SOUND_ADDRESS");
                        if ((GetIpFromXml(ref ip, nodeList[nodeList.Count - 1])) == 0)
                        {
                            setBuffer.StreamingSetting.OutputSoundMulticast.IpAddress = ip;
                        }
                        else
                        {
                            throw new Exception();
                        }

                        //放送音声用マルチキャストポート番号
                        tmpInt = 0;
                        nodeList = doc.SelectNodes("/EV700SETTING/STREAM_ADDRESS/UDP/SOUND_PORT");
                        if (GetInt32FromXml(ref tmpInt, nodeList[nodeList.Count - 1], 0, 65535) == 0)
                        {
                            setBuffer.StreamingSetting.OutputSoundMulticast.Port = tmpInt;
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }

                    // Scratch variables for the DEVICE loop. index starts at -1 and is always
                    // replaced by a validated slot before any slot is written.
                    int i = 0;
                    int index = -1;
                    int j = 0;

                    XmlNodeList temp_ListA;
                    XmlElement temp_Ele;
                    // Every DEVICE element is processed in document order. A later DEVICE with the
                    // same NO overwrites fields set by an earlier one. Slots with no DEVICE keep
                    // the values of the freshly created buffer.
                    nodeList = doc.SelectNodes("/EV700SETTING/STREAM_ADDRESS/DEVICE");
                    for (i = 0; i < nodeList.Count; i++)
                    {
                        temp_Ele = (XmlElement)nodeList.Item(i);
                        try
                        {
                            // NO is 1-based in the file and must be 1 to 32. It is converted to a
                            // 0-based slot, so NO="3" writes OutputUnicast[2]. An absent attribute
                            // yields an empty string that int.Parse rejects. The inner catch
                            // rethrows a plain exception, so parse errors and range errors leave
                            // through the same outer catch.
                            index = int.Parse(temp_Ele.GetAttribute("NO"));
                            if ((index < 1) || (index > 32))
                            {
                                throw new Exception();
                            }
                            index--;
                        }
                        catch
                        {
                            throw new Exception();
                        }
                        
                        
                        // Child elements are matched by name. Unknown names fall through all four
                        // tests and are ignored, and every recognised branch ends with continue,
                        // so at most one branch handles each child.
                        temp_ListA = nodeList[i].ChildNodes;
                        for (j = 0; j < temp_ListA.Count; j++)
                        {
                            if (temp_ListA.Item(j).Name == "ADDRESS")
                            {
                                // ADDRESS is decoded unless the configuration is NX220 multicast;
                                // in that configuration the element is skipped silently. A decoded
                                // address also marks the slot as an IP output.
                                if (!((target == 1) && (booMet == 1)))
                                {
                                    ip = null;
                                    if (GetIpFromXml(ref ip, temp_ListA.Item(j)) == 0)
                                    {
                                        setBuffer.StreamingSetting.OutputUnicast[index].IpAddress = ip;
                                        // The slot type is set only here and under GROUP, so a
                                        // DEVICE that lists ports but no usable identifier keeps
                                        // the type it had in the new buffer.
                                        setBuffer.StreamingSetting.OutputUnicast[index].Type = DataManagementUnit.StreamingSetting.OUT_TYPE_DEV_IP;
                                    }
                                    else
                                    {
                                        throw new Exception();
                                    }
                                }
                                continue;
                            }

                            if (temp_ListA.Item(j).Name == "CONTROL_PORT")
                            {
                                // CONTROL_PORT has the same gate as ADDRESS and sets only the
                                // port. It must be 0 to 65535, and a bad value fails the read even
                                // though ADDRESS and GROUP are optional per DEVICE.
                                if (!((target == 1) && (booMet == 1)))
                                {
                                    tmpInt = 0;
                                    if (GetInt32FromXml(ref tmpInt, temp_ListA.Item(j), 0, 65535) == 0)
                                    {
                                        setBuffer.StreamingSetting.OutputUnicast[index].CtrlPort = tmpInt;
                                    }
                                    else
                                    {
                                        throw new Exception();
                                    }
                                }
                                continue;
                            }

                            if(temp_ListA.Item(j).Name == "SOUND_PORT")
                            {
                                // SOUND_PORT is read only for unicast. Under multicast the shared
                                // SOUND_PORT in the UDP group is used instead, and per-device
                                // values are ignored.
                                if (booMet == 0)
                                {
                                    tmpInt = 0;
                                    if (GetInt32FromXml(ref tmpInt, temp_ListA.Item(j), 0, 65535) == 0)
                                    {
                                        setBuffer.StreamingSetting.OutputUnicast[index].SoundPort = tmpInt;
                                    }
                                    else
                                    {
                                        throw new Exception();
                                    }
                                }
                                continue;
                            }

                            if (temp_ListA.Item(j).Name == "GROUP")
                            {
                                // GROUP is read only for NX220 multicast. It accepts 1 to 3232, so
                                // "3232" is stored while "0" returns 11 and fails the read. A
                                // valid group also marks the slot as a multicast output.
                                if ((target == 1) && (booMet == 1))
                                {
                                    tmpInt = 0;
                                    if (GetInt32FromXml(ref tmpInt, temp_ListA.Item(j), 1, 3232) == 0)
                                    {
                                        setBuffer.StreamingSetting.OutputUnicast[index].GroupNo = tmpInt;
                                        setBuffer.StreamingSetting.OutputUnicast[index].Type = DataManagementUnit.StreamingSetting.OUT_TYPE_DEV_MULTICAST;
                                    }
                                    else
                                    {
                                        throw new Exception();
                                    }
                                }
                                continue;
                            }
                        }
                    }
                }


                //Wake_up_mode
                byte deviceType = 0;

                //PLAY
                tmpInt = 0;
                // PLAY is one digit that encodes the control device, the trigger type and the
                // action at once. Codes 0 to 4 select NX and codes 5 to 8 select EV. Codes 0 to 2
                // and 5 to 7 are busy-on with ACTION_START, ACTION_RESTART or ACTION_RESUTART.
                // Codes 3 and 4 are cont-off with start or restart. Code 8 sets only the type and
                // leaves the action at the buffer's default.
                nodeList = doc.SelectNodes("/EV700SETTING/ACTIVATION/PLAY");
                if (nodeList.Count > 0)
                {
                    tmpStr = nodeList[nodeList.Count - 1].InnerText;
                    // The switch compares the raw text, so "0" matches but "00" or " 0" falls to
                    // default and fails the read.
                    switch (tmpStr)
                    {
                        case "0":
                            deviceType = DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Type = DataManagementUnit.WakeUpMode.TYPE_BUSY_ON;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Action = DataManagementUnit.WakeUpMode.ACTION_START;
                            break;
                        case "1":
                            deviceType = DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Type = DataManagementUnit.WakeUpMode.TYPE_BUSY_ON;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Action = DataManagementUnit.WakeUpMode.ACTION_RESTART;
                            break;
                        case "2":
                            deviceType = DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Type = DataManagementUnit.WakeUpMode.TYPE_BUSY_ON;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Action = DataManagementUnit.WakeUpMode.ACTION_RESUTART;
                            break;
                        case "3":
                            deviceType = DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Type = DataManagementUnit.WakeUpMode.TYPE_CONT_OFF;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Action = DataManagementUnit.WakeUpMode.ACTION_START;
                            break;
                        case "4":
                            deviceType = DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Type = DataManagementUnit.WakeUpMode.TYPE_CONT_OFF;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Action = DataManagementUnit.WakeUpMode.ACTION_RESTART;
                            break;
                        case "5":
                            deviceType = DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Type = DataManagementUnit.WakeUpMode.TYPE_BUSY_ON;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Action = DataManagementUnit.WakeUpMode.ACTION_START;
                            break;
                        case "6":
                            deviceType = DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Type = DataManagementUnit.WakeUpMode.TYPE_BUSY_ON;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Action = DataManagementUnit.WakeUpMode.ACTION_RESTART;
                            break;
                        case "7":
                            deviceType = DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Type = DataManagementUnit.WakeUpMode.TYPE_BUSY_ON;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Action = DataManagementUnit.WakeUpMode.ACTION_RESUTART;
                            break;
                        case "8":
                            deviceType = DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Type = DataManagementUnit.WakeUpMode.TYPE_CONT_OFF;
                            break;
                        default:
                            throw new Exception();
                    }
                }
                else
                {
                    throw new Exception();
                }
                //REC
                tmpInt = 0;
                // REC must agree with the device chosen by PLAY, which is why PLAY is parsed
                // first. Codes 0 and 1 are allowed only with NX, and 2 and 3 only with EV; a
                // mismatch fails the read. Example: PLAY 5 (EV) with REC 1 throws, while PLAY 5
                // with REC 3 stores cont-off.
                nodeList = doc.SelectNodes("/EV700SETTING/ACTIVATION/REC");
                if (nodeList.Count > 0)
                {
                    tmpStr = nodeList[nodeList.Count - 1].InnerText;
                    switch (tmpStr)
                    {
                        case "0":
                            if (deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV)
                            {
                                throw new Exception();
                            }
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_RECORD].Type = DataManagementUnit.WakeUpMode.TYPE_BUSY_ON;
                            break;
                        case "1":
                            if (deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV)
                            {
                                throw new Exception();
                            }
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_RECORD].Type = DataManagementUnit.WakeUpMode.TYPE_CONT_OFF;
                            break;
                        case "2":
                            if (deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX)
                            {
                                throw new Exception();
                            }
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_RECORD].Type = DataManagementUnit.WakeUpMode.TYPE_BUSY_ON;
                            break;
                        case "3":
                            if (deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX)
                            {
                                throw new Exception();
                            }
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_RECORD].Type = DataManagementUnit.WakeUpMode.TYPE_CONT_OFF;
                            break;
                        default:
                            throw new Exception();
                    }
                }
                else
                {
                    throw new Exception();
                }

                //STOP
                tmpInt = 0;
                // STOP always uses the manual type. Code 0 selects ACTION_STOP and code 1 selects
                // ACTION_PAUSE; anything else fails the read.
                nodeList = doc.SelectNodes("/EV700SETTING/ACTIVATION/STOP");
                if (nodeList.Count > 0)
                {
                    tmpStr = nodeList[nodeList.Count - 1].InnerText;
                    switch (tmpStr)
                    {
                        case "0":
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_STOP].Type = DataManagementUnit.WakeUpMode.TYPE_MANUAL;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_STOP].Action = DataManagementUnit.WakeUpMode.ACTION_STOP;
                            break;
                        case "1":
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_STOP].Type = DataManagementUnit.WakeUpMode.TYPE_MANUAL;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_STOP].Action = DataManagementUnit.WakeUpMode.ACTION_PAUSE;
                            break;
                        default:
                            throw new Exception();
                    }
                }
                else
                {
                    throw new Exception();
                }

                //DEL
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/ACTIVATION/DEL");

                //EMG_PLAY
                tmpInt = 0;
                // EMG_PLAY sets only the trigger type, 0 for busy-on and 1 for cont-off. Its
                // action stays as the new buffer had it.
                nodeList = doc.SelectNodes("/EV700SETTING/ACTIVATION/EMG_PLAY");
                if (nodeList.Count > 0)
                {
                    tmpStr = nodeList[nodeList.Count - 1].InnerText;
                    switch (tmpStr)
                    {
                        case "0":
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_PLAY].Type = DataManagementUnit.WakeUpMode.TYPE_BUSY_ON;
                            break;
                        case "1":
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_PLAY].Type = DataManagementUnit.WakeUpMode.TYPE_CONT_OFF;
                            break;
                        default:
                            throw new Exception();
                    }
                }
                else
                {
                    throw new Exception();
                }
                //EMG_STOP
                tmpInt = 0;
                // EMG_STOP uses the same two codes as STOP: manual with stop, or manual with
                // pause.
                nodeList = doc.SelectNodes("/EV700SETTING/ACTIVATION/EMG_STOP");
                if (nodeList.Count > 0)
                {
                    tmpStr = nodeList[nodeList.Count - 1].InnerText;
                    switch (tmpStr)
                    {
                        case "0":
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_STOP].Type = DataManagementUnit.WakeUpMode.TYPE_MANUAL;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_STOP].Action = DataManagementUnit.WakeUpMode.ACTION_STOP;
                            break;
                        case "1":
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_STOP].Type = DataManagementUnit.WakeUpMode.TYPE_MANUAL;
                            setBuffer.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_STOP].Action = DataManagementUnit.WakeUpMode.ACTION_PAUSE;
                            break;
                        default:
                            throw new Exception();
                    }
                }
                else
                {
                    throw new Exception();
                }
                //上記で設定した値を格納。
                if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) || (deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV))
                {
                    setBuffer.WakeUpMode.ControlMode = deviceType;
                }
                else
                {
                    throw new Exception();
                }

                //Control_out
                bool[] tmpBool = new bool[8];

                //LINE_OUT
                nodeList = doc.SelectNodes("/EV700SETTING/CONTROLOUT/LINE_OUT");
                // Each CONTROLOUT entry is a hex byte whose bit i becomes flag i (see
                // GetBit8FromXml). tmpBool is reused, and CopyTo copies its eight values into the
                // buffer's own array, so later reads that overwrite tmpBool do not change entries
                // already stored. CopyTo needs a destination of at least eight elements; otherwise
                // it throws and the read fails.
                if (GetBit8FromXml(ref tmpBool, nodeList[nodeList.Count - 1]) == 0)
                {
                    tmpBool.CopyTo(setBuffer.ControlOut.LineOutBusy, 0);
                }
                else
                {
                    throw new Exception();
                }

                //STREAM_OUT
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/CONTROLOUT/STREAM_OUT");
                // STREAM_OUT is mandatory even when streaming is disabled, because every
                // CONTROLOUT element except PROGRAM_PLAY is read unconditionally.
                if (GetBit8FromXml(ref tmpBool, nodeList[nodeList.Count - 1]) == 0)
                {
                    tmpBool.CopyTo(setBuffer.ControlOut.StreamingOutBusy, 0);
                }
                else
                {
                    throw new Exception();
                }

                //PROGRAM_PLAY
                tmpInt = 0;
                // PROGRAM_PLAY is not taken from the file here: all eight flags are forced to
                // true. ReadProgramBusyPattern reads the element's stored value separately.
                for (int i = 0; i < 8; i++)
                {
                    tmpBool[i] = true;
                }
                tmpBool.CopyTo(setBuffer.ControlOut.ProgramPlayBusy, 0);

                //MIC_BROADCAST
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/CONTROLOUT/MIC_BROADCAST");
                // On success, GetBit8FromXml overwrites all eight entries of tmpBool, so the
                // all-true values just copied cannot leak into MIC_BROADCAST.
                if (GetBit8FromXml(ref tmpBool, nodeList[nodeList.Count - 1]) == 0)
                {
                    tmpBool.CopyTo(setBuffer.ControlOut.MicBroadcastBusy, 0);
                }
                else
                {
                    throw new Exception();
                }

                //LINE_BROADCAST
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/CONTROLOUT/LINE_BROADCAST");
                // LINE_BROADCAST uses the same hex-byte decoding and is mandatory.
                if (GetBit8FromXml(ref tmpBool, nodeList[nodeList.Count - 1]) == 0)
                {
                    tmpBool.CopyTo(setBuffer.ControlOut.LineBroadcastBusy, 0);
                }
                else
                {
                    throw new Exception();
                }

                //WORD_REC
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/CONTROLOUT/WORD_REC");
                // WORD_REC, WORD_DEL, EMG_PLAY, REM and MAINTENANCE follow the same pattern. Each
                // is required, and a missing or non-hex element aborts the read.
                if (GetBit8FromXml(ref tmpBool, nodeList[nodeList.Count - 1]) == 0)
                {
                    tmpBool.CopyTo(setBuffer.ControlOut.RecordBusy, 0);
                }
                else
                {
                    throw new Exception();
                }

                //WORD_DEL
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/CONTROLOUT/WORD_DEL");
                if (GetBit8FromXml(ref tmpBool, nodeList[nodeList.Count - 1]) == 0)
                {
                    tmpBool.CopyTo(setBuffer.ControlOut.DeleteBusy, 0);
                }
                else
                {
                    throw new Exception();
                }

                //EMG_PLAY
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/CONTROLOUT/EMG_PLAY");
                if (GetBit8FromXml(ref tmpBool, nodeList[nodeList.Count - 1]) == 0)
                {
                    tmpBool.CopyTo(setBuffer.ControlOut.EmergencyBusy, 0);
                }
                else
                {
                    throw new Exception();
                }

                //REM
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/CONTROLOUT/REM");
                if (GetBit8FromXml(ref tmpBool, nodeList[nodeList.Count - 1]) == 0)
                {
                    tmpBool.CopyTo(setBuffer.ControlOut.RemBusy, 0);
                }
                else
                {
                    throw new Exception();
                }

                //MAINTENANCE
                tmpInt = 0;
                nodeList = doc.SelectNodes("/EV700SETTING/CONTROLOUT/MAINTENANCE");
                if (GetBit8FromXml(ref tmpBool, nodeList[nodeList.Count - 1]) == 0)
                {
                    tmpBool.CopyTo(setBuffer.ControlOut.MaintenanceBusy, 0);
                }
                else
                {
                    throw new Exception();
                }
            }
            catch
            {
                // Whichever stage failed, the partly filled buffer is discarded. Callers learn
                // only that the file was rejected, not which element caused it.
                setBuffer = null;
            }
            return setBuffer;
        }

        #region "private methods"
        /// <summary>
        /// xmlからInt値取得メソッド
        /// </summary>
        /// <param name="retValue">返却値</param>
        /// <param name="xmlNode">xmlのノード</param>
        /// <param name="minValue">最小値</param>
        /// <param name="maxValue">最大値</param>
        /// <returns>成功時は0を失敗時は0以外を返します</returns>
        static int GetInt32FromXml(ref int retValue, XmlNode xmlNode, int minValue, int maxValue)
        {
            // Returns 0 on success, 11 when the text parses but lies outside [minValue, maxValue],
            // and -1 when the node is null or its text is not an integer. retValue is written only
            // on success, so after a failure the caller's variable keeps its previous value.
            // Bounds are inclusive: with 0 to 60, both "0" and "60" succeed.
            int result = 0;
            try
            {
                string tempStr = xmlNode.InnerText;
                // int.Parse with default styles allows surrounding whitespace and a leading sign,
                // so " 7" and "+7" parse. "7.0", "0x7" or an empty string throw and give -1.
                int temp = int.Parse(tempStr);
                if ((temp < minValue) || (temp > maxValue))
                {
                    result = 11;
                }
                else
                {
                    retValue = temp;
                }
            }
            catch
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        /// xmlからIPアドレス取得メソッド
        /// </summary>
        /// <param name="retValue">返却値</param>
        /// <param name="xmlNode">xmlノード</param>
        /// <returns>成功時は0を失敗時は0以外を返却します</returns>
        static int GetIpFromXml(ref System.Net.IPAddress retValue, XmlNode xmlNode)
        {
            // Returns 0 and sets retValue on success. It returns 20 when a two-character slice is
            // not valid hex, after printing the exception message to the console. It returns -1
            // for other failures, such as a null node or text shorter than eight characters, which
            // makes Substring throw. Characters after the eighth are ignored.
            int result = 0;
            try
            {
                string tempStr = xmlNode.InnerText;
                int[] temp = new int[DataManagementUnit.NetworkSetting.IP_ADDRESS_LENGTH];

                // Each pair of hex digits is one octet, most significant first, so "0A000001"
                // yields 10, 0, 0 and 1. Two hex digits cannot exceed 255, so every octet is in
                // range for the dotted form built next.
                temp[0] = Convert.ToInt32(tempStr.Substring(0, 2), 16);
                temp[1] = Convert.ToInt32(tempStr.Substring(2, 2), 16);
                temp[2] = Convert.ToInt32(tempStr.Substring(4, 2), 16);
                temp[3] = Convert.ToInt32(tempStr.Substring(6, 2), 16);

                // The octets are joined as dotted decimal and passed to IPAddress.Parse, which
                // yields an IPv4 address. ConvertHexStrFromIpStr performs the inverse when
                // writing.
                string buf = "" + temp[0] + "." + temp[1] + "." + temp[2] + "." + temp[3];

                retValue = System.Net.IPAddress.Parse(buf);
            }
            catch (FormatException fe)
            {
                // The message goes only to standard output; the caller sees just the numeric code.
                Console.WriteLine(fe.Message);
                result = 20;
            }
            catch (ArgumentNullException ane)
            {
                Console.WriteLine(ane.Message);
                result = 10;
            }
            catch
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        /// xmlから8bit分割データ取得メソッド
        /// </summary>
        /// <param name="retValue">返却値</param>
        /// <param name="xmlNode">xmlノード</param>
        /// <returns>成功時は0を失敗時は0以外を返却します</returns>
        static int GetBit8FromXml(ref bool[] retValue, XmlNode xmlNode)
        {
            // Parses the node text as hexadecimal and spreads bits 0 to 7 into retValue[0..7], bit
            // 0 first. Higher bits are ignored. Example: "05" sets entries 0 and 2 to true and the
            // rest to false. Returns -1 for a null node or non-hex text, in which case the
            // exception occurs before the loop and retValue is left as it was.
            int result = 0;
            try
            {
                string tempStr = xmlNode.InnerText;
                // Convert.ToInt32 with base 16 accepts up to eight hex digits. "1A5" gives the
                // same flags as "A5", and "FFFFFFFF" parses as -1, whose low eight bits still set
                // every flag.
                int temp = Convert.ToInt32(tempStr, 16);

                for (int i = 0; i < 8; i++)
                {
                    // Shifting right by i and masking with 1 isolates bit i. For 0x05 that gives
                    // 1, 0, 1 for i = 0, 1, 2 and 0 for the rest.
                    if (((temp >> i) & 1) == 1)
                    {
                        retValue[i] = true;
                    }
                    else
                    {
                        retValue[i] = false;
                    }
                }
            }
            catch
            {
                result = -1;
            }

            return result;
        }

        #endregion

        /// <summary>
        /// コンフィグファイル書き込みメソッド(xmlフォーマット)
        /// </summary>
        /// <param name="filePath">書き込みファイルパス</param>
        /// <param name="SettingBuf">バッファ構造体</param>
        /// <returns>エラーが発生した場合はfalseが返ります</returns>
        /// <remarks>xml構造化でファイルの書き込みを行います</remarks>
        public static bool WriteSetting(string filePath, DataManagementUnit.TargetConfig SettingBuf)
        {
            // Returns true once the document has been saved, and false if any step throws, for
            // example on an unwritable path. The file is touched only by the final Save, so an
            // exception before that point leaves any existing file unchanged.
            bool result = true;
            try
            {
                // wData and temp are scratch values reused for every element. temp is a long, so
                // every numeric field, whatever its declared type, is formatted through the same
                // ToString("D") call.
                string wData = "";//xml書き込み用データ
                long temp = 0;

                IPAddress ip = null;

                XmlElement createEle = null;
                XmlElement createEle2 = null;
                XmlDocument doc = new XmlDocument();

                // The declaration names UTF-8. The explicit CR-LF and tab whitespace nodes
                // appended throughout produce an indented layout: one tab before each child of
                // EV700SETTING and two tabs before each grandchild.
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                XmlElement root = doc.CreateElement("EV700SETTING");

                // 既存XMLへ追加
                doc.AppendChild(xmldecl);
                // A line break between the declaration and the root puts the root element on its
                // own line.
                doc.AppendChild(doc.CreateSignificantWhitespace("\r\n"));
                doc.AppendChild(root);

                //サブエレメント追加
                //-----Broadcast_setting
                //Base_volume
                createEle = doc.CreateElement("BASE_VOL");
                temp = SettingBuf.BroadcastSetting.Volume;
                // Numbers are written in plain decimal, the form GetInt32FromXml reads back. No
                // range check happens on write, so a value outside the reader's range is written
                // as is and rejected by the next ReadSetting.
                createEle.InnerText = temp.ToString("D");
                // A whitespace node goes before each child, so each setting starts on a new line
                // indented by one tab.
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);
                createEle = null;

                //Delay_time
                createEle = doc.CreateElement("DELAY_TIME");
                temp = SettingBuf.BroadcastSetting.Delaytime;
                createEle.InnerText = temp.ToString("D");
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);
                createEle = null;

                //優先度
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                createEle = doc.CreateElement("PRIORITY");
                createEle2 = doc.CreateElement("PROGRAM_PLAY");
                // A disabled source is written as OFF whatever its stored priority, and an enabled
                // one as its number. These are the two forms ReadSetting accepts. The stored rank
                // of a disabled source is therefore not kept in the file and is reassigned by the
                // fill-in loop on reload.
                temp = SettingBuf.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Play];
                if (!SettingBuf.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Play])
                {
                    createEle2.InnerText = "OFF";
                }
                else
                {
                    createEle2.InnerText = temp.ToString("D");
                }
                // Children of PRIORITY get two tabs, and a single-tab break before the closing tag
                // aligns it with the opening one.
                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                createEle.AppendChild(createEle2);
                createEle2 = doc.CreateElement("MIC_BROADCAST");
                temp = SettingBuf.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Mic];
                if (!SettingBuf.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Mic])
                {
                    createEle2.InnerText = "OFF";
                }
                else
                {
                    createEle2.InnerText = temp.ToString("D");
                }
                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                createEle.AppendChild(createEle2);
                createEle2 = doc.CreateElement("LINE_BROADCAST");
                temp = SettingBuf.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Line];
                if (!SettingBuf.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Line])
                {
                    createEle2.InnerText = "OFF";
                }
                else
                {
                    createEle2.InnerText = temp.ToString("D");
                }
                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                createEle.AppendChild(createEle2);

                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);
                createEle = null;
                createEle2 = null;

                //-----System_setting
                //Backup
                createEle = doc.CreateElement("BACKUP");
                // Backup is written as the exact keywords ON or OFF, matching the reader's
                // case-sensitive comparison.
                if (SettingBuf.SystemSetting.EnableBackUp == true)
                {
                    wData = "ON";
                }
                else
                {
                    wData = "OFF";
                }
                createEle.InnerText = wData;
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);
                createEle = null;

                //HealthCheck
                createEle = doc.CreateElement("HEALTH_CHECK");
                temp = SettingBuf.SystemSetting.HealthCheckTerm;
                createEle.InnerText = temp.ToString("D");
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);
                createEle = null;

                //KeepAlive
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                // KEEP_ALIVE holds three children in the order START_UP, NOTIFICATION, COUNT, each
                // as a plain decimal number.
                createEle = doc.CreateElement("KEEP_ALIVE");
                createEle2 = doc.CreateElement("START_UP");
                temp = SettingBuf.SystemSetting.KeepAliveTime;
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                createEle.AppendChild(createEle2);
                createEle2 = doc.CreateElement("NOTIFICATION");
                temp = SettingBuf.SystemSetting.KeepAliveTerm;
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                createEle.AppendChild(createEle2);
                createEle2 = doc.CreateElement("COUNT");
                temp = SettingBuf.SystemSetting.KeepAliveNum;
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                createEle.AppendChild(createEle2);

                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);

                createEle = null;
                createEle2 = null;

                //Quick_stop
                createEle = doc.CreateElement("QSTOP");
                // QSTOP is always written, even though ReadSetting treats it as optional, so files
                // saved here never rely on its default.
                if (SettingBuf.SystemSetting.EnableQuickStop == true)
                {
                    wData = "ON";
                }
                else
                {
                    wData = "OFF";
                }
                createEle.InnerText = wData;
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);
                createEle = null;

                //-----Network_setting
                //IP_ADDRESS
                createEle = doc.CreateElement("IP_ADDRESS");
                ip = SettingBuf.NetworkSetting.IpAddress;
                // An address that cannot be converted, for example a null one, is left out of the
                // file instead of failing the write. ReadSetting requires IP_ADDRESS, so such a
                // file would not load back.
                if (ConvertHexStrFromIpStr(ip, ref wData) == 0)
                {
                    createEle.InnerText = wData;
                    root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                    root.AppendChild(createEle);
                    createEle = null;
                }

                //SUBNETMASK
                createEle = doc.CreateElement("SUBNETMASK");
                ip = SettingBuf.NetworkSetting.SubnetMask;
                if (ConvertHexStrFromIpStr(ip, ref wData) == 0)
                {
                    createEle.InnerText = wData;
                    root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                    root.AppendChild(createEle);
                    createEle = null;
                }

                //DEFAULT_GATEWAY
                createEle = doc.CreateElement("DEFAULT_GATEWAY");
                ip = SettingBuf.NetworkSetting.DefaultGateway;
                if (ConvertHexStrFromIpStr(ip, ref wData) == 0)
                {
                    createEle.InnerText = wData;
                    root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                    root.AppendChild(createEle);
                    createEle = null;
                }

                //WEB_PORT
                createEle = doc.CreateElement("WEB_PORT");
                // Ports are written unchecked. A stored value above 65535 still reaches the file
                // and makes the next ReadSetting fail.
                temp = SettingBuf.NetworkSetting.HttpPortNo;
                createEle.InnerText = temp.ToString("D");
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);
                createEle = null;

                //FTPC_PORT
                createEle = doc.CreateElement("FTPC_PORT");
                temp = SettingBuf.NetworkSetting.FtpCtrlPortNo;
                createEle.InnerText = temp.ToString("D");
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);
                createEle = null;

                //FTPD_PORT
                createEle = doc.CreateElement("FTPD_PORT");
                temp = SettingBuf.NetworkSetting.FtpDataPortNo;
                createEle.InnerText = temp.ToString("D");
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);
                createEle = null;

                //CMD_PORT
                createEle = doc.CreateElement("CMD_PORT");
                temp = SettingBuf.NetworkSetting.TargetCtrlPortNo;
                createEle.InnerText = temp.ToString("D");
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);
                createEle = null;

                //EV_NAME
                createEle = doc.CreateElement("EV_NAME");
                // Assigning InnerText lets XmlDocument escape markup characters such as & and < in
                // the name on save.
                createEle.InnerText = SettingBuf.NetworkSetting.TargetName;
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);
                // Next, AppendStreamAddress adds the streaming block. It adds nothing when
                // streaming is disabled, which ReadSetting reads back as streaming off.
                createEle = null;

                //-----Streaming_setting
                AppendStreamAddress(doc, root, SettingBuf.StreamingSetting);

                //-----Wake_up_mode
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                createEle = doc.CreateElement("ACTIVATION");
                // deviceType is read once and shared by PLAY, REC and DEL below, which all fold
                // the device into their codes.
                byte deviceType = SettingBuf.WakeUpMode.ControlMode;
                byte deviceTrig = 0;
                byte deviceAct = 0;
                //PLAY
                createEle2 = doc.CreateElement("PLAY");
                deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Type;
                deviceAct = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Action;
                // This is the inverse of the PLAY switch in ReadSetting: each device, trigger and
                // action combination maps to one digit from 0 to 8. For EV with cont-off the
                // action is not examined, so the code is 8 whatever the action holds. Any other
                // combination writes -1, which ReadSetting's default case rejects on reload.
                if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_START))
                {
                    temp = 0;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESTART))
                {
                    temp = 1;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESUTART))
                {
                    temp = 2;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF && deviceAct == DataManagementUnit.WakeUpMode.ACTION_START))
                {
                    temp = 3;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESTART))
                {
                    temp = 4;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_START))
                {
                    temp = 5;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESTART))
                {
                    temp = 6;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESUTART))
                {
                    temp = 7;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF))
                {
                    temp = 8;
                }
                else
                {
                    temp = -1;
                }
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                createEle.AppendChild(createEle2);
                //REC
                createEle2 = doc.CreateElement("REC");
                deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_RECORD].Type;
                // REC also folds in the device: 0 or 1 for NX and 2 or 3 for EV, busy-on before
                // cont-off. This keeps the pairing rule ReadSetting enforces between PLAY and REC.
                if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON))
                {
                    temp = 0;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF))
                {
                    temp = 1;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON))
                {
                    temp = 2;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF))
                {
                    temp = 3;
                }
                else
                {
                    temp = -1;
                }
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                createEle.AppendChild(createEle2);
                //STOP
                createEle2 = doc.CreateElement("STOP");
                deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_STOP].Type;
                deviceAct = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_STOP].Action;
                // STOP writes 0 for manual stop and 1 for manual pause. A trigger other than
                // manual gives -1.
                if ((deviceTrig == DataManagementUnit.WakeUpMode.TYPE_MANUAL) && (deviceAct == DataManagementUnit.WakeUpMode.ACTION_STOP))
                {
                    temp = 0;
                }
                else if ((deviceTrig == DataManagementUnit.WakeUpMode.TYPE_MANUAL) && (deviceAct == DataManagementUnit.WakeUpMode.ACTION_PAUSE))
                {
                    temp = 1;
                }
                else
                {
                    temp = -1;
                }
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                createEle.AppendChild(createEle2);
                //DEL
                createEle2 = doc.CreateElement("DEL");
                // DEL has no field of its own in the buffer. It is derived from the device: 0 for
                // NX, 1 for EV and -1 otherwise.
                if (deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX)
                {
                    temp = 0;
                }
                else if (deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV)
                {
                    temp = 1;
                }
                else
                {
                    temp = -1;
                }
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                createEle.AppendChild(createEle2);
                //EMG_PLAY
                createEle2 = doc.CreateElement("EMG_PLAY");
                deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_PLAY].Type;
                deviceAct = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_PLAY].Action;
                // EMG_PLAY is encoded from the trigger type alone: 0 for busy-on, 1 for cont-off,
                // -1 otherwise.
                if (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON)
                {
                    temp = 0;
                }
                else if (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF)
                {
                    temp = 1;
                }
                else
                {
                    temp = -1;
                }
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                createEle.AppendChild(createEle2);
                //EMG_STOP
                createEle2 = doc.CreateElement("EMG_STOP");
                deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_STOP].Type;
                deviceAct = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_STOP].Action;
                // EMG_STOP uses the same manual stop or pause codes as STOP.
                if ((deviceTrig == DataManagementUnit.WakeUpMode.TYPE_MANUAL) && (deviceAct == DataManagementUnit.WakeUpMode.ACTION_STOP))
                {
                    temp = 0;
                }
                else if ((deviceTrig == DataManagementUnit.WakeUpMode.TYPE_MANUAL) && (deviceAct == DataManagementUnit.WakeUpMode.ACTION_PAUSE))
                {
                    temp = 1;
                }
                else
                {
                    temp = -1;
                }
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                createEle.AppendChild(createEle2);

                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);
                createEle = null;
                createEle2 = null;

                //-----Control_out
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                createEle = doc.CreateElement("CONTROLOUT");
                // tempBool is pointed at each of the buffer's flag arrays in turn. Nothing is
                // copied; each array is only read.
                bool[] tempBool = new bool[8];
                //LINE_OUT
                createEle2 = doc.CreateElement("LINE_OUT");
                tempBool = SettingBuf.ControlOut.LineOutBusy;
                // Each flag array becomes a two-digit uppercase hex byte through
                // ConvertHexStrFromBool. If conversion fails, for example for an array shorter
                // than eight, the element and its indentation are omitted. ReadSetting requires
                // every CONTROLOUT entry except PROGRAM_PLAY, so it would then reject the file.
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                    createEle.AppendChild(createEle2);
                }

                //STREAM_OUT
                createEle2 = doc.CreateElement("STREAM_OUT");
                tempBool = SettingBuf.ControlOut.StreamingOutBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                    createEle.AppendChild(createEle2);
                }

                //PROGRAM_PLAY
                createEle2 = doc.CreateElement("PROGRAM_PLAY");
                // PROGRAM_PLAY is written from the buffer. ReadProgramBusyPattern is the reader
                // that returns these flags from a saved file.
                tempBool = SettingBuf.ControlOut.ProgramPlayBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                    createEle.AppendChild(createEle2);
                }

                //MIC_BROADCAST
                createEle2 = doc.CreateElement("MIC_BROADCAST");
                tempBool = SettingBuf.ControlOut.MicBroadcastBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                    createEle.AppendChild(createEle2);
                }

                //LINE_BROADCAST
                createEle2 = doc.CreateElement("LINE_BROADCAST");
                tempBool = SettingBuf.ControlOut.LineBroadcastBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                    createEle.AppendChild(createEle2);
                }

                //WORD_REC
                createEle2 = doc.CreateElement("WORD_REC");
                tempBool = SettingBuf.ControlOut.RecordBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                    createEle.AppendChild(createEle2);
                }

                //WORD_DEL
                createEle2 = doc.CreateElement("WORD_DEL");
                tempBool = SettingBuf.ControlOut.DeleteBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                    createEle.AppendChild(createEle2);
                }

                //EMG_PLAY
                createEle2 = doc.CreateElement("EMG_PLAY");
                tempBool = SettingBuf.ControlOut.EmergencyBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                    createEle.AppendChild(createEle2);
                }

                //REM
                createEle2 = doc.CreateElement("REM");
                tempBool = SettingBuf.ControlOut.RemBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                    createEle.AppendChild(createEle2);
                }

                //MAINTENANCE
                createEle2 = doc.CreateElement("MAINTENANCE");
                tempBool = SettingBuf.ControlOut.MaintenanceBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t\t"));
                    createEle.AppendChild(createEle2);
                }

                // Closing breaks put </CONTROLOUT> at one tab and the root's end tag on its own
                // line at column zero.
                createEle.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n"));

                createEle = null;
                createEle2 = null;

                //ファイルの保存
                doc.PreserveWhitespace = true;
                // PreserveWhitespace is set just before saving, so Save writes the whitespace
                // nodes built above as the document's layout.
                doc.Save(filePath);
            }
            catch
            {
                // Any exception, from building the tree or from Save, is reported only through the
                // false return.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// コンフィグファイル書き込み(CSVファイル化)メソッド
        /// </summary>
        /// <param name="filePath">書き込みファイルパス</param>
        /// <param name="SettingBuf">バッファ構造体</param>
        /// <returns>成功時はtrue、失敗時はfalseを返却します</returns>
        public static bool WriteSettingCSV(string filePath, DataManagementUnit.TargetConfig SettingBuf)
        {
            // Produces a readable listing, not a file ReadSetting can load. The first column is
            // blank on value rows, labels come from the Language.Resource strings, and values are
            // rendered for display. The target file is overwritten (append is false) using the
            // system default encoding. Returns false if anything throws; lines already written may
            // remain in the file.
            string wData;

            try
            {
                using (StreamWriter sw = new StreamWriter(filePath, false, Encoding.Default))
                {
                    // The header row comes first. Later section titles are also written as rows
                    // without the leading comma, so they sit in the first column.
                    sw.WriteLine(Language.Resource.INF_00020);

                    //-----Broadcast_setting
                    //Base_volume
                    long bufValue = SettingBuf.BroadcastSetting.Volume * -1;
                    // The stored volume is negated before printing and followed by a dB unit, so a
                    // stored 20 appears as -20. The XML keeps the positive number.
                    wData = bufValue.ToString("D");
                    sw.WriteLine("," + Language.Resource.INF_00165 + "," + wData + ",dB");

                    //Delay_time
                    bufValue = SettingBuf.BroadcastSetting.Delaytime;
                    wData = bufValue.ToString("D");
                    // The delay row and the timing rows further down end with the same unit label
                    // taken from INF_00245.
                    sw.WriteLine("," + Language.Resource.INF_00176 + "," + wData + "," + Language.Resource.INF_00245);

                    //優先度
                    string[] tempStr = new string[3];
                    //PLAY
                    bufValue = SettingBuf.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Play];
                    if (!SettingBuf.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Play])
                    {
                        tempStr[bufValue - 1] = "";
                    }
                    else
                    {
                        tempStr[bufValue - 1] = Language.Resource.INF_00181;
                    }
                    //LINE
                    bufValue = SettingBuf.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Line];
                    if (!SettingBuf.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Line])
                    {
                        tempStr[bufValue - 1] = "";
                    }
                    else
                    {
                        tempStr[bufValue - 1] = Language.Resource.INF_00182;
                    }
                    //MIC
                    bufValue = SettingBuf.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Mic];
                    if (!SettingBuf.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Mic])
                    {
                        tempStr[bufValue - 1] = "";
                    }
                    else
                    {
                        // Cells are filled in the order Play, Line, Mic. If two sources share a
                        // rank, the later one overwrites the cell, and the unused rank stays null,
                        // which concatenation prints as empty.
                        tempStr[bufValue - 1] = Language.Resource.INF_00183;
                    }
                    //表示
                    for (int i = 0; i < tempStr.Length; i++)
                    {
                        // Each priority row is a blank first column, the rank label with its
                        // number after a colon, then the source label.
                        sw.WriteLine("," + Language.Resource.INF_00187 + ":" + (i + 1).ToString("D") + "," + tempStr[i]);
                    }

                    //-----System_setting
                    //Backup
                    if (SettingBuf.SystemSetting.EnableBackUp == true)
                    {
                        wData = "ON";
                    }
                    else
                    {
                        wData = "OFF";
                    }
                    // Backup is printed as the literal ON or OFF, while quick stop below uses
                    // resource strings.
                    sw.WriteLine("," + Language.Resource.INF_00044 + "," + wData);

                    //HealthCheck
                    bufValue = SettingBuf.SystemSetting.HealthCheckTerm;
                    wData = bufValue.ToString("D");
                    sw.WriteLine("," + Language.Resource.INF_00055 + "," + wData + "," + Language.Resource.INF_00245);

                    //KeepAlive
                    bufValue = (SettingBuf.SystemSetting.KeepAliveTime / 1000);
                    // Integer division by 1000 drops any remainder, so a stored 2500 prints as 2.
                    wData = bufValue.ToString("D");
                    sw.WriteLine("," + Language.Resource.INF_00065 + ":" + Language.Resource.INF_00076 + "," + wData + "," + Language.Resource.INF_00245);

                    // The notification interval is divided the same way, so 60000 prints as 60.
                    bufValue = (SettingBuf.SystemSetting.KeepAliveTerm / 1000);
                    wData = bufValue.ToString("D");
                    sw.WriteLine("," + Language.Resource.INF_00065 + ":" + Language.Resource.INF_00087 + "," + wData + "," + Language.Resource.INF_00245);

                    bufValue = SettingBuf.SystemSetting.KeepAliveNum;
                    wData = bufValue.ToString("D");
                    // The keep-alive count is printed unchanged with its own unit label from
                    // INF_00372.
                    sw.WriteLine("," + Language.Resource.INF_00065 + ":" + Language.Resource.INF_00098 + "," + wData + "," + Language.Resource.INF_00372);

                    //Quick_stop
                    if (SettingBuf.SystemSetting.EnableQuickStop == true)
                    {
                        // Quick stop picks one of two localized labels instead of ON or OFF.
                        wData = Language.Resource.INF_00419;
                    }
                    else
                    {
                        wData = Language.Resource.INF_00420;
                    }
                    sw.WriteLine("," + Language.Resource.INF_00418 + "," + wData);

                    //-----Network_setting
                    sw.WriteLine(Language.Resource.INF_00108);
                    //IP_ADDRESS
                    wData = SettingBuf.NetworkSetting.IpAddress.ToString();
                    // Addresses use IPAddress.ToString, which gives dotted decimal rather than the
                    // XML's hex form. A null address throws here and the export returns false.
                    sw.WriteLine("," + Language.Resource.INF_00109 + "," + wData);

                    //SUBNETMASK
                    wData = SettingBuf.NetworkSetting.SubnetMask.ToString();
                    sw.WriteLine("," + Language.Resource.INF_00111 + "," + wData);

                    //DEFAULT_GATEWAY
                    wData = SettingBuf.NetworkSetting.DefaultGateway.ToString();
                    sw.WriteLine("," + Language.Resource.INF_00112 + "," + wData);

                    //WEB_PORT
                    bufValue = SettingBuf.NetworkSetting.HttpPortNo;
                    wData = bufValue.ToString("D");
                    sw.WriteLine("," + Language.Resource.INF_00113 + ":" + Language.Resource.INF_00114 + "," + wData);

                    //FTPC_PORT
                    bufValue = SettingBuf.NetworkSetting.FtpCtrlPortNo;
                    wData = bufValue.ToString("D");
                    // The two FTP rows share one label prefix and differ only by the resource text
                    // in parentheses.
                    sw.WriteLine("," + Language.Resource.INF_00113 + ":" + Language.Resource.INF_00115 + "(" + Language.Resource.INF_00350 + ")" + "," + wData);

                    //FTPD_PORT
                    bufValue = SettingBuf.NetworkSetting.FtpDataPortNo;
                    wData = bufValue.ToString("D");
                    sw.WriteLine("," + Language.Resource.INF_00113 + ":" + Language.Resource.INF_00115 + "(" + Language.Resource.INF_00351 + ")" + "," + wData);

                    //CMD_PORT
                    bufValue = SettingBuf.NetworkSetting.TargetCtrlPortNo;
                    wData = bufValue.ToString("D");
                    sw.WriteLine("," + Language.Resource.INF_00113 + ":" + Language.Resource.INF_00116 + "," + wData);

                    //EV_NAME
                    wData = SettingBuf.NetworkSetting.TargetName;
                    // The name is written exactly as stored.
                    sw.WriteLine("," + Language.Resource.INF_00117 + "," + wData);

                    //-----Wake_up_mode

                    sw.WriteLine(Language.Resource.INF_00153);
                    // wData is cleared so that a control mode that is neither NX nor EV prints an
                    // empty cell.
                    wData = "";

                    //CONTROL_MODE
                    byte deviceType = SettingBuf.WakeUpMode.ControlMode;
                    byte deviceTrig = 0;
                    byte deviceAct = 0;
                    if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX))
                    {
                        wData = Language.Resource.INF_00156;
                    }
                    else if ((DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV == deviceType))
                    {
                        wData = Language.Resource.INF_00157;
                    }
                    sw.WriteLine("," + Language.Resource.INF_00155 + "," + wData);

                    //PLAY
                    deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Type;
                    deviceAct = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Action;
                    // The PLAY cell shows the trigger label and the action label separated by a
                    // slash. NX and EV combinations with the same trigger and action print
                    // identical text, since the device has its own row above. EV with cont-off
                    // prints only the trigger label.
                    if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_START))
                    {
                        wData = Language.Resource.INF_00166 + "/" + Language.Resource.INF_00169;
                    }
                    else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESTART))
                    {
                        wData = Language.Resource.INF_00166 + "/" + Language.Resource.INF_00170;
                    }
                    else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESUTART))
                    {
                        wData = Language.Resource.INF_00166 + "/" + Language.Resource.INF_00171;
                    }
                    else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF && deviceAct == DataManagementUnit.WakeUpMode.ACTION_START))
                    {
                        wData = Language.Resource.INF_00167 + "/" + Language.Resource.INF_00169;
                    }
                    else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESTART))
                    {
                        wData = Language.Resource.INF_00167 + "/" + Language.Resource.INF_00170;
                    }
                    else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_START))
                    {
                        wData = Language.Resource.INF_00166 + "/" + Language.Resource.INF_00169;
                    }
                    else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESTART))
                    {
                        wData = Language.Resource.INF_00166 + "/" + Language.Resource.INF_00170;
                    }
                    else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESUTART))
                    {
                        wData = Language.Resource.INF_00166 + "/" + Language.Resource.INF_00171;
                    }
                    else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF))
                    {
                        wData = Language.Resource.INF_00167;
                    }
                    else
                    {
                        wData = "";
                    }
                    sw.WriteLine("," + Language.Resource.INF_00159 + "," + wData);

                    //REC
                    deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_RECORD].Type;
                    // The REC cell shows only the trigger label. The device check just keeps
                    // combinations outside NX or EV from printing anything.
                    if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON))
                    {
                        wData = Language.Resource.INF_00166;
                    }
                    else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF))
                    {
                        wData = Language.Resource.INF_00167;
                    }
                    else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON))
                    {
                        wData = Language.Resource.INF_00166;
                    }
                    else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF))
                    {
                        wData = Language.Resource.INF_00167;
                    }
                    else
                    {
                        wData = "";
                    }
                    sw.WriteLine("," + Language.Resource.INF_00160 + "," + wData);

                    //STOP
                    deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_STOP].Type;
                    deviceAct = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_STOP].Action;
                    // STOP prints one of two action labels when the trigger is manual, and an
                    // empty cell otherwise.
                    if ((deviceTrig == DataManagementUnit.WakeUpMode.TYPE_MANUAL) && (deviceAct == DataManagementUnit.WakeUpMode.ACTION_STOP))
                    {
                        wData = Language.Resource.INF_00172;
                    }
                    else if ((deviceTrig == DataManagementUnit.WakeUpMode.TYPE_MANUAL) && (deviceAct == DataManagementUnit.WakeUpMode.ACTION_PAUSE))
                    {
                        wData = Language.Resource.INF_00173;
                    }
                    else
                    {
                        wData = "";
                    }
                    sw.WriteLine("," + Language.Resource.INF_00161 + "," + wData);

                    //EMG_PLAY
                    deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_PLAY].Type;
                    deviceAct = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_PLAY].Action;
                    // EMG_PLAY prints the trigger label alone, busy-on or cont-off.
                    if (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON)
                    {
                        wData = Language.Resource.INF_00166;
                    }
                    else if (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF)
                    {
                        wData = Language.Resource.INF_00167;
                    }
                    else
                    {
                        wData = "";
                    }
                    sw.WriteLine("," + Language.Resource.INF_00162 + "," + wData);

                    //EMG_STOP
                    deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_STOP].Type;
                    deviceAct = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_STOP].Action;
                    // EMG_STOP uses the same two labels as STOP.
                    if ((deviceTrig == DataManagementUnit.WakeUpMode.TYPE_MANUAL) && (deviceAct == DataManagementUnit.WakeUpMode.ACTION_STOP))
                    {
                        wData = Language.Resource.INF_00172;
                    }
                    else if ((deviceTrig == DataManagementUnit.WakeUpMode.TYPE_MANUAL) && (deviceAct == DataManagementUnit.WakeUpMode.ACTION_PAUSE))
                    {
                        wData = Language.Resource.INF_00173;
                    }
                    else
                    {
                        wData = "";
                    }
                    sw.WriteLine("," + Language.Resource.INF_00163 + "," + wData);

                    //-----Control_out
                    sw.WriteLine(Language.Resource.INF_00174);
                    //LINE_OUT
                    wData = "";
                    // Control-out flags print one digit per entry in array order, entry 0 first.
                    // The row therefore reads in the reverse of the bit order used by the XML hex
                    // byte: flags true, false, true followed by five false give "10100000" here
                    // and "05" in the XML.
                    for (int i = 0; i < SettingBuf.ControlOut.LineOutBusy.Length; i++)
                    {
                        if (SettingBuf.ControlOut.LineOutBusy[i])
                        {
                            wData += "1";
                        }
                        else
                        {
                            wData += "0";
                        }
                    }
                    sw.WriteLine("," + Language.Resource.INF_00177 + "," + wData);

                    //MIC_BROADCAST
                    wData = "";
                    // The row length follows each array's actual length, so no fixed width of
                    // eight is assumed in this export.
                    for (int i = 0; i < SettingBuf.ControlOut.MicBroadcastBusy.Length; i++)
                    {
                        if (SettingBuf.ControlOut.MicBroadcastBusy[i])
                        {
                            wData += "1";
                        }
                        else
                        {
                            wData += "0";
                        }
                    }
                    sw.WriteLine("," + Language.Resource.INF_00193 + "," + wData);

                    //LINE_BROADCAST
                    wData = "";
                    for (int i = 0; i < SettingBuf.ControlOut.LineBroadcastBusy.Length; i++)
                    {
                        if (SettingBuf.ControlOut.LineBroadcastBusy[i])
                        {
                            wData += "1";
                        }
                        else
                        {
                            wData += "0";
                        }
                    }
                    sw.WriteLine("," + Language.Resource.INF_00195 + "," + wData);

                    //WORD_REC
                    wData = "";
                    for (int i = 0; i < SettingBuf.ControlOut.RecordBusy.Length; i++)
                    {
                        if (SettingBuf.ControlOut.RecordBusy[i])
                        {
                            wData += "1";
                        }
                        else
                        {
                            wData += "0";
                        }
                    }
                    sw.WriteLine("," + Language.Resource.INF_00197 + "," + wData);

                    //WORD_DEL
                    wData = "";
                    for (int i = 0; i < SettingBuf.ControlOut.DeleteBusy.Length; i++)
                    {
                        if (SettingBuf.ControlOut.DeleteBusy[i])
                        {
                            wData += "1";
                        }
                        else
                        {
                            wData += "0";
                        }
                    }
                    // The listing has rows for line out, mic, line broadcast, record, delete,
                    // emergency play, REM and maintenance flags. It has no rows for STREAM_OUT,
                    // PROGRAM_PLAY or any streaming setting.
                    sw.WriteLine("," + Language.Resource.INF_00024 + "," + wData);

                    //EMG_PLAY
                    wData = "";
                    for (int i = 0; i < SettingBuf.ControlOut.EmergencyBusy.Length; i++)
                    {
                        if (SettingBuf.ControlOut.EmergencyBusy[i])
                        {
                            wData += "1";
                        }
                        else
                        {
                            wData += "0";
                        }
                    }
                    sw.WriteLine("," + Language.Resource.INF_00026 + "," + wData);

                    //REM
                    wData = "";
                    for (int i = 0; i < SettingBuf.ControlOut.RemBusy.Length; i++)
                    {
                        if (SettingBuf.ControlOut.RemBusy[i])
                        {
                            wData += "1";
                        }
                        else
                        {
                            wData += "0";
                        }
                    }
                    sw.WriteLine("," + Language.Resource.INF_00030 + "," + wData);

                    //MAINTENANCE
                    wData = "";
                    for (int i = 0; i < SettingBuf.ControlOut.MaintenanceBusy.Length; i++)
                    {
                        if (SettingBuf.ControlOut.MaintenanceBusy[i])
                        {
                            wData += "1";
                        }
                        else
                        {
                            wData += "0";
                        }
                    }
                    sw.WriteLine("," + Language.Resource.INF_00032 + "," + wData);

                    sw.Close();
                }
            }
            catch (Exception)
            {
                // Any failure, including opening the file, converts to false; the exception itself
                // is not passed on.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends STREAM_ADDRESS, the streaming settings, to the root; written by WriteSetting and
        /// WriteSettingTemp alike, and only while streaming is enabled.
        /// </summary>
        private static void AppendStreamAddress(XmlDocument doc, XmlElement root, DataManagementUnit.StreamingSetting streamingSetting)
        {
            // Writes the block in the shape ReadSetting parses: FS, PACKET_SIZE, MODEL and METHOD,
            // then an optional UDP group, then one DEVICE per configured output. Codes outside the
            // known sets fall back to 32, 32, NX100 and UNICAST instead of failing. No whitespace
            // nodes are added inside this block.
            string wData = "";
            long temp = 0;
            IPAddress ip = null;
            XmlElement createEle = null;
            XmlElement createEle2 = null;
            XmlElement createEle3 = null;
            byte target;
            byte booMet;
            // When streaming is off, nothing at all is appended, not even an empty element,
            // because ReadSetting treats the element's presence alone as streaming on.
            if (streamingSetting.StreamingEnable)
            {
                createEle = doc.CreateElement("STREAM_ADDRESS");

                createEle2 = doc.CreateElement("FS");
                byte bufByte = streamingSetting.BroadcastSpec;
                // BroadcastSpec 1 becomes "16"; 0 and any other code become "32".
                switch (bufByte)
                {
                    case 1:
                        createEle2.InnerText = "16";
                        break;

                    case 0:
                    default:
                        createEle2.InnerText = "32";
                        break;
                }
                createEle.AppendChild(createEle2);

                createEle2 = doc.CreateElement("PACKET_SIZE");
                bufByte = streamingSetting.PacketSize;
                // Code n becomes 32 doubled n times, so 3 gives "256" and 5 gives "1024"; codes
                // above 5 fall to "32".
                switch (bufByte)
                {
                    case 5:
                        createEle2.InnerText = "1024";
                        break;
                    case 4:
                        createEle2.InnerText = "512";
                        break;
                    case 3:
                        createEle2.InnerText = "256";
                        break;
                    case 2:
                        createEle2.InnerText = "128";
                        break;
                    case 1:
                        createEle2.InnerText = "64";
                        break;

                    case 0:
                    default:
                        createEle2.InnerText = "32";
                        break;
                }
                createEle.AppendChild(createEle2);

                createEle2 = doc.CreateElement("MODEL");
                // target and booMet keep the raw stored codes for the branch tests below, while
                // the text written for MODEL and METHOD falls back to NX100 and UNICAST for
                // unknown codes.
                target = streamingSetting.Target;
                bufByte = target;
                switch (bufByte)
                {
                    case 1:
                        createEle2.InnerText = "NX220";
                        break;

                    case 0:
                    default:
                        createEle2.InnerText = "NX100";
                        break;
                }
                createEle.AppendChild(createEle2);

                createEle2 = doc.CreateElement("METHOD");
                booMet = streamingSetting.BroadcasMethod;
                bufByte = booMet;
                switch (bufByte)
                {
                    case 1:
                        createEle2.InnerText = "MULTICAST";
                        break;

                    case 0:
                    default:
                        createEle2.InnerText = "UNICAST";
                        break;
                }
                createEle.AppendChild(createEle2);

                // The UDP group is written only for multicast, and its control address and port
                // only for target 1. These match the element sets ReadSetting requires for those
                // combinations. An address that fails to convert is left out, while its port is
                // still written.
                if (booMet == 1)
                {
                    createEle2 = doc.CreateElement("UDP");
                    if (target == 1)
                    {
                        createEle3 = doc.CreateElement("CONTROL_ADDRESS");
                        ip = streamingSetting.OutputCtrlMulticast.IpAddress;
                        if (ConvertHexStrFromIpStr(ip, ref wData) == 0)
                        {
                            createEle3.InnerText = wData;
                            createEle2.AppendChild(createEle3);
                        }

                        createEle3 = doc.CreateElement("CONTROL_PORT");
                        temp = streamingSetting.OutputCtrlMulticast.Port;
                        createEle3.InnerText = temp.ToString("D");
                        createEle2.AppendChild(createEle3);
                    }

                    createEle3 = doc.CreateElement("SOUND_ADDRESS");
                    ip = streamingSetting.OutputSoundMulticast.IpAddress;
                    if (ConvertHexStrFromIpStr(ip, ref wData) == 0)
                    {
                        createEle3.InnerText = wData;
                        createEle2.AppendChild(createEle3);
                    }

                    createEle3 = doc.CreateElement("SOUND_PORT");
                    temp = streamingSetting.OutputSoundMulticast.Port;
                    createEle3.InnerText = temp.ToString("D");
                    createEle2.AppendChild(createEle3);

                    createEle.AppendChild(createEle2);
                }

                // Output slots are numbered from 1 in the NO attribute, so slot 0 is written as
                // NO="1". Slots whose Type is OUT_TYPE_NONE produce no DEVICE.
                for (int i = 1; i <= DataManagementUnit.StreamingSetting.OUT_DEFINE_NUM; i++)
                {
                    if (streamingSetting.OutputUnicast[i - 1].Type != DataManagementUnit.StreamingSetting.OUT_TYPE_NONE)
                    {
                        createEle2 = doc.CreateElement("DEVICE");

                        wData = i.ToString("D");
                        createEle2.SetAttribute("NO", wData);

                        // Unless target is 1 with multicast, a device is identified by its
                        // ADDRESS. If the address cannot be converted, continue skips the whole
                        // DEVICE, because it was never appended to STREAM_ADDRESS.
                        if ((target == 0) || (booMet == 0))
                        {
                            createEle3 = doc.CreateElement("ADDRESS");
                            ip = streamingSetting.OutputUnicast[i - 1].IpAddress;
                            if (ConvertHexStrFromIpStr(ip, ref wData) == 0)
                            {
                                createEle3.InnerText = wData;
                                createEle2.AppendChild(createEle3);
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // Under target 1 with multicast, the device is identified by GROUP
                            // instead. A group number of 0 skips the DEVICE, so no value below the
                            // reader's 1 to 3232 range is written.
                            createEle3 = doc.CreateElement("GROUP");
                            temp = streamingSetting.OutputUnicast[i - 1].GroupNo;
                            if (temp == 0)
                            {
                                continue;
                            }
                            createEle3.InnerText = temp.ToString("D");
                            createEle2.AppendChild(createEle3);
                        }

                        // CONTROL_PORT goes with ADDRESS under the same condition, and the reader
                        // reads it under the same gate.
                        if ((target == 0) || (booMet == 0))
                        {
                            createEle3 = doc.CreateElement("CONTROL_PORT");
                            temp = streamingSetting.OutputUnicast[i - 1].CtrlPort;
                            createEle3.InnerText = temp.ToString("D");
                            createEle2.AppendChild(createEle3);
                        }

                        // Per-device SOUND_PORT exists only for unicast; multicast uses the shared
                        // port in the UDP group.
                        if (booMet == 0)
                        {
                            createEle3 = doc.CreateElement("SOUND_PORT");
                            temp = streamingSetting.OutputUnicast[i - 1].SoundPort;
                            createEle3.InnerText = temp.ToString("D");
                            createEle2.AppendChild(createEle3);
                        }

                        createEle.AppendChild(createEle2);
                    }
                }

                // The finished STREAM_ADDRESS is attached to the root only after all its children
                // are built, so it lands after EV_NAME and before ACTIVATION.
                root.AppendChild(createEle);
            }
        }

        /// <summary>
        /// TargetConfigTemp型バッファ出力メソッド(出力先xmlファイルフォーマット)
        /// </summary>
        /// <param name="filePath">出力先xmlファイルパス</param>
        /// <param name="SettingBuf">バッファ構造体</param>
        /// <returns>出力失敗時はfalseが返却されます</returns>
        public static bool WriteSettingTemp(string filePath, DataManagementUnit.TargetConfigTemp SettingBuf)
        {
            // Writes a TargetConfigTemp with the same element names, order and encodings as
            // WriteSetting, so ReadSetting can load the result. Unlike WriteSetting, it adds one
            // indentation node only, and it does not set PreserveWhitespace before saving. Returns
            // false when any step throws, up to and including Save.
            bool result = true;
            try
            {
                string wData = "";//xml書き込み用データ
                long temp = 0;

                IPAddress ip = null;

                XmlElement createEle = null;
                XmlElement createEle2 = null;
                XmlElement createEle3 = null;
                XmlDocument doc = new XmlDocument();

                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                XmlElement root = doc.CreateElement("EV700SETTING");

                // 既存XMLへ追加
                doc.AppendChild(xmldecl);
                // The root follows the declaration directly, without the line-break node
                // WriteSetting inserts between them.
                doc.AppendChild(root);

                //サブエレメント追加
                //-----Broadcast_setting
                //Base_volume
                createEle = doc.CreateElement("BASE_VOL");
                temp = SettingBuf.BroadcastSetting.Volume;
                createEle.InnerText = temp.ToString("D");
                root.AppendChild(createEle);
                createEle = null;

                //Delay_time
                createEle = doc.CreateElement("DELAY_TIME");
                temp = SettingBuf.BroadcastSetting.Delaytime;
                createEle.InnerText = temp.ToString("D");
                root.AppendChild(createEle);
                createEle = null;

                //優先度
                createEle = doc.CreateElement("PRIORITY");
                createEle2 = doc.CreateElement("PROGRAM_PLAY");
                // Priorities use the same OFF-or-number rule as WriteSetting, so a disabled source
                // loses its stored rank in the file.
                temp = SettingBuf.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Play];
                if (!SettingBuf.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Play])
                {
                    createEle2.InnerText = "OFF";
                }
                else
                {
                    createEle2.InnerText = temp.ToString("D");
                }
                createEle.AppendChild(createEle2);
                createEle2 = doc.CreateElement("MIC_BROADCAST");
                temp = SettingBuf.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Mic];
                if (!SettingBuf.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Mic])
                {
                    createEle2.InnerText = "OFF";
                }
                else
                {
                    createEle2.InnerText = temp.ToString("D");
                }
                createEle.AppendChild(createEle2);
                createEle2 = doc.CreateElement("LINE_BROADCAST");
                temp = SettingBuf.BroadcastSetting.Priority[(int)DataManagementUnit.Common.BroadcastDevice.Line];
                if (!SettingBuf.BroadcastSetting.Enable[(int)DataManagementUnit.Common.BroadcastDevice.Line])
                {
                    createEle2.InnerText = "OFF";
                }
                else
                {
                    createEle2.InnerText = temp.ToString("D");
                }
                createEle.AppendChild(createEle2);
                root.AppendChild(createEle);
                createEle = null;
                createEle2 = null;

                //-----System_setting
                //Backup
                createEle = doc.CreateElement("BACKUP");
                if (SettingBuf.SystemSetting.EnableBackUp == true)
                {
                    wData = "ON";
                }
                else
                {
                    wData = "OFF";
                }
                createEle.InnerText = wData;
                root.AppendChild(createEle);
                createEle = null;

                //HealthCheck
                createEle = doc.CreateElement("HEALTH_CHECK");
                temp = SettingBuf.SystemSetting.HealthCheckTerm;
                createEle.InnerText = temp.ToString("D");
                root.AppendChild(createEle);
                createEle = null;

                //KeepAlive
                createEle = doc.CreateElement("KEEP_ALIVE");
                createEle2 = doc.CreateElement("START_UP");
                temp = SettingBuf.SystemSetting.KeepAliveTime;
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(createEle2);
                createEle2 = doc.CreateElement("NOTIFICATION");
                temp = SettingBuf.SystemSetting.KeepAliveTerm;
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(createEle2);
                createEle2 = doc.CreateElement("COUNT");
                temp = SettingBuf.SystemSetting.KeepAliveNum;
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(createEle2);
                root.AppendChild(createEle);

                createEle = null;
                createEle2 = null;

                //Quick_stop
                createEle = doc.CreateElement("QSTOP");
                if (SettingBuf.SystemSetting.EnableQuickStop == true)
                {
                    wData = "ON";
                }
                else
                {
                    wData = "OFF";
                }
                createEle.InnerText = wData;
                // This is the only whitespace node this method adds: a line break and tab before
                // QSTOP.
                root.AppendChild(doc.CreateSignificantWhitespace("\r\n\t"));
                root.AppendChild(createEle);
                createEle = null;

                //-----Network_setting
                //IP_ADDRESS
                createEle = doc.CreateElement("IP_ADDRESS");
                ip = SettingBuf.NetworkSetting.IpAddress;
                // As in WriteSetting, an unconvertible address is omitted, and the file would then
                // fail ReadSetting's mandatory address check.
                if (ConvertHexStrFromIpStr(ip, ref wData) == 0)
                {
                    createEle.InnerText = wData;
                    root.AppendChild(createEle);
                    createEle = null;
                }

                //SUBNETMASK
                createEle = doc.CreateElement("SUBNETMASK");
                ip = SettingBuf.NetworkSetting.SubnetMask;
                if (ConvertHexStrFromIpStr(ip, ref wData) == 0)
                {
                    createEle.InnerText = wData;
                    root.AppendChild(createEle);
                    createEle = null;
                }

                //DEFAULT_GATEWAY
                createEle = doc.CreateElement("DEFAULT_GATEWAY");
                ip = SettingBuf.NetworkSetting.DefaultGateway;
                if (ConvertHexStrFromIpStr(ip, ref wData) == 0)
                {
                    createEle.InnerText = wData;
                    root.AppendChild(createEle);
                    createEle = null;
                }

                //WEB_PORT
                createEle = doc.CreateElement("WEB_PORT");
                temp = SettingBuf.NetworkSetting.HttpPortNo;
                createEle.InnerText = temp.ToString("D");
                root.AppendChild(createEle);
                createEle = null;

                //FTPC_PORT
                createEle = doc.CreateElement("FTPC_PORT");
                temp = SettingBuf.NetworkSetting.FtpCtrlPortNo;
                createEle.InnerText = temp.ToString("D");
                root.AppendChild(createEle);
                createEle = null;

                //FTPD_PORT
                createEle = doc.CreateElement("FTPD_PORT");
                temp = SettingBuf.NetworkSetting.FtpDataPortNo;
                createEle.InnerText = temp.ToString("D");
                root.AppendChild(createEle);
                createEle = null;

                //CMD_PORT
                createEle = doc.CreateElement("CMD_PORT");
                temp = SettingBuf.NetworkSetting.TargetCtrlPortNo;
                createEle.InnerText = temp.ToString("D");
                root.AppendChild(createEle);
                createEle = null;

                //EV_NAME
                createEle = doc.CreateElement("EV_NAME");
                createEle.InnerText = SettingBuf.NetworkSetting.TargetName;
                root.AppendChild(createEle);
                createEle = null;

                //-----Streaming_setting
                AppendStreamAddress(doc, root, SettingBuf.StreamingSetting);

                //-----Wake_up_mode
                createEle = doc.CreateElement("ACTIVATION");
                byte deviceType = SettingBuf.WakeUpMode.ControlMode;
                byte deviceTrig = 0;
                byte deviceAct = 0;
                //PLAY
                createEle2 = doc.CreateElement("PLAY");
                deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Type;
                deviceAct = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_PLAY].Action;
                // Same mapping as WriteSetting: device, trigger and action fold into one digit
                // from 0 to 8, and any unmatched combination is written as -1.
                if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_START))
                {
                    temp = 0;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESTART))
                {
                    temp = 1;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESUTART))
                {
                    temp = 2;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF && deviceAct == DataManagementUnit.WakeUpMode.ACTION_START))
                {
                    temp = 3;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESTART))
                {
                    temp = 4;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_START))
                {
                    temp = 5;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESTART))
                {
                    temp = 6;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON && deviceAct == DataManagementUnit.WakeUpMode.ACTION_RESUTART))
                {
                    temp = 7;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF))
                {
                    temp = 8;
                }
                else
                {
                    temp = -1;
                }
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(createEle2);
                //REC
                createEle2 = doc.CreateElement("REC");
                deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_RECORD].Type;
                // REC codes 0 and 1 belong to NX and 2 and 3 to EV, the pairing ReadSetting checks
                // against PLAY.
                if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON))
                {
                    temp = 0;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF))
                {
                    temp = 1;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON))
                {
                    temp = 2;
                }
                else if ((deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV) && (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF))
                {
                    temp = 3;
                }
                else
                {
                    temp = -1;
                }
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(createEle2);
                //STOP
                createEle2 = doc.CreateElement("STOP");
                deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_STOP].Type;
                deviceAct = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_STOP].Action;
                if ((deviceTrig == DataManagementUnit.WakeUpMode.TYPE_MANUAL) && (deviceAct == DataManagementUnit.WakeUpMode.ACTION_STOP))
                {
                    temp = 0;
                }
                else if ((deviceTrig == DataManagementUnit.WakeUpMode.TYPE_MANUAL) && (deviceAct == DataManagementUnit.WakeUpMode.ACTION_PAUSE))
                {
                    temp = 1;
                }
                else
                {
                    temp = -1;
                }
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(createEle2);
                //DEL
                createEle2 = doc.CreateElement("DEL");
                // DEL is derived from the device type alone, exactly as in WriteSetting.
                if (deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_NX)
                {
                    temp = 0;
                }
                else if (deviceType == DataManagementUnit.WakeUpMode.CONTROL_DEVICE_EV)
                {
                    temp = 1;
                }
                else
                {
                    temp = -1;
                }
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(createEle2);
                //EMG_PLAY
                createEle2 = doc.CreateElement("EMG_PLAY");
                deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_PLAY].Type;
                deviceAct = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_PLAY].Action;
                if (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_BUSY_ON)
                {
                    temp = 0;
                }
                else if (deviceTrig == DataManagementUnit.WakeUpMode.TYPE_CONT_OFF)
                {
                    temp = 1;
                }
                else
                {
                    temp = -1;
                }
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(createEle2);
                //EMG_STOP
                createEle2 = doc.CreateElement("EMG_STOP");
                deviceTrig = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_STOP].Type;
                deviceAct = SettingBuf.WakeUpMode.Target[DataManagementUnit.WakeUpMode.TARGET_EMG_STOP].Action;
                if ((deviceTrig == DataManagementUnit.WakeUpMode.TYPE_MANUAL) && (deviceAct == DataManagementUnit.WakeUpMode.ACTION_STOP))
                {
                    temp = 0;
                }
                else if ((deviceTrig == DataManagementUnit.WakeUpMode.TYPE_MANUAL) && (deviceAct == DataManagementUnit.WakeUpMode.ACTION_PAUSE))
                {
                    temp = 1;
                }
                else
                {
                    temp = -1;
                }
                createEle2.InnerText = temp.ToString("D");
                createEle.AppendChild(createEle2);

                root.AppendChild(createEle);
                createEle = null;
                createEle2 = null;

                //-----Control_out
                createEle = doc.CreateElement("CONTROLOUT");
                // tempBool only points at the buffer's arrays in turn; each is encoded as a
                // two-digit hex byte and omitted if conversion fails.
                bool[] tempBool = new bool[8];
                //LINE_OUT
                createEle2 = doc.CreateElement("LINE_OUT");
                tempBool = SettingBuf.ControlOut.LineOutBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(createEle2);
                }

                //STREAM_OUT
                createEle2 = doc.CreateElement("STREAM_OUT");
                tempBool = SettingBuf.ControlOut.StreamingOutBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(createEle2);
                }

                //PROGRAM_PLAY
                createEle2 = doc.CreateElement("PROGRAM_PLAY");
                tempBool = SettingBuf.ControlOut.ProgramPlayBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(createEle2);
                }

                //MIC_BROADCAST
                createEle2 = doc.CreateElement("MIC_BROADCAST");
                tempBool = SettingBuf.ControlOut.MicBroadcastBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(createEle2);
                }

                //LINE_BROADCAST
                createEle2 = doc.CreateElement("LINE_BROADCAST");
                tempBool = SettingBuf.ControlOut.LineBroadcastBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(createEle2);
                }

                //WORD_REC
                createEle2 = doc.CreateElement("WORD_REC");
                tempBool = SettingBuf.ControlOut.RecordBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(createEle2);
                }

                //WORD_DEL
                createEle2 = doc.CreateElement("WORD_DEL");
                tempBool = SettingBuf.ControlOut.DeleteBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(createEle2);
                }

                //EMG_PLAY
                createEle2 = doc.CreateElement("EMG_PLAY");
                tempBool = SettingBuf.ControlOut.EmergencyBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(createEle2);
                }

                //REM
                createEle2 = doc.CreateElement("REM");
                tempBool = SettingBuf.ControlOut.RemBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(createEle2);
                }

                //MAINTENANCE
                createEle2 = doc.CreateElement("MAINTENANCE");
                tempBool = SettingBuf.ControlOut.MaintenanceBusy;
                if (ConvertHexStrFromBool(tempBool, ref wData) == 0)
                {
                    createEle2.InnerText = wData;
                    createEle.AppendChild(createEle2);
                }

                // CONTROLOUT is appended last, after all nine flag entries, and then the document
                // is saved.
                root.AppendChild(createEle);

                createEle = null;
                createEle2 = null;

                //ファイルの保存
                doc.Save(filePath);
            }
            catch
            {
                result = false;
            }

            return result;
        }

        #region "private methods"

        /// <summary>
        /// ipアドレスから16進数文字列生成メソッド
        /// </summary>
        /// <param name="ipBefore">ipアドレスの変数</param>
        /// <param name="stringAfter">返却値</param>
        /// <returns>成功時は0を失敗時は0以外を返却します</returns>
        static int ConvertHexStrFromIpStr(IPAddress ipBefore, ref string stringAfter)
        {
            int result = 0;
            try
            {
                byte[] ipBytes = ipBefore.GetAddressBytes();
                string[] buf = new string[DataManagementUnit.NetworkSetting.IP_ADDRESS_LENGTH];
                for (int i = 0; i < DataManagementUnit.NetworkSetting.IP_ADDRESS_LENGTH; i++)
                {
                    // "X2" pads to two digits, so a byte of 5 becomes "05". This keeps every octet
                    // at exactly two characters, as the fixed Substring offsets in GetIpFromXml
                    // require.
                    buf[i] = ipBytes[i].ToString("X2");
                }
                stringAfter = buf[0] + buf[1] + buf[2] + buf[3];
            }
            catch
            {
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// boolの8ビット格納用配列から16進数文字列生成メソッド
        /// </summary>
        /// <param name="boolBefore">格納用配列</param>
        /// <param name="stringAfter">返却値</param>
        /// <returns>成功時は0を失敗時は0以外を返却します</returns>
        static int ConvertHexStrFromBool(bool[] boolBefore, ref string stringAfter)
        {
            // Packs entries 0 to 7 into one byte, entry i as bit i, and formats it as two
            // uppercase hex digits; this is the inverse of GetBit8FromXml. Entries 0 and 2 true
            // give 0x05, written "05", and all true give "FF". Entries after the eighth are
            // ignored. A null or shorter array throws, and the method returns -1 with stringAfter
            // unchanged.
            int result = 0;
            try
            {
                byte temp = 0;
                for (int i = 0; i < 8; i++)
                {
                    if (boolBefore[i])
                    {
                        // The cast back to byte is needed because 1 << i is an int. With i at most
                        // 7, the result always fits in a byte.
                        temp |= (byte)(1 << i);
                    }
                }
                stringAfter = temp.ToString("X2");
            }
            catch
            {
                result = -1;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// コンフィグファイルフォーマットチェック用メソッド
        /// </summary>
        /// <param name="filePath">確認ファイルパス</param>
        /// <returns>成功時にはtrue、エラーが発生した場合にはfalseが返ります</returns>
        public static bool CheckFileFormat(string filePath)
        {
            // Checks only that the file loads as XML and that its root is EV700SETTING; no value
            // is validated. A file that passes here can still make ReadSetting return null. Any
            // load error, such as a missing file or malformed markup, yields false.
            bool result = true;
            try
            {
                XmlDocument doc = new XmlDocument();
                // External resources are not resolved, matching the way ReadSetting loads the same
                // file.
                doc.XmlResolver = null;
                doc.Load(filePath);

                XmlNodeList nodeList = doc.SelectNodes("/EV700SETTING");
                if (nodeList.Count == 0)
                {
                    result = false;
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// コンフィグファイルからPROGRAM_PLAY待ちチャンネルデータ読み込みメソッド
        /// </summary>
        /// <param name="filePath">読み込みコンフィグファイルパス</param>
        /// <returns>待ちチャンネルデータ</returns>
        public static bool[] ReadProgramBusyPattern(string filePath)
        {
            // Reads only CONTROLOUT/PROGRAM_PLAY, the entry ReadSetting replaces with all-true
            // flags. The result starts as eight false flags and receives the decoded bits only
            // when GetBit8FromXml returns 0. Text that fails to decode therefore yields all false,
            // while an exception outside the helper, such as a load failure, yields null.
            bool[] retValue = new bool[8];

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filePath);
                // retValue changes only through the final CopyTo, after a successful decode into
                // this separate array.
                bool[] tempBool = new bool[8];

                XmlNodeList nodeList = doc.SelectNodes("/EV700SETTING/CONTROLOUT/PROGRAM_PLAY");
                // As elsewhere, the last PROGRAM_PLAY element wins when the file holds more than
                // one.
                if (GetBit8FromXml(ref tempBool, nodeList[nodeList.Count - 1]) == 0)
                {
                    tempBool.CopyTo(retValue, 0);
                }
            }
            catch
            {
                retValue = null;
            }
            return retValue;
        }
    }
}
