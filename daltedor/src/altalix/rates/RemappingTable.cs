/*
 * Picks one of two hard-coded sets of postage data, a set for before a fixed cutoff date and a set
 * for after it, and exposes the chosen set on each new instance. RemappingTable holds two static
 * arrays whose entries pair a decimal amount with a MailClass and a PackageType.
 * PostageAmountTable holds two static PostageAmounts values with one decimal per service. Each
 * class's constructor reads DateTime.Now once and passes it, with the same cutoff, to
 * daltedor.rates.Utils.HasRateChanged. It stores the post-change data when that call returns true
 * and the pre-change data otherwise. The two classes choose independently, so objects built on
 * either side of the cutoff can hold data from different sets.
 */
using System;
using daltedor.altalix.rates;
using daltedor.altalix.rates.protocol;

namespace daltedor.altalix.rates
{
    /// <summary>
    /// In both static tables, amounts rise steadily through the Postcard, LetterPost and Priority
    /// entries. The Express run then starts again below the last Priority amount, so neither array
    /// is sorted overall. The tables also differ in length: the post-change array has 64 entries
    /// and the pre-change array has 57. A given index therefore does not match across them; for
    /// example, the LetterPost/Parcel entry is 2.41 at index 14 before the change but 2.47 at index
    /// 19 after it. Both arrays are public, non-readonly static fields, so any code can replace or
    /// edit them for every instance.
    /// </summary>
    public class RemappingTable
    {
        // Take into account the price increase to stamps
        public MailClassRemap[] mailClassRemapping;

        /// <summary>
        /// The date check runs only here, once per instance, against the local clock. An instance
        /// built before the cutoff therefore keeps the pre-change array for its whole life, even
        /// after the cutoff passes. The field receives a reference to the shared static array, not
        /// a copy, so writing mailClassRemapping[i] changes the table seen through the static field
        /// and by every other instance holding it. The static arrays are declared below this
        /// constructor, but C# runs static field initialisers before the first instance is built,
        /// so both are already filled when this body reads them.
        /// </summary>
        public RemappingTable()
        {
            // Figure out which postage rates to use based
            // on whether or not we've passed the price changed date.
            if (daltedor.rates.Utils.HasRateChanged(DateTime.Now, new DateTime(2012, 1, 22)))
                mailClassRemapping = mailClassRemappingsPostPriceChange;
            else
                mailClassRemapping = mailClassRemappingsPrePriceChange;
        }

        // This is the remapping table with the OLD prices.
        public static MailClassRemap[] mailClassRemappingsPrePriceChange = 
            new MailClassRemap[]
                             {
                                         new MailClassRemap(0.29M, MailClass.Postcard, PackageType.Postcard),
                                         new MailClassRemap(0.44M, MailClass.Postcard, PackageType.Flat),
                                         new MailClassRemap(0.64M, MailClass.Postcard, PackageType.Flat),
                                         new MailClassRemap(0.84M, MailClass.Postcard, PackageType.Flat),
                                         new MailClassRemap(0.88M, MailClass.Postcard, PackageType.NonMachinable),
                                         new MailClassRemap(1.04M, MailClass.Postcard, PackageType.Flat),
                                         new MailClassRemap(1.08M, MailClass.Postcard, PackageType.NonMachinable),
                                         new MailClassRemap(1.28M, MailClass.Postcard, PackageType.NonMachinable),
                                         new MailClassRemap(1.48M, MailClass.Postcard, PackageType.NonMachinable),
                                         new MailClassRemap(1.68M, MailClass.Postcard, PackageType.NonMachinable),
                                         new MailClassRemap(1.88M, MailClass.Postcard, PackageType.NonMachinable),
                                         new MailClassRemap(2.05M, MailClass.Postcard, PackageType.NonMachinable),
                                         new MailClassRemap(2.22M, MailClass.Postcard, PackageType.NonMachinable),
                                         new MailClassRemap(2.39M, MailClass.Postcard, PackageType.NonMachinable),
                                         new MailClassRemap(2.41M, MailClass.LetterPost, PackageType.Parcel),
                                         new MailClassRemap(2.48M, MailClass.Postcard, PackageType.NonMachinable),
                                         new MailClassRemap(2.68M, MailClass.Postcard, PackageType.NonMachinable),
                                         new MailClassRemap(2.82M, MailClass.LetterPost, PackageType.Parcel),
                                         new MailClassRemap(2.88M, MailClass.Postcard,   PackageType.NonMachinable),
                                         new MailClassRemap(3.07M, MailClass.Postcard,   PackageType.Parcel),
                                         new MailClassRemap(3.08M, MailClass.Postcard,   PackageType.NonMachinable),
                                         new MailClassRemap(3.23M, MailClass.LetterPost, PackageType.Parcel),
                                         new MailClassRemap(3.41M, MailClass.Postcard,   PackageType.Parcel),
                                         new MailClassRemap(3.64M, MailClass.LetterPost, PackageType.Parcel),
                                         new MailClassRemap(4.05M, MailClass.LetterPost, PackageType.Parcel),
                                         new MailClassRemap(4.75M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(4.9M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(5.05M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(5.19M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(5.34M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(5.49M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(5.58M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(5.83M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(5.96M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(6.88M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(7.15M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(7.63M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(7.98M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(8.13M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(8.73M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(8.91M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(9.1M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(9.18M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(10.36M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(10.44M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(10.61M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(11.35M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(12.66M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(13.32M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(13.71M, MailClass.Priority, PackageType.Parcel),
                                         new MailClassRemap(12.96M, MailClass.Express, PackageType.Parcel),
                                         new MailClassRemap(15.09M, MailClass.Express, PackageType.Parcel),
                                         new MailClassRemap(18.37M, MailClass.Express, PackageType.Parcel),
                                         new MailClassRemap(19.66M, MailClass.Express, PackageType.Parcel),
                                         new MailClassRemap(19.96M, MailClass.Express, PackageType.Parcel),
                                         new MailClassRemap(20.75M, MailClass.Express, PackageType.Parcel),
                                         new MailClassRemap(21.05M, MailClass.Express, PackageType.Parcel)
                                     };

        // This is the remapping table with the NEW stamp prices.
        public static MailClassRemap[] mailClassRemappingsPostPriceChange =
            new MailClassRemap[]
            {
                                        new MailClassRemap(0.32M, MailClass.Postcard, PackageType.Postcard),
                                        new MailClassRemap(0.45M, MailClass.Postcard, PackageType.Flat),
                                        new MailClassRemap(0.65M, MailClass.Postcard, PackageType.Flat),
                                        new MailClassRemap(0.85M, MailClass.Postcard, PackageType.Flat),
                                        new MailClassRemap(0.9M, MailClass.Postcard, PackageType.NonMachinable),
                                        new MailClassRemap(1.05M, MailClass.Postcard, PackageType.Flat),
                                        new MailClassRemap(1.1M, MailClass.Postcard, PackageType.NonMachinable),
                                        new MailClassRemap(1.2M, MailClass.Postcard, PackageType.Parcel),
                                        new MailClassRemap(1.3M, MailClass.Postcard, PackageType.NonMachinable),
                                        new MailClassRemap(1.37M, MailClass.Postcard, PackageType.Parcel),
                                        new MailClassRemap(1.5M, MailClass.Postcard, PackageType.NonMachinable),
                                        new MailClassRemap(1.54M, MailClass.Postcard, PackageType.Parcel),
                                        new MailClassRemap(1.7M, MailClass.Postcard, PackageType.NonMachinable),
                                        new MailClassRemap(1.71M, MailClass.Postcard, PackageType.Parcel),
                                        new MailClassRemap(1.87M, MailClass.Postcard, PackageType.Parcel),
                                        new MailClassRemap(1.95M, MailClass.Postcard, PackageType.NonMachinable),
                                        new MailClassRemap(2.12M, MailClass.Postcard, PackageType.NonMachinable),
                                        new MailClassRemap(2.29M, MailClass.Postcard, PackageType.NonMachinable),
                                        new MailClassRemap(2.46M, MailClass.Postcard, PackageType.NonMachinable),
                                        new MailClassRemap(2.47M, MailClass.LetterPost, PackageType.Parcel),
                                        new MailClassRemap(2.5M, MailClass.Postcard, PackageType.NonMachinable),
                                        new MailClassRemap(2.55M, MailClass.Postcard, PackageType.Parcel),
                                        new MailClassRemap(2.7M, MailClass.Postcard, PackageType.NonMachinable),
                                        new MailClassRemap(2.84M, MailClass.Postcard, PackageType.Parcel),
                                        new MailClassRemap(2.89M, MailClass.LetterPost, PackageType.Parcel),
                                        new MailClassRemap(2.9M, MailClass.Postcard,   PackageType.NonMachinable),
                                        new MailClassRemap(3.1M, MailClass.Postcard,   PackageType.NonMachinable),
                                        new MailClassRemap(3.14M, MailClass.Postcard,   PackageType.Parcel),
                                        new MailClassRemap(3.31M, MailClass.LetterPost, PackageType.Parcel),
                                        new MailClassRemap(3.48M, MailClass.Postcard,   PackageType.Parcel),
                                        new MailClassRemap(3.65M, MailClass.LetterPost, PackageType.Parcel),
                                        new MailClassRemap(4.15M, MailClass.LetterPost, PackageType.Parcel),
                                        new MailClassRemap(4.9M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(5.1M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(5.15M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(5.24M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(5.34M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(5.51M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(5.78M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(5.9M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(6.05M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(6.91M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(7.14M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(7.74M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(7.95M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(8.1M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(8.71M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(8.86M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(9.04M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(9.24M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(10.2M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(10.52M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(10.77M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(11.55M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(12.74M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(13.52M, MailClass.Priority, PackageType.Parcel),
                                        new MailClassRemap(13.92M, MailClass.Priority, PackageType.Parcel),
                        new MailClassRemap(12.85M, MailClass.Express, PackageType.Parcel),
                        new MailClassRemap(15.3M, MailClass.Express, PackageType.Parcel),
                        new MailClassRemap(18.13M, MailClass.Express, PackageType.Parcel),
                        new MailClassRemap(19.64M, MailClass.Express, PackageType.Parcel),
                        new MailClassRemap(19.79M, MailClass.Express, PackageType.Parcel),
                        new MailClassRemap(20.75M, MailClass.Express, PackageType.Parcel),
                        new MailClassRemap(21.44M, MailClass.Express, PackageType.Parcel)
            };
    }

    /// <summary>
    /// Value type holding nineteen decimal amounts, each behind a plain get/set property with no
    /// validation, so zero or negative values are kept exactly as given. Because it is a struct,
    /// assignment copies all nineteen values. default(PostageAmounts) or the parameterless new
    /// PostageAmounts() gives every amount as 0M, so the nineteen-argument constructor is the only
    /// shown way to fill them all at once.
    /// </summary>
    public struct PostageAmounts
    {
        /// <summary>
        /// Like every property below, this reads and writes its backing field directly. Setting it
        /// on a struct held in a field, such as PostageAmountTable.pAmounts, changes that field's
        /// copy in place and nothing else.
        /// </summary>
        public decimal MinimumMediaMailAmount
        {
            get { return minimumMediaMailAmount; }
            set { minimumMediaMailAmount = value; }
        }

        public decimal MinimumBoundPrintedMatterAmount
        {
            get { return minimumBoundPrintedMatterAmount; }
            set { minimumBoundPrintedMatterAmount = value; }
        }

        public decimal MinimumParcelSelectAmount
        {
            get { return minimumParcelSelectAmount; }
            set { minimumParcelSelectAmount = value; }
        }

        /// <summary>
        /// Filled by the fourth constructor argument. Its values in PostageAmountTable, 4.9 after
        /// the change and 4.75 before, equal the first Priority entry of the matching
        /// RemappingTable array.
        /// </summary>
        public decimal MinimumPriorityMailAmount
        {
            get { return minimumPriorityMailAmount; }
            set { minimumPriorityMailAmount = value; }
        }

        /// <summary>
        /// Filled by the fifth constructor argument: 12.85 after the change and 12.96 before. Each
        /// equals the first Express entry of the matching RemappingTable array. This is one of the
        /// amounts that is lower after the change, so the post-change set is not uniformly higher.
        /// </summary>
        public decimal MinimumExpressMailAmount
        {
            get { return minimumExpressMailAmount; }
            set { minimumExpressMailAmount = value; }
        }

        public decimal MinimumLibraryMailAmount
        {
            get { return minimumLibraryMailAmount; }
            set { minimumLibraryMailAmount = value; }
        }

        /// <summary>
        /// Filled by the seventh constructor argument, which both static tables pass as 0M, so it
        /// reads as zero whichever set is chosen.
        /// </summary>
        public decimal MinimumLetterPostAmount
        {
            get { return minimumLetterPostAmount; }
            set { minimumLetterPostAmount = value; }
        }

        public decimal AerogrammeAmount
        {
            get { return aerogrammeAmount; }
            set { aerogrammeAmount = value; }
        }

        /// <summary>
        /// Filled by the ninth constructor argument, 34.65 after the change and 28.6 before; this
        /// amount differs most between the two sets.
        /// </summary>
        public decimal MinimumMBagAmount
        {
            get { return minimumMBagAmount; }
            set { minimumMBagAmount = value; }
        }

        public decimal MinimumInternationalParcelPostAmount
        {
            get { return minimumInternationalParcelPostAmount; }
            set { minimumInternationalParcelPostAmount = value; }
        }

        public decimal MinimumGlobalPriorityMailAmount
        {
            get { return minimumGlobalPriorityMailAmount; }
            set { minimumGlobalPriorityMailAmount = value; }
        }

        public decimal MinimumGlobalExpressMailAmount
        {
            get { return minimumGlobalExpressMailAmount; }
            set { minimumGlobalExpressMailAmount = value; }
        }

        /// <summary>
        /// Filled by the thirteenth constructor argument, 44 after the change and 35.5 before. It
        /// sits among several zero arguments, so when editing the tables, count positions rather
        /// than scanning for non-zero values.
        /// </summary>
        public decimal MinimumGlobalExpressGuaranteedAmount
        {
            get { return minimumGlobalExpressGuaranteedAmount; }
            set { minimumGlobalExpressGuaranteedAmount = value; }
        }

        /// <summary>
        /// Filled by the fourteenth constructor argument: 0.85 after the change and 0.8 before.
        /// </summary>
        public decimal MinimumFirstClassInternationalAmount
        {
            get { return minimumFirstClassInternationalAmount; }
            set { minimumFirstClassInternationalAmount = value; }
        }

        public decimal MinimumPriorityMailInternationalAmount
        {
            get { return minimumPriorityMailInternationalAmount; }
            set { minimumPriorityMailInternationalAmount = value; }
        }

        public decimal MinimumExpressMailInternationalAmount
        {
            get { return minimumExpressMailInternationalAmount; }
            set { minimumExpressMailInternationalAmount = value; }
        }

        /// <summary>
        /// Filled by the seventeenth constructor argument: 0.32 after the change and 0.28 before.
        /// The post-change value equals the first Postcard/Postcard entry of the post-change
        /// RemappingTable array.
        /// </summary>
        public decimal PostcardAmount
        {
            get { return postcardAmount; }
            set { postcardAmount = value; }
        }

        /// <summary>
        /// Kept separate from MinimumPriorityMailAmount and filled by the eighteenth argument. The
        /// two tables give both amounts as 4.9 after the change, but 4.75 and 4.95 before it, so
        /// the two properties cannot stand in for each other.
        /// </summary>
        public decimal PriorityAmount
        {
            get { return priorityAmount; }
            set { priorityAmount = value; }
        }

        /// <summary>
        /// Filled by the last constructor argument. Both static tables pass 7.35, so this amount is
        /// the same whichever set is chosen.
        /// </summary>
        public decimal MinimumRetailGroundAmount
        {
            get { return minimumRetailGroundAmount; }
            set { minimumRetailGroundAmount = value; }
        }

        /// <summary>
        /// Private backing fields; code outside the struct reaches them only through the properties
        /// above and the constructor.
        /// </summary>
        decimal minimumMediaMailAmount;
        decimal minimumBoundPrintedMatterAmount;
        decimal minimumParcelSelectAmount;
        decimal minimumPriorityMailAmount;
        decimal minimumExpressMailAmount;
        decimal minimumLibraryMailAmount;
        decimal minimumLetterPostAmount;
        decimal aerogrammeAmount;
        decimal minimumMBagAmount;
        decimal minimumInternationalParcelPostAmount;
        decimal minimumGlobalPriorityMailAmount;
        decimal minimumGlobalExpressMailAmount;
        decimal minimumGlobalExpressGuaranteedAmount;
        decimal minimumFirstClassInternationalAmount;
        decimal minimumPriorityMailInternationalAmount;
        decimal minimumExpressMailInternationalAmount;
        decimal postcardAmount;
        decimal priorityAmount;
        decimal minimumRetailGroundAmount;

        /// <summary>
        /// All arguments are decimals passed by position, so the compiler cannot catch two swapped
        /// values. The order of this parameter list, not the order of the assignments below,
        /// decides which property gets which number. For example, in postageAmountsPostPriceChange
        /// the first argument, 2.47M, becomes MinimumMediaMailAmount, and the ninth, 34.65M,
        /// becomes MinimumMBagAmount.
        /// </summary>
        public PostageAmounts(
            decimal minimumMediaMailAmount,
            decimal minimumBoundPrintedMatterAmount,
            decimal minimumParcelSelectAmount,
            decimal minimumPriorityMailAmount,
            decimal minimumExpressMailAmount,
            decimal minimumLibraryMailAmount,  
            decimal minimumLetterPostAmount,
            decimal aerogrammeAmount,
            decimal minimumMBagAmount,
            decimal minimumInternationalParcelPostAmount,
            decimal minimumGlobalPriorityMailAmount,
            decimal minimumGlobalExpressMailAmount,
            decimal minimumGlobalExpressGuaranteedAmount,
            decimal minimumFirstClassInternationalAmount,
            decimal minimumPriorityMailInternationalAmount,
            decimal minimumExpressMailInternationalAmount,
            decimal postcardAmount,
            decimal priorityAmount,
            decimal minimumRetailGroundAmount
            )
        {
            // The assignments run in a different order from the parameters; each targets its own
            // field, so the order has no effect. The this. prefix is needed because every
            // parameter shares its field's name. Without it, a line would assign the parameter to
            // itself rather than to the field.
            this.aerogrammeAmount = aerogrammeAmount;
            this.minimumBoundPrintedMatterAmount = minimumBoundPrintedMatterAmount;
            this.minimumExpressMailAmount = minimumExpressMailAmount;
            this.minimumExpressMailInternationalAmount = minimumExpressMailInternationalAmount;
            this.minimumFirstClassInternationalAmount = minimumFirstClassInternationalAmount;
            this.minimumGlobalExpressGuaranteedAmount = minimumGlobalExpressGuaranteedAmount;
            this.minimumGlobalExpressMailAmount = minimumGlobalExpressMailAmount;
            this.minimumGlobalPriorityMailAmount = minimumGlobalPriorityMailAmount;
            this.minimumInternationalParcelPostAmount = minimumInternationalParcelPostAmount;
            this.minimumLetterPostAmount = minimumLetterPostAmount;
            this.minimumLibraryMailAmount = minimumLibraryMailAmount;
            this.minimumMBagAmount = minimumMBagAmount;
            this.minimumMediaMailAmount = minimumMediaMailAmount;
            this.minimumParcelSelectAmount = minimumParcelSelectAmount;
            this.minimumPriorityMailAmount = minimumPriorityMailAmount;
            this.minimumPriorityMailInternationalAmount = minimumPriorityMailInternationalAmount;
            this.postcardAmount = postcardAmount;
            this.priorityAmount = priorityAmount;
            this.minimumRetailGroundAmount = minimumRetailGroundAmount;
        }
    }

    /// <summary>
    /// Holds the two fixed PostageAmounts sets and, on each instance, its own copy of the one
    /// chosen at construction. In both sets the seventh, eighth, tenth, eleventh and twelfth
    /// arguments are 0M. Those arguments leave MinimumLetterPostAmount, AerogrammeAmount,
    /// MinimumInternationalParcelPostAmount, MinimumGlobalPriorityMailAmount and
    /// MinimumGlobalExpressMailAmount at zero.
    /// </summary>
    public class PostageAmountTable
    {
        /// <summary>
        /// Arguments map by position to the constructor parameters. Compared with the pre-change
        /// set, MinimumBoundPrintedMatterAmount (1.89) and MinimumRetailGroundAmount (7.35) stay
        /// the same. MinimumParcelSelectAmount rises from 5.2 to 5.42, while
        /// MinimumExpressMailInternationalAmount falls from 26.95 to 26.91, so amounts move in both
        /// directions.
        /// </summary>
        public static
        PostageAmounts postageAmountsPostPriceChange
            = new PostageAmounts
                (
                2.47M, 1.89M, 5.42M, 4.9M, 12.85M, 2.35M, 
                0M, 0M, 34.65M, 0M, 0M, 0M, 44M, 
                0.85M, 12.95M, 26.91M, 0.32M, 4.9M, 7.35M
                );

        /// <summary>
        /// This is a public, non-readonly static struct field, so code such as
        /// postageAmountsPrePriceChange.PostcardAmount = x edits the stored value itself. Instances
        /// built afterwards copy the edited amounts, while instances built earlier keep the copies
        /// they already hold.
        /// </summary>
        public static 
        PostageAmounts postageAmountsPrePriceChange
            = new PostageAmounts
                 (
                 2.41M, 1.89M, 5.2M, 4.75M, 12.96M, 2.29M, 
                 0M, 0M, 28.6M, 0M, 0M, 0M, 35.5M,
                 0.8M, 11.95M, 26.95M, 0.28M, 4.95M, 7.35M
                 );

        /// <summary>
        /// Holds a separate copy of the chosen set because PostageAmounts is a value type. Setting
        /// pAmounts.PostcardAmount changes only this instance, unlike
        /// RemappingTable.mailClassRemapping, which shares its array with the static field.
        /// </summary>
        public PostageAmounts pAmounts;

        /// <summary>
        /// Uses the same cutoff and the same one-time check as the RemappingTable constructor, but
        /// reads DateTime.Now separately. Because the assignment copies the static struct, later
        /// edits to either static field do not reach this instance.
        /// </summary>
        public PostageAmountTable()
        {
            // Figure out which postage rates to use based
            // on whether or not we've passed the price changed date.
            if (daltedor.rates.Utils.HasRateChanged(DateTime.Now, new DateTime(2012, 1, 22)))
                pAmounts = postageAmountsPostPriceChange;
            else
                pAmounts = postageAmountsPrePriceChange;
        }
    }

}
