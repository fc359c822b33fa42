namespace daltedor.altalix.rates.protocol
{
    /// <summary>
    /// Add-On Indicator Codes
    /// </summary>
    public enum AddOnType
    {
        /// <summary>
        /// Values run 1 to 48 without gaps. Give a new member the next free number instead of
        /// renumbering, since each member is identified by its value.
        /// </summary>
        USPS_Insurance = 1,
        USPS_COD = 2,
        USPS_Delivery_Confirmation = 3,
        USPS_Signature_Confirmation = 4,
        USPS_Certificate_of_mailing = 5,
        USPS_Certified_Mail = 6,
        USPS_Return_Receipt = 7,
        USPS_Return_Receipt_for_Merchandise = 8,
        USPS_Registered_Mail = 9,
        USPS_Restricted_delivery = 10,       //  Requires restricted delivery
        USPS_Special_Handling = 11,      //  Requires special handling
        Stamps_com_Insurance = 12,
        Insurance_w_Registered_Mail = 13,
        Hidden_Postage = 14,
        Express_Require_Delivery_Signature = 15,
        Express_No_Delivery_On_Saturdays = 16,
        Express_Sunday_Holiday = 17,
        Notice_of_Non_Delivery = 18,
        USPS_Return_Receipt_Electronic = 19,
        LiveAnimalNoSurcharge = 20,
        LiveAnimalWithSurcharge = 21,
        HazardousMaterials = 22,
        CrematedRemains = 23,
        Express1030Delivery = 24,
        AdultSignature = 25,
        AdultSignatureRestrictedDelivery = 26,
        Perishable = 27,
        HoldForPickup = 28,
        OpenAndDistribute = 29,
        Stamps_com_PayOnUse = 30,
        Saturday_Delivery = 31, //  Requires Saturday delivery
        Residential_Delivery = 32,  //  Requires residential delivery,
        NonStackable_Pallet = 33, //  Requires Non-Stacked Pallet Processing
        Indirect_Signature_Required = 34,
        Direct_Signature_Required = 35,

        /// <summary>
        /// These are carrier-neutral counterparts of earlier USPS members; Delivery_Confirmation
        /// (40) and USPS_Delivery_Confirmation (3) are different values.
        /// </summary>
        Adult_Signature_Required = 36,
        Delivered_Duty_Paid = 37,
        USPS_PayOnUseReturn = 38,
        ParcelGuard_Insurance = 39,
        Delivery_Confirmation = 40,
        Signature_Required = 41,
        Carrier_Insurance = 42,
        Carrier_InstaLabel = 43,
        Carrier_PayOnUseReturn = 44,
        Carrier_Delivered_Duty_Paid = 45,

        /// <summary>
        /// The same three names exist in SurchargeType as 19 to 21, so convert between the two
        /// enums by name, never by casting the number.
        /// </summary>
        USPS_Non_Standard_Length_Dimension_1 = 46,
        USPS_Non_Standard_Length_Dimension_2 = 47,
        USPS_Non_Standard_Volume = 48,
    }
}
