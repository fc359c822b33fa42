/*
 * Groups three Destination settings, one per destination kind, under a name. Each slot is built
 * with its own fixed kind, and CreateFromXml reads each from a child element of that name.
 * GetDestination picks a slot by kind, and IsValid requires a name plus all three valid
 * destinations.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace DbApi
{
    [Serializable]
    [ProgId( "Stamps.com.ShipMethod" )]
    [ComVisible( true )]
    public class ShipMethod : Validating, IShipMethod
    {
        [XmlAttribute]
        public string Name = string.Empty;

        /// <summary>
        /// Each slot passes its own kind so the Destination rules (such as the military Express
        /// guard) hold for that slot.
        /// </summary>
        [XmlElement]
        public Destination Domestic = new Destination(DestinationType.Domestic);

        [XmlElement]
        public Destination International = new Destination(DestinationType.International);

        [XmlElement]
        public Destination Military = new Destination(DestinationType.Military);

        internal ShipMethod()
        {
        }

        internal ShipMethod(string name)
        {	
            Name = name;
        }

        internal static ShipMethod CreateFromXml(XmlNode xmlNode)
        {
            ShipMethod returnValue = new ShipMethod();

            if (xmlNode != null)
            {
                XmlProcessing.GetAttributeValue(xmlNode, "Name", ref returnValue.Name);

                // A missing child element gives SelectSingleNode a null result, and
                // Destination.CreateFromXml then returns a default destination of that kind.
                returnValue.Domestic = Destination.CreateFromXml(xmlNode.SelectSingleNode("Domestic"), DestinationType.Domestic);
                returnValue.International = Destination.CreateFromXml(xmlNode.SelectSingleNode("International"), DestinationType.International);
                returnValue.Military = Destination.CreateFromXml(xmlNode.SelectSingleNode("Military"), DestinationType.Military);
            }

            return returnValue;
        }

        internal bool HasName( string name )
        {
            return ( NameCompare( name, Name ) == 0 );
        }

        /// <summary>
        /// Trims both sides and ignores case, so " priority " matches "Priority". Calling Trim on a
        /// null argument throws.
        /// </summary>
        internal static int NameCompare( string lhs, string rhs )
        {
            return string.Compare( lhs.Trim(), rhs.Trim(), true );
        }

        internal Destination GetDestination(DestinationType destinationType)
        {
            switch (destinationType)
            {
                case DestinationType.Domestic :
                    return Domestic;
                case DestinationType.International :
                    return International;
                case DestinationType.Military :
                    return Military;
            }
            // Reached only for a DestinationType value without a case above; callers get null.
            return null;
        }

        string IShipMethod.GetShipMethodName()
        {
            return Name;
        }

        IDestination IShipMethod.Domestic
        {
            get { return Domestic; }
        }

        IDestination IShipMethod.International
        {
            get { return International; }
        }

        IDestination IShipMethod.Military
        {
            get { return Military; }
        }

        #region XmlProcessing.Validating
        public override bool IsValid()
        {
            // Short-circuits left to right, so an empty name fails before any destination is
            // checked.
            return HasContent(Name) && Validating.IsValid(Domestic) && Validating.IsValid(International) && Validating.IsValid(Military);
        }
        #endregion
    }
}
