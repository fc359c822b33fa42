/*
 * Helpers for building and reading XmlDocument trees. The instance methods add elements, text,
 * CDATA or imported nodes under a parent, and each layer hands off to the next: AddChildValue and
 * AddChildCData call AddChildNode, which calls AddChild, which calls AppendChild. Each returns
 * null when a required argument is null. The static readers look a value up by XPath or attribute
 * name, write it through a ref parameter when found, and report whether it was. The remaining
 * statics interpret XML truth values, deserialize a node into a typed object, pretty-print a
 * document and collapse whitespace.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Globalization;
using DbApi;

namespace DbApi
{
    /// <summary>
    /// Class XmlProcessing
    /// </summary>
    public class XmlProcessing
    {
        /// <summary>
        /// The default indent
        /// </summary>
        public static int DefaultIndent = 2;

        /// <summary>
        /// ImportNode deep-copies a node from another document into the parent's document, which
        /// XmlNode.AppendChild requires. parent must therefore sit inside a document, because
        /// OwnerDocument is null for an XmlDocument itself.
        /// </summary>
        public virtual XmlNode ImportChild(XmlNode parent, XmlNode foreignNode)
        {
            XmlNode node = null;
            if (parent != null && foreignNode != null)
            {
                node = parent.OwnerDocument.ImportNode(foreignNode, true);
                parent.AppendChild(node);
            }
            return node;
        }

        /// <summary>
        /// Returns the node that was appended, or null when either argument is null, so callers can
        /// chain calls without their own checks.
        /// </summary>
        public virtual XmlNode AppendChild(XmlNode parent, XmlNode newChild)
        {
            XmlNode node = null;
            if (parent != null && newChild != null)
            {
                node = parent.AppendChild(newChild);
            }
            return node;
        }

        public virtual XmlNode AddChild(XmlNode parent, string name)
        {
            return AddChild(parent, name, null);
        }

        /// <summary>
        /// An empty ns is treated like null and creates an element without a namespace.
        /// </summary>
        public virtual XmlNode AddChild(XmlNode parent, string name, string ns)
        {
            XmlNode child = null;

            if (parent != null && name != null)
            {
                if (String.IsNullOrEmpty(ns))
                {
                    child = AppendChild(parent, parent.OwnerDocument.CreateElement(name));
                }
                else
                {
                    child = AppendChild(parent, parent.OwnerDocument.CreateElement(name, ns));
                }
            }
            return child;
        }

        public virtual XmlNode AddChildValue(XmlNode parent, string name, object value)
        {
            return AddChildValue(parent, name, null, value);
        }

        /// <summary>
        /// A null value adds nothing and returns null, and an empty string adds an element with no
        /// text. A bool is written as lowercase true or false rather than bool.ToString's True or
        /// False. Other types use ToString, which for numbers and dates follows the current
        /// culture.
        /// </summary>
        public virtual XmlNode AddChildValue(XmlNode parent, string name, string ns, object value)
        {
            XmlNode child = null;

            if (parent != null && name != null && value != null)
            {
                XmlNode text = null;

                if (value.GetType() == typeof(string))
                {
                    string tmp = (string)value;
                    if (tmp.Length > 0)
                    { 
                        text = parent.OwnerDocument.CreateTextNode(tmp);
                    }
                }
                else if (value.GetType() == typeof(bool))
                {
                    text = parent.OwnerDocument.CreateTextNode((bool)value == true ? "true" : "false");
                }
                else
                {
                    text = parent.OwnerDocument.CreateTextNode(value.ToString());
                }

                child = AddChildNode(parent, name, ns, text);
            }
            return child;
        }

        public virtual XmlNode AddChildNode(XmlNode parent, string name, XmlNode newChild)
        {
            return AddChildNode(parent, name, null, newChild);
        }

        /// <summary>
        /// newChild is placed inside the new element, not beside it; a null newChild yields an
        /// empty element.
        /// </summary>
        public virtual XmlNode AddChildNode(XmlNode parent, string name, string ns, XmlNode newChild)
        {
            XmlNode child = null;

            if (parent != null && name != null)
            {
                child = AddChild(parent, name, ns);

                if (newChild != null)
                {
                    child.AppendChild(newChild);
                }
            }

            return child;
        }

        /// <summary>
        /// The data goes into a CDATA section, so markup characters in it are kept without
        /// escaping. A null data adds nothing, while an empty string adds an element holding an
        /// empty CDATA section.
        /// </summary>
        public virtual XmlNode AddChildCData(XmlNode parent, string name, string ns, string data)
        {
            XmlNode child = null;

            if (parent != null && name != null && data != null)
            {
                XmlNode node = parent.OwnerDocument.CreateCDataSection(data);
                child = AddChildNode(parent, name, ns, node);
            }

            return child;
        }

        public virtual XmlNode AddChildCData(XmlNode parent, string name, string data)
        {
            return AddChildCData(parent, name, null, data);
        }

        internal delegate XmlNode FetchNodeDelegate(XmlNode contextNode, string xpath_name);

        /// <summary>
        /// Returns the first node matching xpath, or null for a null node, a null or empty xpath,
        /// or no match.
        /// </summary>
        internal static XmlNode FetchNode(XmlNode contextNode, string xpath)
        {
            if (contextNode != null && !String.IsNullOrEmpty(xpath))
            {
                return contextNode.SelectSingleNode(xpath);
            }
            return null;
        }

        internal XmlNode FetchAttribute(XmlNode contextNode, string name)
        {
            if (contextNode != null && !String.IsNullOrEmpty(name))
            {
                return contextNode.Attributes.GetNamedItem(name);
            }
            return null;
        }

        /// <summary>
        /// Reads the string first. Convert.ToBoolean accepts only True or False, in any case, so
        /// "1" throws FormatException here even though IsXmlTrue accepts it; a null node value
        /// gives false.
        /// </summary>
        public static bool GetValue(XmlNode contextNode, string xpath, ref bool value)
        {
            string tmpstr = null;
            bool ret = GetValue(contextNode, xpath, ref tmpstr);

            if (ret)
            {
                value = Convert.ToBoolean(tmpstr);
            }
            return ret;
        }

        /// <summary>
        /// The match is exact and case-sensitive: only "true" or "1".
        /// </summary>
        public static bool IsXmlTrue(string text)
        {
            return (!String.IsNullOrEmpty(text) && (text == "true" || text == "1"));
        }

        public static bool IsXmlFalse(string text)
        {
            return (!String.IsNullOrEmpty(text) && (text == "false" || text == "0"));
        }

        /// <summary>
        /// A present node counts as true unless its text is explicitly false, so an empty flag
        /// element is true and a missing node is false. IsImplicitFalse is the exact negation of
        /// this.
        /// </summary>
        public static bool IsImplicitTrue(XmlNode node)
        {
            return (node != null ? !IsXmlFalse(node.InnerText) : false);
        }

        public static bool IsImplicitFalse(XmlNode node)
        {
            return (node == null || IsXmlFalse(node.InnerText));
        }

        /// <summary>
        /// Both explicit checks need a present node whose text matches exactly; a missing node, or
        /// any other text, makes both return false.
        /// </summary>
        public static bool IsExplicitTrue(XmlNode node)
        {
            return (node != null ? IsXmlTrue(node.InnerText) : false);
        }

        public static bool IsExplicitFalse(XmlNode node)
        {
            return (node != null ? IsXmlFalse(node.InnerText) : false);
        }

        /// <summary>
        /// A node whose text is not numeric throws FormatException, which is not caught here; a
        /// null node value converts to 0.
        /// </summary>
        public static bool GetValue(XmlNode contextNode, string xpath, ref int value)
        {
            string tmpstr = null;
            bool ret = GetValue(contextNode, xpath, ref tmpstr);

            if (ret)
            {
                value = Convert.ToInt32(tmpstr);
            }
            return ret;
        }

        public static bool GetValue(XmlNode contextNode, string xpath, ref String value)
        {
            bool value_found = false;
            XmlNode node = contextNode.SelectSingleNode(xpath);

            if (node != null)
            {
                value = node.Value;
                value_found = true;
            }
            return value_found;
        }

        /// <summary>
        /// Parses using en-US rules, so the month comes before the day. Text that fails to parse,
        /// or a null value, becomes DateTime(0), the minimum date, and true is still returned, so
        /// true only means the node exists.
        /// </summary>
        public static bool GetValue(XmlNode contextNode, string xpath, ref System.DateTime value)
        {
            bool value_found = false;

            XmlNode node = contextNode.SelectSingleNode(xpath);

            if (node != null)
            {
                if (!DateTime.TryParse(node.Value, CultureInfo.GetCultureInfo("en-us").DateTimeFormat, DateTimeStyles.None, out value))
                {
                    value = new System.DateTime(0);
                }

                value_found = true;
            }
            return value_found;
        }

        /// <summary>
        /// Any exception from EnumConverter.FromString is swallowed; the method then returns false
        /// and enumInstance keeps its previous value.
        /// </summary>
        public static bool GetEnumInt<T>(XmlNode contextNode, string xpath, ref T enumInstance)
        {
            bool value_found = false;
            string node_value = string.Empty;

            if (GetValue(contextNode, xpath, ref node_value))
            {
                try
                {
                    enumInstance = EnumConverter.FromString<T>(node_value);
                    value_found = true;
                }catch (Exception e){
                  
                }
                
            }
            return value_found;
        }

        /// <summary>
        /// A missing attribute returns false and leaves value unchanged. contentNode must have a
        /// non-null Attributes collection, as elements do.
        /// </summary>
        public static bool GetAttributeValue(XmlNode contentNode, string name, ref string value)
        {
            bool value_found =  false;
            XmlNode node_attribute = contentNode.Attributes.GetNamedItem(name);
            if(node_attribute != null)
            {
                try
                {
                    value = node_attribute.Value;
                    value_found = true;
                }catch (Exception e)
                {
                   
                }
            }
            return value_found;
        } 

        /// <summary>
        /// Unlike the XPath int reader, text that does not parse returns false instead of throwing,
        /// and value is left as it was.
        /// </summary>
        public static bool GetAttributeValue(XmlNode contextNode, string name, ref int value)
        {
          bool value_found = false;
          string att_value = string.Empty;

          if (GetAttributeValue(contextNode, name, ref att_value))
          {
            try
            {
               value = Convert.ToInt32(att_value);
               value_found = true;
            }
            catch (Exception e)
            {
            }
          }
          return value_found;
        }

        /// <summary>
        /// Follows the same pattern as GetEnumInt, but reads a named attribute instead of an XPath
        /// match.
        /// </summary>
        public static bool GetAttributeEnumInt<T>(XmlNode contextNode, string name, ref T enumInstance)
        {
            bool value_found = false;
            string att_value = string.Empty;
  
            if (GetAttributeValue(contextNode, name, ref att_value))
            {
                try
                {
                    enumInstance = EnumConverter.FromString<T>(att_value);
                    value_found = true;
                }catch (Exception e)
                {
                }
            }
            return value_found;
        }

       /// <summary>
       /// By default XmlSerializer expects the root element to carry the type's name, so the root
       /// tag is renamed to typeof(T).Name before deserializing. Example: for a class OrderInfo and
       /// OuterXml &lt;order id='5'&gt;&lt;x/&gt;&lt;/order&gt;, ps stops at 1 and pe at 6, name is
       /// "order", and both tags become OrderInfo.
       /// </summary>
       public static bool Deserialize<T>(XmlNode contextNode, string xpath, ref T target)
       {
          bool value_found = false;
          XmlNode node = contextNode.SelectSingleNode(xpath);

          if (node != null)
          {
              Type type = typeof(T);

          string rString = node.OuterXml.Trim();
  
          int ps, pe;

          // ps skips the '<' and any non-letters until the first letter of the root name, and pe
          // then runs over letters, digits, '_' and '-'.
          for (ps = 1; !Char.IsLetter(rString[ps]); ps++)
            ;

          for (pe = ps + 1; Char.IsLetter(rString[pe]) || Char.IsDigit(rString[pe]) || ("_-".IndexOf(rString[pe]) >= 0); pe++)
            ;

           // Only the root's opening and closing tags are renamed.
           string name = rString.Substring(ps, pe - ps);
           // The closing tag is renamed first so that ps and pe, measured on the untouched start
           // of the string, still point at the opening name. A self-closing root has no closing
           // tag. Adding name.Length to pc relies on the last closing tag carrying the same name
           // as the opening one.
           if (!rString.EndsWith("/>"))
           {
               int pc = rString.LastIndexOf("</") + 2;
               rString = rString.Substring(0, pc) + type.Name + rString.Substring(pc + name.Length);
           }
           rString = rString.Substring(0, ps) + type.Name + rString.Substring(pe);

            XmlSerializer serializer = new XmlSerializer(type);
            StringReader stringReader = new StringReader(rString);
           // A mismatch between the XML and T makes XmlSerializer throw, and that exception is not
           // caught here.
           target = (T) serializer.Deserialize(stringReader);
          value_found = true;
         }
       return value_found;
    }

    /// <summary>
    /// Writes the document's content, indented, into memory with the given encoding and reads it
    /// back as text. Flushing first makes sure buffered output has reached the stream, and Position
    /// is reset because writing leaves it at the end. The StreamReader uses its defaults: UTF-8
    /// unless a byte order mark says otherwise.
    /// </summary>
    public static string PrettyPrint(XmlDocument doc, int indentation, Encoding encoding)
        {
            string text = string.Empty;
            using (MemoryStream textStream = new MemoryStream())
            {
                using (XmlTextWriter writer = new XmlTextWriter(textStream, encoding))
                {
                    writer.Formatting = Formatting.Indented;
                    writer.Indentation = indentation;
                    doc.WriteContentTo(writer);
                    writer.Flush();
                    textStream.Flush();
                    textStream.Position = 0;
                    StreamReader textReader = new StreamReader(textStream);
                    text = textReader.ReadToEnd();
                }
            }
            return text;
        }

        /// <summary>
        /// Uses Encoding.Unicode, which is UTF-16.
        /// </summary>
        public static string PrettyPrint(XmlDocument doc, int indentation)
        {
            return PrettyPrint(doc, indentation, Encoding.Unicode);
        }

        /// <summary>
        /// Uses the shared DefaultIndent, so changing that public field changes the output for
        /// every caller of these overloads.
        /// </summary>
        public static string PrettyPrint(XmlDocument doc, Encoding encoding)
        {
            return PrettyPrint(doc, XmlProcessing.DefaultIndent, encoding);
        }

        public static string PrettyPrint(XmlDocument doc)
        {
            return PrettyPrint(doc, XmlProcessing.DefaultIndent);
        }

        /// <summary>
        /// Turns each run of tab, CR, LF and space into one space and drops runs at the start and
        /// end; other whitespace characters are kept. Example: two spaces, 'a', a tab, a newline, a
        /// space, 'b' and two spaces gives "a b". The leading spaces only set pendingspace, which
        /// 'a' clears without output because token is empty. The tab, newline and space set it
        /// again, so one space goes before 'b'. The trailing spaces set it, but nothing follows.
        /// </summary>
        public static string ToToken(string text)
        {
            if (String.IsNullOrEmpty(text))
            {
                return String.Empty;
            }

            StringBuilder token = new StringBuilder();
            bool pendingspace = false;

            foreach (char c in text)
            {
                switch (c)
                {
                    case '\t':
                    case '\r':
                    case '\n':
                    case ' ':
                        pendingspace = true;
                        break;

                    default:
                        if (pendingspace == true)
                        {
                            if (token.Length > 0)
                            {
                                token.Append(' ');
                            }
                            pendingspace = false;
                        }
                        token.Append(c);
                        break;
                }
            }

            return token.ToString();
        }

    }
}
