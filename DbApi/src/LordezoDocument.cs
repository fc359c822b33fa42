/*
 * Wraps an XmlDocument whose root is a "Print" element holding shipping "Item" elements, along
 * with "Configuration" and "Layout" sections. A document is loaded from a string or file, or built
 * empty. A file whose root is a DAZzle element is first rewritten through an XSLT stylesheet, and
 * either source can optionally be preprocessed. All lookups go through GetChildNode and
 * GetChildNodes. These first query with the "daltedor" prefix bound to the default namespace and,
 * when the registry setting allows, fall back to unprefixed names. Names containing '/' are
 * resolved step by step. Filtering and profile methods iterate snapshot arrays of items, removing
 * items or filling in values that are missing.
 */
using SmuiOrig;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using DbOdbc = DbApi.DataProviders.Odbc;
using DbXml = DbApi.DataProviders.Xml;
using DbProf = DbApi.Profiles;
using Microsoft.Win32;

namespace DbApi
{
    #region LordezoDocument class
    // ==========================================================
    // LordezoDocument class
    // ==========================================================
    public class LordezoDocument : XmlProcessing, ICloneable
    {
        /// <summary>
        /// Prefix used in every XPath query here. Only the namespace URI it is bound to matters, so
        /// documents may use any prefix or a default namespace declaration for the same URI.
        /// </summary>
        private const string NS_DALTEDOR = "daltedor"; // document namespace
        /// <summary>
        /// When true, lookups never fall back to unprefixed XPath, so elements in no namespace, or
        /// in a different namespace, are not found at all. The static constructor may overwrite
        /// this from the registry.
        /// </summary>
        private static bool LordezoRequireNamespace = true;
        /// <summary>
        /// Lets CheckForSpecialDates replace the literal order date "today", in any case, with the
        /// current local date.
        /// </summary>
        private static bool LordezoAllowTodayAsOrderDate = true;
        /// <summary>
        /// Namespace URI bound to the "daltedor" prefix and given to every element this class
        /// creates. The static constructor runs before any instance exists, so every namespace
        /// manager sees the same value.
        /// </summary>
        private static string LordezoDefaultNamespace = "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1";
        private static string DazzleStylesheetLocation = "";

        /// <summary>
        /// Tied to the name table of the current doc. LoadXml reuses the same XmlDocument, so
        /// reloads keep it valid, but Clone must rebuild it for the copied document.
        /// </summary>
        public XmlNamespaceManager nsMgr;

        /// <summary>
        /// Tells the importer which format to expect: Stamps for ordinary loads, and Quatalix after
        /// a DAZzle file has been translated.
        /// </summary>
        internal DbXml.XmlDataSourceType XmlImportType = DbXml.XmlDataSourceType.Stamps;

        /// <summary>
        /// With no resolver, loading does not fetch external entities or DTDs referenced by the
        /// XML.
        /// </summary>
        private XmlDocument doc = new XmlDocument { XmlResolver = null };

        /// <summary>
        /// Instances come from the static Create methods or Clone, so every instance has its
        /// namespace manager built before use.
        /// </summary>
        private LordezoDocument()
        {
            InitializeNameSpaceManager();
        }

        /// <summary>
        /// Reads three settings from the key returned by DbApiBatch.REGKEY(). Registry.GetValue
        /// returns the given default when the value is absent, but returns null when the key is
        /// absent. The cast to int then throws, and the exception is swallowed. The statements run
        /// in order, so a failure on the first leaves all three compile-time defaults, while a
        /// failure on the second keeps the first value read. A value stored with the wrong type
        /// fails the same way.
        /// </summary>
        static LordezoDocument()
        {
            try
            {
                // Any nonzero DWORD means true. Passing the current value as the default leaves
                // the setting unchanged when the value is missing.
                LordezoRequireNamespace = !((int)Registry.GetValue(DbApiBatch.REGKEY(), "LordezoRequireNamespace", LordezoRequireNamespace ? 1 : 0) == 0);
                LordezoAllowTodayAsOrderDate = !((int)Registry.GetValue(DbApiBatch.REGKEY(), "LordezoAllowTodayAsOrderDate", LordezoAllowTodayAsOrderDate ? 1 : 0) == 0);
                LordezoDefaultNamespace = (string)Registry.GetValue(DbApiBatch.REGKEY(), "LordezoDefaultNamespace", LordezoDefaultNamespace);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// MemberwiseClone copies XmlImportType and the field references, so the document is
        /// deep-copied separately and the copy gets its own namespace manager. The copied nsMgr
        /// would otherwise still point at the original's name table.
        /// </summary>
        public object Clone()
        {
            LordezoDocument clone = (LordezoDocument)this.MemberwiseClone();
            clone.doc = (XmlDocument)doc.Clone();
            clone.doc.XmlResolver = null;
            clone.InitializeNameSpaceManager();
            return clone;
        }

        private void InitializeNameSpaceManager()
        {
            // Built over the document's own name table so XPath queries on doc can resolve the
            // "daltedor" prefix.
            nsMgr = new XmlNamespaceManager(doc.NameTable);
            nsMgr.AddNamespace(NS_DALTEDOR, LordezoDefaultNamespace);
        }

        public static LordezoDocument CreateNewDocument()
        {
            // Produces an XML declaration, an empty Print root in the default namespace, and empty
            // Configuration and Layout children. This is the minimum PrintElement, GetConfigNode
            // and GetLayoutNode expect.
            LordezoDocument doc = new LordezoDocument();
            XmlNode xmlDeclaration = doc.XmlDocument.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.XmlDocument.AppendChild(xmlDeclaration);
            // The root goes in the default namespace so that "daltedor:" lookups, which are
            // namespace-only by default, find it and its children.
            var root = doc.XmlDocument.CreateElement("Print", LordezoDefaultNamespace);
            doc.XmlDocument.AppendChild(root);
            doc.AddChild(doc.PrintElement, "Configuration");
            doc.AddChild(doc.PrintElement, "Layout");
            return doc;
        }

        /// <summary>
        /// A null or empty string leaves the document empty, so a later PrintElement access on the
        /// result throws ArgumentException.
        /// </summary>
        public static LordezoDocument CreateFromString(string xml, bool enablePreprocessing)
        {
            using (new ScopedTimer("LordezoDocument.CreateFromString"))
            {
                var doc = new LordezoDocument();
                doc.LoadFromString(xml, enablePreprocessing);
                return doc;
            }
        }
        public static LordezoDocument CreateFromString(string xml)
        {
            return CreateFromString(xml, false);
        }

        /// <summary>
        /// Only file loads check for DAZzle input. A DAZzle document passed through
        /// CreateFromString is treated as a Stamps document.
        /// </summary>
        public static LordezoDocument CreateFromFile(string path, bool preprocess)
        {
            using (new ScopedTimer("LordezoDocument.CreateFromFile"))
            {
                var doc = new LordezoDocument();
                doc.LoadFromFile(path, preprocess);
                return doc;
            }
        }
        public static LordezoDocument CreateFromFile(string path)
        {
            return CreateFromFile(path, false);
        }
        public void LoadFromString(string xml, bool enablePreprocessing)
        {
            // Empty input is ignored entirely, leaving the current content and import type as they
            // were. Malformed XML throws from LoadXml before XmlImportType is touched.
            if (!string.IsNullOrEmpty(xml))
            {
                doc.LoadXml(xml);
                Preprocess(enablePreprocessing);
                XmlImportType = DbXml.XmlDataSourceType.Stamps;
            }
        }
        public void LoadFromString(string xml)
        {
            LoadFromString(xml, false);
        }
        /// <summary>
        /// The order matters: the raw file is loaded, a DAZzle file is replaced in place by its
        /// translation, and preprocessing then runs on whichever content remains. Parse errors from
        /// doc.Load are not caught here.
        /// </summary>
        public void LoadFromFile(string filename, bool enablePreprocessing)
        {

            using (new ScopedTimer("LordezoProcessor.LoadFromFile: doc.Load"))
            {
                doc.Load(filename);
            }

            // A DAZzle file has already been rewritten into this format by the stylesheet, but it
            // is flagged so that the Quatalix importer handles it.
            if (TranslateAsDazzle(doc))
            {
                XmlImportType = DbXml.XmlDataSourceType.Quatalix;
                //	We had to perform an XSL transform, but let's use the quatalix importer
                //	to perform the actual import into the datasource.
            }
            else
            {
                XmlImportType = DbXml.XmlDataSourceType.Stamps;
            }

            Preprocess(enablePreprocessing);
        }
        public void LoadFromFile(string filename)
        {
            LoadFromFile(filename, false);
        }

        //	Determine if the file is a stamps.com form file or an Quatalix DAZzle file-
        private static bool TranslateAsDazzle(XmlDocument doc)
        {
            // The document is treated as DAZzle only when its root is DAZzle and the Start
            // attribute equals PRINTING. translate uppercases p, r, i, n, t and g, so "printing",
            // "Printing" and "PRINTING" all match. Anything else returns false with the document
            // untouched.
            bool isDazzle = false;
            if (doc != null
                && (doc.SelectSingleNode(@"/DAZzle[ translate( @Start, 'printg', 'PRINTG' ) = 'PRINTING' ]") != null))
            {
                // The stylesheet is compiled again on every DAZzle load. Each load failure is
                // logged with its own message and then rethrown as an ArgumentException carrying
                // only the generic intro, so callers see a single exception type.
                XslCompiledTransform xslt = new XslCompiledTransform();
                string intro = "Failed to translate DAZzle XML file";
                try
                {
                    xslt.Load(Path.Combine(SmuiApi.GetTransformsFolder(), "dazzle-to-daltedor.xslt"));
                }
                catch (DirectoryNotFoundException)
                {
                    string msg = string.Format("Couldn't find directory for stylesheet \"{0}\"", DazzleStylesheetLocation);
                    SmuiApi.LogMessage(msg);
                    throw new ArgumentException(intro);

                }
                catch (FileNotFoundException)
                {
                    string msg = string.Format("Couldn't find DAZzle-to-Lordezo stylesheet at \"{0}\"", DazzleStylesheetLocation);
                    SmuiApi.LogMessage(msg);
                    throw new ArgumentException(intro);
                }
                catch (XmlException e)
                {
                    LogExceptionWithLinePosMessage("DAZzle-to-Lordezo stylesheet parse error", e.LineNumber, e.LinePosition, e.Message);
                    throw new ArgumentException(intro);

                }
                catch (XsltException e)
                {
                    LogExceptionWithLinePosMessage("DAZzle-to-Lordezo stylesheet error", e.LineNumber, e.LinePosition, e.Message);
                    throw new ArgumentException(intro);
                }

                var translation = new StringWriter();

                try
                {
                    // The document is serialized to OuterXml and read back through a reader with
                    // no resolver as the transform input. The translated markup accumulates in the
                    // StringWriter.
                    xslt.Transform(new XmlTextReader(new StringReader(doc.OuterXml)) { XmlResolver = null }, new XmlTextWriter(translation));
                }
                catch (XsltException e)
                {
                    //	Prepend line/position information aout the stylesheet
                    LogExceptionWithLinePosMessage("DAZzle-to-Lordezo transform failed", e.LineNumber, e.LinePosition, e.Message);
                    throw new ArgumentException("Unable to translate DAZzle XML file");
                }

                //	Reload the document by calling XmlDocument.LoadXml with the
                //	output of the DAZzle-to-Lordezo stylesheet
                var daltedorText = "<?xml version='1.0'?>\r\n" + translation.ToString();
                try
                {
                    // doc here is the same object as the instance field passed in, so reloading it
                    // replaces the caller's content with the translated document. Unlike the
                    // stylesheet errors, a parse failure here is logged and rethrown as the
                    // original XmlException.
                    doc.LoadXml(daltedorText);
                }
                catch (XmlException e)
                {
                    LogExceptionWithLinePosMessage("Translated Lordezo loading failed", e.LineNumber, e.LinePosition, e.Message);
                    throw;
                }

                isDazzle = true;
            }

            return isDazzle;
        }

        public override XmlNode AddChild(XmlNode parent, string name)
        {
            // Added elements always use the default namespace, so later "daltedor:" lookups find them.
            return AddChild(parent, name, LordezoDefaultNamespace);
        }

        public override XmlNode AddChildValue(XmlNode parent, string name, object value)
        {
            // Value elements are created in the same default namespace as AddChild, so lookups
            // through the "daltedor" prefix find them too.
            return AddChildValue(parent, name, LordezoDefaultNamespace, value);
        }


        /// <summary>
        /// The return address graphic is written only when the profile enables it with a path and
        /// the document's Layout/Desired/Style/ReturnAddressGraphic is empty. Missing elements
        /// along that chain are created. Every top-level item then gets the profile through
        /// ApplyProfileToItem.
        /// </summary>
        public void ApplyProfile(DbProf.Profile profile)
        {
            if (profile.UseReturnAddressGraphic && !string.IsNullOrEmpty(profile.ReturnAddressGraphicPath))
            {
                //	If the document doesn't already have a return address graphic specified,
                //	we'll set it to the profile return address graphic, if there is one:
                var print = PrintElement;
                if (print != null)
                {
                    var layoutElement = GetOrAddChildNode(print, "Layout");
                    var desired = GetOrAddChildNode(layoutElement, "Desired");
                    var style = GetOrAddChildNode(desired, "Style");
                    var graphicElement = GetOrAddChildNode(style, "ReturnAddressGraphic");
                    if (string.IsNullOrEmpty(graphicElement.InnerText))
                    {
                        graphicElement.InnerText = profile.ReturnAddressGraphicPath;
                    }
                }
            }

            //	Do post-processing based on the profile.  This includes setting
            //	the postmaster address information, so that's performed a little
            //	higher up than on the item.
            var items = GetItemNodes();
            foreach (var item in items)
            {
                ApplyProfileToItem(profile, item);
            }
        }

        private void Preprocess(bool enablePreprocessing)
        {

            // With preprocessing disabled nothing happens. Otherwise SmuiApi.PreprocessXml returns
            // text that is reloaded into the same document.
            if (enablePreprocessing)
            {
                try
                {
                    using (new ScopedTimer("LordezoDocument.Preprocess"))
                    {
                        var docString = SmuiApi.PreprocessXml(doc);
                        doc.LoadXml(docString);
                    }
                }
                catch (Exception e0)
                {
                    // Failures are logged and not rethrown, so loading still returns a document
                    // instead of failing.
                    SmuiApi.LogMessage(e0);
                }
            }
        }
        #region properties
        public XmlDocument XmlDocument
        {
            get { return doc; }
        }
        #endregion

        /// <summary>
        /// GetItemNodes returns an array snapshot, so removing items from Print while looping is
        /// allowed. An item is removed when it has no OrderDate, an empty one, one that will not
        /// parse, or one outside the range. The minimum is inclusive and the maximum exclusive:
        /// with bounds at midnight of one day and midnight of the next, an order at the first
        /// midnight is kept and one at the second is removed. Reading the date through
        /// GetOrderDateNode also rewrites "today" in the document.
        /// </summary>
        public void FilterOnDates(DateTime? minDate, DateTime? maxDate, DateTimeKind kind)
        {
            var items = GetItemNodes();
            //	Do fast checking on the date (if we've got one) to discover if this is one we
            //	want to exclude.  Deleting it after computing a full date would be a waste of time.
            foreach(var item in items)
            {
                var orderDateNode = GetOrderDateNode(item);
                if (orderDateNode == null || string.IsNullOrEmpty(orderDateNode.InnerText))
                {
                    PrintElement.RemoveChild(item);
                }
                else
                {
                    var dateStr = orderDateNode.InnerText;
                    if (!InDateRange(dateStr, minDate, maxDate, kind))
                    {
                        PrintElement.RemoveChild(item);
                    }
                }
            }
        }

        public void FilterOnDates(DateTime? minDate, DateTime? maxDate)
        {
            // Unspecified leaves parsed dates unconverted, so they are compared with the bounds
            // exactly as written.
            this.FilterOnDates(minDate, maxDate, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// Returns null when the node is missing, empty or unparseable. Otherwise the en-US parse
        /// is converted to UTC. A string without an offset parses with Unspecified kind, which
        /// ToUniversalTime treats as local time.
        /// </summary>
        public DateTime? GetDate(XmlNode node)
        {
            DateTime? dt = null;
            if (node != null
                && !string.IsNullOrEmpty(node.InnerText)
                && StringToDateTime(node.InnerText, out var tempDateTime, DateTimeKind.Utc))
            {
                dt = tempDateTime;
            }
            return dt;
        }


        private DateTime? GetOrderDateFromNode(XmlNode orderDateNode)
        {
            // GetDate yields UTC, so this converts back, and callers get local order times.
            var dt = GetDate(orderDateNode);
            if(dt.HasValue)
                dt = dt.Value.ToLocalTime();
            return dt;
        }

        /// <summary>
        /// Also hands back the node so the caller can write a new value into the same element.
        /// </summary>
        public DateTime? GetOrderDateAndNode(XmlNode item, out XmlNode orderDateNode)
        {
            orderDateNode = GetOrderDateNode(item);
            return GetOrderDateFromNode(orderDateNode);
        }

        public DateTime? GetOrderDate(XmlNode item)
        {
            return GetOrderDateFromNode(GetOrderDateNode(item));
        }
        /// <summary>
        /// Convert the DateTime values in all orders to local time (these are internally stored
        /// as Utc)
        /// </summary>
        public void ConvertToLocalTime()
        {
            // Only items whose OrderDate parses are rewritten, using DateTime.ToString of the
            // local value. Missing or unparseable dates are left as they are.
            var items = GetItemNodes();
            foreach (XmlNode item in items)
            {
                var dt = GetOrderDateAndNode(item, out var orderDateNode);
                if (dt.HasValue && orderDateNode != null)
                {
                    orderDateNode.InnerText = dt.Value.ToString();
                }
            }
        }

        /// <summary>
        /// A State of "Unknown", compared ignoring case, is replaced by an empty State element. The
        /// replacement is appended at the end of AddressFields, so its position among the siblings
        /// changes. Items lacking Recipient, AddressFields or State are skipped.
        /// </summary>
        public void FixRecipientAddressState()
        {
            var items = GetItemNodes();
            foreach (XmlNode item in items)
            {
                var recipient = GetChildNode(item, "Recipient");
                if (recipient != null)
                {
                    var address = GetChildNode(recipient, "AddressFields");
                    if (address != null)
                    {
                        var state = GetChildNode(address, "State");
                        if (state != null)
                        {
                            if (string.Compare(state.InnerText, "Unknown", true) == 0)
                            {
                                address.RemoveChild(state);
                                state = this.AddChild(address, "State");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same replacement as FixRecipientAddressState, but BillingAddress sits directly under the
        /// item. Here the variable named state holds the BillingAddress element.
        /// </summary>
        public void FixBillingAddressState()
        {
            var items = GetItemNodes();
            foreach (XmlNode item in items)
            {
                var state = GetChildNode(item, "BillingAddress");
                if (state != null)
                {
                    var st = GetChildNode(state, "State");
                    if (st != null)
                    {
                        if (string.Compare(st.InnerText, "Unknown", true) == 0)
                        {
                            state.RemoveChild(st);
                            st = this.AddChild(state, "State");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Filter all print items to always have the given OrderId
        /// </summary>
        public void FilterOnOrderId(string filterOrderId)
        {
            // Items with no OrderID are always removed, even when the filter ID is empty. The rest
            // are compared through CompareOrderIds, so IDs equal after ToToken normalization are
            // kept.
            var printItems = GetItemNodes();
            foreach (var printItem in printItems)
            {
                var itemOrderId = GetOrderId(printItem);
                //	Delete order items that don't have an order ID at all, or that have
                //	an order ID that doesn't match () the filter order ID 
                if (string.IsNullOrEmpty(itemOrderId))
                {
                    PrintElement.RemoveChild(printItem);
                    continue;
                }
                if (!OrderIdsAreEqual(filterOrderId, itemOrderId))
                {
                    PrintElement.RemoveChild(printItem);
                }
            }
        }

        //
        // helper methods
        //

        public XmlElement PrintElement
        {
            // Throws when the document is empty or its root is named anything else. Name includes
            // any prefix, so a root written as "x:Print" is rejected even in the right namespace.
            get
            {
                var root = doc.DocumentElement;
                if ((root == null) || (root.Name != "Print"))
                {
                    throw new ArgumentException("No 'Print' element found");
                }
                return root;
            }
        }


        public XmlNode[] GetItemNodes()
        {
            // Only direct Item children of Print are returned, not items nested under
            // CombinedItems. The result is an array copy, so callers may remove items while
            // iterating.
            return GetChildNodes(PrintElement, "Item");
        }
        /// <summary>
        /// The lookup order is: prefixed name, then the plain name when namespaces are not
        /// required, then a step-by-step path walk when the name has '/'. For "Contents/Item" the
        /// prefix binds only the first XPath step, so in a namespaced document the direct query
        /// misses and GetPathNode resolves each step with the prefix. A null parent or empty name
        /// yields null.
        /// </summary>
        public XmlNode GetChildNode(XmlNode parent, string name)
        {
            XmlNode child = null;

            if (parent != null && !string.IsNullOrEmpty(name))
            {
                //	If we can't get a child by querying with the namespace, then fall back to
                //	just looking for an element matching the name directly.  Namespace prefixes
                //	aren't necessary.

                child = parent.SelectSingleNode("daltedor:" + name, nsMgr);
                if (child == null && !LordezoRequireNamespace )
                {
                    // Unprefixed XPath names match only elements in no namespace.
                    child = parent.SelectSingleNode(name);
                }
            }

            //	If it's a path (e.g. /Foo/@Bar), then do the nodes=path search
            if (null == child && name.Contains("/"))
            {
                child = GetPathNode(parent, name);
            }

            return child;
        }
        public XmlNode GetChildNode(string name)
        {
            return GetChildNode(XmlDocument, name);
        }
        /// <summary>
        /// Each segment goes through GetChildNode with the same namespace-then-plain rule and
        /// follows the first match. The walk stops with null at the first missing step.
        /// </summary>
        public XmlNode GetPathNode(XmlNode parent, string path)
        {
            var names = path.Split('/');
            XmlNode child = null;

            foreach (var n in names)
            {
                child = GetChildNode(parent, n);
                if (child == null)
                {
                    return null;
                }
                parent = child;
            }
            return child;
        }

        public XmlNode GetPathNode(string path)
        {
            return GetPathNode(XmlDocument, path);
        }
        public string GetChildString(XmlNode parent, string name)
        {
            // Missing and empty elements both yield an empty string, so callers cannot tell them
            // apart.
            XmlNode child = GetChildNode(parent, name);
            // if a child (XML element) is not found, return an empty string
            if (child == null)
            {
                return String.Empty;
            }
            else
            {
                return child.InnerText;
            }
        }

        /// <summary>
        /// Unlike GetChildNode, a null parent or empty name throws ArgumentException. No match
        /// returns an empty array.
        /// </summary>
        public XmlNode[] GetChildNodes(XmlNode parent, string name)
        {
            if (parent == null || string.IsNullOrEmpty(name))
            {
                throw new ArgumentException();
            }

            XmlNodeList nl = parent.SelectNodes("daltedor:" + name, nsMgr);

            //	If there are no nodes selected by finding namespaced children,
            //	try it without using namespaces.  If the namespaces mismatch
            //	the non-namespace version *should still find the nodes.  The
            //	other case of broken namespaces would have one document creator
            //	that assumed our default namespace, one that didn't use a namespace,
            //	and one that used a different namespace (so it duplicated the code
            //	below to find something).

            if (nl.Count == 0 && !LordezoRequireNamespace)
            {
                nl = parent.SelectNodes(name);
            }

            // A multi-step name that found nothing is retried as a path, for the same
            // prefix-on-first-step reason as in GetChildNode.
            if (nl.Count == 0 && name.Contains("/"))
            {
                return GetPathNodes(parent, name);
            }

            List<XmlNode> nodes = new List<XmlNode>();

            foreach (XmlNode n in nl)
            {
                nodes.Add(n);
            }
            return nodes.ToArray();
        }

        public XmlNode[] GetChildNodes(string name)
        {
            // The cast selects the XmlNode overload. Starting at the document node, a single name
            // only matches the root element.
            return GetChildNodes((XmlNode)XmlDocument, name);
        }

        /// <summary>
        /// Every step but the last follows the first matching child, and the last step returns all
        /// matches. For example, "Contents/Item" under CustomsInfo gives every Item of its first
        /// Contents. The last segment has no '/', so the call cannot loop back here.
        /// </summary>
        public XmlNode[] GetPathNodes(XmlNode parent, string path)
        {
            string[] names = path.Split('/');
            XmlNode child = null;
            var nPaths = names.Length;
            for (var ci = 0; ci < (nPaths - 1); ci++)
            {
                child = GetChildNode(parent, names[ci]);
                if (child == null)
                {
                    return new XmlNode[] { }; ;
                }
                parent = child;
            }
            return GetChildNodes(parent, names[nPaths - 1]);
        }

        public XmlNode[] GetPathNodes(string path)
        {
            return GetPathNodes(XmlDocument, path);
        }

        /// <summary>
        /// A missing child is appended as an empty element in the default namespace after any
        /// existing children.
        /// </summary>
        public XmlNode GetOrAddChildNode(XmlNode parent, string name)
        {
            var child = GetChildNode(parent, name);
            if (child == null)
            {
                child = AddChild(parent, name);
            }
            return child;
        }

        /// <summary>
        /// The default is used only when the child is created. An existing child keeps its value,
        /// even an empty one.
        /// </summary>
        public XmlNode GetOrAddChildNode(XmlNode parent, string name, object defaultValue)
        {
            var child = GetChildNode(parent, name);
            if (child == null)
            {
                child = AddChildValue(parent, name, defaultValue);
            }
            return child;
        }
        // same as GetOrAddChildNode but sets its value regardless if it already exists
        public XmlNode SetChildValue(XmlNode parent, string name, object value)
        {
            XmlNode node = null;
            // A null parent, empty name or null value changes nothing and returns null. Otherwise
            // the child is created if needed and its text is overwritten with value.ToString(),
            // which formats numbers in the current culture.
            if (parent != null && !string.IsNullOrEmpty(name) && value != null)
            {
                node = GetOrAddChildNode(parent, name);
                node.InnerText = value.ToString();
            }
            return node;
        }

        /// <summary>
        /// A missing or empty child returns false with 0. Text such as "12" gives true and 12,
        /// while "1.5" fails int.TryParse and returns false.
        /// </summary>
        public bool TryGetIntValue(XmlNode parent, string name, out int iValue)
        {
            bool success = false;
            iValue = 0;
            var strValue = GetChildString(parent, name);
            if (!string.IsNullOrEmpty(strValue))
            {
                success = int.TryParse(strValue, out iValue);
            }
            return success;
        }
        /// <summary>
        /// Falls back to the default for missing, empty or non-integer text.
        /// </summary>
        public int GetIntValue(XmlNode parent, string name, int defaultValue)
        {
            if (TryGetIntValue(parent, name, out var iValue))
                return iValue;
            return defaultValue;
        }
        /// <summary>
        /// Parsed with decimal.TryParse in the current culture, so the decimal separator follows
        /// that culture.
        /// </summary>
        public bool TryGetDecimalValue(XmlNode parent, string name, out decimal dValue)
        {
            bool success = false;
            dValue = 0;
            var strValue = GetChildString(parent, name);
            if (!string.IsNullOrEmpty(strValue))
            {
                success = decimal.TryParse(strValue, out dValue);
            }
            return success;
        }
        public decimal GetDecimalValue(XmlNode parent, string name, decimal defaultValue)
        {
            if (TryGetDecimalValue(parent, name, out var dValue))
                return dValue;
            return defaultValue;
        }

        /// <summary>
        /// A null date is never in range. Each bound is optional, the minimum is inclusive and the
        /// maximum exclusive, and with neither bound every date passes. With only a maximum at
        /// midnight, a date exactly at that midnight is out of range.
        /// </summary>
        public static bool InDateRange(DateTime? dateTime, DateTime? minDateTime, DateTime? maxDateTime)
        {
            if(!dateTime.HasValue)
            {
                return false;
            }
            bool inDateRange = false;
            if (minDateTime.HasValue && maxDateTime.HasValue)
            {
                inDateRange = dateTime >= minDateTime.Value &&
                    dateTime < maxDateTime.Value;
            }
            else if (minDateTime.HasValue)
            {
                inDateRange = dateTime >= minDateTime.Value;
            }
            else if (maxDateTime.HasValue)
            {
                inDateRange = dateTime < maxDateTime.Value;
            }
            else
            {
                inDateRange = true;
            }
            return inDateRange;
        }

		/// <summary>
		/// Text that does not parse counts as out of range.
		/// </summary>
		public static bool InDateRange(string strDateTime, DateTime? minDateTime, DateTime? maxDateTime, DateTimeKind kind)
		{
			bool bInDateRange = StringToDateTime(strDateTime, out var dateTime, kind);
			if (bInDateRange)
			{
				bInDateRange = InDateRange(dateTime, minDateTime, maxDateTime);
			}
			return bInDateRange;
		}

        /// <summary>
        /// Both IDs are normalized through ToToken before a culture-sensitive, case-sensitive
        /// string.Compare. IDs differing only in what ToToken normalizes compare equal.
        /// </summary>
        public static int CompareOrderIds(string orderId1, string orderId2)
        {
            string normalizedOrderId1 = XmlProcessing.ToToken(orderId1);
            string normalizedOrderId2 = XmlProcessing.ToToken(orderId2);
            int difference = string.Compare(normalizedOrderId1, normalizedOrderId2);
            return difference;
        }

        public static bool OrderIdsAreEqual(string orderId1, string orderId2)
        {
            return CompareOrderIds(orderId1, orderId2) == 0;
        }

        public override string ToString()
        {
            // Returns the unindented markup, including the XML declaration when one is present.
            return doc.InnerXml;
        }
        public string ToFormattedString()
        {
            var prettyPrintedXml = PrettyPrint(doc);
            return prettyPrintedXml;
        }

        /// <summary>
        /// Parsing always uses en-US formats, so numeric month/day/year text reads the same under
        /// cultures that put the day first. On failure dt is the default value and no conversion
        /// runs.
        /// </summary>
        internal static bool StringToDateTime(string strDate, out DateTime dt, DateTimeKind kind)
        {
            // parse the date while we're looping
            bool bSuccess = DateTime.TryParse(strDate,
                CultureInfo.GetCultureInfo("en-us").DateTimeFormat,
                DateTimeStyles.None, out dt);
            if (bSuccess)
            {
                dt = Convert(dt, kind);
            }
            return bSuccess;
        }

        /// <summary>
        /// For Local, ToLocalTime leaves Local values alone but treats Unspecified values as UTC.
        /// For Utc, ToUniversalTime treats Unspecified values as local. Any other kind returns the
        /// value unchanged.
        /// </summary>
        internal static DateTime Convert(DateTime dt, DateTimeKind kind)
        {
            switch (kind)
            {
                case DateTimeKind.Local:
                    return dt.ToLocalTime();
                case DateTimeKind.Utc:
                    return dt.ToUniversalTime();
                default:
                    return dt;

            }
        }

        /// <summary>
        /// The lookup's success flag is ignored. An unknown name returns whatever value the lookup
        /// leaves in its out parameter. The name lookups below behave the same way.
        /// </summary>
        internal static MailClass GetMailClass(string lordezoName)
        {
            MailServices.LordezoDomesticMailClasses.TryGetEnumValueForExternalName(lordezoName, out var mailClass);
            return mailClass;
        }
        internal static string GetMailClassName(MailClass mailClass)
        {
            MailServices.LordezoDomesticMailClasses.TryGetExternalName(mailClass, out var mailClassName);
            return mailClassName;
        }

        internal static InternationalService GetInternationalService(string lordezoName)
        {
            MailServices.LordezoInternationalServices.TryGetEnumValueForExternalName(lordezoName, out var mailClass);
            return mailClass;
        }
        internal static string GetInternationalServiceName(InternationalService ins)
        {
            MailServices.LordezoInternationalServices.TryGetExternalName(ins, out var insName);
            return insName;
        }

        internal static string GetFormFactorName(Mailpiece formFactor)
        {
            MailServices.LordezoMailpieces.TryGetExternalName(formFactor, out var retName);
            return retName;
        }

        /// <summary>
        /// The domestic class and form factor are first mapped by SmuiApi to an international
        /// service, whose external name is then returned.
        /// </summary>
        internal static string GetGlobalMailServiceName(MailClass mailClass, Mailpiece formFactor)
        {
            return GetInternationalServiceName(SmuiApi.GetInternationalService(mailClass, formFactor));
        }

        /// <summary>
        /// Must stay in step with ToCustomsContentType, which parses these exact strings back. None
        /// and unlisted values produce an empty string.
        /// </summary>
        internal static string ToLordezoName(DbOdbc.CustomsContentType type)
        {
            switch (type)
            {

                case DbOdbc.CustomsContentType.CommercialSample:
                    return "commercial sample";
                case DbOdbc.CustomsContentType.Document:
                    return "document";
                case DbOdbc.CustomsContentType.Donation:
                    return "humanitarian donation";
                case DbOdbc.CustomsContentType.Gift:
                    return "gift";
                case DbOdbc.CustomsContentType.Merchandise:
                    return "merchandise";
                case DbOdbc.CustomsContentType.ReturnedGoods:
                    return "return";
                case DbOdbc.CustomsContentType.Other:
                    return "other";
                default:
                    return string.Empty;
            }
        }

        internal DbOdbc.CustomsContentType ToCustomsContentType(string type)
        {
            // Matching is exact and case-sensitive, so "Gift" returns None. Because
            // ApplyCustomsDefaults treats None as unset, unrecognized text can be overwritten by a
            // profile default.
            if (string.IsNullOrEmpty(type))
            {
                return DbOdbc.CustomsContentType.None;
            }

            switch (type)
            {
                case "commercial sample":
                    return DbOdbc.CustomsContentType.CommercialSample;
                case "document":
                    return DbOdbc.CustomsContentType.Document;
                case "gift":
                    return DbOdbc.CustomsContentType.Gift;
                case "humanitarian donation":
                    return DbOdbc.CustomsContentType.Donation;
                case "merchandise":
                    return DbOdbc.CustomsContentType.Merchandise;
                case "return":
                    return DbOdbc.CustomsContentType.ReturnedGoods;
                case "other":
                    return DbOdbc.CustomsContentType.Other;
                default:
                    return DbOdbc.CustomsContentType.None;
            }
        }

        private static void LogExceptionWithLinePosMessage(string intro, int line, int pos, string message)
        {
            string msg = string.Format("{0} at line {1}, position {2}: {3}", intro, line, pos, message);
            SmuiApi.LogMessage(msg);
        }

        /// <summary>
        /// Only top-level items whose ShippingProfile/Identity the profile accepts are considered.
        /// A missing profile passes null to HasId. A matching item with Item children under
        /// CombinedItems contributes those children in its place. One without them, or with an
        /// empty CombinedItems, contributes itself, so the result can mix top-level and nested
        /// items.
        /// </summary>
        internal XmlNode[] GetItemsForProfile(DbProf.Profile profile)
        {
            List<XmlNode> itemsWithProfile = new List<XmlNode>();
            var printItems = GetItemNodes();
            foreach (XmlNode printItem in printItems)
            {
                if (profile.HasId(GetProfileId(printItem)))
                {
                    var orderedItems = GetChildNode(printItem, "CombinedItems");

                    if (orderedItems == null)
                    {
                        itemsWithProfile.Add(printItem);
                        continue;
                    }

                    var eltsOrderedItems = GetChildNodes(orderedItems, "Item");

                    if (eltsOrderedItems.Length > 0)
                    {
                        foreach (XmlNode item in eltsOrderedItems)
                        {
                            itemsWithProfile.Add(item);
                        }
                    }
                    else
                    {
                        itemsWithProfile.Add(printItem);
                    }
                }
            }
            return itemsWithProfile.ToArray();
        }

        internal XmlNode[] GetItemsForOrderId(DbProf.Profile profile, string orderId)
        {
            XmlNode[] items = GetItemsForProfile(profile);
            List<XmlNode> itemsWithOrderId = new List<XmlNode>();
            foreach (XmlNode item in items)
            {
                // Nested items are matched on their own OrderID, using the token comparison of
                // OrderIdsAreEqual.
                var itemOrderId = GetOrderId(item);
                if (OrderIdsAreEqual(orderId, itemOrderId))
                {
                    itemsWithOrderId.Add(item);
                }
            }
            return itemsWithOrderId.ToArray();
        }

        /// <summary>
        /// Unlike order IDs, identities are compared with exact ordinal string equality. The first
        /// matching top-level item wins, and no match returns null.
        /// </summary>
        internal XmlNode GetItemWithOrderIdentity(string orderIdentity)
        {
            XmlNode retNode = null;
            XmlNode[] items = GetItemNodes();
            foreach (XmlNode item in items)
            {
                if (GetOrderIdentity(item) == orderIdentity)
                {
                    retNode = item;
                    break;
                }
            }
            return retNode;
        }

        internal string GetPostbackFilePath()
        {
            // Returns empty when Configuration or its ResultFile child is absent.
            string path = string.Empty;
            XmlNode config = GetConfigNode();
            if (config != null)
            {
                path = GetChildString(config, "ResultFile");
            }
            return path;
        }

        internal XmlNode GetConfigNode()
        {
            return GetChildNode(PrintElement, "Configuration");
        }

        internal XmlNode GetLayoutNode()
        {
            return GetChildNode(PrintElement, "Layout");
        }

        internal string GetProfileId(XmlNode item)
        {
            // Returns null when the item has no ShippingProfile, and empty when it has one without
            // an Identity.
            string profileId = null;
            XmlNode profile = GetChildNode(item, "ShippingProfile");
            if (profile != null)
            {
                profileId = GetChildString(profile, "Identity");
            }
            return profileId;
        }

        internal void SetProfileId(XmlNode item, string profileId)
        {
            // Creates ShippingProfile and its Identity as needed, then overwrites the identity
            // text.
            XmlNode profile = GetOrAddChildNode(item, "ShippingProfile");
            XmlNode identity = GetOrAddChildNode(profile, "Identity");
            identity.InnerText = profileId;
        }

        internal string GetTranslation(XmlNode item)
        {
            // Same null-versus-empty rule as GetProfileId.
            string translation = null;
            XmlNode profile = GetChildNode(item, "ShippingProfile");
            if (profile != null)
            {
                translation = GetChildString(profile, "Translation");
            }
            return translation;
        }

        internal XmlNode GetSenderAddress(XmlNode item)
        {
            return GetChildNode(item, "Sender");
        }

        public string GetOrderId(XmlNode item)
        {
            return GetChildString(item, "OrderID");
        }

        //	Update the sender address for a profile.
        //
        //	Note that this intentionally only fills in the sender address if
        //	all of its parts are missing.  If it has anything filled in, it's
        //	left alone.
        internal void ApplyProfileToItem(DbProf.Profile profile, XmlNode printItem)
        {
            // The steps run in order: sender, hidden-postage flag, email notification,
            // non-delivery option, then customs. Each only adds or replaces its own elements.
            if (profile == null || printItem == null)
                return;

            //	Apply Sender Information
            ApplyProfileToSender(profile, printItem);

            //	Set "hide postage per profile" flags
            if (profile.UseHiddenPostage)
            {
                // The flag is signalled by the empty element's presence. An existing one is kept
                // even when the profile does not ask for it.
                GetOrAddChildNode(printItem, "HidePostageAmount");
            }

            //	Set email postage notification if the profile requests it
            if (profile.SendEmailNotification)
            {
                var emailOptions = GetOrAddChildNode(printItem, "RecipientEmailOptions");
                // Any existing ShipmentNotification is removed and a new one is appended with the
                // value true, so a false in the file is overridden.
                var picky = GetChildNode(emailOptions, "ShipmentNotification");
                if (picky != null)
                {
                    emailOptions.RemoveChild(picky);
                }
                AddChildValue(emailOptions, "ShipmentNotification", true);
            }

            const string NonDeliveryOption = "NonDeliveryOption";
            // The profile's option is written only when the item has none or an empty one. The
            // choice is between "return to sender" and "abandon".
            if (string.IsNullOrEmpty(GetChildString(printItem, NonDeliveryOption)))
            {
                if (profile.ReturnToSenderIfNonDelivery)
                {
                    SetChildValue(printItem, NonDeliveryOption, "return to sender");
                }
                else
                {
                    SetChildValue(printItem, NonDeliveryOption, "abandon");
                }
            }

            ApplyProfileToCustomsInfo(profile, printItem);
        }

        private void ApplyProfileToCustomsInfo(DbProf.Profile profile, XmlNode printItem)
        {
            if(profile == null || printItem == null)
            {
                return;
            }
            // Items without CustomsInfo are left alone. The Privacy Act acknowledgement is then
            // forced to "true" whenever SmuiApi reports it as auto-checked, regardless of the
            // profile.
            var customs = GetChildNode(printItem, "CustomsInfo");
            if (customs == null)
            {
                return;
            }

            if( SmuiApi.GetPrivacyActAutoChecked())
            {
                var ack = GetOrAddChildNode(customs, "UserAcknowledged");
                ack.InnerText = "true";
            }

            if (profile.SupportsCustomsDefaults && profile.CustomsDefaults != null)
            {
                ApplyCustomsDefaults(printItem, customs, profile.CustomsDefaults);
            }
        }

        /// <summary>
        /// The order matters. The default content type is set first, so the commercial-sample check
        /// sees it. Items are derived before the per-item loop, so derived items also receive
        /// country of origin, tariff code and a share of the total. For example, items with
        /// quantity 2 at 3.50 and quantity 1 at 10 total 17.00. An item without a parseable
        /// quantity contributes nothing.
        /// </summary>
        private void ApplyCustomsDefaults(XmlNode printItem, XmlNode customsInfo, DbProf.CustomsDefaults defaults)
        {
            if (defaults.ContentType != DbOdbc.CustomsContentType.None)
            {
                if (GetCustomsContentType(customsInfo) == DbOdbc.CustomsContentType.None)
                {
                    SetChildValue(customsInfo, "ContentsType", ToLordezoName(defaults.ContentType));
                }
            }

            var isCommercialSample = (GetCustomsContentType(customsInfo) == DbOdbc.CustomsContentType.CommercialSample);
            if (isCommercialSample)
            {
                var sample = GetOrAddChildNode(customsInfo, "CommercialSampleInfo");
                SetCustomsValueIfMissing(sample, "Certificate", defaults.Certificate);
                SetCustomsValueIfMissing(sample, "Invoice", defaults.Invoice);
                SetCustomsValueIfMissing(sample, "License", defaults.License);

            }

            SetCustomsValueIfMissing(customsInfo, "OtherContentsInfo", defaults.ContentDescription);
            SetCustomsValueIfMissing(customsInfo, "InternalTransactionNumber", defaults.ITN);

            if ( defaults.DeriveContentFromOrderItems )
            {
                DeriveCustomsItemsFromOrderItems(printItem, customsInfo);
            }

            var countryOfOrigin = defaults.GetCountryOfOriginName();
            var items = GetChildNodes(customsInfo, "Contents/Item");
            decimal total = 0.0m;
            foreach (var i in items)
            {
                SetCustomsValueIfMissing(i, "CountryOfOrigin", countryOfOrigin);
                SetCustomsValueIfMissing(i, "HarmonizedTariffCode", defaults.HSTariff);

                var quantity = GetIntValue(i, "Quantity", 0);
                var itemValue = GetDecimalValue(i, "Value", 0.0m);

                total += itemValue * quantity;
            }
            // The total is computed even when DeclaredValue exists. It is written only if the
            // field is missing, and a zero total still gives non-empty text, so it fills a missing
            // field.
            SetCustomsValueIfMissing(customsInfo, "DeclaredValue", total);
        }

        private void DeriveCustomsItemsFromOrderItems(XmlNode printItem, XmlNode customsInfo)
        {
            // Runs only when CustomsInfo has no Contents/Item and the order has
            // OrderContents/Item. Each order item becomes a customs item with Name as Description,
            // Quantity as Quantity and Price as Value. Missing order fields become empty strings.
            var customsContents = GetChildNodes(customsInfo, "Contents/Item");
            if (customsContents.Length == 0)
            {
                var orderContents = GetChildNodes(printItem, "OrderContents/Item");
                if (orderContents.Length > 0)
                {
                    var customsList = GetOrAddChildNode(customsInfo, "Contents");

                    foreach (var orderContent in orderContents)
                    {
                        var content = AddChild(customsList, "Item");
                        AddChildValue(content, "Description", GetChildString(orderContent, "Name"));
                        AddChildValue(content, "Quantity", GetChildString(orderContent, "Quantity"));
                        AddChildValue(content, "Value", GetChildString(orderContent, "Price"));
                    }
                }
            }
        }
        private void SetCustomsValueIfMissing(XmlNode parent, string name, object value)
        {
            // A value is written only when the existing child is missing or empty and the new
            // value is non-null with non-empty text, so existing data is never overwritten.
            if (parent != null && !string.IsNullOrEmpty(name) && value != null && string.IsNullOrEmpty(GetChildString(parent, name)))
            {
                var strVal = value.ToString();
                if (!string.IsNullOrEmpty(strVal))
                {
                    SetChildValue(parent, name, strVal);
                }
            }
        }

        private DbOdbc.CustomsContentType GetCustomsContentType(XmlNode customs)
        {
            var strVal = GetChildString(customs, "ContentsType");
            return ToCustomsContentType(strVal);
        }

        private void ApplyProfileToSender(DbProf.Profile profile, XmlNode item)
        {
            // Sender is created if absent. The profile phone goes into OrderedPhoneNumbers only
            // when that element has no Number yet, so an existing first number is kept.
            var sender = GetOrAddChildNode(item, "Sender");

            // We'll add the sender's phone number the easy way, regardless of file format type,
            // without checking if it exists already anywhere.  Because the schema-validating XML
            // parser is going to look for sender phone #'s in one of two ways (which we'll both
            // check for, and therefore don't need to check specifically for before adding),
            // we'll know validation is satisfied no matter which one the user's file or API
            // might be using:
            //
            // CategorizedPhoneNumbers/CategorizedNumber[1] -or-
            // OrderedPhoneNumbers/Number[1]
            if (!string.IsNullOrEmpty(profile.SenderPhoneNumber))
            {
                var orderedNumbers = GetOrAddChildNode(sender, "OrderedPhoneNumbers");

                // If it's already there, leave it right where it is-- don't add a 2nd.
                // Otherwise, add the one from the profile.
                if (GetChildNode(orderedNumbers, "Number") == null)
                {
                    AddChildValue(orderedNumbers, "Number", profile.SenderPhoneNumber);
                }
            }

            //	The sender is 100% valid if it contains part (any part) of the
            //	sender's address & phone information already.

            bool haveSenderAddress = false;
            // The phone containers do not count as address data, because one of them may have just
            // been added above. Any other child means the file already has a sender, and nothing
            // more is added.
            foreach (XmlNode child in sender.ChildNodes)
            {
                if (child.Name != "OrderedPhoneNumbers" &&
                    child.Name != "CategorizedPhoneNumbers")
                {
                    haveSenderAddress = true;
                    break;
                }
            }

            if (haveSenderAddress)
                return;

            //	If the profile mode is set to NotSet, then we don't need to set a
            //	return address, at all, even if we didn't find one in the document.
            switch (profile.ReturnAddressMode)
            {
                case DbProf.ReturnAddressMode.NotSet:
                    return;

                // Requires DbApiBatch.MeterAddress to hold at least six entries, read in order as
                // name, company, address line, city, state and ZIP.
                case DbProf.ReturnAddressMode.UsePostageMeterAddress:
                    var meterAddress = DbApiBatch.MeterAddress;
                    AddChildValue(sender, "FullName", meterAddress[0]);
                    AddChildValue(sender, "Company", meterAddress[1]);
                    AddChildValue(sender, "Address1", meterAddress[2]);
                    AddChildValue(sender, "City", meterAddress[3]);
                    AddChildValue(sender, "State", meterAddress[4]);
                    AddChildValue(sender, "ZIP", meterAddress[5]);
                    return;

                // Each profile return-address line becomes a Line element under a new
                // MultilineAddress. Modes not listed here add no address.
                case DbProf.ReturnAddressMode.UseStaticAddress:
                    var address = AddChild(sender, "MultilineAddress");
                    foreach (var line in profile.ReturnAddress)
                    {
                        AddChildValue(address, "Line", line);
                    }
                    break;
            }
        }

        internal XmlNode GetOrderDateNode(XmlNode item)
        {
            // Reading the node has a side effect: a "today" value is rewritten into the document
            // as a concrete date. Later reads and saves then see that date.
            var orderDateNode = GetChildNode(item, "OrderDate");
            if (orderDateNode != null) {
                var val = orderDateNode.InnerText;
                CheckForSpecialDates(ref val);
                orderDateNode.InnerText = val;
            }
            return orderDateNode;
        }

        internal static DDP GetDDP(XmlNode ddp_node)
        {
            // Matching is exact and case-sensitive. "Paid" and "Unpaid" map to Selected and
            // Declined like their newer names, and any other text, or a missing node, gives
            // Unspecified.
            DDP ddp = DDP.Unspecified;

            if (ddp_node == null)
            {
                // use default value of Unspecified
            }
            else if (ddp_node.InnerText == "Selected")
            {
                ddp = DDP.Selected;
            }
            else if (ddp_node.InnerText == "Declined")
            {
                ddp = DDP.Declined;
            }
            else if (ddp_node.InnerText == "Paid") // temporary, while we transition to "Selected"
            {
                ddp = DDP.Selected;
            }
            else if (ddp_node.InnerText == "Unpaid") // temporary, while we transition to "Declined"
            {
                ddp = DDP.Declined;
            }
            return ddp;
        }

        // This should be called before calling StringToDateTime
        internal static void CheckForSpecialDates(ref string orderDate)
        {
            // When the setting allows it, "today" in any case becomes the current local date as a
            // zero-padded four-digit year, month and day joined by hyphens. The en-US parse in
            // StringToDateTime accepts that form.
            if (!string.IsNullOrEmpty(orderDate) && LordezoAllowTodayAsOrderDate &&
                string.Compare(orderDate, "today", true) == 0)
            {
                var today = DateTime.Today;
                orderDate = string.Format("{0:D4}-{1:D2}-{2:D2}", today.Year, today.Month, today.Day);
            }
        }

        internal void SetOrderId(XmlNode item, string orderId)
        {
            // Creates OrderID if needed and overwrites its text.
            XmlNode orderIdNode = GetOrAddChildNode(item, "OrderID");
            orderIdNode.InnerText = orderId;
        }

        internal string GetOrderIdentity(XmlNode item)
        {
            // Reads the item's own Identity child, which is distinct from ShippingProfile/Identity
            // because only direct children are searched.
            return GetChildString(item, "Identity");
        }

        internal void SetOrderIdentity(XmlNode item, string identity)
        {
            XmlNode orderIdNode = GetOrAddChildNode(item, "Identity");
            orderIdNode.InnerText = identity;
        }

        internal string[] GetOrderIds()
        {
            // Covers top-level items only. Empty IDs are skipped and duplicates are kept in
            // document order.
            var orderIds = new List<string>();
            foreach (XmlNode item in GetItemNodes())
            {
                var orderId = GetOrderId(item);
                if (!string.IsNullOrEmpty(orderId))
                {
                    orderIds.Add(orderId);
                }
            }
            return orderIds.ToArray();
        }

        internal string GetShipMethodName(XmlNode printItem)
        {
            return GetChildString(printItem, "ShipMethod");
        }

        internal void FixInsurance()
        {
            // For each item whose Services holds a nonzero insurance amount, InsuranceSelected is
            // made to read exactly "false". A missing element is added, and any other text,
            // including "False" or "true", is replaced by a new element appended at the end. Items
            // without Services or a nonzero amount are untouched.
            var items = GetItemNodes();
            foreach (XmlNode item in items)
            {
                var services = GetChildNode(item, "Services");
                if (services != null)
                {
                    if (HasInsuranceValue(services))
                    {
                        //	See if we have an insurance node
                        var insurance = GetChildNode(services, "InsuranceSelected");
                        if (insurance == null)
                        {
                            AddChildValue(services, "InsuranceSelected", false);
                        }
                        else if (string.Compare(insurance.InnerText, "false") != 0)
                        {
                            // Node exists and isn't false.  Bad.  Remove it and
                            // add a good one back.

                            services.RemoveChild(insurance);
                            AddChildValue(services, "InsuranceSelected", false);
                        }
                    }
                }
            }
        }

        private bool HasInsuranceValue(XmlNode services)
        {
            // The first parseable amount decides. For example, USPSInsurance "0" with
            // CarrierInsurance "25" stops at the zero and returns false.
            if (TryGetInsuranceValue(services, out var insurance_value))
            {
                return insurance_value != 0.0m;
            }
            return false;
        }

        private bool TryGetInsuranceValue(XmlNode services, out decimal insurance_value)
        {
            // Checked in order USPSInsurance, DALTEDORInsurance, CarrierInsurance. An empty or
            // unparseable field is skipped in favour of the next one.
            if (TryGetDecimalValue(services, "USPSInsurance", out insurance_value))
            {
                return true;
            }
            if (TryGetDecimalValue(services, "DALTEDORInsurance", out insurance_value))
            {
                return true;
            }
            if (TryGetDecimalValue(services, "CarrierInsurance", out insurance_value))
            {
                return true;
            }
            return false;
        }
    }
    #endregion
}
