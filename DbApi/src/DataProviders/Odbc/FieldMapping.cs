/*
 * Holds the configuration that links an ODBC data source to the program's fields: the connection
 * settings, a field map, and string maps that translate mail class, status, customs and other
 * codes. InitFromXml fills these from an XML node in a set order: the data source first, then the
 * core maps, then it prunes mail class entries tied to disabled carriers, and only outside the
 * native context does it load the remaining maps. Clone gives the copy its own data source, field
 * map and several code maps. IsValid checks the data source together with the core maps.
 */
using System;
using System.Xml;
using SmuiOrig;

namespace DbApi.DataProviders.Odbc
{
    /// <summary>
    /// Configuration and map of an ODBC data source.
    /// </summary>
    [Serializable]
    public class FieldMapping : Validating, ICloneable
    {
        /// <summary>
        /// Connection settings, read from the "DataSource" child node; its type also decides
        /// PostbackIsAppendOnly.
        /// </summary>
        public OdbcDataSource DataSource = new OdbcDataSource();

        public StringMap MailpieceCodes = new StringMap();
        /// <summary>
        /// Entries may be removed right after loading when their mail class resolves to a disabled
        /// carrier; see RemoveDisabledMailClassCodes.
        /// </summary>
        public StringMap MailClassCodes = new StringMap();
        public StringMap TrackingServiceCodes = new StringMap();
        public StringMap InsuranceProviderCodes = new StringMap();
        public StringMap ResidentialCodes = new StringMap();
        public StringMap NonDeliveryOptions = new StringMap();
        public StringMap BillingPartyCodes = new StringMap();
        public StringMap GiftIndicators = new StringMap();

        public FieldIdMap FieldMap = new FieldIdMap();

        public StringMap StatusCodes = new StringMap();
        public StringMap StatusCodesSS = new StringMap();
        public StringMap StatusCodesPBSS = new StringMap();
        public StringMap CustomsContentTypes = new StringMap();
        public StringMap CustomsContentTypesSS = new StringMap();

        /// <summary>
        /// Both flags start as true and are read last in InitFromXml, from the UseFullAddress and
        /// UseFullName elements.
        /// </summary>
        public bool UseFullAddress = true;
        public bool UseFullName = true;

        /// <summary>
        /// Whether post-backs to this map's data source can only append.
        /// </summary>
        public bool PostbackIsAppendOnly
        {
            get { return DataSource.PostbackIsAppendOnly; }
        }

        public override bool IsValid()
        {
            return AllValid(DataSource, MailpieceCodes, MailClassCodes,
                TrackingServiceCodes, FieldMap, StatusCodes, CustomsContentTypes);
        }

        /// <summary>
        /// Deep-copy clone
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every field, so any map not reassigned below still refers to
            // the same object as the original.
            FieldMapping clone = (FieldMapping)MemberwiseClone();

            clone.DataSource = (OdbcDataSource)DataSource.Clone();
            clone.MailpieceCodes = (StringMap)MailpieceCodes.Clone();
            clone.MailClassCodes = (StringMap)MailClassCodes.Clone();
            clone.TrackingServiceCodes = (StringMap)TrackingServiceCodes.Clone();
            clone.FieldMap = (FieldIdMap)FieldMap.Clone();
            clone.StatusCodes = (StringMap)StatusCodes.Clone();

            return clone;
        }

        /// <summary>
        /// The isPostback flag only chooses how disabled-carrier codes are matched. MailClassCodes
        /// must already be loaded before that pruning runs, which is why the pruning follows the
        /// Deserialize calls.
        /// </summary>
        internal void InitFromXml(XmlNode xmlNode, int version, bool isPostback)
        {
            DataSource.InitFromXml(xmlNode.SelectSingleNode("DataSource"));

            XmlProcessing.Deserialize(xmlNode, "FieldMap", ref FieldMap);
            XmlProcessing.Deserialize(xmlNode, "MailClassCodes", ref MailClassCodes);
            XmlProcessing.Deserialize(xmlNode, "MailpieceCodes", ref MailpieceCodes);
            XmlProcessing.Deserialize(xmlNode, "StatusCodes", ref StatusCodes);
            XmlProcessing.Deserialize(xmlNode, "TrackingServiceCodes", ref TrackingServiceCodes);
            XmlProcessing.Deserialize(xmlNode, "CustomsContentTypes", ref CustomsContentTypes);

            // Remove codes of disabled carriers from list
            RemoveDisabledMailClassCodes(isPostback);

            // In the native context these maps are not read, so they stay as they were before the
            // call, which is empty for a new instance.
            if (!DbApiBatch.isNativeContext)
            {
                XmlProcessing.Deserialize(xmlNode, "ResidentialCodes", ref ResidentialCodes);
                XmlProcessing.Deserialize(xmlNode, "NonDeliveryOptions", ref NonDeliveryOptions);
                XmlProcessing.Deserialize(xmlNode, "BillingPartyCodes", ref BillingPartyCodes);
                XmlProcessing.Deserialize(xmlNode, "StatusCodesSS", ref StatusCodesSS);
                XmlProcessing.Deserialize(xmlNode, "CustomsContentTypesSS", ref CustomsContentTypesSS);
                XmlProcessing.Deserialize(xmlNode, "StatusCodesPBSS", ref StatusCodesPBSS);
                XmlProcessing.Deserialize(xmlNode, "InsuranceProviderCodes", ref InsuranceProviderCodes);
                XmlProcessing.Deserialize(xmlNode, "GiftIndicators", ref GiftIndicators);
            }

            XmlProcessing.GetValue(xmlNode, "UseFullAddress/text()", ref UseFullAddress);
            XmlProcessing.GetValue(xmlNode, "UseFullName/text()", ref UseFullName);
        }

        /// <summary>
        /// For each carrier that is not enabled, scans MailClassCodes and removes every entry whose
        /// name resolves to that carrier's type or to CarrierType.None. For a postback, the key is
        /// the name that gets resolved; otherwise the value is. Once the map is empty, the
        /// remaining carriers are skipped.
        /// </summary>
        private void RemoveDisabledMailClassCodes(bool isPostback)
        {
            foreach (var carrier in Carrier.GetAllCarriers())
            {
                if (MailClassCodes.Count > 0 && !carrier.IsEnabled)
                {
                    if (isPostback)
                    {
                        // The keys are copied to an array first so that entries can be removed
                        // during the loop.
                        var keys = new string[MailClassCodes.Count];
                        MailClassCodes.Keys.CopyTo(keys, 0);

                        foreach (var key in keys)
                        {
                            var carrierType = GetCarrierTypeFromName(key);

                            if (carrierType == carrier.Type || carrierType == CarrierType.None)
                            {
                                MailClassCodes.Remove(key);
                            }
                        }
                    }
                    else
                    {
                        var keys = new string[MailClassCodes.Count];
                        MailClassCodes.Keys.CopyTo(keys, 0);

                        foreach (var key in keys)
                        {
                            string value;

                            if (MailClassCodes.TryGetValue(key, out value))
                            {
                                var carrierType = GetCarrierTypeFromName(value);

                                if (carrierType == carrier.Type || carrierType == CarrierType.None)
                                {
                                    MailClassCodes.Remove(key);
                                }
                            }
                        }
                    }
                }
            }
        }

        private static CarrierType GetCarrierTypeFromName(string name)
        {
            // This default is used when the name is neither a known external name nor a display
            // name. External names are checked before display names.
            MailClassMapping mapping = MailClassMapping.SHIPPER_UNKNOWN_MAIL_CLASS;

            if (MailServices.MailClasses.IsExternalName(name))
            {
                MailServices.MailClasses.TryGetEnumValueForExternalName(name, out mapping);
            }
            else if (MailServices.MailClasses.IsDisplayName(name))
            {
                MailServices.MailClasses.TryGetEnumValueForDisplayName(name, out mapping);
            }

            // The mapping, or the unknown default, is resolved to its carrier, and that carrier's
            // type is returned.
            return MailServices.GetCarrier(mapping).Type;
        }

    }
}
