/*
 * Keeps a fixed, compiled-in list of print layout names that Impb does not support, each paired
 * with a message, and answers whether a given name is on it. The array is built when the
 * collection type is first used. Its static constructor then copies every element into a
 * dictionary keyed by Name, and GetFromName reads only that dictionary. ImpbNotSupportedSection
 * hands out the same array under ElementsInstance. The list covers all twelve names in
 * NetStampsLayoutElementCollection, the eight envelope names and Split from
 * MediaElementCollection, and two Avery names found in neither.
 */
using System.Collections.Generic;

namespace daltedor.altalix.rates.Configurations
{
    public class ImpbNotSupportedElement
    {
        /// <summary>
        /// The modifier covers only name_; description_ is private as well, because that is the
        /// default access for class members.
        /// </summary>
        private
            string name_;
            string description_;

        public ImpbNotSupportedElement(string name, string description)
        {
            name_ = name;
            description_ = description;
        }

        public string Name
        {
            get
            {
                return name_;
            }
        }

        public string Description
        {
            get
            {
                return description_;
            }
        }
    }

    public class ImpbNotSupportedElementCollection
    {
        /// <summary>
        /// Each Name must be unique: the static constructor adds every entry to a dictionary with
        /// Add, which throws on a repeated key and would leave the whole type unusable.
        /// </summary>
        private static ImpbNotSupportedElement[] impbNotSupportedLayouts_ = {
           new ImpbNotSupportedElement("Envelope9","Envelope9 PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("Envelope10","Envelope10 PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("Envelope11","Envelope11 PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("Envelope12","Envelope12 PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("EnvelopePersonal","EnvelopePersonal PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("EnvelopeMonarch","EnvelopeMonarch PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("EnvelopeInvitation","EnvelopeInvitation PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("EnvelopeGreeting","EnvelopeGreeting PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("Avery5163","Avery5163 Mailing Label PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("Avery5160","Avery5160 Mailing Label PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("Traditional","Traditional Netstamps PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("Standard","Standard Netstamps PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("Promotional","Promotional Netstamps PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("Themed","Themed Netstamps PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("PhotoLandscape","PhotoLandscape Netstamps PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("PhotoPortrait","PhotoPortrait Netstamps PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("ReturnAddress","ReturnAddress Netstamps PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("Alternate","Alternate Netstamps PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("PhotoLandscapeHS","PhotoLandscapeHS Netstamps PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("RollTypeSorD","RollTypeSorD Netstamps PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("NetStamp128x128Rot90","NetStamp128x128Rot90 Netstamps PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("PromoPaper20NetStamps","PromoPaper20NetStamps Netstamps PrintLayout is Unsupported by Impb"),
		   new ImpbNotSupportedElement("Split", "Split Label PrintLayout is Unsupported by Impb"),
	   };

        private static Dictionary<string, ImpbNotSupportedElement> nameToLayoutMap_ = new Dictionary<string, ImpbNotSupportedElement>();

        /// <summary>
        /// Returns null for any name not in the list rather than throwing. Matching is
        /// case-sensitive because the dictionary uses the default string comparer, and a null name
        /// throws from ContainsKey.
        /// </summary>
        public static ImpbNotSupportedElement GetFromName(string name)
        {
            if (!nameToLayoutMap_.ContainsKey(name))
            {
                return null;
            }
            return nameToLayoutMap_[name];
        }

        /// <summary>
        /// Static field initializers run before this body, so both the array and the empty
        /// dictionary already exist when the loop starts.
        /// </summary>
        static ImpbNotSupportedElementCollection()
        {
            foreach (ImpbNotSupportedElement l in impbNotSupportedLayouts_)
            {
                nameToLayoutMap_.Add(l.Name, l);
            }
        }

        /// <summary>
        /// Returns the same array instance on every call, not a copy.
        /// </summary>
        public static ImpbNotSupportedElement[] ImpbNotSupportedLayouts
        {
            get
            {
                return impbNotSupportedLayouts_;
            }
        }
    }

    public static class ImpbNotSupportedSection
    {
        private static ImpbNotSupportedElement[] GetElements()
        {
            return ImpbNotSupportedElementCollection.ImpbNotSupportedLayouts;
        }

        public static ImpbNotSupportedElement[] ElementsInstance
        {
            get
            {
                return GetElements();
            }
        }       
    }
}
