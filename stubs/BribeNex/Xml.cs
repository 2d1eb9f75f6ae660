// Stands in for part of the absent outside library nsoftware.BribeNex: the Xml component
// (parse text, walk to an element by a slash path, read its text), over System.Xml.
using System;
using System.Linq;
using System.Xml;

namespace nsoftware.BribeNex
{
    public class Xml
    {
        XmlDocument doc;
        XmlElement element;
        string path = "";

        public string InputData { get; set; } = "";

        /// <summary>Parses InputData; undeclared namespace prefixes are read as part of the name.</summary>
        public void Parse()
        {
            doc = new XmlDocument();
            using (var reader = new XmlTextReader(new System.IO.StringReader(InputData)) { Namespaces = false, DtdProcessing = DtdProcessing.Prohibit })
                doc.Load(reader);
            element = doc.DocumentElement;
            path = "/";
        }

        /// <summary>
        /// An absolute path such as "/a/b[2]/c": each step names an element by its local name
        /// (any prefix is ignored) with an optional 1-based index. A path that matches nothing throws.
        /// </summary>
        public string XPath
        {
            get { return path; }
            set
            {
                path = value;
                if (doc == null) throw new InvalidOperationException("Nothing parsed");
                XmlNode node = doc;
                foreach (string step in value.Split('/', StringSplitOptions.RemoveEmptyEntries))
                {
                    string name = step;
                    int index = 1, open = step.IndexOf('[');
                    if (open > 0) { name = step.Substring(0, open); index = int.Parse(step.Substring(open + 1).TrimEnd(']')); }
                    node = node.ChildNodes.OfType<XmlElement>().Where(e => LocalName(e.Name) == name).Skip(index - 1).FirstOrDefault()
                        ?? throw new InvalidOperationException("XPath does not match: " + value);
                }
                element = node as XmlElement ?? doc.DocumentElement;
            }
        }

        /// <summary>Text content of the element XPath points at.</summary>
        public string XText { get { return element?.InnerText ?? ""; } }

        static string LocalName(string name) { int c = name.IndexOf(':'); return c < 0 ? name : name.Substring(c + 1); }
    }
}
