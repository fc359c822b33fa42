/*
 * Plain data holder for a web store's account, contact, refresh-timing and status-mapping details,
 * exposed as public fields.
 */
using System;

namespace DbApi.DataProviders.WebStores
{
    public class MerchantInfoV2
    {
        public Int64 storeId;
        public String storeName;
        public Int64 marketplaceId;
        public String marketplaceName;
        public String accountName;
        public String email;
        public String integrationUrl;
        public Boolean active;
        public String companyName;
        public String phone;
        public String publicEmail;
        public String website;
        public DateTime refreshDate;
        public DateTime lastRefreshAttempt;
        public DateTime createDate;
        public DateTime modifyDate;
        public Boolean autoRefresh;
        public System.Collections.Generic.Dictionary<string, string> statusMappings;

        /// <summary>
        /// Only active is set, to its default false; ids stay zero, strings and statusMappings stay
        /// null, and dates stay DateTime.MinValue.
        /// </summary>
        public MerchantInfoV2()
        {
            active = false;
        }
    }
}
