/*
 * Names the service codes 0 to 0x0e, each with Description text for display and a trailing tag for
 * the mail class it belongs to. A four-bit field holds 0 to 15, so 15 is the only value without a
 * member.
 */
namespace Daltedor.Common.RateCategory {
  using System;
  using System.ComponentModel;

  public enum Service {
    [Description("Unknown")]        //Generic ID
    UnkownService = 0x00,
    [Description("Inter-BMC/ASF Single Piece Machinable Parcel Post")] //First Class
    InterBMC_ASFSinglePieceMachinableParcelPost = 0x01,
    [Description("Inter-BMC/ASF Single Piece Non-Machinable Parcel Post")] //First Class
    InterBMC_ASFSinglePieceNonmachinableParcelPost = 0x02,
    [Description("Local- and Intra-BMC/ASF Single Piece Machinable Parcel Post")] //First Class
    LocalAndIntraBMC_ASFSinglePieceMachinableParcelPost = 0x03,
    [Description("Local- and Intra-BMC/ASF Single Piece Non-Machinable Parcel Post")] //First Class
    LocalAndIntraBMC_ASFSinglePieceNonMachinableParcelPost = 0x04,
    /// <summary>
    /// This is the only code tagged for two classes, Package Service and First Class.
    /// </summary>
    [Description("Parcel Select")]            //Package Service, First Class
    ParcelSelect = 0x05,
    [Description("Single Piece Bound Printed Matter")]      // Package Service
    SinglePieceBoundPrintedMatter = 0x06,
    [Description("Presort and Carrier Route Bound Printed Matter")]  // Package Service.
    PresortAndCarrierRouteBoundPrintedMatter = 0x07,
    [Description("Destination Entry Rate Bound Printed Matter")]   // Package Service.
    DestinationEntryRateBoundPrintedMatter = 0x08,
    [Description("Media Mail")]           //Package Service
    MediaMail = 0x09,       // A.K.A Book Rate
    [Description("Library Mail")]           // Package Service
    Librarymail = 0x0a,
    [Description("Custom Designed")]        // Express
    CustomDesigned = 0x0b,
    [Description("Next-day and Second-day P.O. to P.O.")]    //Express.
    NextDayAndsecondDayPOtoPO = 0x0c,
    [Description("Next-day and Second-day P.O. to Addressee")]   //Express.
    NextDayAndsecondDayPOtoAddressee = 0x0d,
    /// <summary>
    /// ExpressServices numbers Same Day Airport as 2, so the same service has a different code
    /// depending on which enum reads it.
    /// </summary>
    [Description("Same-day Airport")]       //Express
    SameDayAirport = 0x0e,
  }
}
