using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Collections;

namespace LMView
{
    /// <summary>
    /// Loads a whole XML document once in the constructor; the readers below search it by tag name.
    /// </summary>
    class ReadXMLFile
    {

        private XmlReader xmlReader;
        private XmlDocument xmlDoc;

        public ReadXMLFile(XmlReader xmlReader)
        {
            try
            {
                this.xmlReader = xmlReader;
                xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlReader);
            }
            catch (System.Exception err)
            {
                // Only the message is kept, so the original exception type and stack trace are
                // lost.
                throw new System.Exception(err.Message);
            }
        }


        /// <summary>
        /// Collects the text of every direct child named node2 under every node1 element anywhere
        /// in the document.
        /// </summary>
        public ArrayList ReadNodeValues(string node1, string node2)
        {
            ArrayList arList = new ArrayList();
            XmlNodeList nodeList = null;
            nodeList = xmlDoc.GetElementsByTagName(node1);
            foreach (XmlNode node in nodeList)
            {
                XmlNodeList childList = node.ChildNodes;
                foreach (XmlNode root in childList)
                {
                    if (root.Name == node2)
                        arList.Add(root.InnerText);
                }

            }
            return arList;
        }
        /// <summary>
        /// Walks node1, then the child node2, then the grandchild node3, and parses each node3
        /// value as an integer; a value that is not an integer throws FormatException.
        /// </summary>
        public List<int> ReadNodeValueLst(string node1, string node2, string node3)
        {
            List<int> arList = new List<int>();
            XmlNodeList nodeList = null;
            nodeList = xmlDoc.GetElementsByTagName(node1);

            foreach (XmlNode node in nodeList)
            {
                XmlNodeList childList = node.ChildNodes;
                foreach (XmlNode root in childList)
                {
                    if (root.Name == node2)
                    {
                        foreach (XmlNode leaf in root)
                        {

                            if (leaf.Name == node3)
                            {
                                arList.Add(Convert.ToInt32(leaf.InnerText));
                            }
                        }
                    }
                }

            }
            return arList;
        }
        public List<double> ReadNodeValueDoubleLst(string node1, string node2, string node3)
        {
            List<double> arList = new List<double>();
            XmlNodeList nodeList = null;
            nodeList = xmlDoc.GetElementsByTagName(node1);

            foreach (XmlNode node in nodeList)
            {
                XmlNodeList childList = node.ChildNodes;
                foreach (XmlNode root in childList)
                {
                    if (root.Name == node2)
                    {
                        foreach (XmlNode leaf in root)
                        {

                            if (leaf.Name == node3)
                            {
                                arList.Add(Convert.ToDouble(leaf.InnerText, CultureInfo.InvariantCulture));
                            }
                        }
                    }
                }

            }
            return arList;
        }
        /// <summary>
        /// When several node1 elements match, the last match wins, and "" is returned when none
        /// match.
        /// </summary>
        public string ReadNodeValue(string node1, string node2)
        {
            string strValue = "";
            XmlNodeList nodeList = null;
            nodeList = xmlDoc.GetElementsByTagName(node1);
            foreach (XmlNode node in nodeList)
            {
                XmlNodeList childList = node.ChildNodes;
                foreach (XmlNode root in childList)
                {
                    if (root.Name == node2)
                        strValue = root.InnerText;
                }
            }
            return strValue;
        }

        /// <summary>
        /// Returns the full inner text of the first node1 element, or "" when there is none.
        /// </summary>
        public string ReadNodeValue(string node1)
        {
            string strValue = "";
            XmlNodeList nodeList = null;
            nodeList = xmlDoc.GetElementsByTagName(node1);
            if (nodeList.Count != 0)
            {
                XmlNode node = nodeList[0];
                strValue = node.InnerText;


            }
            else
            {
                return "";
            }
            return strValue;

        }
        /// <summary>
        /// to get element by Tag name
        /// if element is not present in the file 
        /// it returns null
        /// overloaded method
        /// </summary>
        /// <param name="Name">tag name</param>
        /// <returns>XmlElement for presnt element</returns>
        private XmlElement getElementByName(string Name)
        {
            //checks if the tag is present in the data file
            XmlNodeList nodeList = xmlDoc.GetElementsByTagName(Name);
            // An index past the end of an XmlNodeList returns null rather than throwing, which
            // isElementPresent relies on.
            XmlElement element = (XmlElement)nodeList[0];
            return element;
        }

        /// <summary>
        /// checks if the element is present in the Xml file
        /// needs the tage name for checking
        /// </summary>
        /// <param name="nodeName">tage name to be checked</param>
        /// <returns>true if present else false</returns>
        public bool isElementPresent(string nodeName)
        {
            if (getElementByName(nodeName) == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// to get element by Tag name
        /// if element is not present in the file 
        /// it returns null
        /// overloaded method
        /// </summary>
        /// <param name="Name">tag name</param>
        /// <returns>XmlElement for presnt element</returns>
        private XmlElement getElementByName(string parentNodeName, string nodeName)
        {
            //checks if the tag is present in the data file

            XmlElement parentElement = getElementByName(parentNodeName);
            // The search covers the whole document, not just the parent, and the parent lookup
            // result is not used.
            XmlNodeList nodeList = xmlDoc.GetElementsByTagName(nodeName);
            XmlElement element = (XmlElement)nodeList[0];
            return element;
        }

        /// <summary>
        /// checks if the element is present in the Xml file
        /// needs the tage name for checking
        /// </summary>
        /// <param name="nodeName">tage name to be checked</param>
        /// <returns>true if present else false</returns>
        public bool isElementPresent(string parentNodeName, string nodeName)
        {
            if (getElementByName(parentNodeName, nodeName) == null)
                return false;
            else
                return true;
        }

    }
}
