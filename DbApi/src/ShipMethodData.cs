/*
 * Holds the user's configured shipping methods together with three flags and the delivery-date
 * method, exposed as public fields and, for COM callers, through explicit IShipMethodData members.
 * CreateFromXml builds an instance from a settings node by reading the scalar values and then one
 * ShipMethod per ShipMethod element. Lookups, name checks and AddShipMethod all scan the list in
 * order with ShipMethod.HasName, and AddShipMethod reuses a matching entry instead of appending
 * another. IsValid combines the per-method checks with the delivery-date setting.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using SmuiOrig;

namespace DbApi
{
    [Serializable]
    [ComVisible(true)]
    [ProgId("Stamps.com.ShipMethodData")]
    public class ShipMethodData : Validating, IShipMethodData
    {
        /// <summary>
        /// Collection of shipping methods (provided when configured by user)
        /// </summary>
        public List<ShipMethod> ShipMethods = new List<ShipMethod>();

        /// <summary>
        /// Calculate Ship By date and Guaranteed Delivery Date by Order Date or Ship By date
        /// </summary>
        public DeliveryDateMethod DeliveryDateMethod = DeliveryDateMethod.OrderDate;

        /// <summary>
        /// Public fields so CreateFromXml can pass them by ref to the XmlProcessing readers.
        /// </summary>
        public bool ApplyOnImport = true;
        public bool HideUnmatchedMailClasses = false;
        public bool HideNonfittingBoxTypes = false;

        /// <summary>
        /// Will load the shipping method settings from a XML node
        /// </summary>
        /// <param name="xmlNode">node to load shipping methods from</param>
        internal static ShipMethodData CreateFromXml(XmlNode xmlNode)
        {
            ShipMethodData data = new ShipMethodData();

            XmlProcessing.GetValue(xmlNode, "ApplyOnImport/text()", ref data.ApplyOnImport);
            XmlProcessing.GetValue(xmlNode, "HideUnmatchedMailClasses/text()", ref data.HideUnmatchedMailClasses);
            XmlProcessing.GetValue(xmlNode, "HideNonfittingBoxTypes/text()", ref data.HideNonfittingBoxTypes);
            XmlProcessing.GetEnumInt<DeliveryDateMethod>(xmlNode, "DeliveryDateMethod/text()", ref data.DeliveryDateMethod);

            // Without a ShipMethods element the list stays empty; when present, methods are
            // appended in document order.
            XmlNode methods = xmlNode.SelectSingleNode("ShipMethods");

            if (methods != null)
            {
                foreach (XmlNode node in methods.SelectNodes("ShipMethod"))
                {
                    ShipMethod method = ShipMethod.CreateFromXml(node);
                    data.ShipMethods.Add(method);
                }
            }

            return data;
        }
        /// <summary>
        /// Returns true if given predefined shipping method name is valid (shipping method actually configured)
        /// </summary>
        /// <param name="name">Name of the predefined shipping method.</param>
        /// <param name="errorMessage"></param>
        /// <returns>True if given predefined shipping method name is valid.</returns>
        internal bool IsNameValid(string name, ref string errorMessage)
        {
            // Rejects null, empty and whitespace-only names; the Trim check covers the whitespace
            // case.
            if (String.IsNullOrEmpty(name) || name.Trim().Length == 0)
            {
                errorMessage = "Shipping Method name cannot be empty";
                return false;
            }
            // A name counts as valid only if no configured method matches it, so this checks
            // whether the name is free for a new method, not whether it exists.
            foreach (ShipMethod method in ShipMethods)
            {
                if (method.HasName(name))
                {
                    errorMessage = "Shipping Method name is already in use";
                    return false;
                }
            }
            // On success errorMessage is left as the caller passed it.
            return true;
        }

        internal void Log(string tag)
        {
            // The tag only changes the header line; the settings and per-method lines are logged
            // either way.
            if (String.IsNullOrEmpty(tag))
            {
                SmuiApi.LogMessage("ShipMethodData");
            }
            else
            {
                SmuiApi.LogMessage("ShipMethodData: " + tag);
            }
            SmuiApi.LogMessage("  Calculate Delivery Date by : " + DeliveryDateMethod.ToString());
            SmuiApi.LogMessage("  Apply on Import            : " + ApplyOnImport);
            SmuiApi.LogMessage("  Hide Unmatched MailClasses : " + HideUnmatchedMailClasses);
            SmuiApi.LogMessage("  Hide Non-fitting Box Types : " + HideNonfittingBoxTypes);
            // Each method logs its domestic, international and military settings, which assumes
            // all three are set on every method.
            foreach (ShipMethod method in ShipMethods)
            {
                SmuiApi.LogMessage("  ShipMethod: " + method.Name);
                SmuiApi.LogMessage("    Domestic      : " + method.Domestic.GetShortDescription());
                SmuiApi.LogMessage("    International : " + method.International.GetShortDescription());
                SmuiApi.LogMessage("    Military      : " + method.Military.GetShortDescription());
            }
        }

        internal ShipMethod AddShipMethod(string name)
        {
            // Reuses the first method that HasName matches, so a second call with the same name
            // returns the same object and does not grow the list.
            ShipMethod method = GetShipMethod(name);
            if (method == null)
            {
                method = new ShipMethod();
                method.Name = name;
                ShipMethods.Add(method);
            }
            return method;
        }

        int IShipMethodData.GetCount()
        {
            return this.ShipMethods.Count;
        }
        IShipMethod[] IShipMethodData.GetItems()
        {
            // ToArray gives a new array, so callers can't change the list's membership through it,
            // but the elements are the same ShipMethod objects.
            return this.ShipMethods.ToArray();
        }
        IShipMethod IShipMethodData.this[int index]
        {
            get
            {
                // An index outside 0..Count-1 throws ArgumentOutOfRangeException from the List
                // indexer; GetShipMethod(int) below behaves the same.
                return this.ShipMethods[index];
            }
        }

        IShipMethod IShipMethodData.GetShipMethod(int index)
        {
            return this.ShipMethods[index];
        }
        IShipMethod IShipMethodData.AddShipMethod(string name)
        {
            return this.AddShipMethod(name); 
        }
        DeliveryDateMethod IShipMethodData.GetDeliveryDateMethod()
        {
            return DeliveryDateMethod;
        }
        bool IShipMethodData.GetApplyOnImport()
        {
            return ApplyOnImport;
        }
        bool IShipMethodData.GetHideUnmatchedMailClasses()
        {
            return HideUnmatchedMailClasses; 
        }
        bool IShipMethodData.GetHideNonfittingBoxTypes()
        {
            return HideNonfittingBoxTypes;
        }
        void IShipMethodData.Log(string tag)
        {
            this.Log(tag);
        }

        #region Validating

        public override bool IsValid()
        {
            // Evaluates left to right and short-circuits, so the delivery-date method is checked
            // only when every ship method is valid.
            return AllValid(ShipMethods) && IsValid(DeliveryDateMethod);
        }

        #endregion

        internal ShipMethod GetShipMethod(string methodName)
        {
            // Returns the first match in list order, or null when no method matches.
            foreach (ShipMethod method in ShipMethods)
            {
                if (method.HasName(methodName))
                {
                    return method;
                }
            }
            return null;
        }
    }
}
