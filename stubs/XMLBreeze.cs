// Stand-in for the XMLBreezeLib XML library, over System.Xml: a document of named nodes with
// attributes and child nodes, loaded from and saved to a file.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace XMLBreezeLib
{
    public static class XMLBreeze
    {
        public static XMLBreezeDocument Load(string path, bool ignoreWhitespace)
        {
            // Read through a stream: a path given to XmlReader as text is taken for a URI.
            using (FileStream stream = File.OpenRead(path))
            using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { IgnoreWhitespace = ignoreWhitespace }))
            {
                XElement root = XDocument.Load(reader).Root;
                return new XMLBreezeDocument { RootNode = root == null ? null : new XMLBreezeNode(root) };
            }
        }
    }

    public class XMLBreezeDocument
    {
        public XMLBreezeNode RootNode { get; set; }

        public static XMLBreezeDocument NewDoc()
        {
            return new XMLBreezeDocument();
        }

        public void Save(string path, bool indent)
        {
            using (XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { Indent = indent }))
                new XDocument(RootNode.Element).Save(writer);
        }
    }

    public class XMLBreezeNode
    {
        internal XElement Element { get; }

        public XMLBreezeNode(string name) : this(new XElement(name))
        {
        }

        internal XMLBreezeNode(XElement element)
        {
            Element = element;
            Attributes = new XMLBreezeAttributes(element);
            Nodes = new XMLBreezeNodes(element);
        }

        public string Name => Element.Name.LocalName;

        public XMLBreezeAttributes Attributes { get; }

        public XMLBreezeNodes Nodes { get; }

        public void AddNodeString(string name, string value)
        {
            Element.Add(new XElement(name, value));
        }
    }

    public class XMLBreezeAttributes
    {
        private readonly XElement element;

        internal XMLBreezeAttributes(XElement element)
        {
            this.element = element;
        }

        public bool Exists(string name) => element.Attribute(name) != null;

        public string this[string name] => element.Attribute(name)?.Value;

        public void Add(string name, string value)
        {
            element.SetAttributeValue(name, value);
        }
    }

    public class XMLBreezeNodes : IEnumerable<XMLBreezeNode>
    {
        private readonly XElement element;

        internal XMLBreezeNodes(XElement element)
        {
            this.element = element;
        }

        public bool Exists(string name) => element.Element(name) != null;

        public XMLBreezeNode this[string name] => new XMLBreezeNode(element.Element(name));

        public void Add(XMLBreezeNode node)
        {
            element.Add(node.Element);
        }

        public IEnumerator<XMLBreezeNode> GetEnumerator() => element.Elements().Select(e => new XMLBreezeNode(e)).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
