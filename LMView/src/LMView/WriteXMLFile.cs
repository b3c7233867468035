using System;
using System.IO;
using System.Xml;

namespace LMView
{
    /// <summary>
    /// Writes the job card of one PCB, the XML file that JobCardFile reads back through
    /// ReadXMLFile. An existing card is loaded and added to; a new one starts as an empty
    /// JOB_CARD element. Every call saves the file at once.
    /// </summary>
    class WriteXMLFile
    {
        private string filePath;
        private XmlDocument xmlDoc;

        public WriteXMLFile(string sPCBID)
        {
            // The same file that JobCardFile opens for reading.
            filePath = @"\\server\LmJobCards\Job-Card\" + sPCBID + ".jc";
            xmlDoc = new XmlDocument();
            if (File.Exists(filePath))
                xmlDoc.Load(filePath);
            else
                xmlDoc.AppendChild(xmlDoc.CreateElement("JOB_CARD"));
        }

        /// <summary>
        /// Adds the element tag with the value under the card's root.
        /// </summary>
        public void WriteNodeValue(string tag, string value)
        {
            addElement(xmlDoc.DocumentElement, tag, value);
            save();
        }

        /// <summary>
        /// Adds the element tag with the value under the first element named parent; the parent
        /// is added under the root when the card has none.
        /// </summary>
        public void WriteNodeValue(string parent, string tag, string value)
        {
            addElement(getOrAddElement(xmlDoc.DocumentElement, parent), tag, value);
            save();
        }

        /// <summary>
        /// Adds the element tag with the value under parent/child, adding either when missing.
        /// </summary>
        public void WriteNodeValue(string parent, string child, string tag, string value)
        {
            addElement(getOrAddElement(getOrAddElement(xmlDoc.DocumentElement, parent), child), tag, value);
            save();
        }

        /// <summary>
        /// Sets the value of the first element named tag, or adds it under the root when there is none.
        /// </summary>
        public void UpdateNodeValue(string tag, string value)
        {
            XmlNodeList nodeList = xmlDoc.GetElementsByTagName(tag);
            if (nodeList.Count > 0)
                nodeList[0].InnerText = value;
            else
                addElement(xmlDoc.DocumentElement, tag, value);
            save();
        }

        /// <summary>
        /// Adds an empty element under the root.
        /// </summary>
        public void WriteNode(string name)
        {
            addElement(xmlDoc.DocumentElement, name, null);
            save();
        }

        /// <summary>
        /// Adds an empty element under the first element named parent (added when missing).
        /// </summary>
        public void WriteNode(string parent, string name)
        {
            addElement(getOrAddElement(xmlDoc.DocumentElement, parent), name, null);
            save();
        }

        /// <summary>
        /// Copies the root element of another XML file (the acceptance file) into the card.
        /// </summary>
        public void mergeXmlFile(string path)
        {
            XmlDocument other = new XmlDocument();
            other.Load(path);
            xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(other.DocumentElement, true));
            save();
        }

        private XmlElement getOrAddElement(XmlElement under, string name)
        {
            XmlNodeList nodeList = under.GetElementsByTagName(name);
            if (nodeList.Count > 0)
                return (XmlElement)nodeList[0];
            return addElement(under, name, null);
        }

        private XmlElement addElement(XmlElement under, string name, string value)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            if (value != null)
                element.InnerText = value;
            under.AppendChild(element);
            return element;
        }

        private void save()
        {
            xmlDoc.Save(filePath);
        }
    }
}
