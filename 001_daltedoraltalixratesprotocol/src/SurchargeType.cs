namespace daltedor.altalix.rates.protocol
{
    public enum SurchargeType
    {
        /// <summary>
        /// Values run 1 to 21 without gaps, so 0 matches no member.
        /// </summary>
        Elevated_Risk = 1,
        Exporter_Validation = 2,
        Fuel_Surcharge = 3,
        Over_Sized_Piece = 4,
        Over_Weight_Piece = 5,
        Remote_Area_Delivery = 6,
        Remote_Area_Pickup = 7,
        /// <summary>
        /// AddOnType also has NonStackable_Pallet but at 33. The same applies to the three USPS
        /// members below, which are 46 to 48 there, so map between the enums by name.
        /// </summary>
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
    }
}
