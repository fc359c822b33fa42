/*
 * Plain data holders for international rating: CountryInfo carries per-destination text and
 * support flags, and service_info carries three description strings. Neither has methods, so
 * fields keep the C# defaults (null strings, zero ints, false flags) until a caller fills them.
 */
namespace daltedor.rates.International
{
    class CountryInfo
    {
        // Information that is presented publicly
        public string prohibitions;
        public string restrictions;
        public int regionalRateBoxPriceGroup;
        /// <summary>
        /// Three maximum weights, one per regional rate box letter; this class fixes no unit or
        /// range for them.
        /// </summary>
        public int maxPriorityRegionalRateBoxAWeight;
        public int maxPriorityRegionalRateBoxBWeight;
        public int maxPriorityRegionalRateBoxCWeight;
        public bool is_express_supported;
        public bool is_priority_supported;
        public bool is_first_class_supported;
        public bool is_first_class_flat_supported;
        public bool is_ipa_supported;
        public bool is_epckt_supported;
        public bool is_dhlexpress_supported;
        public bool is_fedex_supported;

        // Information that is used internally
        public bool IsPriorityFlatRateEnvelopeSupported;
        public bool IsPrioritySmallFlatRateBoxSupported;
        public bool IsPriorityLegalFlatRateEnvelopeSupported;
        public bool IsPriorityPaddedFlatRateEnvelopeSupported;
        public bool IsExpressLegalFlatRateEnvelopeSupported;
        public bool IsExpressFlatRateEnvelopeSupported;
        public bool IsExpressFlatRateBoxSupported;
        public bool IsExpressPaddedFlatRateEnvelopeSupported;
        public bool IsPriorityDeliveryConfirmationSupported;
        public bool IsFirstClassDeliveryConfirmationSupported;
        public bool IsPriorityRegionalRateBoxASupported;
        public bool IsPriorityRegionalRateBoxBSupported;
        public bool IsPriorityRegionalRateBoxCSupported;
    }

    /// <summary>
    /// Only holds text; nothing in this class checks or fills these fields.
    /// </summary>
    class service_info
    {
        public string service_description;
        public string dimension_description;
        public string estimate_time_description;

    }
}
