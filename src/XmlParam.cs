/*
 * Reads and writes a small XML settings file in which a ProgramParam element under the root lists
 * Program entries, each holding four child elements for number, name, path and description.
 * CreateXmlFile makes a file with an empty root only when none exists, so the writing methods call
 * it first and then load whatever is there. Reading and editing methods load the whole document
 * into an XmlDocument with XmlResolver set to null; editing methods change it in memory and save
 * through WriteXmlFile, which overwrites the file. Readers map Program children by position, not
 * by element name.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace DevelopHelper
{
    public class XmlParam
    {
        /// <summary>
        /// Every method reads or writes this path; a relative path resolves against the current
        /// directory at call time.
        /// </summary>
        public string FileName;
        public XmlParam(string xmlFileName)
        {
            FileName = xmlFileName;
        }
        public void CreateXmlFile(string strStartElement)
        {
            // An existing file is left untouched, even if its root differs from strStartElement.
            if (File.Exists(FileName))
                return;
            XmlTextWriter textWriter = new XmlTextWriter(FileName, null);
            //XmlTextWriter参数说明  XmlTextWriter(字符串文件名,系统编码格式(使用默认UTF-8))
            textWriter.Formatting = Formatting.Indented;//为所有开始标签下
            //的元素元素进行缩进，方便查看
            textWriter.WriteStartDocument();//XML文档开始
            // With nothing written between start and end, the root is emitted as an empty element
            // after the XML declaration.
            textWriter.WriteStartElement(strStartElement);//写入的开始标记元素
            textWriter.WriteEndElement();//写入的结尾标记元素
            textWriter.WriteEndDocument();
            textWriter.Flush();//关闭编写器，完成XML文档文件的创建
            textWriter.Close();
        }
        public void WriteXmlFile(XmlDocument xmlDoc)
        {
            // The constructor creates or truncates the file at once, so its old contents are gone
            // before any content is written.
            XmlTextWriter textWriter = new XmlTextWriter(FileName, null);
            textWriter.Formatting = Formatting.Indented;//为所有开始标签下
            // WriteContentTo writes the document's child nodes, so a declaration loaded from the
            // file is written back too.
            xmlDoc.WriteContentTo(textWriter);
            textWriter.Close();
        }
        public int ReadProgramParam(ref ProgramParam[] myParam)
        {
            XmlDocument myXmlDoc = new XmlDocument();
            // A null resolver keeps Load from fetching any external DTD or entity the file
            // references.
            myXmlDoc.XmlResolver = null;
            myXmlDoc.Load(FileName);
            int iElementCount = 0;
            XmlElement xmlEleRoot = myXmlDoc.DocumentElement;
            // If the root has no ProgramParam child this returns null and the next line throws
            // NullReferenceException.
            XmlNode xmlNodeParam = xmlEleRoot.SelectSingleNode("ProgramParam");//选择某根节点下的Param的所有子节点
            iElementCount = xmlNodeParam.ChildNodes.Count;
            for (int i = 0; i < iElementCount; i++)
            {
                // Non-Program children, such as comments, are skipped yet still counted: two
                // Program entries plus one comment return 3.
                if (xmlNodeParam.ChildNodes[i].Name == "Program")
                {
                    XmlNode xmlElement = xmlNodeParam.ChildNodes[i];
                    int iCount = xmlElement.ChildNodes.Count;

                    // Each Program needs at least four children in order No, Name, Path,
                    // Description. Fewer children throws IndexOutOfRange.
                    string[] strArray = new string[iCount];
                    for (int j = 0; j < iCount; j++)
                    {
                        strArray[j] = xmlElement.ChildNodes[j].InnerText;
                    }
                    myParam[i].ProgramNo = strArray[0];
                    myParam[i].ProgramName = strArray[1];
                    myParam[i].ProgramPath = strArray[2];
                    myParam[i].ProgramDescription = strArray[3];
                }
            }
            return iElementCount;
        }
        public int ReadProgramParam(ref List<ProgramParam> myParam)
        {
            // The list is emptied first, so the result replaces earlier contents; a throw partway
            // leaves it partly filled.
            myParam.Clear();
            XmlDocument myXmlDoc = new XmlDocument();
            myXmlDoc.XmlResolver = null;
            myXmlDoc.Load(FileName);
            int iElementCount = 0;
            XmlElement xmlEleRoot = myXmlDoc.DocumentElement;
            XmlNode xmlNodeParam = xmlEleRoot.SelectSingleNode("ProgramParam");//选择某根节点下的Param的所有子节点
            iElementCount = xmlNodeParam.ChildNodes.Count;
            for (int i = 0; i < iElementCount; i++)
            {
                if (xmlNodeParam.ChildNodes[i].Name == "Program")
                {
                    XmlNode xmlElement = xmlNodeParam.ChildNodes[i];
                    int iCount = xmlElement.ChildNodes.Count;

                    string[] strArray = new string[iCount];
                    for (int j = 0; j < iCount; j++)
                    {
                        strArray[j] = xmlElement.ChildNodes[j].InnerText;
                    }
                    ProgramParam param = new ProgramParam();
                    // Values are taken by position, not element name, so the ProgramDesciption
                    // element written by ProgramParamToXml still fills ProgramDescription.
                    param.ProgramNo = strArray[0];
                    param.ProgramName = strArray[1];
                    param.ProgramPath = strArray[2];
                    param.ProgramDescription = strArray[3];
                    myParam.Add(param);
                }
            }
            return iElementCount;
        }
        public bool RemoveParamNode(string programName)
        {
            try
            {
                XmlNode nodeTemp = null;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(FileName);
                int iElementCount = 0;
                XmlElement xmlEleRoot = xmlDoc.DocumentElement;
                XmlNode xmlNodeParam = xmlEleRoot.SelectSingleNode("ProgramParam");//选择某根节点下的Param的所有子节点
                iElementCount = xmlNodeParam.ChildNodes.Count;
                for (int i = 0; i < iElementCount; i++)
                {
                    if (xmlNodeParam.ChildNodes[i].Name == "Program")
                    {
                        XmlNode xmlElement = xmlNodeParam.ChildNodes[i];
                        // Matches the second child's text exactly, case included; only the first
                        // matching Program is removed, and the break stops the loop right after
                        // the collection changes.
                        if (xmlElement.ChildNodes[1].InnerText == programName)
                        {
                            nodeTemp = xmlNodeParam.ChildNodes[i];
                            xmlNodeParam.RemoveChild(nodeTemp);
                            break;
                        }
                    }
                }
                // The file is rewritten and true returned even when no Program matched.
                WriteXmlFile(xmlDoc);
                return true;
            }
            catch
            {
                // Any failure, such as a missing file, no ProgramParam element, or a Program with
                // fewer than two children, yields false.
                return false;
            }
        }
        public bool CreateNullFile()
        {
            try
            {
                this.CreateXmlFile("Param");//创建XML 文件
                XmlDocument instrumentXmlDoc = new XmlDocument();
                instrumentXmlDoc.XmlResolver = null;
                instrumentXmlDoc.Load(FileName);
                // Each call appends one more InstrumentParam, even to an existing file: two calls
                // leave two such elements.
                XmlElement instrumentElement = instrumentXmlDoc.CreateElement("InstrumentParam");
                instrumentXmlDoc.DocumentElement.AppendChild(instrumentElement);
                WriteXmlFile(instrumentXmlDoc);
                return true;
            }
            catch
            {
                return false;
            } 
        }
        /// <summary>
        /// Writes the first iCount entries after any Program elements already in the file, so
        /// repeating a call duplicates them; an iCount above the array length throws and returns
        /// false.
        /// </summary>
        public bool ProgramParamToXml(ProgramParam[] myParam, int iCount)
        {
            try
            {
                this.CreateXmlFile("Param");//创建XML 文件
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(FileName);
                // Created up front but attached only when the loaded file has no ProgramParam
                // element.
                XmlElement programParamElement = xmlDoc.CreateElement("ProgramParam");
                XmlElement xmlEleRoot = xmlDoc.DocumentElement;//获取某个根节点
                XmlNode xmlNodeParam = xmlEleRoot.SelectSingleNode("ProgramParam");//选择某根节点下的Param的所有子节点

                for (int i = 0; i < iCount; i++)
                {
                    XmlElement ProgramElement = xmlDoc.CreateElement("Program");
                    XmlElement ProgramNoXML = xmlDoc.CreateElement("ProgramNo");
                    ProgramNoXML.InnerText = myParam[i].ProgramNo;

                    XmlElement ProgramNameXML = xmlDoc.CreateElement("ProgramName");
                    ProgramNameXML.InnerText = myParam[i].ProgramName;

                    XmlElement ProgramPathXML = xmlDoc.CreateElement("ProgramPath");
                    ProgramPathXML.InnerText = myParam[i].ProgramPath;

                    XmlElement ProgramDescriptionXML = xmlDoc.CreateElement("ProgramDesciption");
                    ProgramDescriptionXML.InnerText = myParam[i].ProgramDescription;


                    ProgramElement.AppendChild(ProgramNoXML);
                    ProgramElement.AppendChild(ProgramNameXML);
                    ProgramElement.AppendChild(ProgramPathXML);
                    ProgramElement.AppendChild(ProgramDescriptionXML);

                    // AppendChild moves a node that already has a parent, so the append below
                    // decides where each Program ends up.
                    xmlDoc.DocumentElement.AppendChild(ProgramElement);


                    if (xmlNodeParam == null)
                    {
                        programParamElement.AppendChild(ProgramElement);
                    }
                    else
                    {
                        xmlNodeParam.AppendChild(ProgramElement);
                    }
                }
                if (xmlNodeParam == null)
                {
                    xmlDoc.DocumentElement.AppendChild(programParamElement);
                }
                else
                {
                    // Appending the existing ProgramParam again moves it to the end of the root's
                    // children.
                    xmlDoc.DocumentElement.AppendChild(xmlNodeParam);
                }
               
                WriteXmlFile(xmlDoc);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
