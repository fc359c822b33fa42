/*
 * Binds an application configuration section named "InsuranceRate" to typed objects through
 * System.Configuration. The section has two child collections, Domestic and International. Each
 * collection carries four decimal attributes of its own, plus a list of entries that pair an
 * Insured amount with a Cost. Instance loads the section once, when the type is first initialized,
 * and every later read goes through the framework's indexers rather than through cached fields.
 */
using System.Configuration;

namespace daltedor.altalix.rates.Configuration
{
	internal class InsuranceRateSection : ConfigurationSection
	{
		/// <summary>
		/// The name in the attribute and the indexer key in both accessors must stay identical,
		/// since the framework looks the value up by this name.
		/// </summary>
		[ConfigurationProperty("Domestic")]
		public InsuranceRateElementCollection Domestic
		{
			get
			{
				return (InsuranceRateElementCollection)this["Domestic"];
			}
            set
            {
                this["Domestic"] = value;
            }
		}
        [ConfigurationProperty("International")]
        public InsuranceRateElementCollection International
        {
            get
            {
                return (InsuranceRateElementCollection)this["International"];
            }
            set
            {
                this["International"] = value;
            }
        }

        /// <summary>
        /// GetSection returns null when the configuration has no section by this name, so Instance
        /// can be null. This runs in the static initializer, so an error while reading the section
        /// surfaces on first use of the type as a TypeInitializationException.
        /// </summary>
        public readonly static InsuranceRateSection Instance = (InsuranceRateSection)ConfigurationManager.GetSection("InsuranceRate");
	}

        
    internal class InsuranceRateElement : ConfigurationElement
    {
        [ConfigurationProperty("Insured")]
        public decimal Insured
        {
            get
            {
                return (decimal)this["Insured"];
            }
            set
            {
                this["Insured"] = value;
            }
        }

        [ConfigurationProperty("Cost")]
        public decimal Cost
        {
            get
            {
                return (decimal)this["Cost"];
            }
            set
            {
                this["Cost"] = value;
            }
        }
    }

    [ConfigurationCollection(typeof(InsuranceRateElement))]
    internal class InsuranceRateElementCollection : ConfigurationElementCollection
    {
        static ConfigurationProperty baseConfigProp =
            new ConfigurationProperty("BaseCost", typeof(decimal));
        static ConfigurationProperty startConfigProp =
            new ConfigurationProperty("InsuredValueStart", typeof(decimal));
        static ConfigurationProperty incrementConfigProp =
            new ConfigurationProperty("CostIncrement", typeof(decimal));
        static ConfigurationProperty incrementPerConfigProp =
            new ConfigurationProperty("CostIncrementPerInsuredValue", typeof(decimal));

        static ConfigurationPropertyCollection properties;

        /// <summary>
        /// Builds the collection-level attributes once. Because Properties returns this set, these
        /// four are the attributes the collection element itself accepts.
        /// </summary>
        static InsuranceRateElementCollection()
        {
            properties = new ConfigurationPropertyCollection();
            properties.Add(baseConfigProp);
            properties.Add(startConfigProp);
            properties.Add(incrementConfigProp);
            properties.Add(incrementPerConfigProp);
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get
            { return properties; }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new InsuranceRateElement();
        }

        /// <summary>
        /// Entries are keyed by their Insured value, so each Insured amount identifies one entry
        /// within a Domestic or International list.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((InsuranceRateElement)element).Insured;
        }

        /// <summary>
        /// Reads the attribute through its ConfigurationProperty object rather than by name; these
        /// four collection-level values have getters only.
        /// </summary>
        public decimal BaseCost
        {
            get
            {
                return (decimal)base[baseConfigProp];
            }
        }

        public decimal InsuredValueStart
        {
            get
            {
                return (decimal)base[startConfigProp];
            }
        }

        public decimal CostIncrement
        {
            get
            {
                return (decimal)base[incrementConfigProp];
            }
        }

        public decimal CostIncrementPerInsuredValue
        {
            get
            {
                return (decimal)base[incrementPerConfigProp];
            }
        }
    }
}
