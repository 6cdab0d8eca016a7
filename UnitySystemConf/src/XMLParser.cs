using System.Xml;

/// <summary>
/// Turns XML text into the XMLNode tree that the config readers walk. Each element is an XMLNode
/// holding "_name" (its tag), "_text" (its own text, if any), "@name" for each attribute, and under
/// each child tag an XMLNodeList of those children in document order. Parse returns a node above
/// the root element, so paths start with the root's tag ("root>0>...").
/// </summary>
public class XMLParser
{
    public XMLNode Parse(string content)
    {
        XMLNode document = new XMLNode();
        if (string.IsNullOrEmpty(content))
        {
            return document;
        }
        // A byte-order mark left in the text would make the reader fail.
        content = content.TrimStart('\uFEFF');

        XmlDocument xml = new XmlDocument();
        xml.LoadXml(content);
        if (xml.DocumentElement != null)
        {
            AddChild(document, xml.DocumentElement);
        }
        return document;
    }

    private static void AddChild(XMLNode parent, XmlElement element)
    {
        XMLNode node = new XMLNode();
        node["_name"] = element.Name;
        foreach (XmlAttribute attribute in element.Attributes)
        {
            node["@" + attribute.Name] = attribute.Value;
        }

        string text = null;
        foreach (XmlNode child in element.ChildNodes)
        {
            if (child is XmlElement)
            {
                AddChild(node, (XmlElement)child);
            }
            else if (child.NodeType == XmlNodeType.Text || child.NodeType == XmlNodeType.CDATA)
            {
                text += child.Value;
            }
        }
        if (text != null)
        {
            node["_text"] = text;
        }

        XMLNodeList list = parent[element.Name] as XMLNodeList;
        if (list == null)
        {
            list = new XMLNodeList();
            parent[element.Name] = list;
        }
        list.Push(node);
    }
}
