using System.Collections.Generic;

using daltedor.altalix.rates.protocol;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
	//
	// Minimalistic.cs|MAIN
	//
	// Contains all the classes used for the Minimalistic representation of
	// the different rate structures.
	//

	//
	// OBJECT: InternationalServiceInfo[KVP]
	//
	// An entry for the Service Table, which contains information about
	// maximum dimensions and days to arrive.
	//
	[JsonObject(MemberSerialization.OptIn)]
	public class InternationalServiceInfo
	{
		/// <summary>
		/// The one-letter keys are the JSON names, so changing them changes the format that stored
		/// data must match. With OptIn, only fields marked JsonProperty are written, so the
		/// properties below are not.
		/// </summary>
		[JsonProperty("d")]
		string description_;

		[JsonProperty("s")]
		string maxDimensions_;

		[JsonProperty("a")]
		string daysToArrive_;

		// Constructor used by the JSON deserializer
		public InternationalServiceInfo() {}

		// Constructor more suited to c# programmers.
		public static InternationalServiceInfo CreateInternationalServiceInfo(string description, string maxDimensions, string daysToArrive)
		{
			InternationalServiceInfo o = new InternationalServiceInfo();

			o.description_ = description;
			o.maxDimensions_ = maxDimensions;
			o.daysToArrive_ = daysToArrive;

			return o;
		}

		public string Description
		{
			get { return description_; }
		}

		public string MaxDimensions
		{
			get { return maxDimensions_; }
		}

		public string DaysToArrive
		{
			get { return daysToArrive_; }
		}
	}

	//
	// OBJECT: MultipleValues
	//
	// A multiple value range that will contain a static list of values.
	//
	// It is used for the following structures:
	//		* PackageType
	//		* MachinableIndicator
	//
	[JsonObject(MemberSerialization.OptIn)]
	public class MultipleValues : IValueRange
	{
		/// <summary>
		/// Written as "t" so a reader of the JSON can tell which kind of range this is. A
		/// deserialized value replaces this default.
		/// </summary>
		[JsonProperty("t")]
		DataTypeIndicator _typeIndentifier = DataTypeIndicator.MultipleValues;

		[JsonProperty("v")]
		List<int> values_ = new List<int>();

		// Constructor used by the JSON deserializer
		public MultipleValues() {}

		// Constructor more suited to c# programmers.
		public static MultipleValues CreateMultipleValues(int[] multipleValues)
		{
			MultipleValues o = new MultipleValues();

			// Values are copied one by one, so later changes to the passed array do not reach this
			// object. A null array throws.
			foreach (int singleValue in multipleValues)
			{
				o.values_.Add(singleValue);
			}

			return o;
		}

		public override bool IsInsideRange(object value)
		{
			// An empty list matches nothing, so the result is false. The loop does not stop at the
			// first match, and duplicate values change nothing.
			bool bInRange = false;

			for (int count = 0; count < values_.Count; count++ )
			{
				// The cast unboxes, so value must be a boxed int. Null or another boxed type such
				// as long throws instead of returning false.
				if ((int)value == values_[count])
				{
					bInRange = true;
				}
			 }

			return bInRange;
		}

		public List<int> GetValues()
		{
			// Returns the stored list itself, so changes made by the caller alter later range
			// checks and serialized output.
			return values_;
		}

		public DataTypeIndicator _TypeIndentifier
		{
			get { return _typeIndentifier; }
		}

		public override string ToString()
		{
			string info;
			var allValues = values_.ConvertAll<string>(x => x.ToString());

			info = "{ "
				+ "_typeIndentifier = " + _typeIndentifier + ", "
				+ "values_ = [ " + string.Join(", ", allValues.ToArray()) + " ] "
				+ "}";

			return info.ToString();
		}
	}


	// Extra misc. classes that are required for managing
	// look-ups into the rate structure.
	public class ConsolidatorMaxWeightLookupEntry
	{
		/// <summary>
		/// These entries carry no JSON attributes and do not override Equals, so two entries with
		/// the same fields compare unequal.
		/// </summary>
		public MailClass serviceType;
		public PackageType packageType;
		public RateTableIndicator rateTableIndicator;

		public ConsolidatorMaxWeightLookupEntry (MailClass serviceType, PackageType packageType, RateTableIndicator rateTableIndicator)
		{
			this.serviceType = serviceType;
			this.packageType = packageType;
			this.rateTableIndicator = rateTableIndicator;
		}
	}

	public class ConsolidatorMaxDimensionLookupEntry
	{
		public MailClass serviceType;
		public PackageType packageType;
		public RateTableIndicator rateTableIndicator;

		public ConsolidatorMaxDimensionLookupEntry (MailClass serviceType, PackageType packageType, RateTableIndicator rateTableIndicator)
		{
			this.serviceType = serviceType;
			this.packageType = packageType;
			this.rateTableIndicator = rateTableIndicator;
		}
	}

	public class ConsolidatorDimThresholdDivisorLookupEntry
	{
		public MailClass serviceType;
		public RateTableIndicator rateTableIndicatorThreshold;
		public RateTableIndicator rateTableIndicatorDivisor;

		public ConsolidatorDimThresholdDivisorLookupEntry (
			MailClass serviceType,
			RateTableIndicator rateTableIndicatorThreshold,
			RateTableIndicator rateTableIndicatorDivisor)
		{
			this.serviceType = serviceType;
			this.rateTableIndicatorThreshold = rateTableIndicatorThreshold;
			this.rateTableIndicatorDivisor = rateTableIndicatorDivisor;
		}
	}

	public class ConsolidatorDefaultDimensionLookupEntry
	{
		public Carrier carrier;
		public PackageType packageType;

		public RateTableIndicator rateTableIndicatorLength;
		public RateTableIndicator rateTableIndicatorWidth;
		public RateTableIndicator rateTableIndicatorHeight;

		public ConsolidatorDefaultDimensionLookupEntry (
			Carrier carrier,
			PackageType packageType,
			RateTableIndicator rateTableIndicatorLength,
			RateTableIndicator rateTableIndicatorWidth,
			RateTableIndicator rateTableIndicatorHeight)
		{
			this.carrier = carrier;
			this.packageType = packageType;

			this.rateTableIndicatorLength = rateTableIndicatorLength;
			this.rateTableIndicatorWidth = rateTableIndicatorWidth;
			this.rateTableIndicatorHeight = rateTableIndicatorHeight;
		}
	}
}
