/*
 * Wraps an integer mail_piece_form_factor value, decides in the constructor whether it is a UPS
 * form factor, and hands size and flat-rate questions to SmuiOrig.SmuiApi. Equals, the == and !=
 * operators and GetHashCode all compare only EnumValue, so two instances built from the same value
 * are interchangeable as dictionary keys. GetCarrier maps a form factor to a Carrier: unknown
 * gives NONE, the listed UPS, FedEx and DHL values give those carriers, and all others give USPS.
 * IsValid and Default both use MailServices.Mailpieces.UnknownValue as the unknown marker.
 */
namespace DbApi
{
    /// <summary>
    /// Wrapper around a mail_piece_form_factor that abstracts the domestic vs. UPS Worldship difference
    /// </summary>
    internal class Mailpiece
    {
        internal readonly int EnumValue;
        /// <summary>
        /// Set by the constructor from EnumValue; unlike EnumValue it is not readonly.
        /// </summary>
        internal bool IsUPS;

        /// <summary>
        /// Goes through the copy constructor, so it creates a new instance holding the unknown
        /// marker's value rather than returning that shared instance.
        /// </summary>
        internal Mailpiece() : this(MailServices.Mailpieces.UnknownValue) { }
        internal Mailpiece(Mailpiece ff) : this(ff.EnumValue) { }
        internal Mailpiece(int enumValue)
        {
            this.EnumValue = enumValue;

            // Casting accepts any int, including values outside the enum; those take the default
            // branch and are not UPS.
            switch ((mail_piece_form_factor)enumValue)
            {
                // This UPS list matches the one in GetCarrier; a UPS form factor added to only one
                // of them would make IsUPS and the carrier disagree.
                case mail_piece_form_factor.FORM_FACTOR_UPS_PACKAGE:
                case mail_piece_form_factor.FORM_FACTOR_UPS_LETTER:
                case mail_piece_form_factor.FORM_FACTOR_UPS_PAK:
                case mail_piece_form_factor.FORM_FACTOR_UPS_10KG_BOX:
                case mail_piece_form_factor.FORM_FACTOR_UPS_25KG_BOX:
                case mail_piece_form_factor.FORM_FACTOR_UPS_EXPRESS_BOX_LARGE:
                case mail_piece_form_factor.FORM_FACTOR_UPS_EXPRESS_BOX_MEDIUM:
                case mail_piece_form_factor.FORM_FACTOR_UPS_EXPRESS_BOX_SMALL:
                case mail_piece_form_factor.FORM_FACTOR_UPS_TUBE:
                    this.IsUPS = true;
                    break;
                default:
                    this.IsUPS = false;
                    break;
            }
        }

        public Mailpiece(mail_piece_form_factor ff) : this((int)ff) {}

        /// <summary>
        /// Reads EnumValue from both operands, so neither may be null; a comparison with null
        /// throws instead of returning false.
        /// </summary>
        public static bool operator ==(Mailpiece lhs, Mailpiece rhs)
        {
            return lhs.EnumValue == rhs.EnumValue;
        }

        public static bool operator !=(Mailpiece lhs, Mailpiece rhs)
        {
            return lhs.EnumValue != rhs.EnumValue;
        }

        public override bool Equals(object obj)
        {
            // Unlike ==, a null argument here simply gives false, as does any object that is not a
            // Mailpiece.
            return obj != null && obj is Mailpiece && ((obj as Mailpiece).EnumValue == EnumValue);
        }

        public override int GetHashCode()
        {
            // Hashing only EnumValue keeps hash codes consistent with Equals.
            return EnumValue.GetHashCode();
        }

        /// <summary>
        /// A Mailpiece from the default constructor, or from Default, is invalid.
        /// </summary>
        internal bool IsValid { get { return (EnumValue != MailServices.Mailpieces.UnknownValue.EnumValue); } }

        internal bool IsFlatRate()
        {
            return SmuiOrig.SmuiApi.IsMailpieceFlatRate(this);
        }

        internal bool IsLarge()
        {
            return SmuiOrig.SmuiApi.IsMailpieceLarge(this);
        }

        internal bool IsSmall()
        {
            return SmuiOrig.SmuiApi.IsMailpieceSmall(this);
        }

        internal bool IsLegalSize()
        {
            return SmuiOrig.SmuiApi.IsMailpieceLegalSize(this);
        }

        internal static Mailpiece Default { get { return MailServices.Mailpieces.UnknownValue; } }
        /// <summary>
        /// Example: FORM_FACTOR_FEDEX_PAK maps to Carrier.FEDEX, so this returns what
        /// SmuiApi.CanPrintFedex reports at the time of the call.
        /// </summary>
        internal bool IsCarrierEnabled { get { return GetCarrier((mail_piece_form_factor)EnumValue).IsEnabled; } }

        public static Carrier GetCarrier(mail_piece_form_factor ff)
        {
            switch (ff)
            {
                // Only the explicit unknown value maps to NONE; unlisted values do not.
                case mail_piece_form_factor.FORM_FACTOR_UNKNOWN:
                    return Carrier.NONE;

                case mail_piece_form_factor.FORM_FACTOR_UPS_PACKAGE:
                case mail_piece_form_factor.FORM_FACTOR_UPS_LETTER:
                case mail_piece_form_factor.FORM_FACTOR_UPS_PAK:
                case mail_piece_form_factor.FORM_FACTOR_UPS_10KG_BOX:
                case mail_piece_form_factor.FORM_FACTOR_UPS_25KG_BOX:
                case mail_piece_form_factor.FORM_FACTOR_UPS_EXPRESS_BOX_LARGE:
                case mail_piece_form_factor.FORM_FACTOR_UPS_EXPRESS_BOX_MEDIUM:
                case mail_piece_form_factor.FORM_FACTOR_UPS_EXPRESS_BOX_SMALL:
                case mail_piece_form_factor.FORM_FACTOR_UPS_TUBE:
                    return Carrier.UPS;

                case mail_piece_form_factor.FORM_FACTOR_FEDEX_PACKAGE:
                case mail_piece_form_factor.FORM_FACTOR_FEDEX_ENVELOPE:
                case mail_piece_form_factor.FORM_FACTOR_FEDEX_PAK:
                case mail_piece_form_factor.FORM_FACTOR_FEDEX_TUBE:
                case mail_piece_form_factor.FORM_FACTOR_FEDEX_ONERATE_BOX_SMALL:
                case mail_piece_form_factor.FORM_FACTOR_FEDEX_ONERATE_BOX_MEDIUM:
                case mail_piece_form_factor.FORM_FACTOR_FEDEX_ONERATE_BOX_LARGE:
                case mail_piece_form_factor.FORM_FACTOR_FEDEX_ONERATE_BOX_XLARGE:
                case mail_piece_form_factor.FORM_FACTOR_FEDEX_ONERATE_ENVELOPE:
                case mail_piece_form_factor.FORM_FACTOR_FEDEX_ONERATE_PAK:
                case mail_piece_form_factor.FORM_FACTOR_FEDEX_ONERATE_TUBE:
                case mail_piece_form_factor.FORM_FACTOR_FEDEX_10KG_BOX:
                case mail_piece_form_factor.FORM_FACTOR_FEDEX_25KG_BOX:
                    return Carrier.FEDEX;

                case mail_piece_form_factor.FORM_FACTOR_DHL_PACKAGE:
                case mail_piece_form_factor.FORM_FACTOR_DHL_EXPRESS_ENVELOPE:
                    return Carrier.DHL;
            }
            // Every form factor not named above, including out-of-range ints cast to the enum, is
            // treated as USPS.
            return Carrier.USPS;
        }
    }
}
