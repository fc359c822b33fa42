using daltedor.altalix.rates.protocol;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
  //////////////////////////////////////////////////////////////////////////////
  /// <summary>
  /// Minimalistic replacement of
  /// DALTEDOR.Common.PostalCalculator.InternationalCountryInfo.
  /// </summary>
  //////////////////////////////////////////////////////////////////////////////

  [JsonObject(MemberSerialization.Fields)]
  public class InternationalCountryInfo
  {
		//## The country ID as integer. ##
    [JsonProperty(PropertyName = "i")]
    private int countryId_;

		//## The index of list for country rate  in I->{} ##
    [JsonProperty(PropertyName = "c")]
    private int countryRateInfoIndex_;

		//## The index of list for prohibition item in P->{} ##
    [JsonProperty(PropertyName = "p")]
    private int prohibitionIndex_;

		//## The index of list for restriction item in R->{} ##
    [JsonProperty(PropertyName = "r")]
    private int restrictionIndex_;

    /// <summary>
    /// Every index starts at -1, so an index never set is not a valid list position.
    /// </summary>
    public InternationalCountryInfo(
      )
    {
			countryId_ = -1;
			countryRateInfoIndex_ = -1;
			prohibitionIndex_ = -1;
			restrictionIndex_ = -1;
    }

    /// <summary>
    /// Use this function to create an InternationalCountryInfo.
    /// </summary>
    public static InternationalCountryInfo
      CreateInternationalCountryInfo(
        int countryId,
        int countryRateInfoIndex,
        int prohibitionIndex,
        int restrictionIndex
        )
    {
      // Values are stored as given without range checks, so negative or out-of-range indices pass
      // through.
      InternationalCountryInfo iCountryInfo = new InternationalCountryInfo();
			
      iCountryInfo.countryId_ = countryId;
			iCountryInfo.countryRateInfoIndex_ = countryRateInfoIndex;
			iCountryInfo.prohibitionIndex_ = prohibitionIndex;
			iCountryInfo.restrictionIndex_ = restrictionIndex;
      
      return(iCountryInfo);
    }

		/// <summary>
    /// The index of list (InternationalCountryRates) for country rate in Table I->{}
    /// </summary>
		public int CountryRateInfoIndex
		{
			get
			{
				return(countryRateInfoIndex_);
			}
		}

		/// <summary>
    /// The index of list (string) for prohibition in table P->{}
		/// </summary>
		public int ProhibitionIndex
		{
			get
			{
				return(prohibitionIndex_);
			}
		}

		/// <summary>
    /// The index of list (string) for restriction in table R->{}.
		/// </summary>
		public int RestrictionIndex
		{
			get
			{
				return(restrictionIndex_);
			}
		}
	}
}
