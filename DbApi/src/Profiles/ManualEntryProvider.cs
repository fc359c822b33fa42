/*
 * Data provider for profiles whose orders are entered by hand: order fetches return new empty
 * LordezoDocuments, postbacks do nothing, and the status is fixed as enabled and read-only.
 * NewManualEntryProfile builds the matching profile.
 */
using System;
using System.Linq;
using System.Xml;
using DbApi.DataProviders.WebStores;

namespace DbApi.Profiles
{
    [Serializable]
    public class ManualEntryProvider : DataProvider
    {

        #region public
        /// <summary>
        /// orderId is ignored; each call returns a freshly created empty document.
        /// </summary>
        public override LordezoDocument GetSingleScanOrder(Profile profile, string orderId)
        {
            LordezoDocument orderDoc = LordezoDocument.CreateNewDocument();
            return orderDoc;
        }
        #endregion

        #region internal
        /// <summary>
        /// Date range, callbacks, cancellation handle and sync flag are all ignored; the result is
        /// always a new empty document.
        /// </summary>
        internal override LordezoDocument GetBatchOrders(Profile profile, DateTime? minDate, DateTime? maxDate, ProgressCallbacks callbacks, System.Threading.EventWaitHandle eventCancellationhandle, bool isSyncRequired) 
        {
            LordezoDocument orderDocument = LordezoDocument.CreateNewDocument();
            return orderDocument;
        }
        #endregion

        public override void PostbackSingleScanOrder(Profile profile, string orderId, LordezoDocument printResult)
        {
        }

        public override string GetDisplayPrefix()
        {
            return String.Empty;
        }

        public override string GetBridgeProfileType()
        {
            return "Manual";
        }

        static public Profile NewManualEntryProfile()
        {
            // The null is cast so the constructor overload taking WebStoreTypeV2 is chosen.
            Profile newProfile = new Profile(ProviderType.Manual, (WebStoreTypeV2)null);
            newProfile.ProfileType = ProfileType.ManualEntry;
            newProfile.Name = "Manual Entry";
            // Called after the type and name are set, so the new profile gets an id before it is
            // returned.
            newProfile.GenerateId();
            return newProfile;
        }

        public override void PostbackBatchOrders(Profile profile, LordezoDocument printResults)
        {
            using (Timer timer = new Timer())
            {
            }
        }

        public override ProfileStatus GetStatus()
        {
            // Combined flags: the profile is both enabled and read-only.
            return ProfileStatus.Enabled | ProfileStatus.ReadOnly;
        }

        public override bool SupportsShipMethods
        {
            // Manual entry profiles do not support ship methods
            get { return false; }
        }

        internal override void InitFromXml(XmlNode providerNode, int fileVersion)
        {
            //no values to read from
            base.InitFromXml(providerNode, fileVersion);
        }

        internal override bool SupportsCustomsDefaults
        {
            get { return false; }
        }

    }
}
