/*
 * Numbers the members implicitly from FirstClass = 0, while Unknown is fixed at 0xff and
 * RetailGround at 74.
 */
namespace Daltedor.Common.RateCategory {
	public enum MailService {
		Unknown = 0xff,
		FirstClass = 0,
		Priority = 1,
		Express,
		ParcelPost,
		MediaMail,
		BoundPrintedMatter,
		IntlAirMailLetterPost,
		IntlAirMailParcelPost,
		IntlEconomyLetterPost,
		IntlEconomyParcelPost,
		IntlGxg,
		IntlEms,
		IntlGpm,
		IntlAerogramme,
		IntlAirMailMBag,
		IntlEconomyMBag,
		IntlMatterForBlind,
		Standard,
		PresortStandard,
		PresortFirstClass,
		LibraryMail,
		IntlExpress,
		IntlPriority,
		IntlFirstClass,
		IntlMBag,

		/// <summary>
		/// The blank line does not restart the count, so FirstClassParcel is 25 and ParcelSelect is
		/// 28.
		/// </summary>
		FirstClassParcel,
		FirstClassFlat,
		Critical,
        ParcelSelect,
        RetailGround = 74
	}

}
