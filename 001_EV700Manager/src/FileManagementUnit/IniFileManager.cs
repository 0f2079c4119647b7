/*
 * Builds the tool settings from initconfig.xml in the program data folder and from an optional
 * file of the same name in the user's config folder. For each setting the last matching element
 * wins, and an absent element leaves the ToolSetting default.
 */
using System;
using System.Xml;

using EV700Manager.DataManagementUnit;
using EV700Manager.Common;

namespace EV700Manager.FileManagementUnit
{
    /// <summary>
    ///     初期化ファイルの管理を行います。<br />
    /// </summary>
    public static class IniFIleManager
    {
        /// <summary>
        ///     初期化ファイルから設定を読み込みます。<br />
        /// </summary>
        public static ToolSetting Read()
        {
            ToolSetting initConfig = new ToolSetting();

            try
            {
                XmlDocument tmpXmlDoc = new XmlDocument();
                XmlNodeList xmlNodeList;

                string filePath = Identification.PROGRAM_DATA + System.IO.Path.DirectorySeparatorChar + "initconfig.xml";

                tmpXmlDoc.Load(filePath);

                xmlNodeList = tmpXmlDoc.SelectNodes("/INITCONFIG/CURRENT_FOLDER");
                if (xmlNodeList.Count > 0)
                {
                    initConfig.CurrentFolder = xmlNodeList[xmlNodeList.Count - 1].InnerText;
                }

                xmlNodeList = tmpXmlDoc.SelectNodes("/INITCONFIG/PROJECT_FOLDER");
                if (xmlNodeList.Count > 0)
                {
                    initConfig.ProjectFolder = xmlNodeList[xmlNodeList.Count - 1].InnerText;
                }

                xmlNodeList = tmpXmlDoc.SelectNodes("/INITCONFIG/LANGUAGE");
                if (xmlNodeList.Count > 0)
                {
                    initConfig.Language = xmlNodeList[xmlNodeList.Count - 1].InnerText;
                }

                XmlDocument tmpXmlDoc2 = new XmlDocument();
                XmlNodeList xmlNodeList2;

                string filePath2 = Identification.USER_APPDATA + System.IO.Path.DirectorySeparatorChar + "config" + System.IO.Path.DirectorySeparatorChar + "initconfig.xml";
                // The user file only supplies STARTPOPUP. Any failure reading it is ignored and
                // leaves that setting at its default.
                try
                {
                    tmpXmlDoc2.Load(filePath2);

                    xmlNodeList2 = tmpXmlDoc2.SelectNodes("/INITCONFIG/STARTPOPUP");
                    if (xmlNodeList2.Count > 0)
                    {
                        initConfig.Startpopup = xmlNodeList2[xmlNodeList2.Count - 1].InnerText;
                    }
                }
                catch
                {
                }

            }
            catch
            {
                initConfig.CurrentFolder = AppDomain.CurrentDomain.BaseDirectory;
                initConfig.ProjectFolder = AppDomain.CurrentDomain.BaseDirectory;
                initConfig.Language = "en-US";
            }

            return initConfig;
        }
    }
}
