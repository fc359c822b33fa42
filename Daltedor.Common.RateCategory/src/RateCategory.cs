/*
 * Turns a shipment's mail service, form factor, price category, option flags and special rating
 * rule into a four-digit mail category code, and turns such a code back into a description text or
 * a PriceCategory. The code tables are static arrays that the static constructor copies once into
 * dictionaries. That constructor also reads an integer reseller ID from configuration, which can
 * resolve {{...}} placeholders from the registry. GetFourDigitMailCategory builds a code, and
 * GetPriceCategory and GetFourDigitMailCategoryDiscription read one back. The instance side is
 * separate: it wraps one byte record in a DataLayout and classifies its mail class and price
 * category numbers, and it shares no state with the static members.
 */
using System;
using System.Collections.Generic;
using Daltedor.Common.RateCategory;

namespace Daltedor.Common.RateCategory
{
    /// <summary>
    /// Two independent parts share this class. Each instance holds one DataLayout, and the instance
    /// methods answer questions about that record only. The static part holds every code table and
    /// never touches an instance's dataLayout, so the static methods can be called without
    /// constructing anything.
    /// </summary>
    public class RateCategory
    {
        /// <summary>
        /// Assigned only in the constructor and read by every instance method. Each byte record
        /// needs its own RateCategory, because nothing here swaps the layout after construction.
        /// </summary>
        DataLayout dataLayout;

        /// <summary>
        /// The byte array goes to DataLayout exactly as received. No length or null check is made
        /// at this level, so whatever DataLayout does with a short or null array decides how
        /// construction fails.
        /// </summary>
        public RateCategory(byte[] rateCategory)
        {
            this.dataLayout = new DataLayout(rateCategory);
        }

        /// <summary>
        /// Any call to Translate throws NotImplementedException, and its three arguments are never
        /// read. The exception message points callers to the static GetFourDigitMailCategory. That
        /// method accepts the over-half-pound and APO/FPO inputs in a different form
        /// (halfPoundOrLess, isAPOFPO) among many more parameters, so callers must switch to it.
        /// </summary>
        [Obsolete]
        public string Translate(bool overHalfPound, int iSpecialServices, bool bAPOFPOFlag)
        {
            throw new NotImplementedException("NOTE: Implementation is now provided by static RateCategory.GetFourDigitMailCategory(...) function");
        }

        /// <summary>
        /// Returns DataLayout's Description unchanged. It does not consult descriptionMap_, so its
        /// text can differ from what GetFourDigitMailCategoryDiscription returns for the same
        /// shipment.
        /// </summary>
        public string GetLongDescription()
        {
            return this.dataLayout.Description;
        }

        /// <summary>
        /// The cast goes through int first, which allows the field to have a numeric type other
        /// than int. C# enum casts are not range-checked, so a mail class number with no matching
        /// MailClass member produces an unnamed enum value instead of an exception.
        /// </summary>
        private MailClass GetMailClass()
        {
            return (MailClass)(int)this.dataLayout.mailClass;
        }

        /// <summary>
        /// Reads the same pieceShape number as GetFirstClassMailPieceCharacter but interprets it
        /// through a different enum. The caller has to know which mail class the record belongs to
        /// before choosing between the two methods.
        /// </summary>
        private StandardMailPieceCharacter GetStandardMailPieceCharacter()
        {
            return (StandardMailPieceCharacter)(int)this.dataLayout.pieceShape;
        }

        /// <summary>
        /// Same raw pieceShape value as the standard-mail variant. Here it is cast through int to
        /// FirstClassMailPieceCharacter, again without any range check.
        /// </summary>
        private FirstClassMailPieceCharacter GetFirstClassMailPieceCharacter()
        {
            return (FirstClassMailPieceCharacter)(int)this.dataLayout.pieceShape;
        }

        /// <summary>
        /// Classifies the record by its mail class and price category numbers, checked in a fixed
        /// order. Traces: class 7 with price 3 returns true, class 7 with price 4 returns false,
        /// and class 5 returns false for any price. Any other class returns true only for price 4,
        /// so class 2 with price 4 gives true. Moving the general price-4 test above the class-7
        /// tests would change the class 7 results.
        /// </summary>
        private bool IsNSA()
        {
            // For mail class 7, prices 3 and 4 have the opposite meaning from other classes. Here
            // 3 counts as NSA, while IsCommercialPlus treats 4 as Commercial Plus for class 7.
            // Both methods must keep these checks in step.
            if (dataLayout.mailClass == 7 && dataLayout.priceCategory == 3)
            {
                return true;
            }
            if (dataLayout.mailClass == 7 && dataLayout.priceCategory == 4)
            {
                return false;
            }
            // Mail class 5 is never NSA, whatever its price category. This check sits after the
            // class-7 pair and before the general price test.
            if (dataLayout.mailClass == 5)
            {
                return false;
            }
            // Reached only for classes other than 5 that did not match a class-7 rule, so class 3
            // with price 4 returns true here.
            if (dataLayout.priceCategory == 4)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirror image of IsNSA. Class 7 with price 4 returns true, class 7 with price 3 returns
        /// false, and class 5 always returns false. Any other class returns true only for price 3,
        /// so class 1 with price 3 gives true and class 1 with price 4 gives false.
        /// </summary>
        private bool IsCommercialPlus()
        {
            if (dataLayout.mailClass == 7 && dataLayout.priceCategory == 4)
            {
                return true;
            }
            if (dataLayout.mailClass == 7 && dataLayout.priceCategory == 3)
            {
                return false;
            }
            // As in IsNSA, class 5 is excluded before the general price test, so a class 5 record
            // is never Commercial Plus.
            if (dataLayout.mailClass == 5)
            {
                return false;
            }
            // For every class except 5 and 7, price 3 means Commercial Plus. This is the reverse
            // of class 7's meaning checked above.
            if (dataLayout.priceCategory == 3)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Price 2 means Commercial Base for every class, including class 5, unlike IsNSA,
        /// IsCommercialPlus and IsRetail. Trace: class 5 with price 2 skips the first test because
        /// the price is not 1, then returns true. Class 5 with price 1 returns false from the first
        /// test.
        /// </summary>
        private bool IsCommercialBase()
        {
            if (dataLayout.mailClass == 5 && dataLayout.priceCategory == 1)
            {
                return false;
            }
            if (dataLayout.priceCategory == 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Class 5 is never Retail, even with price 1. Any other class is Retail only when its
        /// price is 1. So for a class 5 record the only classifier that can return true is
        /// IsCommercialBase, and only when its price is 2.
        /// </summary>
        private bool IsRetail()
        {
            if (dataLayout.mailClass == 5)
            {
                return false;
            }
            if (dataLayout.priceCategory == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each row is {code, description}, stored as object cells, so the int and string are boxed
        /// and must be unboxed with exact casts when read. The static constructor reads the rows in
        /// order, and they need not be sorted. Descriptions are lines separated by "\n", mostly
        /// "Label: value" pairs, but some rows carry one line or no "Mail Class" label. Codes must
        /// be unique: Dictionary.Add in the static constructor throws on a repeat, which would fail
        /// type initialization.
        /// </summary>
        private static readonly object[,] fourDigitMailCategoryDescription_ = {
            {1100, "Mail Class: First Class\nPrice Category: Retail Single Piece\nPiece Shape: Letters and Cards"},
			{1101, "Mail Class: First Class\nPrice Category: Commercial\nPiece Shape: Letters Meter Rate"},
            {1102, "Mail Class: First Class\nPrice Category: Retail Single Piece\nPiece Shape: Flat"},
            {1103, "Mail Class: First Class\nPrice Category: Retail Single Piece\nPiece Shape: Parcel"},
            {1104, "Mail Class: First Class\nPrice Category: Retail Single Piece\nPiece Shape: Postcard"},
            {1105, "Mail Class: First Class\nPrice Category: Retail Single Piece\nPiece Shape: Letters and Cards - Nonautomation"},
            {1106, "Mail Class: First Class\nPrice Category: Commercial\nPiece Shape: Letters Meter Rate - Nonautomation"},
            {1110, "Mail Class: First Class\nPrice Category: Commercial\nPiece Shape: Unsupported"},
            {1111, "Mail Class: First Class\nPrice Category: Retail Single Piece\nPiece Shape: Unsupported"},
            {1112, "Mail Class: First Class\nPrice Category: Commercial\nPiece Shape: Flat - Nonautomation"},
            {1120, "Mail Class: First Class\nPrice Category: Commercial\nPiece Shape: Postcard - Nonautomation"},
            {1130, "Mail Class: First Class\nPrice Category: Commercial\nPiece Shape: Letters Meter Rate - Automation"},
            {1231, "Mail Class: First Class\nPrice Category: Commercial Base\nPiece Shape: Package"},
            {1232, "Mail Class: First Class\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
            {1233, "Mail Class: First Class\nPrice Category: Contract\nPiece Shape: Package"},
			{1141, "Mail Class: First Class\nPrice Category: Commercial\nPiece Shape: Flat - Automation"},
			{1151, "Mail Class: First Class\nPrice Category: Commercial\nPiece Shape: Postcard - Automation"},
			{1114, "Mail Class: First Class\nPrice Category: Commercial\nPiece Shape: Unsupported"},
			{1116, "Mail Class: First Class\nPrice Category: Commercial Base\nPiece Shape: Unsupported"},
			{1115, "Mail Class: First Class\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
			{1113, "Mail Class: First Class\nPrice Category: Commercial Base\nPiece Shape: Unsupported"},
			{1117, "Mail Class: First Class\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
			{1300, "Mail Class: First Class\nPrice Category: Unsupported\nPiece Shape: Unsupported"},
			{1234, "Mail Class: First Class\nPrice Category: Commercial\nPiece Shape: Unsupported"},
			{7010, "Mail Class: Express Mail\nPrice Category: Contract\nPiece Shape: Flat Rate Envelope"},
            {7000, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPiece Shape: Flat Rate Envelope"},
            {7006, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPiece Shape: Flat Rate Envelope"},
            {7100, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Flat Rate Envelope"},
            {7200, "Mail Class: Express Mail\nPrice Category: Contract\nPiece Shape: Legal Flat Rate Envelope"},
            {7201, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPiece Shape: Legal Flat Rate Envelope"},
            {7203, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPiece Shape: Legal Flat Rate Envelope"},
            {7204, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Legal Flat Rate Envelope"},
            {7040, "Mail Class: Express Mail\nPrice Category: Contract\nPiece Shape: Other than Flat Rate"},
            {7313, "Mail Class: Express Mail\nPrice Category: Contract\nPiece Shape: Other than Flat Rate Dim Weight"},
			{7003, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPiece Shape: Other than Flat Rate"},
            {7311, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPiece Shape: Other than Flat Rate Dim Weight"},
           {7008, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate"},
            {7312, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate Dim Weight"},
            {7103, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Other than Flat Rate"},
            {7314, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Other than Flat Rate Dim Weight"},
            {7300, "Mail Class: Express Mail\nPrice Category: Contract\nPiece Shape: Unsupported"},
            {7301, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPiece Shape: Unsupported"},
            {7302, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
            {7303, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Unsupported"},
            {7304, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Padded Flat Rate Envelope"},
            {7305, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPiece Shape: Padded Flat Rate Envelope"},
            {7306, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPiece Shape: Padded Flat Rate Envelope"},
            {7307, "Mail Class: Express Mail\nPrice Category: Contract\nPiece Shape: Padded Flat Rate Envelope"},
			{7020, "Mail Class: Express Mail\nPrice Category: Contract\nPiece Shape: Unsupported"},
			{7005, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPiece Shape: Unsupported"},
            {7007, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
            {7105, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Unsupported"},
			{7001, "Mail Class: Express Mail\nPrice Category: Unsupported\nPiece Shape: Unsupported"},
			{7030, "Mail Class: Express Mail\nPrice Category: Contract\nPiece Shape: Unsupported"},
            {7002, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPiece Shape: Unsupported"},
            {7009, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
            {7101, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Unsupported"},
			{7102, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Unsupported"},
            {7308, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Unsupported"},
			{7309, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Unsupported"},
			{7004, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPremium Service: Sunday Delivery"},
            {7139, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPremium Service: Sunday Delivery Dim Weight"},
            {7110, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPremium Service: 1030 Delivery"},
            {7140, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPremium Service: 1030 Delivery Dim Weight"},
            {7107, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPremium Service: Sunday Delivery"},
            {7141, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPremium Service: Sunday Delivery Dim Weight"},
            {7111, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPremium Service: 1030 Delivery"},
            {7142, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPremium Service: 1030 Delivery Dim Weight"},
            {7106, "Mail Class: Express Mail\nPrice Category: Retail\nPremium Service: Sunday Delivery"},
            {7119, "Mail Class: Express Mail\nPrice Category: Retail\nPremium Service: Sunday Delivery Dim Weight"},
            {7104, "Mail Class: Express Mail\nPrice Category: Retail\nPremium Service: 1030 Delivery"},
            {7120, "Mail Class: Express Mail\nPrice Category: Retail\nPremium Service: 1030 Delivery Dim Weight"},
            {7108, "Mail Class: Express Mail\nPrice Category: Contract\nPremium Service: Sunday Delivery"},
            {7143, "Mail Class: Express Mail\nPrice Category: Contract\nPremium Service: Sunday Delivery Dim Weight"},
            {7112, "Mail Class: Express Mail\nPrice Category: Contract\nPremium Service: 1030 Delivery"},
            {7144, "Mail Class: Express Mail\nPrice Category: Contract\nPremium Service: 1030 Delivery Dim Weight"},
            {7123, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPiece Shape: Flat Rate Envelope\nPremium Service: Sunday Delivery"},
            {7124, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPiece Shape: Flat Rate Envelope\nPremium Service: 1030 Delivery"},
            {7125, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPiece Shape: Flat Rate Envelope\nPremium Service: Sunday Delivery"},
            {7126, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPiece Shape: Flat Rate Envelope\nPremium Service: 1030 Delivery"},
            {7113, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Flat Rate Envelope\nPremium Service: Sunday Delivery"},
            {7114, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Flat Rate Envelope\nPremium Service: 1030 Delivery"},
            {7121, "Mail Class: Express Mail\nPrice Category: Contract\nPiece Shape: Flat Rate Envelope\nPremium Service: Sunday Delivery"},
            {7122, "Mail Class: Express Mail\nPrice Category: Contract\nPiece Shape: Flat Rate Envelope\nPremium Service: 1030 Delivery"},
            {7129, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPiece Shape: Legal Flat Rate Envelope\nPremium Service: Sunday Delivery"},
            {7130, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPiece Shape: Legal Flat Rate Envelope\nPremium Service: 1030 Delivery"},
            {7131, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPiece Shape: Legal Flat Rate Envelope\nPremium Service: Sunday Delivery"},
            {7132, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPiece Shape: Legal Flat Rate Envelope\nPremium Service: 1030 Delivery"},
            {7115, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Legal Flat Rate Envelope\nPremium Service: Sunday Delivery"},
            {7116, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Legal Flat Rate Envelope\nPremium Service: 1030 Delivery"},
            {7127, "Mail Class: Express Mail\nPrice Category: Contract\nPiece Shape: Legal Flat Rate Envelope\nPremium Service: Sunday Delivery"},
            {7128, "Mail Class: Express Mail\nPrice Category: Contract\nPiece Shape: Legal Flat Rate Envelope\nPremium Service: 1030 Delivery"},
            {7133, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPiece Shape: Padded Flat Rate Envelope\nPremium Service: Sunday Delivery"},
            {7134, "Mail Class: Express Mail\nPrice Category: Commercial Base\nPiece Shape: Padded Flat Rate Envelope\nPremium Service: 1030 Delivery"},
            {7135, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPiece Shape: Padded Flat Rate Envelope\nPremium Service: Sunday Delivery"},
            {7136, "Mail Class: Express Mail\nPrice Category: Commercial Plus\nPiece Shape: Padded Flat Rate Envelope\nPremium Service: 1030 Delivery"},
			{7117, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Padded Flat Rate Envelope\nPremium Service: Sunday Delivery"},
			{7118, "Mail Class: Express Mail\nPrice Category: Retail\nPiece Shape: Padded Flat Rate Envelope\nPremium Service: 1030 Delivery"},
			{7137, "Mail Class: Express Mail\nPrice Category: Contract\nPiece Shape: Padded Flat Rate Envelope\nPremium Service: Sunday Delivery"},
			{7138, "Mail Class: Express Mail\nPrice Category: Contract\nPiece Shape: Padded Flat Rate Envelope\nPremium Service: 1030 Delivery"},
			{4310, "Mail Class: Media Mail\nPrice Category: Retail\nPiece Shape: Package - Machinable"},
            {4320, "Mail Class: Media Mail\nPrice Category: Retail\nPiece Shape: Unsupported"},
            {4410, "Mail Class: Library Mail\nPrice Category: Retail\nPiece Shape: Package - Machinable"},
            {4420, "Mail Class: Library Mail\nPrice Category: Retail\nPiece Shape: Unsupported"},
            {4550, "Mail Class: Parcel Select\nPrice Category: Commercial\nPiece Shape: Package - Ground"},
			{4551, "Mail Class: Parcel Select\nPrice Category: Commercial\nPiece Shape: Package - Ground Dim Weight"},
			{4552, "Mail Class: Parcel Select\nPrice Category: Commercial\nPiece Shape: Oversized Package - Ground"},
			{4553, "Mail Class: Parcel Select\nPrice Category: Contract\nPiece Shape: Package - Ground"},
			{4554, "Mail Class: Parcel Select\nPrice Category: Contract\nPiece Shape: Package - Ground Dim Weight"},
			{4555, "Mail Class: Parcel Select\nPrice Category: Contract\nPiece Shape: Oversized Package - Ground"},
			{4610, "Mail Class: Media Mail\nPrice Category: Commercial\nPiece Shape: Package - Machinable"},
            {4620, "Mail Class: Media Mail\nPrice Category: Commercial\nPiece Shape: Unsupported"},
            {4630, "Mail Class: Library Mail\nPrice Category: Commercial\nPiece Shape: Package - Machinable"},
            {4640, "Mail Class: Library Mail\nPrice Category: Commercial\nPiece Shape: Unsupported"},
            {4710, "Mail Class: Parcel Return Service\nPrice Category: Commercial\nPiece Shape: Unsupported"},
            {4720, "Mail Class: Parcel Return Service\nPrice Category: Commercial\nPiece Shape: Unsupported"},
            {4210, "Mail Class: Bound Printed Matter\nPrice Category: Commercial\nPiece Shape: Unsupported"},
            {4110, "Parcel Post - Pre 1/27/2013\nPiece Shape: Unsupported"},
            {4300, "Media Mail - Pre 5/11/09\nPiece Shape: Unsupported"},
            {4400, "Library Mail - Pre 5/11/09\nPiece Shape: Unsupported"},
            {4500, "Parcel Select - Pre 5/11/09\nPiece Shape: Unsupported"},
            {4510, "Mail Class: Parcel Select\nPrice Category: Commercial\nPiece Shape: Unsupported"},
            {4520, "Mail Class: Parcel Select\nPrice Category: Commercial\nPiece Shape: Unsupported"},
            {4530, "Mail Class: Parcel Select\nPrice Category: Commercial\nPiece Shape: Unsupported"},
            {4540, "Mail Class: Parcel Select\nPrice Category: Commercial\nPiece Shape: Unsupported"},
            {4730, "Mail Class: Parcel Select\nPrice Category: Commercial\nPiece Shape: Unsupported"},
            {4201, "Mail Class: Bound Printed Matter\nPrice Category: Commercial\nPiece Shape: Flats - Presorted"},
            {4202, "Mail Class: Bound Printed Matter\nPrice Category: Commercial\nPiece Shape: Parcels - Presorted"},
            {4211, "Mail Class: Bound Printed Matter\nPrice Category: Commercial\nPiece Shape: Unsupported"},
            {4230, "Mail Class: Parcel Select\nPrice Category: Commercial\nPiece Shape: Parcels - machinable"},
			{4231, "Mail Class: Parcel Select\nPrice Category: Commercial\nPiece Shape: Unsupported"},
			{4120, "Mail Class: Retail Ground\nPrice Category: Retail\nPiece Shape: Package - Ground"},
            {4121, "Mail Class: Retail Ground\nPrice Category: Retail\nPiece Shape: Balloon Package - Ground"},
            {4122, "Mail Class: Retail Ground\nPrice Category: Retail\nPiece Shape: Oversized Package - Ground"},
			{4124, "Mail Class: Retail Ground\nPrice Category: Retail\nPiece Shape: Package - Dim Weight"},
			{6000, "USPS Marketing Mail - Letters"},
            {7700, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Other than Flat Rate"},
            {7400, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate"},
            {7500, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Other than Flat Rate"},
            {7600, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Other than Flat Rate"},
            {7800, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
			{7900, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Unsupported"},
            {7401, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate Cubic .10"},
            {7402, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate Cubic .20"},
            {7403, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate Cubic .30"},
            {7404, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate Cubic .40"},
            {7405, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate Cubic .50"},
            {7501, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Other than Flat Rate Cubic .10"},
            {7502, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Other than Flat Rate Cubic .20"},
            {7503, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Other than Flat Rate Cubic .30"},
            {7504, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Other than Flat Rate Cubic .40"},
            {7505, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Other than Flat Rate Cubic .50"},
			{7801, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate Cubic SoftPak .10"},
			{7802, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate Cubic SoftPak .20"},
			{7803, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate Cubic SoftPak .30"},
			{7804, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate Cubic SoftPak .40"},
			{7805, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate Cubic SoftPak .50"},
			{7901, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Other than Flat Rate Cubic SoftPak .10"},
			{7902, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Other than Flat Rate Cubic SoftPak .20"},
			{7903, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Other than Flat Rate Cubic SoftPak .30"},
			{7904, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Other than Flat Rate Cubic SoftPak .40"},
			{7905, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Other than Flat Rate Cubic SoftPak .50"},
			{7710, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Flat Rate Envelope"},
            {7520, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Flat Rate Envelope"},
            {7420, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Flat Rate Envelope"},
            {7620, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Flat Rate Envelope"},
            {7711, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Legal Flat Rate Envelope"},
            {7712, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Legal Flat Rate Envelope"},
            {7713, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Legal Flat Rate Envelope"},
            {7714, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Legal Flat Rate Envelope"},
            {7407, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Regional Rate Box A"},
            {7507, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Regional Rate Box A"},
            {7406, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Regional Rate Box A"},
            {7601, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Regional Rate Box A"},
            {7408, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Regional Rate Box B"},
            {7508, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Regional Rate Box B"},
            {7506, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Regional Rate Box B"},
            {7602, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Regional Rate Box B"},
			{7409, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Unsupported"},
			{7509, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Unsupported"},
			{7606, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
			{7603, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Unsupported"},
			{7423, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Padded Flat Rate Envelope"},
            {7421, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Padded Flat Rate Envelope"},
            {7422, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Padded Flat Rate Envelope"},
            {7424, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Padded Flat Rate Envelope"},
            {7720, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Small Flat Rate Box"},
            {7529, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Small Flat Rate Box"},
            {7429, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Small Flat Rate Box"},
            {7629, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Small Flat Rate Box"},
            {7730, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Medium Flat Rate Box"},
            {7530, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Medium Flat Rate Box"},
            {7430, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Medium Flat Rate Box"},
            {7630, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Medium Flat Rate Box"},
            {7740, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Large Flat Rate Box"},
            {7531, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Large Flat Rate Box"},
            {7431, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Large Flat Rate Box"},
            {7631, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Large Flat Rate Box"},
            {7750, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Large Flat Rate Box (APO/FPO)"},
            {7532, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Large Flat Rate Box (APO/FPO)"},
            {7432, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Large Flat Rate Box (APO/FPO)"},
            {7632, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Large Flat Rate Box (APO/FPO)"},
            {7702, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Package - Dim Weight"},
            {7511, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Package - Dim Weight"},
            {7411, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Package - Dim Weight"},
            {7611, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Package - Dim Weight"},
			{7451, "Mail Class: Critical Mail\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
            {7452, "Mail Class: Critical Mail\nPrice Category: Contract\nPiece Shape: Unsupported"},
            {7453, "Mail Class: Critical Mail\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
            {7454, "Mail Class: Critical Mail\nPrice Category: Contract\nPiece Shape: Unsupported"},
            {7557, "Mail Class: PMOD\nPrice Category: Commercial Plus\nPiece Shape: Full Tray Box"},
            {7558, "Mail Class: PMOD\nPrice Category: Contract\nPiece Shape: Full Tray Box"},
            {7560, "Mail Class: PMOD\nPrice Category: Commercial Plus\nPiece Shape: Half Tray Box"},
            {7561, "Mail Class: PMOD\nPrice Category: Contract\nPiece Shape: Half Tray Box"},
            {7563, "Mail Class: PMOD\nPrice Category: Commercial Plus\nPiece Shape: EMM Tray Box"},
            {7564, "Mail Class: PMOD\nPrice Category: Contract\nPiece Shape: EMM Tray Box"},
            {7566, "Mail Class: PMOD\nPrice Category: Commercial Plus\nPiece Shape: Flat Tub Tray Box"},
            {7567, "Mail Class: PMOD\nPrice Category: Contract\nPiece Shape: Flat Tub Tray Box"},
			{7559, "Mail Class: PMOD\nPrice Category: Commercial Plus\nPiece Shape: Full Tray Box - Non DDU"},
			{7579, "Mail Class: PMOD\nPrice Category: Contract\nPiece Shape: Full Tray Box - Non DDU"},
			{7562, "Mail Class: PMOD\nPrice Category: Commercial Plus\nPiece Shape: Half Tray Box - Non DDU"},
			{7572, "Mail Class: PMOD\nPrice Category: Contract\nPiece Shape: Half Tray Box - Non DDU"},
			{7565, "Mail Class: PMOD\nPrice Category: Commercial Plus\nPiece Shape: EMM Tray Box - Non DDU"},
			{7575, "Mail Class: PMOD\nPrice Category: Contract\nPiece Shape: EMM Tray Box - Non DDU"},
			{7568, "Mail Class: PMOD\nPrice Category: Commercial Plus\nPiece Shape: Flat Tub Tray Box - Non DDU"},
			{7578, "Mail Class: PMOD\nPrice Category: Contract\nPiece Shape: Flat Tub Tray Box - Non DDU"},
			{7820, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Unsupported"},
			{7821, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Unsupported"},
			{7822, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
			{7823, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Unsupported"},
			{7825, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Unsupported"},
			{7826, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Unsupported"},
			{7827, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
			{7828, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Unsupported"},
			{7830, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Unsupported"},
			{7831, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Unsupported"},
			{7832, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
            {7833, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Unsupported"},
			{7455, "Mail Class: Critical Mail\nPrice Category: Unsupported\nPiece Shape: Unsupported"},
			{7456, "Mail Class: Critical Mail\nPrice Category: Unsupported\nPiece Shape: Unsupported"},
			{7425, "Mail Class: Priority Mail\nPrice Category: Contract\nPiece Shape: Unsupported"},
			{7426, "Mail Class: Priority Mail\nPrice Category: Commercial Base\nPiece Shape: Unsupported"},
			{7427, "Mail Class: Priority Mail\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
			{7428, "Mail Class: Priority Mail\nPrice Category: Retail\nPiece Shape: Unsupported"},
			{7555, "Mail Class: Priority Mail\nPrice Category: Unsupported\nPiece Shape: Unsupported"},
			{7556, "Mail Class: PMOD\nPrice Category: Commercail Plus\nPiece Shape: Unsupported"},
			{7569, "Mail Class: PMOD\nPrice Category: Contract\nPiece Shape: Unsupported"},
			{7570, "Mail Class: PMOD\nPrice Category: Contract\nPiece Shape: Unsupported"},
			{7571, "Mail Class: PMOD\nPrice Category: Contract\nPiece Shape: Unsupported"},
            {8012, "Mail Class: Express Mail International\nPrice Category: Commercial Base (Canada)\nPiece Shape: Flat Rate Envelope"},
            {8212, "Mail Class: Express Mail International\nPrice Category: Commercial Plus (Canada)\nPiece Shape: Flat Rate Envelope"},
            {8112, "Mail Class: Express Mail International\nPrice Category: Retail (Canada)\nPiece Shape: Flat Rate Envelope"},
            {8401, "Mail Class: Express Mail International\nPrice Category: Contract (Canada)\nPiece Shape: Flat Rate Envelope"},
            {8010, "Mail Class: Express Mail International\nPrice Category: Commercial Base (Other)\nPiece Shape: Flat Rate Envelope"},
            {8427, "Mail Class: Express Mail International\nPrice Category: Commercial Plus (Other)\nPiece Shape: Flat Rate Envelope"},
            {8110, "Mail Class: Express Mail International\nPrice Category: Retail (Other)\nPiece Shape: Flat Rate Envelope"},
            {8402, "Mail Class: Express Mail International\nPrice Category: Contract (Other)\nPiece Shape: Flat Rate Envelope"},
            {8013, "Mail Class: Express Mail International\nPrice Category: Commercial Base (Canada)\nPiece Shape: Legal Flat Rate Envelope"},
            {8303, "Mail Class: Express Mail International\nPrice Category: Commercial Plus (Canada)\nPiece Shape: Legal Flat Rate Envelope"},
            {8014, "Mail Class: Express Mail International\nPrice Category: Retail (Canada)\nPiece Shape: Legal Flat Rate Envelope"},
            {8403, "Mail Class: Express Mail International\nPrice Category: Contract (Canada)\nPiece Shape: Legal Flat Rate Envelope"},
            {8015, "Mail Class: Express Mail International\nPrice Category: Commercial Base (Other)\nPiece Shape: Legal Flat Rate Envelope"},
            {8304, "Mail Class: Express Mail International\nPrice Category: Commercial Plus (Other)\nPiece Shape: Legal Flat Rate Envelope"},
            {8016, "Mail Class: Express Mail International\nPrice Category: Retail (Other)\nPiece Shape: Legal Flat Rate Envelope"},
            {8404, "Mail Class: Express Mail International\nPrice Category: Contract (Other)\nPiece Shape: Legal Flat Rate Envelope"},
            {8421, "Mail Class: Express Mail International\nPrice Category: Commercial Base (Canada)\nPiece Shape: Flat Rate Box"},
            {8422, "Mail Class: Express Mail International\nPrice Category: Commercial Plus (Canada)\nPiece Shape: Flat Rate Box"},
            {8017, "Mail Class: Express Mail International\nPrice Category: Retail (Canada)\nPiece Shape: Flat Rate Box"},
            {8423, "Mail Class: Express Mail International\nPrice Category: Contract (Canada)\nPiece Shape: Flat Rate Box"},
            {8424, "Mail Class: Express Mail International\nPrice Category: Commercial Base (Other)\nPiece Shape: Flat Rate Box"},
            {8425, "Mail Class: Express Mail International\nPrice Category: Commercial Plus (Other)\nPiece Shape: Flat Rate Box"},
            {8305, "Mail Class: Express Mail International\nPrice Category: Retail (Other)\nPiece Shape: Flat Rate Box"},
            {8426, "Mail Class: Express Mail International\nPrice Category: Contract (Other)\nPiece Shape: Flat Rate Box"},
            {8011, "Mail Class: Express Mail International\nPrice Category: Commercial Base\nPiece Shape: Other than Flat Rate"},
            {8306, "Mail Class: Express Mail International\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate"},
            {8111, "Mail Class: Express Mail International\nPrice Category: Retail\nPiece Shape: Other than Flat Rate"},
            {8405, "Mail Class: Express Mail International\nPrice Category: Contract\nPiece Shape: Other than Flat Rate"},
            {8500, "Mail Class: Express Mail International\nPrice Category: Retail\nPiece Shape: Padded Flat Rate Envelope"},
            {8501, "Mail Class: Express Mail International\nPrice Category: Commercial Base\nPiece Shape: Padded Flat Rate Envelope"},
            {8502, "Mail Class: Express Mail International\nPrice Category: Commercial Plus\nPiece Shape: Padded Flat Rate Envelope"},
            {8503, "Mail Class: Express Mail International\nPrice Category: Contract\nPiece Shape: Padded Flat Rate Envelope"},
            {8027, "Mail Class: Priority Mail International\nPrice Category: Commercial Base (Canada)\nPiece Shape: Flat Rate Envelope"},
            {8307, "Mail Class: Priority Mail International\nPrice Category: Commercial Plus (Canada)\nPiece Shape: Flat Rate Envelope"},
            {8127, "Mail Class: Priority Mail International\nPrice Category: Retail (Canada)\nPiece Shape: Flat Rate Envelope"},
            {8406, "Mail Class: Priority Mail International\nPrice Category: Contract (Canada)\nPiece Shape: Flat Rate Envelope"},
            {8020, "Mail Class: Priority Mail International\nPrice Category: Commercial Base (Other)\nPiece Shape: Flat Rate Envelope"},
            {8308, "Mail Class: Priority Mail International\nPrice Category: Commercial Plus (Other)\nPiece Shape: Flat Rate Envelope"},
            {8120, "Mail Class: Priority Mail International\nPrice Category: Retail (Other)\nPiece Shape: Flat Rate Envelope"},
            {8407, "Mail Class: Priority Mail International\nPrice Category: Contract (Other)\nPiece Shape: Flat Rate Envelope"},
            {8220, "Mail Class: Priority Mail International\nPrice Category: Commercial Base\nPiece Shape: Legal Flat Rate Envelope"},
            {8428, "Mail Class: Priority Mail International\nPrice Category: Commercial Plus\nPiece Shape: Legal Flat Rate Envelope"},
            {8230, "Mail Class: Priority Mail International\nPrice Category: Retail\nPiece Shape: Legal Flat Rate Envelope"},
            {8409, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Legal Flat Rate Envelope"},
            {8026, "Mail Class: Priority Mail International\nPrice Category: Commercial Base (Canada)\nPiece Shape: Small Flat Rate Box"},
            {8311, "Mail Class: Priority Mail International\nPrice Category: Commercial Plus (Canada)\nPiece Shape: Small Flat Rate Box"},
            {8126, "Mail Class: Priority Mail International\nPrice Category: Retail (Canada)\nPiece Shape: Small Flat Rate Box"},
            {8410, "Mail Class: Priority Mail International\nPrice Category: Contract (Canada)\nPiece Shape: Small Flat Rate Box"},
            {8025, "Mail Class: Priority Mail International\nPrice Category: Commercial Base (Other)\nPiece Shape: Small Flat Rate Box"},
            {8312, "Mail Class: Priority Mail International\nPrice Category: Commercial Plus (Other)\nPiece Shape: Small Flat Rate Box"},
            {8125, "Mail Class: Priority Mail International\nPrice Category: Retail (Other)\nPiece Shape: Small Flat Rate Box"},
            {8411, "Mail Class: Priority Mail International\nPrice Category: Contract (Other)\nPiece Shape: Small Flat Rate Box"},
            {8028, "Mail Class: Priority Mail International\nPrice Category: Commercial Base (Canada)\nPiece Shape: Medium Flat Rate Box"},
            {8313, "Mail Class: Priority Mail International\nPrice Category: Commercial Plus (Canada)\nPiece Shape: Medium Flat Rate Box"},
            {8128, "Mail Class: Priority Mail International\nPrice Category: Retail (Canada)\nPiece Shape: Medium Flat Rate Box"},
            {8412, "Mail Class: Priority Mail International\nPrice Category: Contract (Canada)\nPiece Shape: Medium Flat Rate Box"},
            {8021, "Mail Class: Priority Mail International\nPrice Category: Commercial Base (Other)\nPiece Shape: Medium Flat Rate Box"},
            {8314, "Mail Class: Priority Mail International\nPrice Category: Commercial Plus (Other)\nPiece Shape: Medium Flat Rate Box"},
            {8121, "Mail Class: Priority Mail International\nPrice Category: Retail (Other)\nPiece Shape: Medium Flat Rate Box"},
            {8413, "Mail Class: Priority Mail International\nPrice Category: Contract (Other)\nPiece Shape: Medium Flat Rate Box"},
            {8024, "Mail Class: Priority Mail International\nPrice Category: Commercial Base (Canada)\nPiece Shape: Large Flat Rate Box"},
            {8315, "Mail Class: Priority Mail International\nPrice Category: Commercial Plus (Canada)\nPiece Shape: Large Flat Rate Box"},
            {8124, "Mail Class: Priority Mail International\nPrice Category: Retail (Canada)\nPiece Shape: Large Flat Rate Box"},
            {8414, "Mail Class: Priority Mail International\nPrice Category: Contract (Canada)\nPiece Shape: Large Flat Rate Box"},
            {8023, "Mail Class: Priority Mail International\nPrice Category: Commercial Base (Other)\nPiece Shape: Large Flat Rate Box"},
            {8316, "Mail Class: Priority Mail International\nPrice Category: Commercial Plus (Other)\nPiece Shape: Large Flat Rate Box"},
            {8123, "Mail Class: Priority Mail International\nPrice Category: Retail (Other)\nPiece Shape: Large Flat Rate Box"},
            {8415, "Mail Class: Priority Mail International\nPrice Category: Contract (Other)\nPiece Shape: Large Flat Rate Box"},
            {8260, "Mail Class: Priority Mail International\nPrice Category: Commercial Base\nPiece Shape: Padded Flat Rate Envelope"},
            {8318, "Mail Class: Priority Mail International\nPrice Category: Commercial Plus\nPiece Shape: Padded Flat Rate Envelope"},
            {8270, "Mail Class: Priority Mail International\nPrice Category: Retail\nPiece Shape: Padded Flat Rate Envelope"},
            {8417, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Padded Flat Rate Envelope"},
            {8022, "Mail Class: Priority Mail International\nPrice Category: Commercial Base\nPiece Shape: Other than Flat Rate"},
            {8321, "Mail Class: Priority Mail International\nPrice Category: Commercial Plus\nPiece Shape: Other than Flat Rate"},
            {8122, "Mail Class: Priority Mail International\nPrice Category: Retail\nPiece Shape: Other than Flat Rate"},
            {8420, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Other than Flat Rate"},
            {8504, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box A\nRegional Price Group: Canada"},
            {8505, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box A\nRegional Price Group: Latin America"},
            {8506, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box A\nRegional Price Group: Asia"},
            {8507, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box A\nRegional Price Group: Western Europe"},
            {8508, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box A\nRegional Price Group: India"},
            {8509, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box A\nRegional Price Group: Australia and New Zealand"},
            {8510, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box A\nRegional Price Group: Middle East"},
            {8511, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box A\nRegional Price Group: Other"},
            {8512, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box B\nRegional Price Group: Canada"},
            {8513, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box B\nRegional Price Group: Latin America"},
            {8514, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box B\nRegional Price Group: Asia"},
            {8515, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box B\nRegional Price Group: Western Europe"},
            {8516, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box B\nRegional Price Group: India"},
            {8517, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box B\nRegional Price Group: Australia and New Zealand"},
            {8518, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box B\nRegional Price Group: Middle East"},
            {8519, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box B\nRegional Price Group: Other"},
            {8520, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box C\nRegional Price Group: Canada"},
            {8521, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box C\nRegional Price Group: Latin America"},
            {8522, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box C\nRegional Price Group: Asia"},
            {8523, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box C\nRegional Price Group: Western Europe"},
            {8524, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box C\nRegional Price Group: India"},
            {8525, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box C\nRegional Price Group: Australia and New Zealand"},
            {8526, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box C\nRegional Price Group: Middle East"},
            {8527, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Regional Rate Box C\nRegional Price Group: Other"},
            {8200, "Mail Class: Priority Mail International\nPrice Category: Commercial Base\nPiece Shape: Small Flat Rate Envelope"},
            {8309, "Mail Class: Priority Mail International\nPrice Category: Commercial plus\nPiece Shape: Small Flat Rate Envelope"},
            {8210, "Mail Class: Priority Mail International\nPrice Category: Retail\nPiece Shape: Small Flat Rate Envelope"},
            {8408, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Small Flat Rate Envelope"},
            {8240, "Mail Class: Priority Mail International\nPrice Category: Commercial Base\nPiece Shape: Unsupported"},
            {8317, "Mail Class: Priority Mail International\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
            {8250, "Mail Class: Priority Mail International\nPrice Category: Retail\nPiece Shape: Unsupported"},
            {8416, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Unsupported"},
            {8280, "Mail Class: Priority Mail International\nPrice Category: Commercial Base\nPiece Shape: Unsupported"},
            {8319, "Mail Class: Priority Mail International\nPrice Category: Commercial Plus\nPiece Shape: Unsupported"},
            {8290, "Mail Class: Priority Mail International\nPrice Category: Retail\nPiece Shape: Unsupported"},
            {8418, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Unsupported"},
            {8300, "Mail Class: Priority Mail International\nPrice Category: Commercail Base\nPiece Shape: Unsupported"},
            {8320, "Mail Class: Priority Mail International\nPrice Category: Commercail Plus\nPiece Shape: Unsupported"},
            {8310, "Mail Class: Priority Mail International\nPrice Category: Retail\nPiece Shape: Unsupported"},
            {8419, "Mail Class: Priority Mail International\nPrice Category: Contract\nPiece Shape: Unsupported"},
            {8030, "Mail Class: First-Class Mail International\nPrice Category: All\nPiece Shape: Other"},
			{8031, "Mail Class: First-Class Mail International\nPrice Category: All\nPiece Shape: Letter"},
			{8032, "Mail Class: First-Class Mail International\nPrice Category: All\nPiece Shape: Large Envelope"},
			{8033, "Mail Class: First-Class Package International Service\nPrice Category: Retail\nPiece Shape: Package"},
			{8034, "Mail Class: First-Class Package International Service\nPrice Category: Commercial Base\nPiece Shape: Package"},
			{8035, "Mail Class: First-Class Package International Service\nPrice Category: Commercial Plus\nPiece Shape: Package"},
			{8036, "Mail Class: First-Class Package International Service\nPrice Category: Contract\nPiece Shape: Package"},
			{8001, "Mail Class: International Global Express Guaranteed\nPrice Category: Commercial Base\nPiece Shape: All"},
			{8201, "Mail Class: International Global Express Guaranteed\nPrice Category: Commercial Plus\nPiece Shape: All"},
            {8101, "Mail Class: International Global Express Guaranteed\nPrice Category: Retail\nPiece Shape: All"},
			{8400, "Mail Class: International Global Express Guaranteed\nPrice Category: Contract\nPiece Shape: Unsupported"}
		};

		/// <summary>
		/// Filled once by the static constructor from fourDigitMailCategoryDescription_ and read
		/// afterwards by GetFourDigitMailCategoryDiscription. The CLR runs a static constructor
		/// only once, so the map is fully built before any static method reads it.
		/// </summary>
		private static Dictionary<int, string> descriptionMap_ = new Dictionary<int, string>();

        /// <summary>
        /// Maps a code to the PriceCategory of the first row in priceCategoryLookupNewPostJune2019_
        /// that lists it. GetPriceCategory consults it last, after the Jan2020 map.
        /// </summary>
        private static Dictionary<int, PriceCategory> priceCategoryLookupMapNewPostJune2019_ = new Dictionary<int, PriceCategory>();
		/// <summary>
		/// Built like the map above, but from priceCategoryLookupNewPostJan2020_. GetPriceCategory
		/// always checks it before the June2019 map, so a code present in both is answered from
		/// here.
		/// </summary>
		private static Dictionary<int, PriceCategory> priceCategoryLookupMapNewPostJan2020_ = new Dictionary<int, PriceCategory>();
		/// <summary>
		/// Holds only the codes in priceCategoryLookupNewPostJuly2022_. GetPriceCategory reads it
		/// only when specialRatingRule reaches NewPostJuly20222022SpecialRatingRule.
		/// </summary>
		private static Dictionary<int, PriceCategory> priceCategoryLookupMapNewPostJuly2022_ = new Dictionary<int, PriceCategory>();

        /// <summary>
        /// Starts at -1 and is replaced only when the configured reseller ID parses as an int.
        /// GetFourDigitMailCategory compares resellerId against it before anything else. While the
        /// setting is missing or unparsable, a resellerId of -1 therefore matches and yields code
        /// 6000.
        /// </summary>
        private static int PHOTOSTAMPS_PLATFORM = -1;

        /// <summary>
        /// Runs once, before the first use of the type. All static field initializers run before
        /// this body, including the three lookup arrays declared below it, so the loops never see
        /// null arrays. Any exception thrown here becomes a TypeInitializationException, and the
        /// type stays unusable afterwards. Causes include a duplicate description code, a bad cast,
        /// or a registry or config failure inside GetConfigString.
        /// </summary>
        static RateCategory()
        {
            // Length on a two-dimensional array counts every cell, so halving it gives the row
            // count only because each row has exactly two columns. A table of 3 rows has 6 cells,
            // giving i from 0 to 2. A third column would break this count.
            for (int i = 0; i < fourDigitMailCategoryDescription_.Length / 2; i++)
            {
                // Unboxing needs an int in column 0 and a string in column 1. Any other type
                // throws InvalidCastException. Add also throws if a code appears in two rows.
                descriptionMap_.Add((int)fourDigitMailCategoryDescription_[i, 0], (string)fourDigitMailCategoryDescription_[i, 1]);
            }

            // The same two-column row count: this table has four rows, one per PriceCategory, each
            // holding a list of codes.
            for (int i = 0; i < priceCategoryLookupNewPostJune2019_.Length / 2; i++)
            {
                // Column 1 of each row is an int[] of codes, and column 0 is the boxed
                // PriceCategory those codes belong to.
                int[] fourDigitMailCategories = (int[])priceCategoryLookupNewPostJune2019_[i, 1];
                for (int j = 0; j < fourDigitMailCategories.Length; j++)
                {
                    // The ContainsKey guard makes a repeated code harmless instead of throwing.
                    // The first row that lists a code decides its category. If a code appeared
                    // under both Retail and CommercialBase, Retail would win because its row comes
                    // first.
                    if (!priceCategoryLookupMapNewPostJune2019_.ContainsKey(fourDigitMailCategories[j]))
                    {
                        priceCategoryLookupMapNewPostJune2019_.Add(fourDigitMailCategories[j], (PriceCategory)priceCategoryLookupNewPostJune2019_[i, 0]);
                    }
                }
            }

			// The same first-row-wins fill for priceCategoryLookupNewPostJan2020_. Its rows and
			// order match the June2019 table, so the same precedence applies.
			for (int i = 0; i < priceCategoryLookupNewPostJan2020_.Length / 2; i++)
			{
				int[] fourDigitMailCategories = (int[])priceCategoryLookupNewPostJan2020_[i, 1];
				for (int j = 0; j < fourDigitMailCategories.Length; j++)
				{
					if (!priceCategoryLookupMapNewPostJan2020_.ContainsKey(fourDigitMailCategories[j]))
					{
						priceCategoryLookupMapNewPostJan2020_.Add(fourDigitMailCategories[j], (PriceCategory)priceCategoryLookupNewPostJan2020_[i, 0]);
					}
				}
			}

			// The July2022 table has only CommercialBase and Contract rows. Its map therefore
			// never answers Retail or Commercial Plus, and other codes fall through to the older
			// maps in GetPriceCategory.
			for (int i = 0; i < priceCategoryLookupNewPostJuly2022_.Length / 2; i++)
			{
				int[] fourDigitMailCategories = (int[])priceCategoryLookupNewPostJuly2022_[i, 1];
				for (int j = 0; j < fourDigitMailCategories.Length; j++)
				{
					if (!priceCategoryLookupMapNewPostJuly2022_.ContainsKey(fourDigitMailCategories[j]))
					{
						priceCategoryLookupMapNewPostJuly2022_.Add(fourDigitMailCategories[j], (PriceCategory)priceCategoryLookupNewPostJuly2022_[i, 0]);
					}
				}
			}

            // GetConfigString returns null when the setting is absent, empty, or contains a
            // placeholder that cannot be resolved from the registry.
            var configSetting = GetConfigString("InternalPhotostampsResellerID");

            int photostampsPlatform;
            // int.TryParse returns false for null instead of throwing, so a missing setting leaves
            // PHOTOSTAMPS_PLATFORM at -1. A value such as "12a" also fails and keeps -1, while
            // "4021" would set it to 4021.
            Boolean canadaPostTryParseSuccess = int.TryParse(configSetting, out photostampsPlatform);
            if (canadaPostTryParseSuccess)
            {
                PHOTOSTAMPS_PLATFORM = photostampsPlatform;
            }
        }

        /// <summary>
        /// Each row pairs a PriceCategory with the codes that belong to it. Only the static
        /// constructor reads this array, copying it into priceCategoryLookupMapNewPostJune2019_, so
        /// changing it later has no effect on lookups. Some codes here, such as 1235 and 1236, have
        /// no row in fourDigitMailCategoryDescription_. GetPriceCategory(1236) therefore returns
        /// CommercialBase, while the description lookup for 1236 returns an empty string.
        /// </summary>
        private static object[,] priceCategoryLookupNewPostJune2019_ = {
            {
                PriceCategory.Retail,
                new int[] {1100, 1105, 1103, 1104, 4310, 4410, 7100, 7103, 7314, 7204, 7304, 7424, 7600, 7601, 7602, 7620, 7629, 7630, 7631, 7632, 7714, 8030, 8031, 8032, 8033, 8127, 8120, 8230, 8126, 8125, 8128, 8121, 8124, 8123, 8270, 8122, 8112, 8110, 8014, 8016, 8017, 8305, 8500, 8111, 7611,
				7106, 7119, 7104, 7120, 7113, 7114, 7115, 7116, 7117, 7118,
				4120, 4121, 4122}
            },

            {
                PriceCategory.CommercialBase,
                new int[] {1101, 1106, 1112, 1120, 1130, 1231, 1236, 4230, 4550, 4551, 4610, 4630, 7000, 7003, 7311, 7201, 7305, 7407, 7408, 7423, 7500, 7520, 7529, 7530, 7531, 7532, 7712, 8034, 8027, 8020, 8220, 8026, 8025, 8028, 8021, 8024, 8023, 8260, 8022, 8012, 8010, 8013, 8015, 8421, 8424,
				8501, 8011, 4552,
				7511, 7004, 7139, 7110, 7140, 7123, 7124, 7129, 7130, 7133, 7134}
            },

            {
                PriceCategory.CommercialPlus,
                new int[] {7006, 7008, 7312, 7203, 7400, 7401, 7306, 7402, 7403, 7404, 7405, 7406, 7420, 7429, 7421, 7430, 7431, 7432, 7506, 7557, 7560, 7563, 7566, 7713, 8035, 8307, 8308, 8428, 8311, 8312, 8313, 8314, 8315, 8316, 8318, 8321, 8212, 8427, 8303, 8304, 8422, 8425, 8502, 8306,
				7411, 7801, 7802, 7803, 7804, 7805, 7559, 7562, 7565, 7568,
				7107, 7141, 7111, 7142, 7125, 7126, 7131, 7132, 7135, 7136}
            },

            {
                PriceCategory.Contract,
                new int[] {1233, 1235, 7010, 7040, 7313, 7200, 7307, 7422, 7501, 7502, 7503, 7504, 7505, 7507, 7508, 7558, 7561, 7564, 7567, 7700, 7710, 7711, 7720, 7730, 7740, 7750, 8036, 8406, 8407, 8409, 8410, 8411, 8412, 8413, 8414, 8415, 8417, 8504, 8505, 8506, 8507, 8508, 8509, 8510, 8511,
				8512, 8513, 8514, 8515, 8516, 8517, 8518, 8519, 8520, 8521, 8522, 8523, 8524, 8525, 8526, 8527, 8420, 8401, 8402, 8403, 8404, 8423, 8426, 8503, 8405, 8400,
				4553, 4554, 4555, 7702, 7901, 7902, 7903, 7904, 7905, 7579, 7572, 7575, 7578,
				7108, 7143, 7112, 7144, 7121, 7122, 7127, 7128, 7137, 7138}
            }
        };

		/// <summary>
		/// Same four-row layout as the June2019 table. Its Retail row also lists 4124, the code
		/// GetFourDigitMailCategory returns for dim-weight RetailGround pieces. Because
		/// GetPriceCategory checks this map before the June2019 one, any code listed here is
		/// answered from this table.
		/// </summary>
		private static object[,] priceCategoryLookupNewPostJan2020_ = {
			{
				PriceCategory.Retail,
				new int[] {1100, 1105, 1103, 1104, 4310, 4410, 7100, 7103, 7314, 7204, 7304, 7424, 7600, 7601, 7602, 7620, 7629, 7630, 7631, 7632, 7714, 8030, 8031, 8032, 8033, 8127, 8120, 8230, 8126, 8125, 8128, 8121, 8124, 8123, 8270, 8122, 8112, 8110, 8014, 8016, 8017, 8305, 8500, 8111, 7611,
				7106, 7119, 7104, 7120, 7113, 7114, 7115, 7116, 7117, 7118,
				4120, 4121, 4122, 4124}
			},

			{
				PriceCategory.CommercialBase,
				new int[] {1101, 1106, 1112, 1120, 1130, 1231, 1236, 4230, 4550, 4551, 4610, 4630, 7000, 7003, 7311, 7201, 7305, 7407, 7408, 7423, 7500, 7520, 7529, 7530, 7531, 7532, 7712, 8034, 8027, 8020, 8220, 8026, 8025, 8028, 8021, 8024, 8023, 8260, 8022, 8012, 8010, 8013, 8015, 8421, 8424,
				8501, 8011, 4552,
				7511, 7004, 7139, 7110, 7140, 7123, 7124, 7129, 7130, 7133, 7134}
			},

			{
				PriceCategory.CommercialPlus,
				new int[] {7006, 7008, 7312, 7203, 7400, 7401, 7306, 7402, 7403, 7404, 7405, 7406, 7420, 7429, 7421, 7430, 7431, 7432, 7506, 7557, 7560, 7563, 7566, 7713, 8035, 8307, 8308, 8428, 8311, 8312, 8313, 8314, 8315, 8316, 8318, 8321, 8212, 8427, 8303, 8304, 8422, 8425, 8502, 8306,
				7411, 7801, 7802, 7803, 7804, 7805, 7559, 7562, 7565, 7568,
				7107, 7141, 7111, 7142, 7125, 7126, 7131, 7132, 7135, 7136}
			},

			{
				PriceCategory.Contract,
				new int[] {1233, 1235, 7010, 7040, 7313, 7200, 7307, 7422, 7501, 7502, 7503, 7504, 7505, 7507, 7508, 7558, 7561, 7564, 7567, 7700, 7710, 7711, 7720, 7730, 7740, 7750, 8036, 8406, 8407, 8409, 8410, 8411, 8412, 8413, 8414, 8415, 8417, 8504, 8505, 8506, 8507, 8508, 8509, 8510, 8511,
				8512, 8513, 8514, 8515, 8516, 8517, 8518, 8519, 8520, 8521, 8522, 8523, 8524, 8525, 8526, 8527, 8420, 8401, 8402, 8403, 8404, 8423, 8426, 8503, 8405, 8400,
				4553, 4554, 4555, 7702, 7901, 7902, 7903, 7904, 7905, 7579, 7572, 7575, 7578,
				7108, 7143, 7112, 7144, 7121, 7122, 7127, 7128, 7137, 7138}
			}
		};

		/// <summary>
		/// Lists the cubic-tier codes that GetFourDigitMailCategory produces once the
		/// NewPostJuly20222022SpecialRatingRule applies. The CommercialBase row holds the Priority
		/// Mail 748x/749x codes and the Parcel Select commercial codes, and the Contract row holds
		/// the Parcel Select contract codes. None of these codes has a row in the description
		/// table, so their description lookups return an empty string.
		/// </summary>
		private static object[,] priceCategoryLookupNewPostJuly2022_ = {
			{
				PriceCategory.CommercialBase,
				new int[] {4556, 4557, 4558, 4559, 4560, 4521, 4522, 4523, 4524, 4525, 4566, 4567, 4568, 4569, 4570, 4531, 4532, 4533, 4534, 4535,
				7480, 7481, 7482, 7483, 7484, 7490, 7491, 7492, 7493, 7494}
			},

			{
				PriceCategory.Contract,
				new int[] {4561, 4562, 4563, 4564, 4565, 4526, 4527, 4528, 4529, 4519, 4571, 4572, 4573, 4574, 4575, 4536, 4537, 4538, 4539, 4541}
			}
		};

		/// <summary>
		/// Unknown codes give string.Empty rather than null or an exception. Example: 0, which
		/// GetFourDigitMailCategory returns when no branch assigns a code, and 2011, returned for
		/// FormFactor.ffOther, both have no row and yield an empty string. Code 1104 yields "Mail
		/// Class: First Class\nPrice Category: Retail Single Piece\nPiece Shape: Postcard".
		/// </summary>
		public static string GetFourDigitMailCategoryDiscription(int fourDigitMailCategory)
        {
            if (descriptionMap_.ContainsKey(fourDigitMailCategory))
            {
                return descriptionMap_[fourDigitMailCategory];
            }

            return string.Empty;
        }

        /// <summary>
        /// Looks up a code in up to three maps, newest first, and falls back to Retail for any code
        /// found nowhere. Traces: 4124 is found in the Jan2020 map, giving Retail. 7480 with a rule
        /// below NewPostJuly20222022SpecialRatingRule misses every map and also gives Retail. The
        /// same code at or above that rule gives CommercialBase. A Retail result can therefore mean
        /// either a listed Retail code or an unknown one.
        /// </summary>
        public static PriceCategory GetPriceCategory(int fourDigitMailCategory, int specialRatingRule)
        {
			// The July2022 map is gated on specialRatingRule. Its codes are invisible for older
			// rules, even though GetFourDigitMailCategory only produces them at or above that
			// rule.
			if (specialRatingRule >= (int)SpecialRatingRules.NewPostJuly20222022SpecialRatingRule && priceCategoryLookupMapNewPostJuly2022_.ContainsKey(fourDigitMailCategory))
			{
				return priceCategoryLookupMapNewPostJuly2022_[fourDigitMailCategory];
			}
			else if (priceCategoryLookupMapNewPostJan2020_.ContainsKey(fourDigitMailCategory))
			{
				// Reached for any rule when the July2022 map was skipped or missed. A code listed
				// in both older maps is always answered by this one.
				return priceCategoryLookupMapNewPostJan2020_[fourDigitMailCategory];
			}
            else if (priceCategoryLookupMapNewPostJune2019_.ContainsKey(fourDigitMailCategory))
            {
                // Only codes absent from the Jan2020 map reach the June2019 map.
                return priceCategoryLookupMapNewPostJune2019_[fourDigitMailCategory];
            }
            else
            {
                //ERR
                return PriceCategory.Retail;
            }
        }

        /// <summary>
        /// Builds the code through two early exits and then a switch on mailService. Inside the
        /// switch, nested tests on formFactor and priceCategory pick a literal code, while
        /// specialRatingRule comparisons switch between older and newer code sets. The rule is
        /// compared by its integer value, so the outcome depends on the numeric order of the
        /// SpecialRatingRules members. Combinations that no branch handles return 0. Every code
        /// assigned is a four-digit literal, so the final int cast never changes a value.
        /// </summary>
        public static int GetFourDigitMailCategory
    (
      MailService mailService,
      FormFactor formFactor,
      PriceCategory priceCategory,
      bool nonMachinable,
      bool isAPOFPO,
      bool halfPoundOrLess,
      CubicTier cubicTier,
      bool expressSundayAndHolydayDelivery,
      bool express1030Delivery,
      int priceGroup,
      bool parcel_select_light_weight_machinable,
      bool parcel_select_light_weight_nonmachinable,
      bool isCubicSoftPak,
      bool pmod_isNonDDU,
      bool isDimWeight,
      int specialRatingRule,
      bool nonMachinableSurchargeApplied,
      bool isSWSIBMKioskPrint,
      int resellerId
    )
        {
            // 0 means no code was chosen. It survives to the return for unhandled combinations,
            // for example Critical at or after Michigan2013SpecialRatingRule, or an Express
            // FlatRateBox under that rule.
            UInt32 fourDigitMailCategory = 0;

            // The reseller match overrides every other argument. A matching resellerId returns
            // 6000 even for Priority or international services, before the form factor is
            // examined.
            if (resellerId == PHOTOSTAMPS_PLATFORM)
            {
                fourDigitMailCategory = 6000;
                return (int)fourDigitMailCategory;
            }
            // ffOther returns 2011 for every mail service, because this test comes before the
            // switch. The reseller test still wins over it. Code 2011 has no description row and
            // no price-category entry, so it reads back as an empty string and Retail.
            if (formFactor == FormFactor.ffOther)
            {
                fourDigitMailCategory = 2011;
                return (int)fourDigitMailCategory;
            }

            // Any MailService value without its own case reaches default and returns 0.
            switch (mailService)
            {
                // First Class groups form factors into postcards, flat-like envelopes,
                // package-like forms and Envelope. Every other form falls to the last two price
                // tests.
                case MailService.FirstClass:
                    // Postcards use only two codes: Retail gives 1104, and every other price
                    // category, including Contract, gives 1120.
                    if (formFactor == FormFactor.Postcard)
                    {
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 1104;
                        }
                        else
                        {
                            fourDigitMailCategory = 1120;
                        }
                    }
                    else if
                    (
                      (formFactor == FormFactor.FlatRateEnvelope) ||
                      (formFactor == FormFactor.LegalFlatRateEnvelope) ||
                      (formFactor == FormFactor.NonStandardEnvelope)
                    )
                    {
                        // FlatRateEnvelope, LegalFlatRateEnvelope and NonStandardEnvelope are all
                        // priced as flats under First Class: Retail gives 1102 and any other
                        // category gives 1112.
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 1102;
                        }
                        else
                        {
                            fourDigitMailCategory = 1112;
                        }
                    }
                    else if
                    (
                      (formFactor == FormFactor.Package) ||
                      (formFactor == FormFactor.ThickEnvelope) ||
                      (formFactor == FormFactor.NormalPackage) ||
                      (formFactor == FormFactor.LargePackage) ||
                      (formFactor == FormFactor.OversizedPackage)
                    )
                    {
                        // Each of the four price categories gets its own package code. A
                        // priceCategory outside those four leaves 0. Example: CommercialBase with
                        // nonMachinableSurchargeApplied gives 1236, and without it gives 1231.
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 1103;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            // This surcharge flag is read only for First Class packages in the
                            // CommercialBase and Contract categories.
                            if (nonMachinableSurchargeApplied)
                            {
                                fourDigitMailCategory = 1236;
                            }
                            else
                            {
                                fourDigitMailCategory = 1231;
                            }
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            // From Michigan2013SpecialRatingRule on, Commercial Plus packages
                            // share code 1231 with Commercial Base. Earlier rules give 1232.
                            if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                            {
                                fourDigitMailCategory = 1231;
                            }
                            else
                            {
                                fourDigitMailCategory = 1232;
                            }
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            // With the surcharge Contract gives 1235, otherwise 1233. Neither call
                            // depends on specialRatingRule.
                            if (nonMachinableSurchargeApplied == true)
                            {
                                fourDigitMailCategory = 1235;
                            }
                            else
                            {
                                fourDigitMailCategory = 1233;
                            }
                        }
                    }
                    else if (formFactor == FormFactor.Envelope)
                    {
                        // Kiosk Retail envelopes choose by machinability and rule. Nonmachinable
                        // gives 1105 from Michigan2013SpecialRatingRule on and 1110 before it.
                        // Machinable gives 1100 from that rule on and 1101 before it. Trace:
                        // kiosk, Retail, machinable, an older rule gives 1101.
                        if (isSWSIBMKioskPrint && priceCategory == PriceCategory.Retail)
                        {
                            if (nonMachinable == true)
                            {
                                if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                                {
                                    fourDigitMailCategory = 1105;
                                }
                                else
                                {
                                    fourDigitMailCategory = 1110;
                                }
                            }
                            else if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                            {
                                fourDigitMailCategory = 1100;
                            }
                            else
                            {
                                fourDigitMailCategory = 1101;
                            }
                        }
                        else if (!isSWSIBMKioskPrint && priceCategory == PriceCategory.Retail)
                        {
                            // For non-kiosk Retail envelopes, nonmachinable gives 1106 from
                            // Michigan2013SpecialRatingRule on and 1110 before it. Machinable ones
                            // always get 1101, whatever the rule, unlike the kiosk path, which
                            // switches to 1100.
                            if (nonMachinable == true)
                            {
                                if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                                {
                                    fourDigitMailCategory = 1106;
                                }
                                else
                                {
                                    fourDigitMailCategory = 1110;
                                }
                            }
                            else
                            {
                                fourDigitMailCategory = 1101;
                            }
                        }
                        else
                        {
                            // Any non-Retail envelope gets 1130, regardless of the kiosk flag,
                            // machinability or rule.
                            fourDigitMailCategory = 1130;
                        }
                    }
                    else if (priceCategory == PriceCategory.Retail)
                    {
                        // Forms not matched above, such as Bills, are priced by category alone.
                        // Retail gives 1100 from Michigan2013SpecialRatingRule on and 1101 before
                        // it.
                        if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                        {
                            fourDigitMailCategory = 1100;
                        }
                        else
                        {
                            fourDigitMailCategory = 1101;
                        }
                    }
                    else
                    {
                        // Every non-Retail category for these remaining forms gives 1105 from
                        // Michigan2013SpecialRatingRule on and 1111 before it.
                        if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                        {
                            fourDigitMailCategory = 1105;
                        }
                        else
                        {
                            fourDigitMailCategory = 1111;
                        }
                    }

                    break;
                case MailService.PresortFirstClass:
                    // Presort First Class has codes only under rules older than
                    // Michigan2013SpecialRatingRule: CommercialBase gives 1113 and CommercialPlus
                    // gives 1117. Retail, Contract, and any call at or after that rule return 0.
                    if (specialRatingRule < (Int32) SpecialRatingRules.Michigan2013SpecialRatingRule)
                    {
                        if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 1113;
                        }
                        else if(priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 1117;
                        }
                    }

                    break;

                case MailService.Priority:
                    // Priority checks the flat-rate and regional forms one by one, each mapping
                    // the four price categories to four distinct codes. Forms matching none of
                    // these tests fall through to the generic price-category branches below.
                    // There, dim weight and cubic tier can refine the code.
                    if (formFactor == FormFactor.FlatRateEnvelope)
                    {
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 7620;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 7520;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7420;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7710;// never store these codes in the rate code field //
                        }

                    }
                    else if ((formFactor == FormFactor.LegalFlatRateEnvelope))
                    {
                        // LegalFlatRateEnvelope follows the same pattern with its own four codes:
                        // Retail 7714, CommercialBase 7712, CommercialPlus 7713, Contract 7711.
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 7714;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 7712;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7713;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7711;// never store these codes in the rate code field //
                        }

                    }
                    else if (formFactor == FormFactor.RegionalRateBoxA)
                    {
                        // Regional Rate Box A codes come from two series (76xx, 74xx, 75xx), so
                        // the code's leading digits do not mark the price category.
                        // GetPriceCategory is the way to read the category back.
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 7601;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 7407;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7406;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7507;
                        }

                    }
                    else if (formFactor == FormFactor.RegionalRateBoxB)
                    {
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 7602;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 7408;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7506;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7508;
                        }

                    }
                    else if (formFactor == FormFactor.RegionalRateBoxC && specialRatingRule < (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                    {
                        // Box C is matched only before Michigan2013SpecialRatingRule. From that
                        // rule on, a RegionalRateBoxC piece skips this branch, matches no later
                        // form test and takes the generic path. For example, Retail gives 7600, or
                        // 7611 with dim weight.
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 7603;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 7409;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7606;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7509;
                        }

                    }
                    else if (formFactor == FormFactor.PaddedFlatRateEnvelope)
                    {
                        // PaddedFlatRateEnvelope: Retail 7424, CommercialBase 7423, CommercialPlus
                        // 7421, Contract 7422, with no dependence on the rule or flags.
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 7424;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 7423;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7421;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7422;
                        }

                    }
                    else if (formFactor == FormFactor.SmallFlatRateBox)
                    {
                        // SmallFlatRateBox maps the four categories to 7629, 7529, 7429 and 7720,
                        // in the order Retail, CommercialBase, CommercialPlus, Contract.
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 7629;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 7529;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7429;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7720;
                        }

                    }
                    else if (formFactor == FormFactor.FlatRateBox)
                    { //Medium flat rate box
                        // FlatRateBox uses the 7630 / 7530 / 7430 / 7730 set for Retail,
                        // CommercialBase, CommercialPlus and Contract. Rule and size flags are
                        // ignored here.
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 7630;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 7530;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7430;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7730;
                        }

                    }
                    else if (formFactor == FormFactor.LargeFlatRateBox)
                    {
                        // isAPOFPO is read only here in the whole method. For LargeFlatRateBox it
                        // selects the 7632/7532/7432/7750 set over the plain 7631/7531/7431/7740
                        // set.
                        if (isAPOFPO)
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 7632;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 7532;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 7432;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 7750;
                            }
                        }
                        else
                        {
                            // Without the APO/FPO flag the large box codes follow the same
                            // category order: Retail 7631, CommercialBase 7531, CommercialPlus
                            // 7431, Contract 7740.
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 7631;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 7531;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 7431;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 7740;
                            }

                        }
                    }
                    else if (formFactor == FormFactor.OpenAndDistributeFullTrayBox)
                    {
                        // The four open-and-distribute tray forms accept only CommercialPlus and
                        // Contract. Retail and CommercialBase trays return 0. Each branch first
                        // sets a base code, and from Michigan2013SpecialRatingRule on swaps in a
                        // Non DDU code when pmod_isNonDDU is set. Trace: full tray,
                        // CommercialPlus, Non DDU, an older rule gives 7557, and a newer rule
                        // gives 7559.
                        if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7557;
                            if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                            {
                                // Before Michigan2013SpecialRatingRule, pmod_isNonDDU is ignored
                                // and the base code stays.
                                if (pmod_isNonDDU)
                                    fourDigitMailCategory = 7559;
                            }
                        }

                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7558;
                            if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                            {
                                if (pmod_isNonDDU)
                                    fourDigitMailCategory = 7579;
                            }
                        }

                    }
                    else if (formFactor == FormFactor.OpenAndDistributeHalfTrayBox)
                    {
                        // Half tray box: CommercialPlus gives 7560 (7562 when Non DDU) and
                        // Contract gives 7561 (7572 when Non DDU), with the Non DDU switch gated
                        // on the same rule as the full tray.
                        if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7560;
                            if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                            {
                                if (pmod_isNonDDU)
                                    fourDigitMailCategory = 7562;
                            }
                        }

                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7561;// never store these codes in the rate code field //
                            if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                            {
                                if (pmod_isNonDDU)
                                    fourDigitMailCategory = 7572;
                            }
                        }

                    }
                    else if (formFactor == FormFactor.OpenAndDistributeEmmTrayBox)
                    {
                        // EMM tray box: CommercialPlus gives 7563 or 7565, and Contract gives 7564
                        // or 7575. The second code in each pair needs both pmod_isNonDDU and
                        // Michigan2013SpecialRatingRule or later.
                        if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7563;
                            if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                            {
                                if (pmod_isNonDDU)
                                    fourDigitMailCategory = 7565;
                            }
                        }

                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7564; // never store these codes in the rate code field //
                            if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                            {
                                if (pmod_isNonDDU)
                                    fourDigitMailCategory = 7575;
                            }
                        }

                    }
                    else if (formFactor == FormFactor.OpenAndDistributeFlatTubTrayBox)
                    {
                        // Flat tub tray box: CommercialPlus gives 7566 or 7568, and Contract gives
                        // 7567 or 7578, following the same Non DDU rule as the other tray forms.
                        if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7566;
                            if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                            {
                                if (pmod_isNonDDU)
                                    fourDigitMailCategory = 7568;
                            }
                        }

                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7567;// never store these codes in the rate code field //
                            if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                            {
                                if (pmod_isNonDDU)
                                    fourDigitMailCategory = 7578;
                            }
                        }

                    }
                    else if (priceCategory == PriceCategory.Retail)
                    {
                        // The generic Retail path gives 7600, replaced by 7611 when isDimWeight is
                        // set and the rule is Michigan2013SpecialRatingRule or later. Cubic tier
                        // is never read for Retail.
                        fourDigitMailCategory = 7600;
                        if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                        {
                            if (isDimWeight)
                                fourDigitMailCategory = 7611;
                        }

                    }
                    else if (priceCategory == PriceCategory.CommercialBase)
                    {
                        // The generic CommercialBase code is 7500 unless the dim-weight or cubic
                        // refinements below replace it.
                        fourDigitMailCategory = 7500;
                        if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                        {
                            if (isDimWeight)
                            {
                                fourDigitMailCategory = 7511;
                                // This break leaves the whole mailService switch, not just the if,
                                // so the cubic test below is skipped. Dim weight therefore beats
                                // cubic tier: isDimWeight with Tier2 under the July2022 rule
                                // returns 7511, not 7481.
                                break;
                            }
                        }
                            

                        // Cubic codes for Commercial Base exist only from
                        // NewPostJuly20222022SpecialRatingRule on, and only for Tier1 to Tier5. A
                        // higher tier matches no case and leaves 7500. Trace: Tier3 with
                        // isCubicSoftPak gives 7492, and without it 7482.
                        if (specialRatingRule >= (Int32) SpecialRatingRules.NewPostJuly20222022SpecialRatingRule && cubicTier != CubicTier.TierNone)
                        {
                            switch (cubicTier)
                            {
                                case CubicTier.Tier1:
                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 7490 : 7480);
                                    break;
                                case CubicTier.Tier2:
                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 7491 : 7481);
                                    break;
                                case CubicTier.Tier3:
                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 7492 : 7482);
                                    break;
                                case CubicTier.Tier4:
                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 7493 : 7483);
                                    break;
                                case CubicTier.Tier5:
                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 7494 : 7484);
                                    break;
                            }
                        }
                    }
                    else if (priceCategory == PriceCategory.CommercialPlus)
                    {

                        // Commercial Plus checks dim weight first, as Commercial Base does. The
                        // rule threshold here is Michigan2013SpecialRatingRule, not the July2022
                        // rule.
                        if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                        {
                            if (isDimWeight)
                            {
                                fourDigitMailCategory = 7411;
                                // Like the CommercialBase break, this exits the mailService
                                // switch, so the cubic switch below never runs for dim-weight
                                // pieces.
                                break;
                            }
                                
                        }

                        // Unlike Commercial Base, Commercial Plus uses cubic tiers under any rule.
                        // The default case catches TierNone and every tier above Tier5.
                        switch (cubicTier)
                        {
                            case CubicTier.Tier1:
                                // Tier1 gives 7401. The soft-pack variant 7801 needs
                                // Michigan2013SpecialRatingRule or later, so before that rule
                                // isCubicSoftPak has no effect. Tiers 2 to 5 follow the same step:
                                // 7402 to 7405, or 7802 to 7805 for soft packs.
                                fourDigitMailCategory = 7401;
                                if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                                {
                                    if (isCubicSoftPak)
                                    {
                                        fourDigitMailCategory = 7801; 
                                    }
                                }

                                break;

                            case CubicTier.Tier2: fourDigitMailCategory = 7402;
                                if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                                {
                                    if (isCubicSoftPak)
                                    {

                                        fourDigitMailCategory = 7802;
                                    }
                                }
                                break;

                            case CubicTier.Tier3:
                                fourDigitMailCategory = 7403;
                                if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                                {
                                    if (isCubicSoftPak)
                                    {
                                        fourDigitMailCategory = 7803; 
                                    }
                                }

                                break;

                            case CubicTier.Tier4:
                                fourDigitMailCategory = 7404;
                                if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                                {
                                    if (isCubicSoftPak)
                                    {
                                        fourDigitMailCategory = 7804; 
                                    }
                                }

                                break;

                            case CubicTier.Tier5:
                                fourDigitMailCategory = 7405;
                                if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                                {
                                    if (isCubicSoftPak)
                                    {
                                        fourDigitMailCategory = 7805; 
                                    }
                                }

                                break;

                            default:
                                {
                                    // The half-pound split applies only before
                                    // Michigan2013SpecialRatingRule. Trace: halfPoundOrLess with
                                    // an older rule gives 7800, and with a newer rule the next
                                    // step overwrites it to 7400.
                                    fourDigitMailCategory = (UInt32)(halfPoundOrLess ? 7800 : 7400);
                                    if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                                    {
	                                    fourDigitMailCategory = 7400;}
                                }
                                break;
                        }
                    }
                    else if (priceCategory == PriceCategory.Contract)
                    {
                        // Contract handles dim weight through an else rather than a break, with
                        // the same effect: 7702 skips the cubic switch.
                        if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule && isDimWeight == true)
                        {
                            fourDigitMailCategory = 7702;
                        }
                        else
                        {
                            // Contract cubic codes mirror Commercial Plus in the 75xx range, with
                            // soft-pack codes 7901 to 7905 from Michigan2013SpecialRatingRule on.
                            // TierNone and tiers above Tier5 reach default.
                            switch (cubicTier)
                            {
                                case CubicTier.Tier1:
                                     fourDigitMailCategory = 7501;
                                    if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                                    {
                                        if (isCubicSoftPak)
                                        {
                                            fourDigitMailCategory = 7901; 
                                        }
                                    }

                                    break;

                                case CubicTier.Tier2: fourDigitMailCategory = 7502;
                                    if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                                    {
                                        if (isCubicSoftPak)
                                        {
                                            fourDigitMailCategory = 7902;
                                        }
                                    }
                                    break;

                                case CubicTier.Tier3: 
                                    fourDigitMailCategory = 7503;
                                    if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                                    {
                                        if (isCubicSoftPak)
                                        {
                                            fourDigitMailCategory = 7903;
                                        }
                                    }

                                    break;

                                case CubicTier.Tier4:
                                    fourDigitMailCategory = 7504;
                                    if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                                    {
                                        if (isCubicSoftPak)
                                        {
                                            fourDigitMailCategory = 7904;
                                        }
                                    }

                                    break;

                                case CubicTier.Tier5:
                                    fourDigitMailCategory = 7505;
                                    if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                                    {
                                        if (isCubicSoftPak)
                                        {
                                            fourDigitMailCategory = 7905;
                                        }
                                    }

                                    break;

                                default:
                                    {
                                        // As in Commercial Plus, halfPoundOrLess chooses 7900 only
                                        // under older rules. From Michigan2013SpecialRatingRule on
                                        // the result is always 7700.
                                        fourDigitMailCategory = (UInt32)(halfPoundOrLess ? 7900 : 7700);
                                        if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                                        {
	                                        fourDigitMailCategory = 7700;}
                                    }
                                    break;
                            }
                        }

                    }
                    // A Priority priceCategory outside the four handled ones, with a form not
                    // matched earlier, leaves 0 here.
                    break;

                case MailService.Express:
                    // The Sunday flag is tested before the 10:30 flag, so a call with both flags
                    // set gets Sunday codes. Under rules older than Michigan2013SpecialRatingRule
                    // every Sunday request returns 7004, whatever the form or price category.
                    if (expressSundayAndHolydayDelivery)
                    {
                        fourDigitMailCategory = 7004;
                        if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                        {
                            // Flat, legal and padded flat-rate envelopes each have four Sunday
                            // codes, one per price category. Example: a CommercialPlus legal
                            // envelope gives 7131.
                            if (formFactor == FormFactor.FlatRateEnvelope)
                            {
                                if (priceCategory == PriceCategory.Retail)
                                {
                                    fourDigitMailCategory = 7113;
                                }
                                else if (priceCategory == PriceCategory.CommercialBase)
                                {
                                    fourDigitMailCategory = 7123;
                                }
                                else if (priceCategory == PriceCategory.CommercialPlus)
                                {
                                    fourDigitMailCategory = 7125;
                                }
                                else if (priceCategory == PriceCategory.Contract)
                                {
                                    fourDigitMailCategory = 7121;
                                }
                            }
                            else if (formFactor == FormFactor.LegalFlatRateEnvelope)
                            {
                                if (priceCategory == PriceCategory.Retail)
                                {
                                    fourDigitMailCategory = 7115;
                                }
                                else if (priceCategory == PriceCategory.CommercialBase)
                                {
                                    fourDigitMailCategory = 7129;
                                }
                                else if (priceCategory == PriceCategory.CommercialPlus)
                                {
                                    fourDigitMailCategory = 7131;
                                }
                                else if (priceCategory == PriceCategory.Contract)
                                {
                                    fourDigitMailCategory = 7127;
                                }

                            }
                            else if (formFactor == FormFactor.PaddedFlatRateEnvelope)
                            {
                                if (priceCategory == PriceCategory.Retail)
                                {
                                    fourDigitMailCategory = 7117;
                                }
                                else if (priceCategory == PriceCategory.CommercialBase)
                                {
                                    fourDigitMailCategory = 7133;
                                }
                                else if (priceCategory == PriceCategory.CommercialPlus)
                                {
                                    fourDigitMailCategory = 7135;
                                }
                                else if (priceCategory == PriceCategory.Contract)
                                {
                                    fourDigitMailCategory = 7137;
                                }

                            }
                            else
                            {
                                // Other forms use Sunday codes by price category. Their dim-weight
                                // variants need newPmodminlb2016SpecialRatingRule, a separate
                                // threshold from the Michigan2013SpecialRatingRule that opened
                                // this block.
                                if (priceCategory == PriceCategory.Retail)
                                {
                                    // Example: Retail with isDimWeight and the 2016 rule gives
                                    // 7119. With dim weight but a rule between the two thresholds
                                    // it gives 7106.
                                    if (specialRatingRule >= (Int32)SpecialRatingRules.newPmodminlb2016SpecialRatingRule && isDimWeight == true)
                                    {
                                        fourDigitMailCategory = 7119;
                                    }
                                    else
                                    {
                                        fourDigitMailCategory = 7106;
                                    }
                                }
                                else if (priceCategory == PriceCategory.CommercialBase)
                                {
                                    if (specialRatingRule >= (Int32)SpecialRatingRules.newPmodminlb2016SpecialRatingRule && isDimWeight == true)
                                    {
                                        fourDigitMailCategory = 7139;
                                    }
                                    else
                                    {
                                        fourDigitMailCategory = 7004;
                                    }
                                }
                                else if (priceCategory == PriceCategory.CommercialPlus)
                                {
                                    if (specialRatingRule >= (Int32)SpecialRatingRules.newPmodminlb2016SpecialRatingRule && isDimWeight == true)
                                    {
                                        fourDigitMailCategory = 7141;
                                    }
                                    else
                                    {
                                        fourDigitMailCategory = 7107;
                                    }
                                }
                                else if (priceCategory == PriceCategory.Contract)
                                {
                                    if (specialRatingRule >= (Int32)SpecialRatingRules.newPmodminlb2016SpecialRatingRule && isDimWeight == true)
                                    {
                                        fourDigitMailCategory = 7143;
                                    }
                                    else
                                    {
                                        fourDigitMailCategory = 7108;
                                    }
                                }
                            }
                        }

                        
                    }
                    else if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule && express1030Delivery)
                    {
                        
                        // The 10:30 flag takes effect only from Michigan2013SpecialRatingRule on.
                        // Under older rules express1030Delivery is ignored and the plain
                        // form-based codes below apply.
                        if (formFactor == FormFactor.FlatRateEnvelope)
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 7114;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 7124;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 7126;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 7122;
                            }
                        }
                        else if (formFactor == FormFactor.LegalFlatRateEnvelope)
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 7116;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 7130;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 7132;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 7128;
                            }

                        }
                        else if (formFactor == FormFactor.PaddedFlatRateEnvelope)
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 7118;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 7134;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 7136;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 7138;
                            }

                        }
                        else
                        {
                            // Non-envelope 10:30 pieces choose dim-weight codes (7120, 7140, 7142,
                            // 7144) only under newPmodminlb2016SpecialRatingRule. Otherwise they
                            // get 7104, 7110, 7111 or 7112.
                            if (priceCategory == PriceCategory.Retail)
                            {
                                if (specialRatingRule >= (Int32)SpecialRatingRules.newPmodminlb2016SpecialRatingRule && isDimWeight == true)
                                {
                                    fourDigitMailCategory = 7120;
                                }
                                else
                                {
                                    fourDigitMailCategory = 7104;
                                }
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                if (specialRatingRule >= (Int32)SpecialRatingRules.newPmodminlb2016SpecialRatingRule && isDimWeight == true)
                                {
                                    fourDigitMailCategory = 7140;
                                }
                                else
                                {
                                    fourDigitMailCategory = 7110;
                                }
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                if (specialRatingRule >= (Int32)SpecialRatingRules.newPmodminlb2016SpecialRatingRule && isDimWeight == true)
                                {
                                    fourDigitMailCategory = 7142;
                                }
                                else
                                {
                                    fourDigitMailCategory = 7111;
                                }
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                if (specialRatingRule >= (Int32)SpecialRatingRules.newPmodminlb2016SpecialRatingRule && isDimWeight == true)
                                {
                                    fourDigitMailCategory = 7144;
                                }
                                else
                                {
                                    fourDigitMailCategory = 7112;
                                }
                            }
                        }
                    }
                    else if (formFactor == FormFactor.FlatRateEnvelope)
                    {
                        // The plain Express codes start here. They are used when neither delivery
                        // option applies, or when the 10:30 flag is set under an older rule.
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 7100;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 7000;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7006;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7010;
                        }
                        
                    }
                    else if (formFactor == FormFactor.LegalFlatRateEnvelope)
                    {
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 7204;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 7201;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7203;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7200;
                        }
                        
                    }
                    else if (formFactor == FormFactor.FlatRateBox)
                    {
                        // Express FlatRateBox has codes only before Michigan2013SpecialRatingRule.
                        // From that rule on this branch assigns nothing, and the call returns 0.
                        if (specialRatingRule < (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 7303;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 7301;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 7302;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 7300;
                            }

                        }
                    }
                    else if (formFactor == FormFactor.PaddedFlatRateEnvelope)
                    {
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 7304;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 7305;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 7306;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 7307;
                        }
                        
                    }
                    else
                    {
                        // Plain Express pieces that are not flat-rate envelopes or boxes are
                        // priced by category. Dim weight again needs
                        // newPmodminlb2016SpecialRatingRule.
                        if (priceCategory == PriceCategory.Retail)
                        {
                            // Example: Retail with isDimWeight under the 2016 rule gives 7314, and
                            // without dim weight 7103.
                            if (specialRatingRule >= (Int32)SpecialRatingRules.newPmodminlb2016SpecialRatingRule && isDimWeight == true)
                            {
                                fourDigitMailCategory = 7314;
                            }
                            else
                            {
                                fourDigitMailCategory = 7103;
                            }
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            if (specialRatingRule >= (Int32)SpecialRatingRules.newPmodminlb2016SpecialRatingRule && isDimWeight == true)
                            {
                                fourDigitMailCategory = 7311;
                            }
                            else
                            {
                                fourDigitMailCategory = 7003;
                            }
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            if (specialRatingRule >= (Int32)SpecialRatingRules.newPmodminlb2016SpecialRatingRule && isDimWeight == true)
                            {
                                fourDigitMailCategory = 7312;
                            }
                            else
                            {
                                fourDigitMailCategory = 7008;
                            }
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            if (specialRatingRule >= (Int32)SpecialRatingRules.newPmodminlb2016SpecialRatingRule && isDimWeight == true)
                            {
                                fourDigitMailCategory = 7313;
                            }
                            else
                            {
                                fourDigitMailCategory = 7040;
                            }
                        }
                    }

                    break;

                case MailService.BoundPrintedMatter:
                    // Bound Printed Matter has one code, 4210, and only for NonStandardEnvelope
                    // under rules older than Michigan2013SpecialRatingRule. Every other call
                    // returns 0.
                    if (specialRatingRule < (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                    {
                        if (formFactor == FormFactor.NonStandardEnvelope)
                        {
                            fourDigitMailCategory = 4210;
                        }
                    }

                    break;

                case MailService.MediaMail:
                    //Media Mail can not be NSA, so no need to check for json property nonmachinableSurcharge
                    if (priceCategory == PriceCategory.Retail)
                    {
                        // nonMachinable changes the code only under rules older than
                        // Michigan2013SpecialRatingRule. Trace: Retail, nonmachinable, an older
                        // rule gives 4320, and a newer rule gives 4310. Any non-Retail category
                        // uses the 46xx pair.
                        fourDigitMailCategory = (UInt32) (nonMachinable && specialRatingRule < (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule ? 4320 : 4310);
                    }
                    else
                    {
                        fourDigitMailCategory = (UInt32) (nonMachinable && specialRatingRule < (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule ? 4620 : 4610);
                    }
                    break;

                case MailService.LibraryMail:
                    //Media Mail can not be NSA, so no need to check for json property nonmachinableSurcharge
                    if (priceCategory == PriceCategory.Retail)
                    {
                        // Same pattern as Media Mail with Library Mail codes. Retail gives 4420 or
                        // 4410, and other categories 4640 or 4630.
                        fourDigitMailCategory = (UInt32)(nonMachinable && specialRatingRule < (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule ? 4420 : 4410);
                    }
                    else
                    {
                        fourDigitMailCategory = (UInt32)(nonMachinable && specialRatingRule < (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule ? 4640 : 4630);
                    }
                    break;

                case MailService.ParcelSelect:
                    // The light-weight machinable flag wins over every other Parcel Select input,
                    // including price category, dim weight and form factor.
                    if (parcel_select_light_weight_machinable)
                    {
                        fourDigitMailCategory = 4230;
                    }
                    else if (parcel_select_light_weight_nonmachinable)
                    {
                        // Light-weight nonmachinable pieces get 4231 only under rules older than
                        // Michigan2013SpecialRatingRule. From that rule on they share 4230 with
                        // machinable ones.
                        fourDigitMailCategory = 4231;
                        if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                        {
                            fourDigitMailCategory = 4230;
                        }
                    }
                    else
                    {
                        if (specialRatingRule >= (Int32)SpecialRatingRules.newPmodminlb2016SpecialRatingRule && isDimWeight) //newPmodminlb2016
                        {

                            // Dim-weight Parcel Select splits only Contract from the rest, so
                            // Retail, CommercialBase and CommercialPlus all give 4551.
                            if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 4554;
                            }
                            else
                            {
                                fourDigitMailCategory = 4551;
                            }

                        }
                        else
                        {
                            // 4550 is the starting value. Under rules older than
                            // Michigan2013SpecialRatingRule it is final for every non-dim-weight,
                            // non-light-weight call.
                            fourDigitMailCategory = 4550;
                            if (specialRatingRule >= (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                            {
                                if (priceCategory == PriceCategory.Contract)
                                {
                                    // An oversized Contract package gives 4555 before any cubic
                                    // test, so oversized pieces never receive cubic codes.
                                    if (formFactor == FormFactor.OversizedPackage)
                                    {
                                        fourDigitMailCategory = 4555;
                                    }
                                    else
                                    {
                                        // Contract cubic codes cover Tier1 to Tier10 from
                                        // NewPostJuly20222022SpecialRatingRule on. Trace: Tier7
                                        // gives 4527, or 4537 with isCubicSoftPak. A tier not
                                        // listed in this switch leaves the 4550 set above, not
                                        // 4553.
                                        if (specialRatingRule >= (Int32)SpecialRatingRules.NewPostJuly20222022SpecialRatingRule && cubicTier != CubicTier.TierNone)
                                        {
                                            switch (cubicTier)
                                            {
                                                case CubicTier.Tier1:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4571 : 4561);
                                                    break;
                                                case CubicTier.Tier2:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4572 : 4562);
                                                    break;
                                                case CubicTier.Tier3:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4573 : 4563);
                                                    break;
                                                case CubicTier.Tier4:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4574 : 4564);
                                                    break;
                                                case CubicTier.Tier5:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4575 : 4565);
                                                    break;
                                                case CubicTier.Tier6:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4536 : 4526);
                                                    break;
                                                case CubicTier.Tier7:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4537 : 4527);
                                                    break;
                                                case CubicTier.Tier8:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4538 : 4528);
                                                    break;
                                                case CubicTier.Tier9:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4539 : 4529);
                                                    break;
                                                case CubicTier.Tier10:
                                                    // Tier10 gives 4519, or 4541 for a soft pack, so the
                                                    // Contract codes do not climb in step with the tier
                                                    // number here.
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4541 : 4519);
                                                    break;
                                            }

                                        }
                                        else
                                        {
                                            // A Contract package without a cubic tier, or under an
                                            // older rule, gives 4553.
                                            fourDigitMailCategory = 4553;
                                        }
                                            
                                    }
                                }
                                else
                                {
                                    // Non-contract oversized packages give 4552 for any of the
                                    // other price categories, including Retail and CommercialPlus.
                                    if (formFactor == FormFactor.OversizedPackage)
                                    {
                                        fourDigitMailCategory = 4552;
                                    }
                                    else
                                    {
                                        // Only CommercialBase gets cubic codes on this side.
                                        // Trace: Tier6 with isCubicSoftPak under the July2022 rule
                                        // gives 4531, and without it 4521. CommercialPlus and
                                        // Retail non-oversized packages end at 4550.
                                        if (specialRatingRule >= (Int32)SpecialRatingRules.NewPostJuly20222022SpecialRatingRule && priceCategory == PriceCategory.CommercialBase && cubicTier != CubicTier.TierNone)
                                        {
                                            switch (cubicTier)
                                            {
                                                case CubicTier.Tier1:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4566 : 4556);
                                                    break;
                                                case CubicTier.Tier2:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4567 : 4557);
                                                    break;
                                                case CubicTier.Tier3:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4568 : 4558);
                                                    break;
                                                case CubicTier.Tier4:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4569 : 4559);
                                                    break;
                                                case CubicTier.Tier5:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4570 : 4560);
                                                    break;
                                                case CubicTier.Tier6:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4531 : 4521);
                                                    break;
                                                case CubicTier.Tier7:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4532 : 4522);
                                                    break;
                                                case CubicTier.Tier8:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4533 : 4523);
                                                    break;
                                                case CubicTier.Tier9:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4534 : 4524);
                                                    break;
                                                case CubicTier.Tier10:
                                                    fourDigitMailCategory = (UInt32)(isCubicSoftPak ? 4535 : 4525);
                                                    break;
                                            }

                                        }
                                        else
                                        {
                                            // Explicit 4550 for non-contract, non-oversized
                                            // packages without a qualifying cubic tier. Any tier
                                            // missing from the switch above also leaves 4550.
                                            fourDigitMailCategory = 4550;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    break;

                case MailService.RetailGround:
                    // Retail Ground ignores priceCategory entirely. Dim weight under
                    // newCustomerPriceTierRule20180816SpecialRatingRule wins over form factor, so
                    // a dim-weight LargePackage gives 4124, not 4121.
                    if (specialRatingRule >= (Int32)SpecialRatingRules.newCustomerPriceTierRule20180816SpecialRatingRule && isDimWeight)
                    {
                        fourDigitMailCategory = 4124;
                    }
                    else if (formFactor == FormFactor.LargePackage)
                    {
                        // LargePackage gives 4121 and OversizedPackage gives 4122. Every other
                        // form, including Envelope, gives 4120.
                        fourDigitMailCategory = 4121;
                    }
                    else if (formFactor == FormFactor.OversizedPackage)
                    {
                        fourDigitMailCategory = 4122;
                    }
                    else
                    {
                        fourDigitMailCategory = 4120;
                    }
                    break;

                // Three services share one body through stacked case labels. IntlFirstClass,
                // FirstClassParcel and FirstClassFlat all produce the same 803x codes.
                case MailService.IntlFirstClass:
                case MailService.FirstClassParcel:
                case MailService.FirstClassFlat:
                    // Envelope and Bills give 8031 and flat-like envelopes give 8032, whatever the
                    // price category.
                    if (formFactor == FormFactor.Envelope || formFactor == FormFactor.Bills)
                    {
                        fourDigitMailCategory = 8031;
                    }
                    else if
                    (
                      (formFactor == FormFactor.FlatRateEnvelope) ||
                      (formFactor == FormFactor.LegalFlatRateEnvelope) ||
                      (formFactor == FormFactor.NonStandardEnvelope)
                    )
                    {
                        fourDigitMailCategory = 8032;
                    }
                    else if
                    (
                      (formFactor == FormFactor.Package) ||
                      (formFactor == FormFactor.ThickEnvelope) ||
                      (formFactor == FormFactor.NormalPackage) ||
                      (formFactor == FormFactor.LargePackage) ||
                      (formFactor == FormFactor.OversizedPackage)
                    )
                    {
                        // Package-like forms map each price category to its own 803x code. A
                        // category outside the four leaves 0, while unmatched forms get 8030
                        // below.
                        if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 8034;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 8035;
                        }
                        else if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 8033;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 8036;
                        }
                    }
                    else
                    {
                        // Any other form, such as Postcard, gives 8030 regardless of price
                        // category.
                        fourDigitMailCategory = 8030;
                    }
                    break;

                case MailService.IntlPriority:
                    // For international Priority flat-rate forms, priceGroup is compared with
                    // PriceGroup.Zone1. Zone1 picks the code set the description table labels
                    // "(Canada)". Every other priceGroup value picks the "(Other)" set.
                    if (formFactor == FormFactor.FlatRateEnvelope)
                    {
                        // Example: Retail in Zone1 gives 8127, and Retail in any other group gives
                        // 8120.
                        if (priceGroup == (Int32)PriceGroup.Zone1)
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 8127;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 8027;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 8307;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 8406;
                            }
                        }
                        else
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 8120;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 8020;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 8308;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 8407;
                            }
                        }
                    }
                    else if (formFactor == FormFactor.LegalFlatRateEnvelope)
                    {
                        // The legal flat-rate envelope has no zone split, so priceGroup is not
                        // read for it.
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 8230;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 8220;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 8428;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 8409;
                        }
                    }
                    else if (formFactor == FormFactor.SmallFlatRateBox)
                    {
                        // SmallFlatRateBox uses the same Zone1 split: Retail gives 8126 in Zone1
                        // and 8125 otherwise.
                        if (priceGroup == (Int32)PriceGroup.Zone1)
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 8126;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 8026;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 8311;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 8410;
                            }
                        }
                        else
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 8125;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 8025;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 8312;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 8411;
                            }
                        }
                    }
                    else if (formFactor == FormFactor.FlatRateBox)
                    {
                        if (priceGroup == (Int32)PriceGroup.Zone1)
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 8128;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 8028;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 8313;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 8412;
                            }
                        }
                        else
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 8121;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 8021;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 8314;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 8413;
                            }
                        }
                    }
                    else if (formFactor == FormFactor.LargeFlatRateBox)
                    {
                        if (priceGroup == (Int32)PriceGroup.Zone1)
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 8124;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 8024;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 8315;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 8414;
                            }
                        }
                        else
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 8123;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 8023;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 8316;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 8415;
                            }
                        }
                    }
                    else if (formFactor == FormFactor.PaddedFlatRateEnvelope)
                    {
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 8270;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 8260;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 8318;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 8417;
                        }
                    }
                    else if (formFactor == FormFactor.RegionalRateBoxA)
                    {
                        if (priceCategory == PriceCategory.Contract ||
                          priceCategory == PriceCategory.CommercialPlus)
                        {
                            // For regional boxes the same priceGroup integer is read as a
                            // RegionalRateBoxPriceGroup instead of a PriceGroup. The meaning of
                            // priceGroup therefore depends on formFactor. Box A accepts Contract
                            // or CommercialPlus, while Retail and CommercialBase leave 0.
                            RegionalRateBoxPriceGroup regionalRatePriceGroup = (RegionalRateBoxPriceGroup)priceGroup;
                            switch (regionalRatePriceGroup)
                            {
                                case RegionalRateBoxPriceGroup.Canada:
                                    fourDigitMailCategory = 8504;
                                    break;
                                case RegionalRateBoxPriceGroup.LatinAmerica:
                                    fourDigitMailCategory = 8505;
                                    break;
                                case RegionalRateBoxPriceGroup.Asia:
                                    fourDigitMailCategory = 8506;
                                    break;
                                case RegionalRateBoxPriceGroup.WesternEurope:
                                    fourDigitMailCategory = 8507;
                                    break;
                                case RegionalRateBoxPriceGroup.India:
                                    fourDigitMailCategory = 8508;
                                    break;
                                case RegionalRateBoxPriceGroup.AustraliaNewZealand:
                                    fourDigitMailCategory = 8509;
                                    break;
                                case RegionalRateBoxPriceGroup.MiddleEast:
                                    fourDigitMailCategory = 8510;
                                    break;
                                // Any priceGroup with no named case, including numbers outside the
                                // enum, lands in the "Other" group. Example: an unlisted group for
                                // box A gives 8511.
                                default:
                                    fourDigitMailCategory = 8511;
                                    break;
                            }
                        }
                    }
                    else if (formFactor == FormFactor.RegionalRateBoxB)
                    {
                        // Box B, and box C below, accept only Contract. Every other price category
                        // returns 0. Each uses its own eight-code block: 8512–8519 for B and
                        // 8520–8527 for C.
                        if (priceCategory == PriceCategory.Contract)
                        {
                            RegionalRateBoxPriceGroup regionalRatePriceGroup = (RegionalRateBoxPriceGroup)priceGroup;
                            switch (regionalRatePriceGroup)
                            {
                                case RegionalRateBoxPriceGroup.Canada:
                                    fourDigitMailCategory = 8512;
                                    break;
                                case RegionalRateBoxPriceGroup.LatinAmerica:
                                    fourDigitMailCategory = 8513;
                                    break;
                                case RegionalRateBoxPriceGroup.Asia:
                                    fourDigitMailCategory = 8514;
                                    break;
                                case RegionalRateBoxPriceGroup.WesternEurope:
                                    fourDigitMailCategory = 8515;
                                    break;
                                case RegionalRateBoxPriceGroup.India:
                                    fourDigitMailCategory = 8516;
                                    break;
                                case RegionalRateBoxPriceGroup.AustraliaNewZealand:
                                    fourDigitMailCategory = 8517;
                                    break;
                                case RegionalRateBoxPriceGroup.MiddleEast:
                                    fourDigitMailCategory = 8518;
                                    break;
                                default:
                                    fourDigitMailCategory = 8519;
                                    break;
                            }
                        }
                    }
                    else if (formFactor == FormFactor.RegionalRateBoxC)
                    {
                        // Box C's region switch follows box B's order, offset by eight. Canada
                        // gives 8520 and an unnamed group gives 8527.
                        if (priceCategory == PriceCategory.Contract)
                        {
                            RegionalRateBoxPriceGroup regionalRatePriceGroup = (RegionalRateBoxPriceGroup)priceGroup;
                            switch (regionalRatePriceGroup)
                            {
                                case RegionalRateBoxPriceGroup.Canada:
                                    fourDigitMailCategory = 8520;
                                    break;
                                case RegionalRateBoxPriceGroup.LatinAmerica:
                                    fourDigitMailCategory = 8521;
                                    break;
                                case RegionalRateBoxPriceGroup.Asia:
                                    fourDigitMailCategory = 8522;
                                    break;
                                case RegionalRateBoxPriceGroup.WesternEurope:
                                    fourDigitMailCategory = 8523;
                                    break;
                                case RegionalRateBoxPriceGroup.India:
                                    fourDigitMailCategory = 8524;
                                    break;
                                case RegionalRateBoxPriceGroup.AustraliaNewZealand:
                                    fourDigitMailCategory = 8525;
                                    break;
                                case RegionalRateBoxPriceGroup.MiddleEast:
                                    fourDigitMailCategory = 8526;
                                    break;
                                default:
                                    fourDigitMailCategory = 8527;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Remaining international Priority forms are priced by category alone:
                        // Retail gives 8122 and CommercialBase 8022.
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 8122;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 8022;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 8321;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 8420;
                        }
                    }
                    break;

                case MailService.IntlExpress:
                    // International Express applies the Zone1 split to the flat rate envelope,
                    // legal envelope and flat rate box. Zone1 yields the codes labelled "(Canada)"
                    // and any other group those labelled "(Other)".
                    if (formFactor == FormFactor.FlatRateEnvelope)
                    {
                        // Example: Retail flat rate envelope in Zone1 gives 8112, and in any other
                        // group 8110.
                        if (priceGroup == (Int32)PriceGroup.Zone1)
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 8112;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 8012;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 8212;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 8401;
                            }
                        }
                        else
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 8110;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 8010;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 8427;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 8402;
                            }
                        }
                    }
                    else if (formFactor == FormFactor.LegalFlatRateEnvelope)
                    {
                        if (priceGroup == (Int32)PriceGroup.Zone1)
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 8014;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 8013;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 8303;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 8403;
                            }
                        }
                        else
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 8016;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 8015;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 8304;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 8404;
                            }
                        }
                    }
                    else if (formFactor == FormFactor.FlatRateBox)
                    {
                        if (priceGroup == (Int32)PriceGroup.Zone1)
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 8017;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 8421;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 8422;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 8423;
                            }
                        }
                        else
                        {
                            if (priceCategory == PriceCategory.Retail)
                            {
                                fourDigitMailCategory = 8305;
                            }
                            else if (priceCategory == PriceCategory.CommercialBase)
                            {
                                fourDigitMailCategory = 8424;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 8425;
                            }
                            else if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 8426;
                            }
                        }
                    }
                    else if (formFactor == FormFactor.PaddedFlatRateEnvelope)
                    {
                        // Padded flat-rate envelopes have no zone split: Retail 8500 and
                        // CommercialBase 8501.
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 8500;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 8501;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 8502;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 8503;
                        }
                    }
                    else
                    {
                        // Other international Express forms are priced by category alone. Retail
                        // gives 8111 and CommercialBase gives 8011.
                        if (priceCategory == PriceCategory.Retail)
                        {
                            fourDigitMailCategory = 8111;
                        }
                        else if (priceCategory == PriceCategory.CommercialBase)
                        {
                            fourDigitMailCategory = 8011;
                        }
                        else if (priceCategory == PriceCategory.Contract)
                        {
                            fourDigitMailCategory = 8306;
                        }
                        else if (priceCategory == PriceCategory.CommercialPlus)
                        {
                            fourDigitMailCategory = 8405;
                        }
                    }
                    break;

                case MailService.Critical:
                    // Critical has codes only under rules older than
                    // Michigan2013SpecialRatingRule, and only for Envelope, Bills and
                    // NonStandardEnvelope in CommercialPlus or Contract. Every other Critical call
                    // returns 0.
                    if (specialRatingRule < (Int32)SpecialRatingRules.Michigan2013SpecialRatingRule)
                    {
                        if (formFactor == FormFactor.Envelope || formFactor == FormFactor.Bills)
                        {
                            if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 7453;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 7454;
                            }
                        }
                        else if (formFactor == FormFactor.NonStandardEnvelope)
                        {
                            if (priceCategory == PriceCategory.CommercialPlus)
                            {
                                fourDigitMailCategory = 7451;
                            }
                            else if (priceCategory == PriceCategory.Contract)
                            {
                                fourDigitMailCategory = 7452;
                            }
                        }
                    }

                    break;

                case MailService.IntlGxg:
                    // As in the other international branches, 4 is Commercial Plus and 3 Contract.
                    if (priceCategory == PriceCategory.CommercialBase)
                    {
                        // Global Express Guaranteed reads neither formFactor nor priceGroup. Only
                        // the price category selects among its four codes.
                        fourDigitMailCategory = 8001;
                    }
                    else if (priceCategory == PriceCategory.Contract)
                    {
                        fourDigitMailCategory = 8201;
                    }
                    else if (priceCategory == PriceCategory.CommercialPlus)
                    {
                        fourDigitMailCategory = 8400;
                    }
                    else
                    {
                        // Retail, and any price category not tested above, gives 8101.
                        fourDigitMailCategory = 8101;
                    }
                    break;

                // Services with no case of their own keep the initial 0.
                default:
                    break;
            }

            // All assigned values are four-digit literals or 0, so the cast from UInt32 keeps them
            // unchanged.
            return (int) fourDigitMailCategory;
        }

        /// <summary>
        /// Reads an appSettings value and replaces each {{path\name}} placeholder with a string
        /// read from the local-machine registry. It returns null if the setting is missing or
        /// empty, or if any placeholder cannot be resolved.
        /// </summary>
        private static string GetConfigString(string settingName)
        {
            // AppSettings returns null for a key that is not present.
            var returnVal = System.Configuration.ConfigurationManager.AppSettings[settingName];

            // Null and empty are treated alike and reported as null. The static constructor's
            // TryParse then fails, and PHOTOSTAMPS_PLATFORM stays -1.
            if (string.IsNullOrEmpty(returnVal))
            {
                return null;
            }
            // The lookbehind and lookahead keep the braces out of each match, and the lazy .*?
            // stops at the first closing pair. So "{{a\b}}x{{c\d}}" yields two matches, "a\b" and
            // "c\d", rather than one spanning both.
            System.Text.RegularExpressions.Regex pattern = new System.Text.RegularExpressions.Regex("(?<={{).*?(?=}})"); //look for internal placeholder "internalPhotostampsResellerId" values

            // Placeholders are resolved in order of appearance. The first unresolved one ends the
            // method with null, so later placeholders are never looked up.
            foreach (System.Text.RegularExpressions.Match stringMatch in pattern.Matches(returnVal))
            {
                // The last backslash separates the key path from the value name, so every
                // placeholder must contain at least one backslash. Without one, LastIndexOf gives
                // -1 and Substring(0, -1) throws ArgumentOutOfRangeException. Thrown from the
                // static constructor, that becomes a type-initialization failure.
                int lastIndex = stringMatch.Value.LastIndexOf('\\');
                // Example: the placeholder "Alpha\Beta\Id" gives the subkey path "Software\" plus
                // the fixed vendor segment plus "Alpha\Beta", and the value name "Id".
                string subKey = @"Software\Rensarex\" + stringMatch.Value.Substring(0, lastIndex);
                string keyName = stringMatch.Value.Substring(lastIndex + 1);

                // The single-argument OpenSubKey opens the key read-only and returns null when the
                // key does not exist. The next line checks for that null.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subKey);
                // GetValue returns null for a missing value name, and the cast passes that null
                // through. A value stored with a non-string type, such as a DWORD, makes the cast
                // throw InvalidCastException.
                var keyValue = key == null ? null : (string)key.GetValue(keyName);
                // One unresolved placeholder discards the whole setting. The caller gets null
                // rather than a partly substituted string.
                if (String.IsNullOrEmpty(keyValue))
                {
                    return null;
                }
                else
                {
                    // The braces are added back because the match value excludes them. Replace
                    // substitutes every occurrence of this placeholder at once. A repeated
                    // placeholder therefore finds nothing left to replace on its later matches,
                    // but is still looked up in the registry each time.
                    returnVal = returnVal.Replace("{{" + stringMatch.Value + "}}", keyValue);
                }
            }

            // A setting with no {{...}} placeholders comes back unchanged. Otherwise every
            // placeholder has been replaced by its registry string.
            return returnVal;
        }


    }
}
