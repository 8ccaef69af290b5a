/*
 * Reads a project assistant XML file into a Data object. Load parses the file, checks the root
 * element name, and then walks the whole tree with TraverseNode. The walk fills known fields from
 * named elements and also mirrors every element into a GenericProperty tree. After the walk, the
 * root's Version attribute must have been found and be non-empty, or loading fails with an
 * ApplicationException.
 */
using System.Xml;
using System;

namespace Vector.DaVinci.ProjectAssistant
{
    internal class Persistency
    {
        public static Data Load(string path)
        {
            Data data = new Data();
            data.Path = path;
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while the file loads.
            doc.XmlResolver = null;
            try
            {
                doc.Load(path);
            }
            catch (XmlException ex)
            {
                throw new ApplicationException(string.Format("Invalid DPA file format. Its not a valid XML file.\r\nFile: {0}\r\nReason: {1}", path, ex.Message), ex);
            }
            // The root name is checked before the walk, so unrelated XML never reaches
            // TraverseNode.
            if (doc.DocumentElement.LocalName != "ProjectAssistant")
            {
                throw new ApplicationException(string.Format("File is not a supported project assistant file.\r\n\r\nFile: {0}", path));
            }
            TraverseNode(data, null, doc.DocumentElement);
            // FileVersion is set only while the root element is visited. Null or empty here means
            // the Version attribute was missing or blank.
            if (string.IsNullOrEmpty(data.FileVersion))
            {
                throw new ApplicationException(string.Format("File is not a supported project assistant file.\r\n\r\nFile: {0}", path));
            }
            return data;
        }

        /// <summary>
        /// Recursive and depth first. genericPropertyParent is the property built for the parent
        /// element; it is null only at the root, whose property goes into data.GenericProperties.
        /// Named sections fill Data fields, and then the node is mirrored whatever its name.
        /// </summary>
        public static void TraverseNode(Data data, GenericProperty genericPropertyParent, XmlNode node)
        {
            GenericProperty genericProperty = null;
            if (node.LocalName == "ProjectAssistant")
            {
                XmlAttribute versionAttribute = node.Attributes["Version"];
                data.FileVersion = versionAttribute != null ? versionAttribute.Value : null;
            }
            else if (node.LocalName == "General")
            {
                data.Name = GetChildValue(node, "Name");
                data.Author = GetChildValue(node, "Author");
                data.Version = GetChildValue(node, "Version");
            }
            else if (node.LocalName == "Folders")
            {
                data.SIP = new File(data) { Value = GetChildValue(node, "SIP") };
            }
            else if (node.LocalName == "Tools")
            {
                data.Developer = new File(data) { Value = GetChildValue(node, "DEV") };
                data.Geny = new File(data) { Value = GetChildValue(node, "GENy") };
                data.CFG = new File(data) { Value = GetChildValue(node, "CFG") };
            }
            else if (node.LocalName == "Input")
            {
                data.EcuInstance = GetChildValue(node, "ECUINST");
            }
            else if (node.LocalName == "File")
            {
                // A missing or unparsable Order leaves 0; for example, Order="abc" gives 0, since
                // TryParse writes 0 on failure. Such files then compare equal to each other.
                int orderIndex = 0;
                if (node.Attributes["Order"] != null)
                {
                    int.TryParse(node.Attributes["Order"].Value, out orderIndex);
                }
                // Files are appended in document order, not sorted by OrderIndex.
                data.InputFiles.Add(new File(data) { OrderIndex = orderIndex, Value = node.InnerText });
            }

            // Other node kinds, such as comments, get no property, but their children are still
            // walked.
            if (node.NodeType == XmlNodeType.Element)
            {
                genericProperty = new GenericProperty() { Name = node.LocalName };
                if (genericPropertyParent != null)
                {
                    genericPropertyParent.GenericProperties.Add(genericProperty);
                }
                else
                {
                    data.GenericProperties.Add(genericProperty);
                }
            }
            else if (node.NodeType == XmlNodeType.Text)
            {
                // A text node's parent is an element that received a property, so the parent is
                // not null here. If an element holds several text nodes, the last one wins.
                genericPropertyParent.Value = node.InnerText;
            }

            foreach (XmlNode childNode in node.ChildNodes)
            {
                TraverseNode(data, genericProperty, childNode);
            }
        }

        /// <summary>
        /// Same resolution as File.Path: the relative path is combined with the directory of
        /// data.Path.
        /// </summary>
        private static string GetAbsolutePath(Data data, string relativePath)
        {
            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(data.Path), relativePath);
        }

        /// <summary>
        /// Only direct children are searched, and the first matching element wins. Returns null
        /// when no child has that name, which File entries keep as a null Value.
        /// </summary>
        private static string GetChildValue(XmlNode node, string name)
        {
            foreach (var childNode in node.ChildNodes)
            {
                XmlElement element = childNode as XmlElement;
                if (element != null && element.LocalName == name)
                {
                    return element.InnerText;
                }
            }
            return null;
        }
    }
}
