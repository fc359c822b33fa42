/*
 * Gives fixed numbers to international services, from the base postal classes through flat-rate,
 * regional-box, IPA, ePacket and smart-saver shapes to blocks for other carriers. The first block
 * reuses the MailClass numbers one for one, so a value from 1 to 21 names the same service in both
 * enums.
 */
using daltedor.rates.international;
using daltedor.rates.Adjustment;

#region module dependency

using daltedor.altalix.rates.protocol;

using MCLass = daltedor.altalix.rates.protocol.MailClass;


#endregion


namespace daltedor.rates.International
{
    /// <summary>
    /// Values are explicit and hold only while each number is kept. 0 is default(service_id), so an
    /// unset field reads as unknown. This enum sits in daltedor.rates.International, a separate
    /// namespace from daltedor.rates.international, where MailClass lives.
    /// </summary>
    enum service_id
    {
        //First - All no-Matrix rate shapes:
        service_intl_unknown                  = 0,
        /// <summary>
        /// Express and priority take 1 and 2, the same numbers as MailClass.Express and
        /// MailClass.Priority.
        /// </summary>
        service_intl_express_mail             = 1,
        service_intl_priority_mail            = 2,
        /// <summary>
        /// No member takes 3 here or in MailClass, so 4 still matches GlobalExpressGuaranteed.
        /// </summary>
        service_intl_geg                        = 4, 
        service_intl_gxg_document             = 5,
        service_intl_gxg_non_document_rectangular     =6,
        service_intl_gxg_non_document_non_rectangular =7,
        service_intl_priority_flat_rate_envelope      =8, 
        service_intl_priority_flat_rate_box           =9,
        service_intl_express_flat_rate_envelope        = 10,
        service_intl_priority_large_flat_rate_box      = 11,
        service_intl_gxg_envelope         = 12,
        /// <summary>
        /// 13 to 15 split first class by shape (letter, flat, parcel), matching the three
        /// FirstClass members of MailClass.
        /// </summary>
        service_intl_first_class_letter   = 13,
        service_intl_first_class_flat     = 14,
        service_intl_first_class_parcel   = 15,
        service_intl_priority_small_flat_rate_box       = 16,
        service_intl_priority_legal_flat_rate_envelope  = 17,
        service_intl_express_legal_flat_rate_envelope   = 18,
        service_intl_express_flat_rate_box   = 19,
        /// <summary>
        /// No member takes 20; postcards sit at 21 as in MailClass, and from 22 on there is no
        /// MailClass counterpart.
        /// </summary>
        service_intl_postcard             = 21,

        /// <summary>
        /// Padded envelopes come after the MailClass-aligned block, so these numbers have no match
        /// there.
        /// </summary>
        service_intl_priority_padded_flat_rate_envelope = 22,
        service_intl_express_padded_flat_rate_envelope  = 23,

        /// <summary>
        /// Regional boxes A, B and C take the consecutive numbers 24 to 26.
        /// </summary>
        service_intl_priority_regional_rate_box_a   = 24,
        service_intl_priority_regional_rate_box_b   = 25,
        service_intl_priority_regional_rate_box_c   = 26,
        

        /// <summary>
        /// IPA comes as a package and flat pair, a pattern that ePacket repeats at 29 and 30 and
        /// the smart-saver services repeat at 36 to 39.
        /// </summary>
        service_intl_ipa_package    = 27,
        service_intl_ipa_flat       = 28,

        //ePackets with 20KG Max Weight
        service_intl_epacket_package = 29,
        service_intl_epacket_flat    = 30,
        
        // For Flat Rate Pricing for ePackets with 20KG Max Weight
        service_intl_epacket_flat_rate_envelope                  = 31,
        /// <summary>
        /// 31 to 35 repeat the priority flat-rate envelope and box shapes under ePacket, in an
        /// order of their own.
        /// </summary>
        service_intl_epacket_legal_flat_rate_envelope            = 32,
        service_intl_epacket_padded_flat_rate_envelope           = 33,
        service_intl_epacket_small_flat_rate_box                 = 34,
        service_intl_epacket_flat_rate_box                       = 35,

        //IPA Smart Saver
        service_intl_ipa_package_smartsaver                      = 36,
        service_intl_ipa_flat_smartsaver                         = 37,

        // ePACKET Smart Saver 
        service_intl_epacket_package_smartsaver                  = 38,
        service_intl_epacket_flat_smartsaver                     = 39,

        // Include DHL Express
        service_intl_dhlexpress                                  = 40,
        
        // Include FEDEX ground
        service_intl_fedex_international_ground                  = 41,
        service_intl_fedex_international_economy                 = 42,
        service_intl_fedex_international_priority                = 43,

        // Include UPS ground
        service_intl_ups_international_standard                  = 44,
        service_intl_ups_international_worldwide_express         = 45,
        service_intl_ups_international_worldwide_express_plus    = 46, 
        service_intl_ups_international_worldwide_expedited       = 47,
        service_intl_ups_international_worldwide_saver           = 48,

        // Canada post ID range: 49-60
        service_intl_canadapost_priority_worldwide               = 49,
        /// <summary>
        /// 49 to 60 fill the range named in the comment above with no gaps, and 60 is the highest
        /// value, so any number above it is unassigned.
        /// </summary>
        service_intl_canadapost_priority_worldwide_usa           = 50,
        service_intl_canadapost_xpresspost_international         = 51,
        service_intl_canadapost_xpresspost_usa                   = 52,
        service_intl_canadapost_expedited_parcel_usa             = 53,
        service_intl_canadapost_tracked_packet_international     = 54,
        service_intl_canadapost_tracked_package_usa              = 55,
        service_intl_canadapost_small_packet_international_air   = 56,
        service_intl_canadapost_small_packet_international_surface = 57,
        service_intl_canadapost_small_packet_usa_air             = 58,
        service_intl_canadapost_international_parcel_air           = 59,
        service_intl_canadapost_international_parcel_surface       = 60
    }
}
