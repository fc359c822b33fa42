/*
 * Holds a fixed table of media names, each with a label type code and a numeric ID, and looks
 * entries up by name. It follows the same pattern as the other layout tables: a static array, a
 * dictionary filled from it in the static constructor, and a section class that returns the array.
 */
using System.Collections.Generic;

namespace daltedor.altalix.rates.Configurations
{
    public class MediaElement
    {
        private string name_;
        private string labelType_;
        private int id_;

        public MediaElement(string name, string labelType, int id)
        {
            name_ = name;
            labelType_ = labelType;
            id_ = id;
        }

        public string Name
        {
            get
            {
                return name_;
            }
        }

        public string LabelType
        {
            get
            {
                return labelType_;
            }
        }

        public int ID
        {
            get
            {
                return id_;
            }
        }
    }

    public class MediaElementCollection
    {
        /// <summary>
        /// Every entry uses label type "01", and the IDs are not contiguous. Lookups here go by
        /// Name only, so this class offers no way to find an entry from its ID.
        /// </summary>
        private static MediaElement[] mediaLayouts_ = {
        new MediaElement("Envelope9", "01", 1),
        new MediaElement("Envelope10", "01", 2),
        new MediaElement("Envelope11", "01", 3),
        new MediaElement("Envelope12", "01", 4),
        new MediaElement("EnvelopePersonal", "01", 5),
        new MediaElement("EnvelopeMonarch", "01", 6),
        new MediaElement("EnvelopeInvitation", "01", 61),
        new MediaElement("EnvelopeGreeting", "01", 62),
        new MediaElement("Split", "01", 40960),
        new MediaElement("Daltedor3610", "01", 5703),
        new MediaElement("Daltedor3710", "01", 5704),
        new MediaElement("Daltedor3810", "01", 5705),
        new MediaElement("Daltedor3910", "01", 5706),
        new MediaElement("Daltedor3830", "01", 5707),
        new MediaElement("Daltedor3930", "01", 5708),
        };

        private static Dictionary<string, MediaElement> nameToLayoutMap_ = new Dictionary<string, MediaElement>();

        /// <summary>
        /// Unknown names give null; callers must check for null before reading LabelType or ID.
        /// </summary>
        public static MediaElement GetFromName(string name)
        {
            if (!nameToLayoutMap_.ContainsKey(name))
            {
                return null;
            }
            return nameToLayoutMap_[name];
        }

        /// <summary>
        /// A duplicate Name in the array makes Add throw, so type initialization fails for every
        /// caller.
        /// </summary>
        static MediaElementCollection()
        {
            foreach (MediaElement l in mediaLayouts_)
            {
                nameToLayoutMap_.Add(l.Name, l);
            }
        }

        public static MediaElement[] MediaLayouts
        {
            get
            {
                return mediaLayouts_;
            }
        }
    }

    /// <summary>
    /// Forwards to MediaElementCollection.MediaLayouts, so it returns that same shared array.
    /// </summary>
    public static class MediaSection
    {
        private static MediaElement[] GetElements()
        {
            return MediaElementCollection.MediaLayouts;
        }

        public static MediaElement[] ElementsInstance
        {
            get
            {
                return GetElements();
            }
        }

    }
}
