/*
 * Keeps server settings for named rooms in AppSetting.xml beside the assembly, and checks whether
 * a chosen server answers. Each read, save, change or remove loads the whole file, edits it in
 * memory and writes it back. The reads copy the room, address and port of a serverSetting element
 * into static fields of clsMessage, which then serve as the current server for the rest of the
 * program. The constructor fills those fields once, creating the file with a default entry if it
 * is absent. ConnectServer records its result in clsMessage.msg_boolConnectionStatus, and errors
 * inside the methods are caught and returned as message strings or false.
 */
using System;
using System.Web;
using System.Xml;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.IO;
using ZenviNex.BranonorWebReference;


namespace ZenviNex.Classes
{
    /// <summary>
    /// This class can be use to read a write a XML file with specified Node Name
    /// </summary>
    public class clsConnection
    {
        
        /// <summary>
        /// Settings are read only while the shared address is blank, so the file is loaded by the
        /// first instance and later instances reuse the static values.
        /// </summary>
        public clsConnection()
        {
            if (clsMessage.msg_strServerIpAddress.Trim().Length <= 0)
            {
                ReadSetting();
            }
        }
        #region ReadSetting
        /// <summary>
        /// Copies every serverSetting entry in turn into the static fields, so the last entry in
        /// the file wins. If the file is missing it is created, and any error leaves the fields as
        /// far as they had been set.
        /// </summary>
        public void ReadSetting()
        {
            try
            {
                XmlDocument objXmlDocument = new XmlDocument();
                // With no resolver, loading the file fetches no external resources such as DTDs.
                objXmlDocument.XmlResolver = null;
                // CodeBase is a file URI; LocalPath turns it into a disk path, so the file is
                // found beside the assembly whatever the working directory is.
                string strPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                string _SettingFileName = Path.Combine(strPath, "AppSetting.xml");
                if (File.Exists(_SettingFileName))
                {
                    objXmlDocument.Load(_SettingFileName);
                    XmlNodeList nodes = objXmlDocument.GetElementsByTagName("serverSetting");
                    foreach (XmlNode node in nodes)
                    {
                        // Fields are taken by position, not by name: the first attribute is the
                        // room, the first child is the address and the second child is the port.
                        clsMessage.msg_strServerRoom = node.Attributes.Item(0).Value;
                        clsMessage.msg_strServerIpAddress = node.ChildNodes.Item(0).InnerText;
                        clsMessage.msg_strServerPort = node.ChildNodes.Item(1).InnerText;
                    }
                    objXmlDocument = null;
                }
                else
                {
                    //1-->Setting File Does Not Exist
                    CreateSettingsFile(_SettingFileName.Trim());
                }

            }
            catch
            {
            }
        }
        #endregion

        #region ReadSetting
        /// <summary>
        /// Loads the first entry whose room equals pRoom, matched exactly and case-sensitively, and
        /// returns true. It returns false when the file is missing, no room matches, or reading
        /// fails.
        /// </summary>
        public bool ReadSetting(string pRoom)
        {
            bool val = false;
            try
            {
                XmlDocument objXmlDocument = new XmlDocument();
                objXmlDocument.XmlResolver = null;
                string strPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                string _SettingFileName = Path.Combine(strPath, "AppSetting.xml");
                if (File.Exists(_SettingFileName))
                {

                    objXmlDocument.Load(_SettingFileName);
                    XmlNodeList nodes = objXmlDocument.GetElementsByTagName("serverSetting");

                    foreach (XmlNode node in nodes)
                    {

                        if (node.Attributes.Item(0).Value == pRoom)
                        {
                            clsMessage.msg_strServerRoom = node.Attributes.Item(0).Value;
                            clsMessage.msg_strServerIpAddress = node.ChildNodes.Item(0).InnerText;
                            clsMessage.msg_strServerPort = node.ChildNodes.Item(1).InnerText;
                            val = true;
                            break;
                        }
                    }
                    objXmlDocument = null;

                }
                return val;

            }
            catch
            {
                return val;
            }
        }
        #endregion

        #region Remove
        /// <summary>
        /// Deletes the first entry whose room equals pRoom and returns m_MsgRemoved, or
        /// m_MsgNotRemoved when nothing matched or an error occurred.
        /// </summary>
        public string RemoveSetting(string pRoom)
        {
            string remove = clsMessage.m_MsgNotRemoved;
            try
            {
                XmlDocument objXmlDocument = new XmlDocument();
                objXmlDocument.XmlResolver = null;
                string strPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                string _SettingFileName = Path.Combine(strPath, "AppSetting.xml");
                if (File.Exists(_SettingFileName))
                {
                    objXmlDocument.Load(_SettingFileName);
                    XmlNodeList nodes = objXmlDocument.GetElementsByTagName("serverSetting");

                    foreach (XmlNode node in nodes)
                    {
                        if (node.Attributes.Item(0).Value == pRoom)
                        {
                            // The loop stops right after the removal, so the live node list is not
                            // walked further and at most one entry goes.
                            objXmlDocument.DocumentElement.RemoveChild(node);
                            remove = clsMessage.m_MsgRemoved;
                            break;
                        }
                    }
                }
                objXmlDocument.Save(_SettingFileName);
                objXmlDocument = null;
                return remove;
            }
            catch (Exception)
            {
                return remove;
            }
        }
        #endregion

        #region ConnectServer
        /// <summary>
        /// Connect to Client IP and Port if Valid Else Unable to Connect message is returned
        /// </summary>
        public string ConnectServer(string pstrServerIpAddress, string pstrServerPort, string pstrServerRoom)
        {
            try
            {
                bool boolIsConnected = false;
                // A null argument throws here and ends in the outer catch as a connection failure.
                if (pstrServerIpAddress.Length == 0 || pstrServerPort.Length == 0)
                {
                    return clsMessage.m_MsgErrorInServerProperties;
                }
                string strURL = "http://" + pstrServerIpAddress.Trim() + ":" + pstrServerPort.Trim() + "/" + clsMessage.msg_strServerService;
                BranonorServiceService objXmlRPCService = new BranonorServiceService(strURL.Trim());
                // Short timeout so that an unreachable server does not hold up the caller for
                // long.
                objXmlRPCService.Timeout = 2000;

                boolIsConnected = objXmlRPCService.ConnectionCheck();

                if (boolIsConnected == true)
                {
                    clsMessage.msg_boolConnectionStatus = true;
                    return clsMessage.m_MsgServerConnectionSuccess;
                }
                else
                {


                    clsMessage.msg_boolConnectionStatus = false;
                    try
                    {
                        // Abort failures are ignored, so the failure message is still returned.
                        objXmlRPCService.Abort();

                    }
                    catch
                    {
                    }
                    return clsMessage.m_MsgServerConnectionFailure;
                }
            }
            catch (Exception)
            {
                clsMessage.msg_boolConnectionStatus = false;
                return clsMessage.m_MsgServerConnectionFailure;
            }
        }
        #endregion

        #region CreateSettingsFile
        /// <summary>
        /// Overwrites the file at the given path with a single "Living Room" entry holding the
        /// built-in default server and port, then loads that entry into the static fields.
        /// </summary>
        public void CreateSettingsFile(string pstrSettingFilePath)
        {
            string strServer = "10.1.1.39";
            string strPort = "9999";

            try
            {
                XmlDocument objXmlDocument = new XmlDocument();

                StreamWriter objStreamWriter = new StreamWriter(pstrSettingFilePath, false);
                // XML is written as a literal string first so that it can be loaded back as a
                // document.
                objStreamWriter.Write("<configuration><serverSetting Room = 'Living Room'><ServerIP>" + strServer.Trim() + "</ServerIP><Port>" + strPort.Trim() + "</Port></serverSetting></configuration>");
                objStreamWriter.Flush();
                objStreamWriter.Close();
                objXmlDocument.Load(pstrSettingFilePath);
                // Re-saving through an indented ASCII writer replaces the one-line text with a
                // formatted file.
                XmlTextWriter w = new XmlTextWriter(pstrSettingFilePath, System.Text.Encoding.ASCII);
                w.Formatting = System.Xml.Formatting.Indented;
                objXmlDocument.Save(w);
                w.Close();


                XmlNodeList nodes = objXmlDocument.GetElementsByTagName("serverSetting");
                // Read back from the document just built, so the static fields match what was
                // written.
                clsMessage.msg_strServerRoom = nodes.Item(0).Attributes.Item(0).Value;
                clsMessage.msg_strServerIpAddress = nodes.Item(0).ChildNodes.Item(0).InnerText;
                clsMessage.msg_strServerPort = nodes.Item(0).ChildNodes.Item(1).InnerText;
                objXmlDocument = null;

            }
            catch
            {
            }
        }
        #endregion

        #region SaveServerSetting
        /// <summary>
        /// Appends the new entry after the rooms already saved, so it is the one ReadSetting takes
        /// next. Returns m_MsgSaved, or an empty string when the file is missing or on error.
        /// </summary>
        public string SaveServerSetting(string pstrServerIpAddress, string pstrServerPort,string pstrRoom)
        {

            try
            {
                XmlDocument objXmlDocument = new XmlDocument();
                objXmlDocument.XmlResolver = null;
                string strPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                string _SettingFileName = Path.Combine(strPath, "AppSetting.xml");
                if (File.Exists(_SettingFileName))
                {
                    objXmlDocument.Load(_SettingFileName);

                    // A room already present is not checked for, so a duplicate name adds a second
                    // entry and ReadSetting(pRoom) still returns the earlier one.
                    XmlElement outElement = objXmlDocument.CreateElement("serverSetting");
                    outElement.SetAttribute("Room", pstrRoom);

                    // Named ServerIp while the created file uses ServerIP; the readers go by child
                    // position, so both are read.
                    XmlElement outChild1 = objXmlDocument.CreateElement("ServerIp");
                    outChild1.InnerText = pstrServerIpAddress;

                    XmlElement outChild2 = objXmlDocument.CreateElement("Port");
                    outChild2.InnerText = pstrServerPort;

                    outElement.AppendChild(outChild1);
                    outElement.AppendChild(outChild2);
                    

                    objXmlDocument.DocumentElement.AppendChild(outElement);

                    objXmlDocument.Save(_SettingFileName);
                    objXmlDocument = null;
                    return clsMessage.m_MsgSaved;
                }

                return "";
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region ChangeServerSetting
        /// <summary>
        /// Renames the first entry whose room is pOldRoom and replaces its address and port. With
        /// no match, or no file, it still returns m_MsgSaved.
        /// </summary>
        public string ChangeServerSetting(string pstrServerIpAddress, string pstrServerPort, string pstrRoom,string pOldRoom)
        {
            try
            {
                XmlDocument objXmlDocument = new XmlDocument();
                objXmlDocument.XmlResolver = null;
                string strPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                string _SettingFileName = Path.Combine(strPath, "AppSetting.xml");
                if (File.Exists(_SettingFileName))
                {
                    objXmlDocument.Load(_SettingFileName);
                    XmlNodeList nodes = objXmlDocument.GetElementsByTagName("serverSetting");

                    foreach (XmlNode node in nodes)
                    {
                        if (node.Attributes.Item(0).Value == pOldRoom)
                        {
                            node.Attributes.Item(0).Value = pstrRoom;
                            node.ChildNodes.Item(0).InnerText = pstrServerIpAddress;
                            node.ChildNodes.Item(1).InnerText = pstrServerPort;
                            break;
                        }
                    }

                    objXmlDocument.Save(_SettingFileName);
                    objXmlDocument = null;
                }

                return clsMessage.m_MsgSaved;
            }
            catch (Exception ex)
            {
                // Errors return the exception text instead of a message constant, so any result
                // other than m_MsgSaved means the change failed.
                return ex.ToString();
            }

        }
        #endregion
        
    }
}
