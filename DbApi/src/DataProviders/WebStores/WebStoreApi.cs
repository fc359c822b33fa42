using System;
using System.Net;
using System.Xml;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using DbApi.BatchShippingServer;
using SmuiOrig;

namespace DbApi.DataProviders.WebStores
{
    /// <summary>
    /// Represents the updated information for a single shipment.
    /// </summary>
    public class PostbackData
    {
        /// <summary>
        /// The most recent shipping cost for the label, which may
        /// have changed from the cost originally reported.
        /// </summary>
        public double postageCost = 0.0;
        /// <summary>
        /// The ship date for the package, which may have been changed
        /// since postage was purchased.
        /// </summary>
        public DateTime? shipDate = null;

        /// <summary>
        /// The identifier of the shipment to update.
        /// </summary>
        public string shipmentId = string.Empty;
        /// <summary>
        /// Initial value is string.Empty in case we are asked not to
        /// update the tracking number.
        /// </summary>
        public string trackingNumber = string.Empty;
        /// <summary>
        /// The value of the mail class, if any, changed due to an
        /// address correction by USPS during approval.
        /// Should be set to string.Empty to specify "no update required".
        /// </summary>
        public string mailClass = string.Empty;

        /// <summary>
        /// Should be set true or false to update the destination order's IsShipped
        /// status as requested.
        /// </summary>
        public bool markAsShipped = false;
        /// <summary>
        /// Should be set true or false to update the destination order's IsDeleted
        /// status as requested.
        /// </summary>
        public bool markAsDeleted = false;
        /// <summary>
        /// Set true only to take the ordered out of an IsDeleted===true state.
        /// </summary>
        public bool markAsUndeleted = false;
    }

    public class MarkedAsShippedInfoResultItem
    {
        public string AddressVerified;
        public bool AllocateInventory;
        public string BuyerEmail;
        public bool CanConfirmMultipleShipments;
        public bool CanNotifyCustomer;
        public bool CanNotifyMarketPlace;
        public int Carrier;
        public bool IgnoreWarnings;
        public bool NotifyCustomer;
        public bool NotifyMarketPlace;
        public bool StoreHasEmailTemplate;
        public DateTime? ShipDate;

        public int OrderId;
        public int OrderStatusId;
        public int StoreId;
        public int? SellerId;
        public string MarketPlace;
        public string OrderNumber;
        public string ResidentialIndicator;
        public string ShipCountryCode;
        public string ShipName;
        public string StoreName;
        public string TrackingNumber;
    };


    /// <summary>
    /// The old <see cref="BatchServerInterface"/> class established a
    /// methodology to make connect and make RPC calls to the shipping API server.
    /// This <see cref="ServerApi"/> class establishes an environment within which
    /// that methodology exists, and wraps exceptions for client consumption.
    /// </summary>
    internal abstract class ServerApi
    {
        /// <summary>
        /// With a value of 2, only one retry after an expired login is allowed.
        /// </summary>
        private const int MAX_ATTEMPTS = 2;

        /// <summary>
        /// Indicates the user executed an action that requires reauthentication with the
        /// latest username and password.
        /// </summary>
        private const uint AUTHENTICATION_ERROR_CODE_1 = 0x00500202u;

        /// <summary>
        /// Authentication failed, possibly due to an expired timestamp.
        /// </summary>
        private const uint AUTHENTICATION_ERROR_CODE_2 = 0x00500203u;

        protected string apiName;
        internal bool useWaitCursor;

        protected ServerApi(string apiName)
        {
            this.apiName = apiName;
        }

        /// <summary>
        /// Callers set useWaitCursor before calling Execute. Results are left in fields of the
        /// derived class.
        /// </summary>
        internal virtual void Execute()
        {
            if (useWaitCursor)
            {
                // The wait cursor covers every attempt, including any login prompt raised on the
                // retry.
                using (new WaitCursor())
                {
                    AttemptLoop();
                }
                return;
            }
            AttemptLoop();
        }

        void AttemptLoop()
        {
            // This makes at most MAX_ATTEMPTS passes, so with 2 a failed call is retried once. On
            // the second pass GetAuthenticator is passed true, so the user is prompted before a
            // fresh login.
            for (int i = 1; i <= MAX_ATTEMPTS; i++)
            {
                try
                {
                    // Calls the Authenticator service and keeps the result in the built-in
                    // BatchServerInterface instance.  The second time through we prompt
                    // before reauthenticating.
                    BatchServerInterface.Instance.GetAuthenticator( (i > 1) );

                    // Refreshes the URL root from the registry keys (in the form of
                    // BatchServerInterface.Instance.batch.Url).
                    BatchServerInterface.Instance.RefreshUrlFromRegistry();

                    // Retrieves the current timeout in seconds and caches the value.
                    BatchServerInterface.Instance.RefreshTimeoutFromRegistry();

                    // Timeout is held in milliseconds and shown here in whole seconds by integer
                    // division. For example 30000 shows as 30 and 1500 shows as 1.
                    string timerMessage = string.Format(
                        "BatchServerInterface.CallServer({0}) [Timeout={1} seconds]",
                        apiName, BatchServerInterface.Instance.Timeout / 1000
                        );
                    using (new ScopedTimer(timerMessage))
                    {
                        CallServer();
                    }
                }
                catch (LoginException)
                {
                    // The user has clicked Cancel in the login dialog.
                    // Don't put up an error message; just bail out.
                    throw;
                }
                catch (Exception ex)
                {
                    // Only the two server authentication codes cause a retry, and only when
                    // another attempt remains. The exception is logged and the loop goes round
                    // again with a prompted login.
                    if (i < MAX_ATTEMPTS && IsAuthenticationExpiration(ex))
                    {
                        LogException(ex);
                        continue;
                    }
                    // A transport timeout is reported as TimeoutException, so callers can tell it
                    // apart from server errors. All other failures are wrapped in
                    // BatchServerException with the message from GetErrorMessage.
                    if (ex is WebException && (ex as WebException).Status == WebExceptionStatus.Timeout)
                    {
                        throw new TimeoutException(ex);
                    }
                    throw new BatchServerException(GetErrorMessage(ex), ex);
                }
                // This is reached only after CallServer returns without throwing. Without it a
                // successful call would be sent to the server a second time.
                break;
            }
        }

        protected abstract void CallServer();

        protected abstract string GetErrorMessage(Exception ex);

        /// <summary>
        /// Distinguishes between authentication errors that were detected by the
        /// client vs. those reported by the shipping API server.
        /// </summary>
        /// <param name="ex">The exception to classify.</param>
        /// <returns><see langword="true"/> if the indicated exception is an authentication
        /// failure, <see langword="false"/> otherwise.</returns>
        protected static bool IsAuthenticationExpiration(Exception ex)
        {
            XmlNode daltedorError = BatchServerInterface.GetDaltedorErrorNode(ex);
            // Exceptions that carry no Daltedor error node, or a node without a code attribute,
            // are never treated as expired logins.
            if (daltedorError != null)
            {
                XmlAttribute codeAttr = daltedorError.Attributes["code"];
                if (codeAttr != null)
                {
                    // NumberStyles.HexNumber accepts bare hex digits with no "0x" prefix. For
                    // example "500202" parses to 0x00500202, which matches
                    // AUTHENTICATION_ERROR_CODE_1.
                    uint code = uint.Parse(codeAttr.Value, System.Globalization.NumberStyles.HexNumber);
                    switch (code)
                    {
                        case AUTHENTICATION_ERROR_CODE_1:
                        case AUTHENTICATION_ERROR_CODE_2:
                            return true;
                    }
                }
            }
            return false;
        }

        protected void LogException(Exception ex)
        {
            SmuiApi.AlwaysLogMessage(ex);
        }

        protected string FormatErrorMessage(string message, Exception ex)
        {
            // The result is the caller's message joined by ": " to the server's description. The
            // Daltedor error text is preferred, and the SOAP fault string is used when there is
            // none. If either part is empty the other is returned alone, and the result can be
            // empty.
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(message))
            {
                sb.Append(message);
            }

            string code_desc = BatchServerInterface.GetDaltedorError(ex);
            if (string.IsNullOrEmpty(code_desc))
            {
                code_desc = BatchServerInterface.GetFaultString(ex);
            }

            if (!string.IsNullOrEmpty(code_desc))
            {
                if (sb.Length > 0)
                {
                    sb.Append(": ");
                }
                sb.Append(code_desc);
            }

            return sb.ToString();
        }
    }


    /// <summary>
    /// Strategy wrapper for the GetAllWebStoreTypes RPC.
    /// </summary>
    internal class GetWebStoreTypesApi : ServerApi
    {
        internal WebStoreType[] types;

        internal GetWebStoreTypesApi()
            : base("GetAllWebStoreTypes")
        { }

        protected override void CallServer()
        {
            types = BatchServerInterface.Instance.batch.GetAllWebStoreTypes(
                ref BatchServerInterface.Instance.authenticator
                );
        }

        protected override string GetErrorMessage(Exception ex)
        {
            return FormatErrorMessage("Error getting Web Store types", ex);
        }
    }


    /// <summary>
    /// Strategy wrapper for the GetWebStore RPC.
    /// </summary>
    internal class GetWebStoresApi : ServerApi
    {
        internal MerchantInfo[] stores;

        internal GetWebStoresApi()
            : base("GetWebStores")
        { }

        protected override void CallServer()
        {
            stores = BatchServerInterface.Instance.batch.GetWebStores(
                ref BatchServerInterface.Instance.authenticator
                );
        }

        protected override string GetErrorMessage(Exception ex)
        {
            return FormatErrorMessage("Error contacting Web Stores", ex);
        }
    }


    /// <summary>
    /// Specifies additional filtering and processing capabilities for
    /// shipment retrieval.
    /// </summary>
    public class GetShipmentFilter
    {
        private static Dictionary<string, string> standardNamespaceMappings = new Dictionary<string, string>();

        /// <summary>
        /// The "lordezo" prefix used by the filters' XPath expressions is registered here, once for
        /// all instances.
        /// </summary>
        static GetShipmentFilter()
        {
            standardNamespaceMappings.Add("lordezo", "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1");
            standardNamespaceMappings.Add("batch", "http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3");
        }


        /// <summary>
        /// Constucts a <see cref="GetShipmentFilter"/> that allows retrieval
        /// of all shipments.
        /// </summary>
        /// <returns>A <see cref="GetShipmentFilter"/> that specifies no restrictions.</returns>
        public static GetShipmentFilter AllowAll()
        {
            return new GetShipmentFilter();
        }


        /// <summary>
        /// Constucts a <see cref="GetShipmentFilter"/> that allows the retrieval of
        /// only Paid shipments.
        /// </summary>
        /// <returns>A <see cref="GetShipmentFilter"/> that specifies that only shipments
        /// that can be purchased are to be retrieved.</returns>
        public static GetShipmentFilter AllowPaidOnly()
        {
            return new OnlyPaidFilter();
        }

        /// <summary>
        /// Constucts a <see cref="GetShipmentFilter"/> that allows the retrieval of
        /// only the shipment related to the given order number.
        /// </summary>
        /// <returns>A <see cref="GetShipmentFilter"/> that specifies that only shipments
        /// that are on the order in question are to be retrieved.</returns>
        public static GetShipmentFilter AllowOrderIdOnly(string order_id)
        {
            return new OnlyOrderIdFilter(order_id);
        }

        /// <summary>
        /// Exposes the data required to update an API XmlDocument.
        /// </summary>
        /// <param name="namespaces">Data that defines the namespaces that should
        /// be referenced in the XPath expression.</param>
        /// <param name="xpath">The XPath expression that returns the desired data.</param>
        public virtual void GetXPath(out NamespaceMapping[] namespaces, out string xpath)
        {
            // With no restriction the XPath is empty and no namespace mappings are sent.
            namespaces = BuildNameSpaceMappings(false);
            xpath = string.Empty;
        }

        /// <summary>
        /// Mappings are produced only when buildMappings is true. The prefixes are the keys of
        /// standardNamespaceMappings and must match the prefixes used in the XPath strings.
        /// </summary>
        internal NamespaceMapping[] BuildNameSpaceMappings(bool buildMappings)
        {
            List<NamespaceMapping> mappingItems = new List<NamespaceMapping>();

            if (buildMappings)
            {
                NamespaceMapping item;
                foreach (var key in standardNamespaceMappings.Keys)
                {
                    item = new NamespaceMapping();
                    item.Prefix = key;
                    item.Namespace = standardNamespaceMappings[key];
                    mappingItems.Add(item);
                }
            }

            return mappingItems.ToArray();
        }
    }


    internal class OnlyPaidFilter : GetShipmentFilter
    {
        public override void GetXPath(out NamespaceMapping[] namespaces, out string xpath)
        {
            namespaces = BuildNameSpaceMappings(true);
            xpath = @"lordezo:PaymentStatus[ translate( text(), 'PAID', 'paid' ) = 'paid' ]";
        }
    };


    internal class OnlyOrderIdFilter : GetShipmentFilter
    {
        private string orderid;

        public OnlyOrderIdFilter(string order_id)
        {
            orderid = order_id;
        }

        public override void GetXPath(out NamespaceMapping[] namespaces, out string xpath)
        {
            namespaces = BuildNameSpaceMappings(true);
            // The order id is inserted as a quoted literal through ToXPathLiteral, not as raw
            // text.
            xpath = string.Format(@"//lordezo:Print/lordezo:Item[lordezo:OrderID = {0}]", ToXPathLiteral(orderid));
        }

        private static string ToXPathLiteral(string value)
        {
            // A null order id becomes the empty literal, so only items whose OrderID text is empty
            // can match.
            if (value == null)
            {
                return "''";
            }
            // A value without apostrophes is wrapped in single quotes, and one without double
            // quotes in double quotes. Either way the value reaches the XPath expression
            // unchanged.
            if (value.IndexOf('\'') < 0)
            {
                return "'" + value + "'";
            }
            if (value.IndexOf('"') < 0)
            {
                return "\"" + value + "\"";
            }
            // XPath 1.0 literals have no escape character, so a value holding both quote kinds is
            // split and rejoined with concat. For a'b"c this yields concat('a',"'",'b"c'), which
            // evaluates back to the original text.
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }
    };


    /// <summary>
    /// Strategy wrapper for the GetShipmentIds RPC.
    /// </summary>
    internal class GetShipmentIdsApi : ServerApi
    {
        private readonly string storeId;
        private readonly ShipmentType shipmentType;
        private readonly bool useModifiedDate;
        private readonly DateTime? modifiedDateFrom;
        private readonly DateTime? modifiedDateTo;
        private readonly DateTime? shipDateFrom;
        private readonly DateTime? shipDateTo;
        private readonly GetShipmentFilter filter;

        public DateTime? computedModifiedDateTo = null;
        public DateTime? computedShipDateTo = null;

        internal Print print;

        internal GetShipmentIdsApi(
            string storeId,
            ShipmentType shipmentType,
            DateTime? modifiedDateFrom,
            DateTime? modifiedDateTo,
            GetShipmentFilter filter
            )
            : base("GetShipmentIds")
        {
            this.storeId = storeId;
            this.shipmentType = shipmentType;
            useModifiedDate = true;
            this.modifiedDateFrom = modifiedDateFrom;
            this.modifiedDateTo = modifiedDateTo;
            shipDateFrom = null;
            shipDateTo = null;
            this.filter = filter;
        }

        /// <summary>
        /// idsOnly is true, so the returned Print holds shipment IDs only. The local named filter
        /// shadows the field, which is why the field is reached through this.filter. The field must
        /// be non-null; AllowAll gives the no-restriction case.
        /// </summary>
        protected override void CallServer()
        {
            bool idsOnly = true;
            string[] shipmentIds = null;
            NamespaceMapping[] filterMapping;
            string filter;

            this.filter.GetXPath(out filterMapping, out filter);

            // Each nullable date is passed with a matching HasValue flag that marks whether it was
            // given. The ship-date range is always unset by this constructor.
            // computedModifiedDateTo and computedShipDateTo are filled from the server's out
            // values.
            print = BatchServerInterface.Instance.batch.GetShipments(
                ref BatchServerInterface.Instance.authenticator,
                storeId, shipmentType, useModifiedDate, modifiedDateFrom, modifiedDateFrom.HasValue,
                modifiedDateTo, modifiedDateTo.HasValue, shipDateFrom, shipDateFrom.HasValue, shipDateTo,
                shipDateTo.HasValue, idsOnly, shipmentIds, filterMapping, filter, out computedModifiedDateTo,
                out computedShipDateTo
                );
        }

        protected override string GetErrorMessage(Exception ex)
        {
            return FormatErrorMessage("Error getting Web Store Shipment IDs", ex);
        }
    }


    /// <summary>
    /// Strategy wrapper for the GetShipmentDetails RPC.
    /// </summary>
    internal class GetShipmentDetailsApi : ServerApi
    {
        private const string SOAP_ACTION = "http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3/GetShipments";
        private const string NS_SOAP = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string NS_BATCH = "http://stamps.com/xml/namespace/2010/03/BatchShipping/BatchV3";
        private const string PREFIX_BATCH = "tns";

        private const string XML_DECLARATION = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";

        private readonly string storeId;
        private readonly ShipmentType shipmentType;
        private readonly string[] shipmentIds;
        private readonly GetShipmentFilter filter;

        internal XmlDocument lordezo;

        internal GetShipmentDetailsApi(
            string storeId,
            ShipmentType shipmentType,
            string[] shipmentIds,
            GetShipmentFilter filter
            )
            : base("GetShipmentDetails")
        {
            this.storeId = storeId;
            this.shipmentType = shipmentType;
            this.shipmentIds = shipmentIds;
            this.filter = filter;
        }

        /// <summary>
        /// The request and response SOAP are built and read by hand, and the Print element is
        /// returned as raw XML. IDsOnly is false, so full shipment details come back for the given
        /// IDs.
        /// </summary>
        protected override void CallServer()
        {
            bool    useModifiedDate     = true;
            DateTime? modifiedDateFrom  = null;
            DateTime? modifiedDateTo    = null;
            DateTime? shipDateFrom      = null;
            DateTime? shipDateTo        = null;
            bool    idsOnly             = false;
            NamespaceMapping[] filterMapping;
            string filterXPath;

            filter.GetXPath(out filterMapping, out filterXPath);

            HttpWebRequest request = BuildRequest(
                storeId, shipmentType, useModifiedDate, modifiedDateFrom, modifiedDateTo, shipDateFrom,
                shipDateTo, idsOnly, shipmentIds, filterMapping, filterXPath
                );
            using (HttpWebResponse response = ( HttpWebResponse )request.GetResponse())
            {
                this.lordezo = ReadResponse( response );
            }
        }

        protected override string GetErrorMessage(Exception ex)
        {
            return FormatErrorMessage("Error getting Web Store Shipments", ex);
        }


        private HttpWebRequest BuildRequest(
            string storeId,
            ShipmentType shipmentType,
            bool useModifiedDate,
            DateTime? modifiedDateFrom,
            DateTime? modifiedDateTo,
            DateTime? shipDateFrom,
            DateTime? shipDateTo,
            bool idsOnly,
            string[] shipmentIds,
            NamespaceMapping[] filterMapping,
            string filter
            )
        {
            HttpWebRequest httpWebRequest = ( HttpWebRequest )WebRequest.Create( BatchServerInterface.Instance.batch.Url );
            // The same millisecond value bounds both the wait for a response and each read or
            // write on the streams.
            httpWebRequest.Timeout = BatchServerInterface.Instance.Timeout;
            httpWebRequest.ReadWriteTimeout = BatchServerInterface.Instance.Timeout;
            httpWebRequest.ContentType = "text/xml; charset=utf-8";
            httpWebRequest.Method = "POST";

            httpWebRequest.Headers.Add( "SOAPaction", SOAP_ACTION );
            string netxml = CreateSoapEnvelope(
                storeId, shipmentType, useModifiedDate, modifiedDateFrom, modifiedDateTo, shipDateFrom,
                shipDateTo, idsOnly, shipmentIds, filterMapping, filter
                );
            // ContentLength must be the UTF-8 byte count, not the character count, because a
            // non-ASCII character takes two or more bytes. It also has to be set before
            // GetRequestStream is called.
            byte[] bytes = Encoding.UTF8.GetBytes( netxml );
            httpWebRequest.ContentLength = bytes.Length;

            // The body is written and the stream closed here, before CallServer calls GetResponse
            // on the same request.
            using (Stream stream = httpWebRequest.GetRequestStream())
            {
                stream.Write( bytes, 0, bytes.Length );
            }

            return httpWebRequest;
        }

        private string CreateSoapEnvelope(
            string storeId,
            ShipmentType shipmentType,
            bool useModifiedDate,
            DateTime? modifiedDateFrom,
            DateTime? modifiedDateTo,
            DateTime? shipDateFrom,
            DateTime? shipDateTo,
            bool idsOnly,
            string[] shipmentIds,
            NamespaceMapping[] filterMapping,
            string filter
            )
        {
            XmlDocument doc = new XmlDocument();

            XmlNode soapEnvelope = doc.AppendChild(doc.CreateElement("soap:Envelope", NS_SOAP));
            XmlNode soapBody = soapEnvelope.AppendChild(doc.CreateElement("soap:Body", NS_SOAP));
            XmlNode getShipments = soapBody.AppendChild(doc.CreateElement(PREFIX_BATCH, "GetShipments", NS_BATCH));

            // This is the authenticator stored by GetAuthenticator in AttemptLoop on the current
            // attempt.
            AddChild(getShipments, PREFIX_BATCH, "authenticator", NS_BATCH, BatchServerInterface.Instance.authenticator );
            AddChild(getShipments, PREFIX_BATCH, "webStoreID", NS_BATCH, storeId);
            AddChild(getShipments, PREFIX_BATCH, "shipmentType", NS_BATCH, shipmentType.ToString() );
            AddChild(getShipments, PREFIX_BATCH, "useModifiedDate", NS_BATCH, useModifiedDate ? "true" : "false" );
            if (modifiedDateFrom.HasValue)
            {
                // Since we only cure about dates, make sure time is midnight and make the value Coordinated Universal Time. 
                AddChild(getShipments, PREFIX_BATCH, "modifiedDateFrom", NS_BATCH, XmlConvert.ToString(modifiedDateFrom.Value.Date, XmlDateTimeSerializationMode.Utc) );
            }
            if (modifiedDateTo.HasValue)
            {
                // Since we only cure about dates, make sure time is midnight and make the value Coordinated Universal Time. 
                AddChild(getShipments, PREFIX_BATCH, "modifiedDateTo", NS_BATCH, XmlConvert.ToString(modifiedDateTo.Value.Date, XmlDateTimeSerializationMode.Utc) );
            }
            if (shipDateFrom.HasValue)
            {
                // Since we only cure about dates, make sure time is midnight and make the value Coordinated Universal Time. 
                AddChild(getShipments, PREFIX_BATCH, "shipDateFrom", NS_BATCH, XmlConvert.ToString(shipDateFrom.Value.Date, XmlDateTimeSerializationMode.Utc) );
            }
            if (shipDateTo.HasValue)
            {
                // Since we only cure about dates, make sure time is midnight and make the value Coordinated Universal Time. 
                AddChild(getShipments, PREFIX_BATCH, "shipDateTo", NS_BATCH, XmlConvert.ToString(shipDateTo.Value.Date, XmlDateTimeSerializationMode.Utc) );
            }
            AddChild(getShipments, PREFIX_BATCH, "IDsOnly", NS_BATCH, idsOnly ? "true" : "false" );

            // A null or empty shipmentIds array leaves out the shipmentIDs element entirely.
            if (shipmentIds != null && shipmentIds.Length > 0)
            {
                XmlNode nodeShipmentIds = getShipments.AppendChild(doc.CreateElement( PREFIX_BATCH, "shipmentIDs", NS_BATCH ));
                foreach( string shipId in shipmentIds )
                {
                    AddChild(nodeShipmentIds, PREFIX_BATCH, "string", NS_BATCH, shipId );
                }
            }

            // filter must be non-null. The base filter returns an empty XPath, and in that case
            // neither Mappings nor XPATH is sent. Mappings is added only when prefixes exist for
            // the expression to use.
            if (filter.Length > 0)
            {
                if (filterMapping.GetLength(0) > 0)
                {
                    XmlNode nodeFilterMappings = getShipments.AppendChild(doc.CreateElement( PREFIX_BATCH, "Mappings", NS_BATCH ));

                    foreach(NamespaceMapping ns in filterMapping)
                    {
                        XmlNode node = nodeFilterMappings.AppendChild( doc.CreateElement(PREFIX_BATCH, "NamespaceMapping", NS_BATCH) );
                        AddChild(node, PREFIX_BATCH, "Prefix", NS_BATCH, ns.Prefix );
                        AddChild(node, PREFIX_BATCH, "Namespace", NS_BATCH, ns.Namespace );
                    }
                }
                AddChild(getShipments, PREFIX_BATCH, "XPATH", NS_BATCH, filter);
            }

            // OuterXml of the document element carries no XML declaration, so one is prepended by
            // hand.
            return XML_DECLARATION + "\n" + doc.DocumentElement.OuterXml;
        }

        private XmlDocument ReadResponse( HttpWebResponse response )
        {
            // Get the entire response into a string first to make it easier to pull out the "Print" we want
            using (Stream responseStream = response.GetResponseStream())
            {
                MemoryStream memstr = new MemoryStream();
                byte[] buffer = new byte[2048];
                int bytesRead = 0;
                do
                {
                    // Read returning 0 marks the end of the stream. Only bytesRead bytes of each
                    // chunk are copied, so the final partial buffer is not padded.
                    bytesRead = responseStream.Read(buffer, 0, buffer.Length);
                    memstr.Write(buffer, 0, bytesRead);
                } while (bytesRead != 0);
                responseStream.Close();
                buffer = memstr.ToArray();
                // The body is decoded as UTF-8 whatever charset the response headers declare.
                string xmlString = Encoding.UTF8.GetString(buffer);

                // pull out the "Print" element into an XML document
                return ExtractLordezoDocument(xmlString);
            }
        }


        private static XmlDocument ExtractLordezoDocument( string soapResponse )
        {
            // selecting into the SOAP response XML
            //
            XmlDocument d1 = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities named in the
            // response.
            d1.XmlResolver = null;
            d1.LoadXml( soapResponse );

            XmlNamespaceManager nsmgr = new XmlNamespaceManager( d1.NameTable );
            nsmgr.AddNamespace( "lordezo", "http://stamps.com/xml/namespace/2009/8/Client/BatchProcessingV1" );
            // This takes the first Print element anywhere in the response. It must be in the same
            // namespace that the "lordezo" prefix maps to in GetShipmentFilter.
            XmlNode lordezoNode = d1.SelectSingleNode( @"//lordezo:Print", nsmgr );

            // normalization of the Lordezo document
            //
            XmlDocument lordezo = new XmlDocument();
            lordezo.XmlResolver = null;

            if (lordezoNode == null)
            {
                lordezoNode = lordezo.CreateElement( "Print" );
            }

            lordezo.LoadXml( lordezoNode.OuterXml );

            // establish a standard XML declaration
            //
            XmlNode xmlDeclaration = lordezo.CreateXmlDeclaration( "1.0", "utf-8", null );

            // Insert the declaration before the Print Node
            //
            lordezo.InsertBefore( xmlDeclaration, lordezo.FirstChild );

            return lordezo;
        }


        private static void AddChild(XmlNode parent, string name, string ns, string value)
        {
            parent.AppendChild( parent.OwnerDocument.CreateElement(name, ns) )
                .AppendChild( parent.OwnerDocument.CreateTextNode(value) );
        }

        private static void AddChild(XmlNode parent, string prefix, string localName, string namespaceURI, string value)
        {
            parent.AppendChild( parent.OwnerDocument.CreateElement( prefix, localName, namespaceURI ) )
                .AppendChild( parent.OwnerDocument.CreateTextNode( value ) );
        }
    }


    /// <summary>
    /// Strategy wrapper for the GetStoreURL RPC.
    /// </summary>
    internal class GetUrlApi : ServerApi
    {
        private readonly string storeId;
        private readonly Operation operation;

        internal string url;

        internal GetUrlApi(string storeId, Operation operation)
            : base("GetURL")
        {
            this.storeId = storeId;
            this.operation = operation;
        }

        protected override void CallServer()
        {
            url = BatchServerInterface.Instance.batch.GetURL(
                ref BatchServerInterface.Instance.authenticator,
                operation, storeId
                );
        }

        protected override string GetErrorMessage(Exception ex)
        {
            // The operation name is part of the message, for example "Error getting Web Store X
            // URL" when operation is X.
            return FormatErrorMessage("Error getting Web Store " + operation.ToString() + " URL", ex);
        }
    }


    /// <summary>
    /// Strategy wrapper for the CreateWebStore RPC.
    /// </summary>
    internal class CreateWebStoreApi : ServerApi
    {
        private readonly string merchantType;

        internal string storeId;
        internal string storeName;

        internal CreateWebStoreApi(string merchantType)
            : base("CreateWebStore")
        {
            this.merchantType = merchantType;
        }

        protected override void CallServer()
        {
            // The new store's id is the return value and its name comes back through the out
            // parameter. Both stay unset if the call throws.
            storeId = BatchServerInterface.Instance.batch.CreateWebStore(
                ref BatchServerInterface.Instance.authenticator,
                merchantType,
                out storeName
                );
        }

        protected override string GetErrorMessage(Exception ex)
        {
            return FormatErrorMessage("Error creating Web Store", ex);
        }
    }


    /// <summary>
    /// Strategy wrapper for the DeleteWebStore RPC.
    /// </summary>
    internal class DeleteWebStoreApi : ServerApi
    {
        private readonly string storeId;

        internal DeleteWebStoreApi(string storeId)
            : base("DeleteWebStore")
        {
            this.storeId = storeId;
        }

        protected override void CallServer()
        {
            BatchServerInterface.Instance.batch.DeleteWebStore(
                ref BatchServerInterface.Instance.authenticator,
                storeId
                );
        }

        protected override string GetErrorMessage(Exception ex)
        {
            return FormatErrorMessage("Error deleting Web Store", ex);
        }
    }


    /// <summary>
    /// Strategy wrapper for the UpdateShipment RPC.
    /// </summary>
    internal class UpdateShipmentApi : ServerApi
    {
        private readonly PostbackData data;

        internal UpdateShipmentApi(PostbackData data)
            : base("UpdateShipment")
        {
            this.data = data;
        }

        /// <summary>
        /// A null or empty mailClass sends specifyMailClass as false, which means the mail class is
        /// not changed. The ship date is sent with its own flag, so a null shipDate leaves the date
        /// alone.
        /// </summary>
        protected override void CallServer()
        {
            bool specifyMailClass = false;
            if (!string.IsNullOrEmpty(data.mailClass))
            {
                specifyMailClass = true;
            }

            BatchServerInterface.Instance.batch.UpdateShipment(
                ref BatchServerInterface.Instance.authenticator,
                data.shipmentId,
                data.postageCost,
                data.trackingNumber,
                data.markAsShipped,
                data.shipDate,
                data.shipDate.HasValue,
                data.markAsDeleted,
                data.markAsUndeleted,
                specifyMailClass,
                data.mailClass
                );
        }

        protected override string GetErrorMessage(Exception ex)
        {
            return FormatErrorMessage("Error updating Web Store shipment", ex);
        }
    }
}
