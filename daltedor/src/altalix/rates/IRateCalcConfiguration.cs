using System;


namespace daltedor.altalix.rates
{
    /// <summary>
    /// interface for Rate Calculation Configuration
    /// </summary>
    public interface IRateCalcConfiguration
    {
        /// <summary>
        /// Every member is get-only, so consumers read settings and never set them through this
        /// interface.
        /// </summary>
        string ManifestAndRatingRatingURL
        {
            get;
        }

        string ManifestAndRatingAshxRatingURL
        {
            get;
        }

        /// <summary>
        ///  The rate table version in the config file
        ///  
        /// </summary>
        string RateTableVersion
        {
            get;
        }

        /// <summary>
        /// Configured reseller fund margin
        /// </summary>
        decimal ResellerMeterFundingFactor
        {
            get;
        }

        /// <summary>
        /// Configured rate change date for WS rates
        /// </summary>
        DateTime? RateChangeDate 
        {
            get;
        }

        /// <summary>
        /// Configured preloaded rateset id list
        /// </summary>
        int[] PreloadedPostalRateSetIDList 
        { 
            get; 
        }

        /// <summary>
        /// Feature flag for new global post structure
        /// </summary>
        bool UseNewGlobalPostRateStructure { get; }
        
        bool UseS3Implementation
        {
            get;
        }
    }
}
