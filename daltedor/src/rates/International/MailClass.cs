#region module dependencies

using daltedor.rates.Adjustment;
using daltedor.rates.international;

#endregion

namespace daltedor.rates.international
{
    /// <summary>
    /// No member is 0, so default(MailClass) is not a named class. 3 and 20 are also unused. This
    /// type is distinct from the protocol MailClass passed to GetRDCCode and does not convert to it
    /// without a cast.
    /// </summary>
    enum MailClass
    {
        Express = 1,  // value:1
        Priority = 2, //value:2
        GlobalExpressGuaranteed = 4, //value:4
        GlobalExpressGuaranteedDocumentInsurance = 5,
        GlobalExpressGuaranteedRectangularInsurance = 6,
        GlobalExpressGuaranteedInsurance = 7,
        PriorityFlatRateEnvelope = 8,
        PriorityFlatRateBox = 9,
        ExpressFlatRateEnvelope = 10,
        PriorityLargeFlatRateBox = 11,
        GlobalExpressGuaranteedEnvelope = 12,
        
        /// <summary>
        /// 13 First Class Mail capable services.
        /// Letters.
        /// </summary>
        FirstClassLetters = 13,

        /// <summary>
        /// 14 First Class Mail capable services.
        /// Flats.
        /// </summary>
        FirstClassFlats = 14,

        /// <summary>
        /// 15 First Class Mail capable services.
        /// Parcels.
        /// </summary>
        FirstClassParcels = 15,

        PrioritySmallFlatRateBox = 16,
        PriorityLegalFlatRateEnvelope = 17,
        ExpressLegalFlatRateEnvelope = 18,
        ExpressFlatRateBox = 19,
        PostCards = 21
    }
}
