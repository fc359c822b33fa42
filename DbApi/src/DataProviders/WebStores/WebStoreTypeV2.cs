/*
 * Extends the generated web store type record with create and edit URLs, a V1 type id, a provider
 * reference and a provider-type tag. The constructor that runs decides the tag: WebStoreV2 for a
 * new record, and WebStore for one wrapped from a base WebStoreType.
 */
using System;

namespace DbApi.DataProviders.WebStores
{
    public class WebStoreTypeV2 : DbApi.BatchShippingServer.WebStoreType
    {
        private String webStoreCreateURL;
        private String webStoreEditURL;
        private String webStoreTypeIdV1;
        private WebStoreProviderV2 provider = null;
        private ProviderType providerType;

        public String WebStoreTypeIdV1
        {
            get { return webStoreTypeIdV1; }
            set { webStoreTypeIdV1 = value; }
        }

        /// <summary>
        /// Leaves both URLs and WebStoreTypeIdV1 null, whereas the copy constructor sets the URLs
        /// to empty strings.
        /// </summary>
        public WebStoreTypeV2()
        {
            this.providerType = ProviderType.WebStoreV2;
        }

        /// <summary>
        /// Copies only the id and name from incoming, so WebStoreTypeIdV1 stays null; a null
        /// incoming throws on the first property access.
        /// </summary>
        public WebStoreTypeV2(DbApi.BatchShippingServer.WebStoreType incoming)
        {
            this.WebStoreCreateURL = "";
            this.WebStoreEditURL = "";
            this.Provider = null;

            this.providerType = ProviderType.WebStore;

            this.WebStoreTypeId = incoming.WebStoreTypeId;
            this.WebStoreTypeName = incoming.WebStoreTypeName;
        }

        public String WebStoreCreateURL
        {
            get { return webStoreCreateURL; }
            set { webStoreCreateURL = value; }
        }

        public String WebStoreEditURL
        {
            get { return webStoreEditURL; }
            set { webStoreEditURL = value; }
        }

        public WebStoreProviderV2 Provider
        {
            get { return provider; }
            set { provider = value; }
        }

        public ProviderType DataProviderType
        {
            get { return providerType; }
            set { providerType = value; }
        }
    }
}
