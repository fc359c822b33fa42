/*
 * Numbers the surcharge kinds from 1 with no zero member, so default(SurchargeType) matches no
 * name. ElevatedRiskSurcharge through Cubic reuse earlier values, and CoOp through UPS_RATE count
 * on from 22 to 48.
 */
namespace daltedor.altalix.rates.protocol
{
    public enum SurchargeType
    {
        Elevated_Risk = 1,
        Exporter_Validation = 2,
        Fuel_Surcharge = 3,
        Over_Sized_Piece = 4,
        Over_Weight_Piece = 5,
        Remote_Area_Delivery = 6,
        Remote_Area_Pickup = 7,
        NonStackable_Pallet = 8,  //  Non-stackable pallet surcharge
        Dangerous_Goods = 9,
        Dry_Ice = 10,
        Address_Correction = 11,
        Restricted_Destination = 12,
        Additional_Handling = 13,
        Northern_Canada_Surcharge = 14,
        Delivery_Area_Surcharge = 15,
        Delivery_Area_Extended = 16,
        Remote_Area_Extended = 17,   // Remote Area Delivery Extended Remote Surcharge
        Non_Machinable = 18,
        USPS_Non_Standard_Length_Dimension_1 = 19,
        USPS_Non_Standard_Length_Dimension_2 = 20,
        USPS_Non_Standard_Volume = 21,
        // Names the rating engine (003 RateAPI, 006, 013) reads. A name that is another spelling
        // of a member takes that member's value; the others are new members numbered after the
        // last value.
        ElevatedRiskSurcharge = Elevated_Risk,
        /// <summary>
        /// An alias equals its target, so Enum.ToString on a shared value may print either name.
        /// </summary>
        FuelSurcharge = Fuel_Surcharge,
        /// <summary>
        /// OversizePackage and OversizedSurcharge both equal Over_Sized_Piece, 4, so one switch
        /// can't list two of them as cases.
        /// </summary>
        OversizePackage = Over_Sized_Piece,
        OversizedSurcharge = Over_Sized_Piece,
        OverweightSurcharge = Over_Weight_Piece,
        RemoteAreaSurcharge = Remote_Area_Delivery,
        RestrictedDestinationSurcharge = Restricted_Destination,
        /// <summary>
        /// Both names here are 13, so parsing either yields the same value.
        /// </summary>
        AdditionalHandling = Additional_Handling,
        AdditionalHandlingsSurcharge = Additional_Handling,
        ExtendedAreaSurcharge = Delivery_Area_Extended,
        /// <summary>
        /// OverSized is 19, tied to the USPS length charge and not to Over_Sized_Piece at 4, so the
        /// two names mean different surcharges.
        /// </summary>
        OverSized = USPS_Non_Standard_Length_Dimension_1,  // length over 22 in
        DoubleLength = USPS_Non_Standard_Length_Dimension_2,  // length over 30 in
        Cubic = USPS_Non_Standard_Volume,  // over 2 cubic feet
        /// <summary>
        /// New values start here at 22, one past USPS_Non_Standard_Volume, and rise by one each
        /// line.
        /// </summary>
        CoOp = 22,
        DASSDelivery = 23,
        DASSUrbanDelivery = 24,
        DHL_EXPRESS_MID_ATLANTIC = 25,
        DHL_EXPRESS_MID_WEST = 26,
        DHL_EXPRESS_NORTHEAST = 27,
        DHL_EXPRESS_RATE = 28,
        DHL_EXPRESS_SOUTH_CENTRAL = 29,
        DHL_EXPRESS_SOUTH_EAST = 30,
        DHL_EXPRESS_SOUTH_WEST = 31,
        ExtendedDeliveryZoneSurchargeWeightBased = 32,
        FEDEX_CANADA_REMOTE_AREA = 33,
        FEDEX_RATE = 34,
        FedEx_IER_Remote_Area = 35,
        GroundResidential = 36,
        OverMax = 37,
        PremiumForwardingService = 38,
        RemoteAreaSurchargeAHBulk = 39,
        RemoteAreaSurchargeAHOversized = 40,
        RemoteAreaSurchargeOversized = 41,
        UPSExtendedDeliveryZoneSurcharge = 42,
        UPSExtendedDeliveryZoneSurchargeCommercialFlatRate = 43,
        UPSExtendedDeliveryZoneSurchargeRetailFlatRate = 44,
        UPS_2DAY_AIR = 45,
        UPS_BALLOONS = 46,
        UPS_GROUND_SAVER = 47,
        /// <summary>
        /// UPS_RATE, 48, is the highest value, so a new member would take 49.
        /// </summary>
        UPS_RATE = 48,
    }
}
