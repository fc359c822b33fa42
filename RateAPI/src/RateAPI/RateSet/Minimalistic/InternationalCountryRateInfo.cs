namespace RateAPI.RateSet.Minimalistic
{
    /// <summary>
    /// Per-country rate data of international mail: the price groups that pick a column of the
    /// price tables, weight and size limits, and fixed prices. A row of the
    /// InternationalCountryRateInfo table; InternationalCountryInfo.CountryRateInfoIndex points at it.
    /// JSON keys are the property names; a key left out keeps 0.
    /// </summary>
    public class InternationalCountryRateInfo
    {
        // Price groups (1-based column of the price tables; 0: service not offered)
        public int DHLExpressExportPriceGroup { get; set; }
        public int EPacketPriceGroup { get; set; }
        public int ExpressPriceGroup { get; set; }
        public int FedExIntlPriceGroup { get; set; }
        public int FirstClassFlatPriceGroup { get; set; }
        public int FirstClassPriceGroup { get; set; }
        public int IpaPriceGroup { get; set; }
        public int PriorityPriceGroup { get; set; }
        public int RegionalRateBoxPriceGroup { get; set; }

        // Maximum weights in ounces (0: not offered)
        public decimal ExpressFlatRateBoxMaxWeight { get; set; }
        public decimal ExpressFlatRateEnvelopeMaxWeight { get; set; }
        public decimal ExpressLegalFlatRateEnvelopeMaxWeight { get; set; }
        public decimal ExpressMaxWeight { get; set; }
        public decimal ExpressPaddedFlatRateEnvelopeMaxWeight { get; set; }
        public decimal IpaFlatMaxWeight { get; set; }
        public decimal IpaFlatRateBoxMaxWeight { get; set; }
        public decimal IpaFlatRateEnvelopeMaxWeight { get; set; }
        public decimal IpaLegalFlatRateEnvelopeMaxWeight { get; set; }
        public decimal IpaPaddedFlatRateEnvelopeMaxWeight { get; set; }
        public decimal IpaParcelMaxWeight { get; set; }
        public decimal IpaSmallFlatRateBoxMaxWeight { get; set; }
        public decimal LettersMaxWeight { get; set; }
        public decimal PriorityFlatRateBoxMaxWeight { get; set; }
        public decimal PriorityFlatRateEnvelopeMaxWeight { get; set; }
        public decimal PriorityLargeFlatRateBoxMaxWeight { get; set; }
        public decimal PriorityLegalFlatRateEnvelopeMaxWeight { get; set; }
        public decimal PriorityMaxWeight { get; set; }
        public decimal PriorityPaddedFlatRateEnvelopeMaxWeight { get; set; }
        public decimal PrioritySmallFlatRateBoxMaxWeight { get; set; }
        public decimal RegionalRateBoxAMaxWeight { get; set; }
        public decimal RegionalRateBoxBMaxWeight { get; set; }
        public decimal RegionalRateBoxCMaxWeight { get; set; }

        // Maximum length and length plus girth in inches
        public decimal ExpressMailMaxGirthPlusLength { get; set; }
        public decimal ExpressMailMaxLength { get; set; }
        public decimal PriorityMailMaxGirthPlusLength { get; set; }
        public decimal PriorityMailMaxLength { get; set; }

        // Fixed prices of flat-rate and regional-rate pieces (0: not offered)
        public decimal ExpressFlatRateBoxPrice { get; set; }
        public decimal ExpressFlatRateEnvelopePrice { get; set; }
        public decimal ExpressLegalFlatRateEnvelopePrice { get; set; }
        public decimal ExpressPaddedFlatRateEnvelopePrice { get; set; }
        public decimal PriorityFlatRateBoxPrice { get; set; }
        public decimal PriorityFlatRateEnvelopePrice { get; set; }
        public decimal PriorityLargeFlatRateBoxPrice { get; set; }
        public decimal PriorityLegalFlatRateEnvelopePrice { get; set; }
        public decimal PriorityPaddedFlatRateEnvelopePrice { get; set; }
        public decimal PrioritySmallFlatRateBoxPrice { get; set; }
        public decimal RegionalRateBoxAPrice { get; set; }
        public decimal RegionalRateBoxBPrice { get; set; }
        public decimal RegionalRateBoxCPrice { get; set; }

        // IPA fees of flat-rate pieces
        public decimal IpaFeeFlatRateBox { get; set; }
        public decimal IpaFeeFlatRateEnvelope { get; set; }
        public decimal IpaFeeLegalFlatRateEnvelope { get; set; }
        public decimal IpaFeePaddedFlatRateEnvelope { get; set; }
        public decimal IpaFeeSmallFlatRateBox { get; set; }

        // Delivery confirmation prices (negative: not offered)
        public decimal FirstClassDCPrice { get; set; }
        public decimal PriorityDCPrice { get; set; }
    }
}
