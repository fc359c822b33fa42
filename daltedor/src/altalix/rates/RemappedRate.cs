/*
 * Decides which mail class and package type a print log should show for a transaction whose amount
 * may not fit its stated mail class. The constructor stores the inputs and sets the default
 * print-log values, which are the given class and Flat. It then runs RemapRate once. RemapRate
 * tests photostamps amounts first, then a chain of per-class minimum checks. It then either
 * applies a fixed rule, looks the amount up in the remapping table, or clears NeedRateMapping.
 * Both tables are created per instance and only read, and setting the public properties later does
 * not rerun the remapping.
 */
using System;

using daltedor.altalix.rates.protocol;

namespace daltedor.altalix.rates
{
	public class RemappedRate
	{
		/// <summary>
		/// Compared with MediaId by both photostamps checks.
		/// </summary>
		private static readonly uint PhotostampsMediaID;

		private RemappingTable remappingTable;
		private PostageAmountTable postageAmountTable;

		private MailClass printLogMailClass;
		public MailClass PrintLogMailClass
		{
			get { return printLogMailClass; }
			set { printLogMailClass = value; }
		}

		private PackageType printLogPackageType;
		public PackageType PrintLogPackageType
		{
			get { return printLogPackageType; }
			set { printLogPackageType = value; }
		}

		private MailClass mailClass;
		public MailClass MailClass
		{
			get { return mailClass; }
			set { mailClass = value; }
		}

		private decimal transactionAmount;
		public decimal TransactionAmount
		{
			get { return transactionAmount; }
			set { transactionAmount = value; }
		}

		private uint mediaId;
		public uint MediaId
		{
			get { return mediaId; }
			set { mediaId = value; }
		}

		private DateTime mailingDate;
		public DateTime MailingDate
		{
			get { return mailingDate; }
			set { mailingDate = value; }
		}

	    /// <summary>
	    /// Starts true in the constructor and is cleared only when RemapRate finds no rule to
	    /// apply. It stays true after any remap, including a Remap call that matches nothing.
	    /// </summary>
	    private bool needRateMapping;
	    public bool NeedRateMapping
	    {
	        get { return needRateMapping; }
	        set { needRateMapping = value; }
	    }

    	public RemappedRate(MailClass mailClass, decimal transactionAmount, uint mediaId, DateTime mailingDate)
		{
			this.mailClass = mailClass;
			this.transactionAmount = transactionAmount;
			this.mediaId = mediaId;
			this.mailingDate = mailingDate;
			this.remappingTable = new RemappingTable();
			this.postageAmountTable = new PostageAmountTable();
		    this.needRateMapping = true;

			// Initialize print log values
			this.printLogMailClass = mailClass;
			// These defaults stand when no rule changes them: the caller's mail class and Flat.
			this.printLogPackageType = PackageType.Flat;

			// Must run after both tables are created, since every check reads postageAmountTable.
			RemapRate();
		}

		private void RemapRate()
		{

			// Photostamps checks come first, so a matching media id and amount takes these fixed
			// rules even when the mail class is Unknown or below its minimum.
			if (IsPhotostampsPostcard())
			{
				RemapPhotostampsPostcard();
				return;
			}
			if (IsPhotostampsPriorityMail())
			{
				RemapPhotostampsPriorityMail();
				return;
			}
			// A transaction needs remapping when its class is Unknown or its amount is below the
			// minimum for its class. Classes with no check in this chain, such as First, never
			// reach Remap.
			if (IsUnknownMailClass() ||
				IsBadExpressMail() ||
				IsBadPriorityMail() ||
				IsBadMediaMail() ||
				IsBadParcelSelect() ||
				IsBadBoundPrintedMatter() ||
				IsBadLibraryMail() ||
				IsBadRetailGround() ||
				IsBadInternationalMail())
			{
				Remap();
				return;
			}
			this.needRateMapping = false;
		}

		private bool IsPhotostampsPostcard()
		{
			// Uses exact decimal equality, so an amount one cent off the postcard amount does not
			// match.
			return (this.mediaId == RemappedRate.PhotostampsMediaID &&
				this.transactionAmount == postageAmountTable.pAmounts.PostcardAmount);
		}

		private bool IsPhotostampsPriorityMail()
		{
			return (this.mediaId == RemappedRate.PhotostampsMediaID &&
				this.transactionAmount == postageAmountTable.pAmounts.PriorityAmount);
		}

		private bool IsUnknownMailClass()
		{
			return (this.mailClass == MailClass.Unknown);
		}

		private bool IsBadExpressMail()
		{
			// The test is strictly below, so an amount equal to the minimum is accepted; the same
			// holds for every minimum check here.
			return (this.mailClass == MailClass.Express && 
				this.transactionAmount < postageAmountTable.pAmounts.MinimumExpressMailAmount);
		}

		private bool IsBadPriorityMail()
		{
			return (this.mailClass == MailClass.Priority &&
				this.transactionAmount < postageAmountTable.pAmounts.MinimumPriorityMailAmount);
		}

		private bool IsBadMediaMail()
		{
			return (this.mailClass == MailClass.MediaMail &&
				this.transactionAmount < postageAmountTable.pAmounts.MinimumMediaMailAmount);
		}

		private bool IsBadParcelSelect()
		{
			return (this.mailClass == MailClass.ParcelSelect &&
				this.transactionAmount < postageAmountTable.pAmounts.MinimumParcelSelectAmount);
		}
				
		private bool IsBadBoundPrintedMatter()
		{
			return (this.mailClass == MailClass.BoundPrintedMatter &&
				this.transactionAmount < postageAmountTable.pAmounts.MinimumBoundPrintedMatterAmount);
		}

		private bool IsBadLibraryMail()
		{
			return (this.mailClass == MailClass.LibraryMail &&
				this.transactionAmount < postageAmountTable.pAmounts.MinimumLibraryMailAmount);
		}

		private bool IsBadRetailGround()
		{
			return (this.mailClass == MailClass.RetailGround &&
				this.transactionAmount < postageAmountTable.pAmounts.MinimumRetailGroundAmount);
		}

		private bool IsBadInternationalMail()
		{
			// Any one of the five international checks is enough, and each tests its own class
			// against its own minimum.
			return IsBadInternationalFirstClass() ||
				IsBadInternationalPriorityMail() ||
				IsBadInternationalExpressMail() ||
				IsBadInternationalGlobalExpressGuaranteed() ||
                IsBadInternationalMBag();
		}

		private bool IsBadInternationalFirstClass()
		{
			return (this.mailClass == MailClass.FirstClassMailInternational && 
				this.transactionAmount < postageAmountTable.pAmounts.MinimumFirstClassInternationalAmount);
		}

		private bool IsBadInternationalPriorityMail()
		{
			return (this.mailClass == MailClass.PriorityMailInternational &&
				this.transactionAmount < postageAmountTable.pAmounts.MinimumPriorityMailInternationalAmount);
		}

		private bool IsBadInternationalExpressMail()
		{
			return (this.mailClass == MailClass.ExpressMailInternational &&
				this.transactionAmount < postageAmountTable.pAmounts.MinimumExpressMailInternationalAmount);
		}

		private bool IsBadInternationalGlobalExpressGuaranteed()
		{
			return (this.mailClass == MailClass.GlobalExpressGuaranteeInternational &&
				this.transactionAmount < postageAmountTable.pAmounts.MinimumGlobalExpressGuaranteedAmount);
		}

        private bool IsBadInternationalMBag()
        {
            // MBagForwardService and SurfaceMail share the same minimum.
            return ((MailClass.MBagForwardService == this.mailClass || MailClass.SurfaceMail == this.mailClass)
                    && this.transactionAmount < postageAmountTable.pAmounts.MinimumMBagAmount);
        }

		#region RemappingRules

		private void RemapPhotostampsPostcard()
		{
			this.printLogMailClass = MailClass.First;
			this.printLogPackageType = PackageType.Postcards;
		}

		private void RemapPhotostampsPriorityMail()
		{
			this.printLogMailClass = MailClass.Priority;
			this.printLogPackageType = PackageType.NonFlatNonMachinable;
		}

		/// <summary>
		/// The first table entry, in table order, whose amount equals the transaction amount wins
		/// and sets both print-log values, even if that amount is below the postcard amount. With
		/// no match, an amount below PostcardAmount becomes First and Letter. Any other amount
		/// keeps the constructor defaults of the original class and Flat.
		/// </summary>
		private void Remap()
		{
			foreach (MailClassRemap citem in this.remappingTable.mailClassRemapping)
			{
				if (citem.TransactionAmount == this.transactionAmount)
				{
					this.printLogMailClass = citem.MailClass;
					this.printLogPackageType = citem.PackageType;
					return;
				}
			}

			// if the allowable amount is still lower than the U.S. Postcard amount,
			// reprint it as First-Class mail.
			if (this.transactionAmount < postageAmountTable.pAmounts.PostcardAmount)
			{
				this.printLogMailClass = MailClass.First;
				this.printLogPackageType = PackageType.Letter;
			}
		}

		#endregion
	}
}
