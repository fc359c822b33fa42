/*
 * Maps a rate table indicator to the table used for return shipments. It also fetches the two
 * international country tables for a ship date through GetRateTable, casting each result to its
 * concrete RateValueTable type.
 */
using System;

using Newtonsoft.Json;


namespace RateAPI.RateSet.Minimalistic {
    public partial class RateSet {

        /// <summary>
        /// Private to RateSet; the members take the default values 0 to 3 in declaration order.
        /// </summary>
        private enum pricing {
            PRICING_RETAIL,
            PRICING_COMMERCIAL_BASE,
            PRICING_COMMERCIAL_PLUS,
            PRICING_NEGOTIATED_SERVICE_AGREEMENT
        };
        /// <summary>
        /// Returns the return-service table for an outbound table. Retail and commercial variants
        /// of one product collapse to a single return table, e.g. both PriorityRetail and
        /// PriorityCommercial give PriorityReturn. Any indicator not listed, including return
        /// indicators themselves, comes back unchanged, so applying the method twice gives the same
        /// result as applying it once.
        /// </summary>
        private RateTableIndicator GetRateTableIndicatorForReturn(RateTableIndicator rti)
        {
            switch (rti)
            {
                case (RateTableIndicator.FirstClassParcel):
                    return (RateTableIndicator.FirstClassParcelReturn);
                case (RateTableIndicator.PriorityRetail):
                case (RateTableIndicator.PriorityCommercial):
                    return (RateTableIndicator.PriorityReturn);

                case (RateTableIndicator.PriorityCubic):
                    return (RateTableIndicator.PriorityCubicReturn);

                case (RateTableIndicator.PriorityFlatRateEnvelope):
                case (RateTableIndicator.PriorityFlatRateEnvelopeCommercial):
                    return (RateTableIndicator.PriorityFlatRateEnvelopeReturn);

                case (RateTableIndicator.PriorityFlatRateBox):
                case (RateTableIndicator.PriorityFlatRateBoxCommercial):
                    return (RateTableIndicator.PriorityFlatRateBoxReturn);

                case (RateTableIndicator.PriorityLargeFlatRateBox):
                case (RateTableIndicator.PriorityLargeFlatRateBoxCommercial):
                    return (RateTableIndicator.PriorityLargeFlatRateBoxReturn);

                case (RateTableIndicator.PriorityLargeFlatRateBoxAPOFPO):
                case (RateTableIndicator.PriorityLargeFlatRateBoxAPOFPOCommercial):
                    return (RateTableIndicator.PriorityLargeFlatRateBoxAPOFPOReturn);

                case (RateTableIndicator.PrioritySmallFlatRateBox):
                case (RateTableIndicator.PrioritySmallFlatRateBoxCommercial):
                    return (RateTableIndicator.PrioritySmallFlatRateBoxReturn);

                case (RateTableIndicator.PriorityFlatRatePaddedEnvelope):
                case (RateTableIndicator.PriorityFlatRatePaddedEnvelopeCommercial):
                    return (RateTableIndicator.PriorityFlatRatePaddedEnvelopeReturn);

                case (RateTableIndicator.PriorityLegalFlatRateEnvelope):
                case (RateTableIndicator.PriorityLegalFlatRateEnvelopeCommercial):
                    return (RateTableIndicator.PriorityLegalFlatRateEnvelopeReturn);

                // Regional rate boxes and Parcel Select have no commercial variant in this switch
                // and map one to one.
                case (RateTableIndicator.PriorityRegionalRateBoxA):
                    return (RateTableIndicator.PriorityRegionalRateBoxAReturn);
                case (RateTableIndicator.PriorityRegionalRateBoxB):
                    return (RateTableIndicator.PriorityRegionalRateBoxBReturn);

                case (RateTableIndicator.ParcelSelect):
                    return (RateTableIndicator.ParcelSelectReturn);
                case (RateTableIndicator.ParcelSelectOversized):
                    return (RateTableIndicator.ParcelSelectOversizedReturn);

                default:
                    return rti;
            }
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException if GetRateTable returns another table
        /// type; a null result passes through as null.
        /// </summary>
        public RateValueTable<InternationalCountryInfo, MultipleValues, MultipleValues> GetInternationalCountryInfoTable(DateTime shipDate, daltedor.altalix.rates.protocol.RatingDataType ratingDataType)
        {
            return ((RateValueTable<InternationalCountryInfo, MultipleValues, MultipleValues>)GetRateTable<InternationalCountryInfo, MultipleValues>(RateTableIndicator.InternationalCountryInfo, shipDate, ratingDataType));
        }

        /// <summary>
        /// MultipleValues rows in a MultipleValues table is the only pairing
        /// GetRateTableDataIndicators accepts for InternationalCountryRateInfo cells, and the same
        /// holds for InternationalCountryInfo above.
        /// </summary>
        public RateValueTable<InternationalCountryRateInfo, MultipleValues, MultipleValues> GetCountryRateInfoTable(DateTime shipDate, daltedor.altalix.rates.protocol.RatingDataType ratingDataType)
        {
            return ((RateValueTable<InternationalCountryRateInfo, MultipleValues, MultipleValues>)GetRateTable<InternationalCountryRateInfo, MultipleValues>(RateTableIndicator.InternationalCountryRateInfo, shipDate, ratingDataType));
        }
    }
}
