using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using XRE.Utils;

namespace XRE
{
    /// <summary>
    /// This is the class that reads and deals with application data retrieved from an external XML file.
    /// </summary>
    class XMLAccess
    {
        #region Backing fields

        private string applicationTitle;
        private string imagePath;
        private string banner;
        private string rootKeyName;
        private bool hideDisclaimer;

        private RegistryAccess regAccess;

        private List<XRENode> nodeList = new List<XRENode>(); // Nodes in a tree that will be built while reading XML.
        #endregion

        #region Constructor and public properties

        /// <summary>
        /// This is the constructor. It tries to load the specified XML file or a default one called ProgramName.xml.
        /// </summary>
        /// <param name="xmlFile">This is a path to XML file.</param>
        internal XMLAccess(string xmlFile = null)
        {
            string appPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

            // An empty or missing argument falls back to XRE.xml next to the executable.
            if (string.IsNullOrWhiteSpace(xmlFile))
                xmlFile = Path.Combine(appPath, "XRE.xml"); // The actual XML file.

            if (!File.Exists(xmlFile))
            {
                System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
                dlg.Filter = "XML Files (*.xml)|*.xml|All Files (*.*)|*.*";
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    xmlFile = dlg.FileName;
                }
                else
                {
                    // Cancelling leaves nodeList empty, which the main form treats as a reason to
                    // close.
                    return;
                }
            }

            XElement xmlElement = null;
            try
            {
                // DTDs are ignored and no resolver is set, so external entities and DTD references
                // are never fetched.
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                // The file is read fully into memory first, so the file handle is released before
                // parsing.
                using (XmlReader reader = XmlReader.Create(new StringReader(File.ReadAllText(xmlFile)), readerSettings))
                    xmlElement = XElement.Load(reader);    // This is the root node.
                    
                if (xmlElement != null)
                {
                    // Settings must be read first because RegistryRoot is needed to build
                    // regAccess, and readSections uses regAccess to load current values.
                    readSettings(xmlElement);
                    regAccess = new RegistryAccess(RootKeyName);
                    // A missing Sections element causes an exception here that the catch below
                    // reports; sections added before a failure stay in nodeList.
                    readSections(xmlElement.Element("Sections"), nodeList);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a bad registry root, is only reported; the object stays
                // usable with whatever nodes were read.
                Debugging.ShowError(ex.Message);
            }
        }

        internal string ApplicationTitle
        {
            get
            {
                return applicationTitle;
            }
        }

        internal string Banner
        {
            get
            {
                return banner;
            }
        }

        internal List<XRENode> Nodes
        {
            get
            {
                return nodeList;
            }
        }

        internal bool HideDisclaimer
        {
            get
            {
                return hideDisclaimer;
            }
        }

        internal string RootKeyName
        {
            get
            {
                return rootKeyName;
            }
        }

        internal void WriteChangesToRegistry()
        {
            regAccess.WriteToRegistry(nodeList);
        }

        #endregion

        #region Private helper methods
        
        /// <summary>
        /// This is a routine that reads the general settings from XML.
        /// </summary>
        /// <param name="xmlElement">This is the root element of already opened XML file.</param>
        private void readSettings(XElement xmlElement)
        {
            var settings = xmlElement.Element("Settings");

            applicationTitle = settings.GetElementValue("AppTitle", "");
            string path = settings.GetElementValue("ImagePath", "");
            // A relative ImagePath is resolved against the current working directory, not the
            // program directory.
            imagePath = (string.IsNullOrWhiteSpace(path)) ? "" : Path.GetFullPath(path);
            // With no Banner element this is just imagePath, a directory, so the later File.Exists
            // check in the form skips the logo.
            banner = Path.Combine(imagePath, settings.GetElementValue("Banner", ""));
            rootKeyName = settings.GetElementValue("RegistryRoot", "");
            // Anything not convertible to a boolean, including an empty string, gives false.
            hideDisclaimer = Conversions.ToBoolean(settings.GetElementValue("HideDisclaimer", ""), false);
        }

        /// <summary>
        /// Every Section element in an XML file represents one page in the main form. This routine reads all the properties and child nodes found.
        /// This is a recursive routine, so all child nodes are subsequently read and stored.
        /// </summary>
        /// <param name="xmlElement">This is the root element of an already opened XML file.</param>
        /// <param name="nodes">The list that will hold the read nodes.</param>
        private void readSections(XElement xmlElement, List<XRENode> nodes)
        {
            foreach (var section in xmlElement.Elements("Section"))
            {
                // A Section without a name attribute throws here and ends reading through the
                // constructor's catch.
                XRENode node = new XRENode(section.Attribute("name").Value, XRENode.NodeType.Section);
                nodes.Add(node);

                foreach (XElement xreNode in section.Elements("Item"))
                {
                    string entry = xreNode.GetAttributeValue("entry", "");
                    string name = xreNode.GetAttributeValue("name", "");

                    // Without a name the entry string doubles as the label shown to the user.
                    if (string.IsNullOrWhiteSpace(name))
                        name = entry;

                    node.Nodes.Add(new XRENode(entry,
                        XRENode.GetNodeType(xreNode.GetAttributeValue("type", "")),
                        name,
                        regAccess.GetValues(entry),
                        Path.Combine(imagePath, xreNode.GetAttributeValue("image", "")),
                        xreNode.GetAttributeValue("hint", ""),
                        xreNode.GetAttributeValue("width", ""),
                        xreNode.GetAttributeValue("options", ""),
                        xreNode.GetAttributeValue("unit", ""),
                        xreNode.GetAttributeValue("min", "null"),
                        xreNode.GetAttributeValue("max", "null"),
                        xreNode.GetAttributeValue("incr", "1"),
                        xreNode.GetAttributeValue("places", "1"),
                        xreNode.GetAttributeValue("mult", "1")));
                }

                // Nested Section elements become children of this section's node and appear beside
                // its items in the same list.
                readSections(section, node.Nodes);
            }
        }
        #endregion
    }
}
