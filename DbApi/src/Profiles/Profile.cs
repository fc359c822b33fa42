/*
 * Holds one profile's settings together with a DataProvider that does the store-specific work, and
 * most order, postback, status and capability members pass straight to that provider. Orders the
 * provider fetches get this profile's settings applied to them, and documents are then written out
 * against the profile's disk file. VersionedProfileLoader reads a profile file, works out a
 * ProviderType from the ProfileType attribute and the provider's type text, builds a Profile with
 * that provider, and lets InitFromXml fill in the fields. The encrypted flag records whether the
 * provider's data is in encrypted form, so EncryptData and DecryptData each act only once per
 * state change. CustomsDefaults holds customs values read from an optional XML node and falls back
 * to its field defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Threading;
using DbApi.DataProviders.WebStores;
using DbApi.DataProviders.Odbc;
using System.Text;
using System.Xml.XPath;
using SmuiOrig;
using DbApi.WizardUI;
using ShipStationOrder;

namespace DbApi.Profiles
{	
	#region Profile

	/// <summary>
	/// This is the persistent representation of a stamps/quatalix/xml profile
	/// in our managed interface infrastructure code.
	/// </summary>
	[Serializable]
	public class Profile : Validating, ICloneable
	{	
		/// <summary>
		/// InitFromXml stamps this value into Version. IsValid rejects any Version below 3.
		/// </summary>
		public const int CurrentVersion = 6;

		[XmlAttribute]
		public ProfileType ProfileType;

		[XmlAttribute]
		public int Version = CurrentVersion;
		
		[XmlAttribute]
		public string Name;
		
		[XmlAttribute]
		public string ID;

		/// <summary>
		/// Tick 0 means no earlier refresh has been recorded. AdjustAfterLoad copies this persisted
		/// value into the runtime LastRefreshTime.
		/// </summary>
		[XmlAttribute]
		public DateTime LastRefreshTimePreviousSession = new DateTime(0);
		
		[XmlAttribute]
		public bool IsProfileActive = true;
		
		[XmlAttribute]
		public string EditURL = "";

		public bool UseReturnAddressGraphic;
		
		public string ReturnAddressGraphicPath;
		
		public bool UseHiddenPostage;

		public ReturnAddressMode ReturnAddressMode = ReturnAddressMode.UsePostageMeterAddress;

		/// <summary>
		/// GetDefaultReturnAddress reads this list only when ReturnAddressMode is UseStaticAddress.
		/// </summary>
		public List<string> ReturnAddress = new List<string>();

		public bool SendEmailNotification;
		
		public string SenderPhoneNumber = string.Empty;
		
		public bool ReturnToSenderIfNonDelivery = true;

		public AddressBook AddressBook; 
		
		public string PackingSlipCompanyName = string.Empty;
		
		public string PackingSlipMessage = string.Empty;
		
		public bool AutoCompleteCustomsForm = true;
		
		public bool PostbackManuallyUpdatedWebStoreOrders;
		
		public ShipMethodData ShipMethodData = new ShipMethodData();
		
		public CustomsDefaults CustomsDefaults = new CustomsDefaults(); // For defaulting customs data.
		
		/// <summary>
		/// Almost every member reads Provider without a null check. Only UpdateFromServer,
		/// DeepCopyFrom and the IsReadyFor checks allow it to be null.
		/// </summary>
		public DataProvider Provider;

		public PourType PourType;

		public string PourPrintedMessage = string.Empty;

		public string PourInstructions = string.Empty;

		/// <summary>
		/// This field is not public, so XmlSerializer skips it. NonSerialized also keeps it out of
		/// binary serialization.
		/// </summary>
		[NonSerialized]
		internal DateTime LastRefreshTime = new DateTime(0);

		/// <summary>
		/// The disk manager sets this path on load and on save. The order fetch methods pass it to
		/// DbApiBatch.DBAPISaveOrders, and it also names the profile's custom queries folder.
		/// </summary>
		[NonSerialized]
		internal string diskFileName;

		/// <summary>
		/// This flag is not persisted. The loader sets it to true because stored profiles hold
		/// encrypted provider data.
		/// </summary>
		[NonSerialized]
		internal bool encrypted;

		/// <summary>
		/// Both public constructors chain here, so every constructed profile starts with
		/// UseHiddenPostage set to true.
		/// </summary>
		private Profile()
		{
			this.UseHiddenPostage = true;
		}

		public Profile(ProviderType providerType, DbApi.DataProviders.WebStores.WebStoreTypeV2 info = null) : this()
		{
			// Provider is still null at this point, so InitializeDataProvider always creates a new
			// provider. That method has already assigned this.Provider before it returns.
			this.Provider = this.InitializeDataProvider(providerType, info);
		}

		public Profile(DataProvider targetProvider) : this()
		{
			this.Provider = this.InitializeDataProvider(targetProvider);
		}


		/// <summary>
		/// Instantiate the data provider.
		/// </summary>
		/// <param name="providerType"></param>
		internal DataProvider InitializeDataProvider(ProviderType providerType, DbApi.DataProviders.WebStores.WebStoreTypeV2 info = null)
		{
			// An existing provider of the same type is kept together with its state. Passing a
			// different type replaces it with a fresh provider.
			if (this.Provider == null || this.Provider.ProviderType != providerType)
			{
				// Create a data provider for the profile.
				this.Provider = DataProvider.CreateDataProvider(this, providerType, info);
			}

			return this.Provider;
		}

		/// <summary>
		/// Instantiate the data provider from the provider value.
		/// When cloning the profile we want to use the internals and not fabricate
		/// a new provider fromthe Provider Type alone because we might use extended
		/// properties of an instance of a provider.
		/// </summary>
		/// <param name="targetProvider"></param>
		/// <returns></returns>
		internal DataProvider InitializeDataProvider(DataProvider targetProvider, DbApi.DataProviders.WebStores.WebStoreTypeV2 info = null)
		{
			// Only the provider type is compared here. If a provider of the same type already
			// exists, nothing from targetProvider is copied into it.
			if (this.Provider == null || this.Provider.ProviderType != targetProvider.ProviderType)
			{
				// Create a data provider for the profile.
				this.Provider = DataProvider.CreateDataProvider(this, targetProvider, info);
			}

			return this.Provider;
		}

		public void EncryptData()
		{
			// The guard makes repeated calls harmless: encrypting twice runs Provider.EncryptData
			// once.
			if (!this.encrypted)
			{
				this.Provider.EncryptData();

				this.encrypted = true;
			}
		}

		public void DecryptData()
		{
			if (this.encrypted)
			{
				this.Provider.DecryptData();

				this.encrypted = false;
			}
		}

		public override bool IsValid()
		{
			// All conditions must hold. For example, a profile with Version 2, a blank Name, or a
			// provider that fails validation is invalid.
			bool isValid = (Validating.IsValid(this.ProfileType)
							&& this.ProfileType != ProfileType.None
							&& this.Version >= 3 
							&& Validating.HasContent(Name) 
							&& Validating.IsValid(this.ReturnAddressMode)
							&& Validating.IsValidOrNotNull(this.ReturnAddress) 
							&& Validating.IsValid((object)this.Provider));

			return isValid;
		}

		public virtual ProfileStatus GetStatus()
		{
			if (IsValid())
			{
				// An invalid profile never queries its provider and reports Invalid instead.
				return this.Provider.GetStatus();
			}
		        
			return ProfileStatus.Invalid;
		}

		protected virtual void DeepCopyFrom(Profile profile)
		{
			// Deep Copy these.
			this.ReturnAddress = new List<string>();
			// MemberwiseClone left the clone sharing the original's list. A fresh copy keeps edits
			// on the clone from changing the original. ShipMethodData and CustomsDefaults are not
			// replaced here, so they stay shared.
			this.ReturnAddress.AddRange(profile.ReturnAddress);

			// if there is a data provider then make a copy of it.
			if (profile.Provider != null)
			{
				this.Provider = profile.Provider.Clone() as DataProvider;
			}
			else
			{
				this.Provider = null;
			}
		}

		public virtual object Clone()
		{
			// MemberwiseClone keeps the runtime type, so a subclass clones as itself. Its
			// DeepCopyFrom override can then copy any extra reference fields.
			Profile clonedProfile = this.MemberwiseClone() as Profile;
			clonedProfile.DeepCopyFrom(this);

			return clonedProfile;
		}

		public LordezoDocument GetSingleScanOrder(string orderId)
		{
			// The document comes back from the provider, gets this profile's settings applied, and
			// is then saved so later queries can find the order image.
			LordezoDocument document = this.Provider.GetSingleScanOrder(this, orderId);

			document.ApplyProfile(this);

			// Write the returned orders back to the data store so that the order
			// image can be queried from it later.
			DbApiBatch.DBAPISaveOrders(document, this.diskFileName);

			return document;
		}

		internal ShipStationOrder.JSONOrder[] GetBatchOrdersJSON(DateTime? minDate, DateTime? maxDate, ProgressCallbacks callbacks)
		{
			ShipStationOrder.JSONOrder[] orders = this.Provider.GetBatchOrdersJSON(this, minDate, maxDate, callbacks);

			// Each order is adjusted in place. Unlike the document-based fetches, these JSON
			// orders are not saved to the data store.
			foreach (ShipStationOrder.JSONOrder order in orders)
			{
				order.ApplyProfile(this);
			}

			return orders;
		}

		internal LordezoDocument GetBatchOrders(DateTime? minDate, DateTime? maxDate, ProgressCallbacks callbacks, EventWaitHandle eventCancellationhandle, bool isSyncRequired)
		{
			LordezoDocument document = this.Provider.GetBatchOrders(this, minDate, maxDate, callbacks, eventCancellationhandle, isSyncRequired);

			document.ApplyProfile(this);

			// Write the returned orders back to the data store so that the order
			// image can be queried from it later.
			DbApiBatch.DBAPISaveOrders(document, this.diskFileName);


			return document;
		}

		public void PostbackBatchShipments(ShipStationOrder.ShipStationShipment shipment)
		{
			// Exceptions that are already DbApiException propagate unchanged. Any other exception
			// is wrapped in a PostbackException, so callers see one family of exceptions from a
			// postback.
			try
			{
				// The debug check runs before the provider call, so a simulated failure stops the
				// postback before anything is sent.
				DebugCheckForFailOrderIds(new String[] { shipment.orderId.ToString() });

				this.Provider.PostbackBatchShipments(this, shipment);
			}
			catch (DbApiException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new PostbackException(ex);
			}
		}

		public void PostbackBatchFulFillments(ShipStationOrder.ShipStationFulFillment fulfillment)
		{
			try
			{
				DebugCheckForFailOrderIds(new String[] { fulfillment.orderNumber });

				this.Provider.PostbackBatchFulFillments(this, fulfillment);
			}
			catch (DbApiException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new PostbackException(ex);
			}
		}

		public void PostbackSingleScanOrder(string orderId, LordezoDocument printResult)
		{
			try
			{
				DebugCheckForFailOrderIds(orderId);

				this.Provider.PostbackSingleScanOrder(this, orderId, printResult);
			}
			catch (DbApiException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new PostbackException(ex);
			}
		}

		public string[] GetBatchHistoryOrderIdentities(DateTime? minDate, DateTime? maxDate)
		{
			return this.Provider.GetBatchHistoryOrderIdentities(this, minDate, maxDate);
		}

		internal void GenerateId()
		{
			// An existing non-blank ID is never overwritten. Only a null, empty or whitespace ID
			// gets a provider-generated value.
			if (!this.HasValidId)
			{
				this.ID = this.Provider.GetProviderId();
			}
		}
		
		internal bool HasValidId
		{
			get
			{
				// A value such as "   " trims to length 0 and counts as no ID.
				return ID != null && ID.Trim().Length > 0;
			}
		}

		internal bool HasId(string id)
		{
			// The comparison ignores case, so a stored "AbC" matches "abc". A profile with no
			// valid ID matches nothing.
			return this.HasValidId && String.Compare(ID, id, true) == 0;
		}

		internal string[] GetDefaultReturnAddress()
		{
			// NotSet, UsePostageMeterAddress and any unlisted value all return the meter address.
			// Only UseStaticAddress returns a copy of the profile's own lines.
			switch (ReturnAddressMode)
			{
				case DbApi.Profiles.ReturnAddressMode.NotSet:
				case DbApi.Profiles.ReturnAddressMode.UsePostageMeterAddress:
				default:
					return DbApiBatch.GetMeterAddressMultiline();

				case DbApi.Profiles.ReturnAddressMode.UseStaticAddress:
					return this.ReturnAddress.ToArray();
			}
		}

		public bool UpdateFromServer()
		{
			// The |= operator does not short-circuit, so both provider calls run every time. The
			// result is true if either call reports a change, and false when there is no provider.
			bool change = false;

			if (Provider != null)
			{
				change |= this.Provider.UpdateFromServer();

				// This is a simple declarative call that stashes away the profile settings
				// in the provider for use in later code.
				change |= this.Provider.UpdateProfile(this);
			}

			return change;
		}

		public ShipStationStore CreateStoreFromProfile()
		{
			return new ShipStationStore()
			{
				storeName = this.Name,
				marketplaceId = DbApiBatch.ServiceContainerObj.ConfigUtility.GetMarketPlaceId()
			};
		}

		public ShipStationStore CreateUpdatedStoreFromProfile()
		{
			// The update object is returned as a ShipStationStore. storeId is set only when the
			// profile already has a non-empty ID, so a profile without an ID produces an update
			// without a store ID.
			var update = new ShipStationStoreUpdate()
			{
				storeName = this.Name,
				marketplaceId = DbApiBatch.ServiceContainerObj.ConfigUtility.GetMarketPlaceId()
			};

			if (!string.IsNullOrEmpty(this.ID))
			{
				update.storeId = ID;
			}

			return update;
		}

		public void UpdateID(string Id)
		{
			this.ID = Id;
		}

		/// <summary>
		/// The debug string holds comma-separated entries of the form id or id=hexcode. With
		/// "1001=1A,1002", order 1001 fails with HResults value 0x1A (26), and order 1002 fails
		/// with DBAPI_ORDER_ID_NOT_FOUND.
		/// </summary>
		private static void DebugCheckForFailOrderIds(String[] orderIds)
		{
			const string debugStr = "XmlPostbackFailOnOrderID";

			String tempStr = SmuiApi.GetRestrictedDebugRegString(debugStr);

			if (!String.IsNullOrEmpty(tempStr))
			{
				// Nothing happens unless the debug string is non-empty, so postbacks run normally
				// by default.
				SmuiApi.LogMessage(String.Format("{0} = {1}", debugStr, tempStr));

				string[] orderInfos = tempStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

				foreach (string orderInfoStr in orderInfos)
				{
					if (!String.IsNullOrEmpty(orderInfoStr))
					{
						// RemoveEmptyEntries means an entry such as "=1A" splits to a single
						// element, so "1A" is taken as the order ID with the default code.
						String[] orderInfoSplit = orderInfoStr.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

						String failOrderId = orderInfoSplit[0];

						HResults retVal = HResults.DBAPI_ORDER_ID_NOT_FOUND;

						if (orderInfoSplit.Length > 1)
						{
							try
							{
								// If the code is not valid hex, the exception is swallowed and the
								// default DBAPI_ORDER_ID_NOT_FOUND is kept.
								retVal = (HResults)int.Parse(orderInfoSplit[1], System.Globalization.NumberStyles.HexNumber);
							}
							catch (Exception) { }
						}

						foreach (string orderId in orderIds)
						{
							// Order IDs are matched without regard to case. The first match throws
							// and stops checking any further IDs.
							if (String.Compare(orderId, failOrderId, true) == 0)
							{
								SmuiApi.LogMessage("Throwing simulated postback failure on Order ID " + orderId);
								throw new TriggeredPostbackFailure(retVal, orderId);
							}
						}
					}
				}
			}
		}

		private static void DebugCheckForFailOrderIds(String orderId)
		{
			DebugCheckForFailOrderIds(new String[] { orderId });
		}

		internal void PostbackBatchOrders(LordezoDocument printResults)
		{
			try
			{
				// A null result set sends nothing and raises no error.
				if (printResults != null)
				{
					if (Timer.Enabled)
					{
						Timer.Log("NOTE: Postback to Profile '" + Name + "' Type " + GetBridgeProfileType());
					}

					String[] orderIds = printResults.GetOrderIds();

					StringBuilder orderIdLogStr = new StringBuilder();

					// The loop joins the IDs with commas for the log line, so IDs A, B and C log
					// as "A,B,C".
					foreach (String orderId in orderIds)
					{
						if (orderIdLogStr.Length > 0)
						{
							orderIdLogStr.Append(",");
						}

						orderIdLogStr.Append(orderId);
					}


					SmuiApi.LogMessage("PostbackBatchOrders(" + orderIdLogStr.ToString() + ")");


					// The whole batch is checked before the provider call, so a single listed ID
					// fails the entire postback.
					DebugCheckForFailOrderIds(orderIds);

					this.Provider.PostbackBatchOrders(this, printResults);
				}


			}
			catch (DbApiException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new PostbackException(ex);
			}
		}

		internal void UpdateBatchOrder(string shipmentId, OrderUpdateType type)
		{
			this.Provider.UpdateBatchOrder(shipmentId, type);
		}

		internal bool SupportsPackingSlips
		{
			get
			{
				return Provider.SupportsPackingSlips;
			}
		}

		internal bool SupportsShipMethods
		{
			get
			{
				return Provider.SupportsShipMethods;
			}
		}

		internal bool SupportsCustomsDefaults
		{
			get
			{
				return Provider.SupportsCustomsDefaults;
			}
		}

		internal bool IsWebStore
		{
			get
			{
				// Both provider generations count as web stores.
				return Provider.ProviderType == ProviderType.WebStore || Provider.ProviderType == ProviderType.WebStoreV2;
			}
		}

		internal string GetBridgeProfileType()
		{
			return this.Provider.GetBridgeProfileType();
		}

		internal bool UsesCustomOdbcQueries
		{
			get
			{
				return this.Provider.UsesCustomOdbcQueries;
			}
		}
		#region Xml Serialization

		internal static Profile CreateFromXml(System.Xml.XmlDocument doc, ProviderType providerType)
		{
			// The provider is created first from the given type, so InitFromXml can pass it the
			// Provider node.
			Profile profile = new Profile(providerType);
			profile.InitFromXml(doc);
			return profile;
		}

		private void InitFromXml(XmlDocument xml)
		{
			System.Xml.XmlNode node = xml.DocumentElement;

			// A file with no version attribute is treated as version 2. That value is passed only
			// to the provider's own InitFromXml.
			int version = 2; // The exported version does not contain a version!	

			// Get the profile version.
			XmlProcessing.GetValue(node, "@version", ref version);

			// Initialize the Profile Data Provider.
			this.Provider.InitFromXml(xml.SelectSingleNode("/Profile/Provider"), version);

			// optional 
			XmlProcessing.GetValue(node, "@ID", ref this.ID);
			XmlProcessing.GetValue(node, "@Name", ref this.Name);
			XmlProcessing.GetValue(node, "@IsProfileActive", ref this.IsProfileActive);
			XmlProcessing.GetValue(node, "@EditURL", ref this.EditURL);
			
			XmlProcessing.GetEnumInt<ProfileType>(node, "@ProfileType", ref this.ProfileType);

			this.Version = CurrentVersion; // So when we save the file out we use this version.

			// GetStringList returns an empty list when the node is missing, so ReturnAddress is
			// never null after a load.
			this.ReturnAddress = GetStringList(node.SelectSingleNode("ReturnAddress"));

			XmlProcessing.GetEnumInt<ReturnAddressMode>(node, "ReturnAddressMode/text()", ref this.ReturnAddressMode);
			XmlProcessing.GetValue(node, "ReturnAddressGraphicPath/text()", ref this.ReturnAddressGraphicPath);
			XmlProcessing.GetValue(node, "SendEmailNotification/text()", ref this.SendEmailNotification);
			XmlProcessing.GetValue(node, "SenderPhoneNumber/text()", ref this.SenderPhoneNumber);
			XmlProcessing.GetValue(node, "UseHiddenPostage/text()", ref this.UseHiddenPostage);
			XmlProcessing.GetValue(node, "UseReturnAddressGraphic/text()", ref this.UseReturnAddressGraphic);
			XmlProcessing.GetValue(node, "PackingSlipMessage/text()", ref this.PackingSlipMessage);
    				
			// Initialize this with None we do not save out none but we retain the Amazon v2 way of none
			// In case we run into an Amazon profile that has not been created under 3.01
			// this accounts for earlier version of the profile.
			XmlToObject(node.SelectSingleNode("AddressBook"), this.Version, out this.AddressBook);

			if (this.Version >= 3)
			{
				// this is the time that the data was last retrieved it is recored here so that when we refresh
				// we get the data that has changed since the last retrieval. For now it only applies to Xml.
				XmlProcessing.GetValue(node, "@LastRefreshTimePreviousSession", ref this.LastRefreshTimePreviousSession);
				XmlProcessing.GetValue(node, "PostbackManuallyUpdatedWebStoreOrders/text()", ref this.PostbackManuallyUpdatedWebStoreOrders);
				XmlProcessing.GetValue(node, "PackingSlipCompanyName/text()", ref this.PackingSlipCompanyName);

				// This yields three cases. If the provider lacks support, the value is false. If
				// it supports the feature but the node is absent, the value defaults to true.
				// Otherwise the stored value is read.
				if (this.Provider.SupportsAutoCompleteCustomsForm)
				{
					// Introduced in 4.3
					XmlNode tempNode = node.SelectSingleNode("AutoCompleteCustomsForm");

					if (tempNode != null)
					{
						XmlProcessing.GetValue(node, "AutoCompleteCustomsForm/text()", ref this.AutoCompleteCustomsForm);
					}
					else
					{
						this.AutoCompleteCustomsForm = true;
					}
				}
				else
				{
					this.AutoCompleteCustomsForm = false;
				}
			}
			else
			{
				this.LastRefreshTimePreviousSession = new DateTime(0);
				this.PostbackManuallyUpdatedWebStoreOrders = false;
				this.PackingSlipCompanyName = String.Empty;
				this.AutoCompleteCustomsForm = true;
			}

			if (this.Version >= 3)
			{
				// Migration of profile properties to the ShipMethodData structure
				XmlNode shipMethodNode = node.SelectSingleNode("ShipMethodData");

				// When the node is missing, the ShipMethodData created by the field initializer is
				// kept.
				if (shipMethodNode != null)
				{
					this.ShipMethodData = ShipMethodData.CreateFromXml(shipMethodNode);
				}
			}

			// Introduced in 4.2
			if (this.Version >= 5)
			{
				XmlNode customsNode = node.SelectSingleNode("CustomsDefaults");

				// When the node is missing, the CustomsDefaults created by the field initializer
				// is kept.
				if (customsNode != null)
				{
					this.CustomsDefaults = DbApi.Profiles.CustomsDefaults.CreateFromXml(customsNode);
				}
			}

			if (this.Version >= 6)
			{
				XmlProcessing.GetValue(node, "PourPrintedMessage/text()", ref this.PourPrintedMessage);
				XmlProcessing.GetValue(node, "PourInstructions/text()", ref this.PourInstructions);
				XmlProcessing.GetEnumInt<DbApi.PourType>(node, "PourType/text()", ref this.PourType);
			}
		}

		/// <summary>
		/// The result stays None unless version is at least 3, the node exists, and its text is
		/// exactly a defined AddressBook name. Enum.IsDefined on a string is case-sensitive, so any
		/// other text leaves None.
		/// </summary>
		private static void XmlToObject(XmlNode addressBookNode, int version, out AddressBook addressBook)
		{
			addressBook = DbApi.AddressBook.None;

			if (version >= 3 && addressBookNode != null)
			{
				// Only merge values.
				if (Enum.IsDefined(typeof(AddressBook), addressBookNode.InnerText))
				{
					addressBook = EnumConverter.FromString<AddressBook>(addressBookNode.InnerText);
				}
			}
		}

		private static List<string> GetStringList(XmlNode xmlStrings)
		{
			List<string> strList = new List<string>();

			if (xmlStrings != null)
			{
				// Read the values out of the xml.
				XmlNodeList lines = xmlStrings.SelectNodes("string/text()");

				foreach (XmlNode line in lines)
				{
					strList.Add(line.Value);
				}
			}

			return strList;
		}

		#endregion

		#region Ship Method / ShipStation support

		/// <summary>
		/// Only ShipMethods groups that carry a StoreType attribute accepted by the provider
		/// contribute methods. Groups without the attribute are skipped, and null or invalid
		/// methods are dropped. Methods are appended to the existing list.
		/// </summary>
		internal void AddPredefinedShipMethods()
		{
			if (this.SupportsShipMethods)
			{
				XmlDocument doc = ProfileManager.LoadPredefinedShipMethodsXml();

				if (doc != null)
				{
					// Look for all ShipMethodData/ShipMethods nodes
					foreach (XmlNode methodsNode in doc.SelectNodes("ShipMethodData/ShipMethods"))
					{
						string storeTypeAttribute = String.Empty;

						if (XmlProcessing.GetAttributeValue(methodsNode, "StoreType", ref storeTypeAttribute))
						{
							// Filter by profile store type
							if (this.SupportsStoreType(storeTypeAttribute))
							{
								foreach (XmlNode methodNode in methodsNode.SelectNodes("ShipMethod"))
								{
									ShipMethod method = ShipMethod.CreateFromXml(methodNode);

									// Filter by busines rules when applicable
									if (method != null && method.IsValid())
									{
										this.ShipMethodData.ShipMethods.Add(method);
									}
								}
							}
						}
					}
				}
			}
		}

		private bool SupportsStoreType(string storeType)
		{
			return this.Provider.SupportsStoreType(storeType);
		}

		internal ShipMethod SimpleEditShipMethod(string methodName)
		{
			// An existing method opens the edit dialog. An unknown name opens the add dialog, and
			// a new method is added only when it returns OK with a method.
			ShipMethod shipMethod = this.ShipMethodData.GetShipMethod(methodName);

			if (shipMethod == null)
			{
				// This runs before the dialog opens. If the list was empty, ApplyOnImport stays
				// true even when the add dialog is cancelled.
				this.SetAutoApplyIfFirstShipMethod();
				SimpleAddShipMethodForm form = new SimpleAddShipMethodForm(this, methodName);

				if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					shipMethod = form.ShipMethod;

					if (shipMethod != null)
					{
						this.ShipMethodData.ShipMethods.Add(shipMethod);
					}
				}
			}
			else
			{
				SimpleEditShipMethodForm form = new SimpleEditShipMethodForm(this, shipMethod);

				if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				{
					// A cancelled edit returns null, so callers cannot tell a cancelled edit apart
					// from a cancelled add.
					shipMethod = null;
				}
			}

			return shipMethod;
		}

		private void SetAutoApplyIfFirstShipMethod()
		{
			if (this.ShipMethodData.ShipMethods.Count == 0)
			{
				this.ShipMethodData.ApplyOnImport = true;
			}
		}
		#endregion

		internal void AdjustAfterLoad()
		{
			// This works around the manner in the API in which the profile is 
			// inflated (via xml serialization) and then adjusted (Currency Code). 
			// If we don't do this here then the API will save the value in the form 
			// that it was enflated, doesn't matter what the underlying value is.
			if (this.LastRefreshTimePreviousSession != this.LastRefreshTime)
			{
				this.LastRefreshTime = this.LastRefreshTimePreviousSession;
			}

			// Amazon providers always end up with AddressBook None after load, whatever the file
			// held.
			if (this.Provider.IsAmazon)
			{
				// See bug 17847
				this.AddressBook = DbApi.AddressBook.None;
			}

			// perform any adjustments
			this.Provider.AdjustAfterLoad();
		}

		internal virtual bool IsReadyForImport()
		{
			// A missing provider means the profile is not ready. Only a present provider is asked.
			return Provider != null && Provider.IsReadyForImport();
		}

		internal virtual bool IsReadyForPostback()
		{
			return Provider != null && Provider.IsReadyForPostback();
		}

		internal virtual bool IsReadyForEdit()
		{
			return Provider != null && Provider.IsReadyForEdit();
		}
	}
	#endregion

	#region CustomsDefaults Class
	/// <summary>
	/// The defaults are derived content, United States origin and Merchandise content, with empty
	/// text fields.
	/// </summary>
	[Serializable]
	public class CustomsDefaults
	{
		public bool DeriveContentFromOrderItems = true;
		public string HSTariff = String.Empty;
		public int CountryOfOriginId = Countries.Usa.id;
		public string ITN = String.Empty;
		public CustomsContentType ContentType = CustomsContentType.Merchandise;
		public string ContentDescription = String.Empty;
		public string License = String.Empty;
		public string Certificate = String.Empty;
		public string Invoice = String.Empty;

		public string GetCountryOfOriginName()
		{
			return Countries.Find(CountryOfOriginId).name;
		}

		internal static CustomsDefaults CreateFromXml(System.Xml.XmlNode node)
		{
			// A null node returns an object holding only the field defaults.
			CustomsDefaults customsDefaults = new CustomsDefaults();

			if (node != null)
			{
				customsDefaults.InitFromXml(node);
			}

			return customsDefaults;
		}

		internal void InitFromXml(System.Xml.XmlNode node)
		{
			if (node != null)
			{
				try
				{
					// The fields are read in order. If one read throws, the fields already read
					// keep their new values and the rest keep their defaults.
					XmlProcessing.GetValue(node, "DeriveContentFromOrderItems/text()", ref this.DeriveContentFromOrderItems);
					XmlProcessing.GetValue(node, "HSTariff/text()", ref this.HSTariff);
					XmlProcessing.GetValue(node, "CountryOfOriginId/text()", ref this.CountryOfOriginId);
					XmlProcessing.GetValue(node, "ITN/text()", ref this.ITN);
					XmlProcessing.GetEnumInt<CustomsContentType>(node, "ContentType/text()", ref this.ContentType);
					XmlProcessing.GetValue(node, "ContentDescription/text()", ref this.ContentDescription);
					XmlProcessing.GetValue(node, "License/text()", ref this.License);
					XmlProcessing.GetValue(node, "Certificate/text()", ref this.Certificate);
					XmlProcessing.GetValue(node, "Invoice/text()", ref this.Invoice);

					// Protect against corrupt country value
					if (!SmuiApi.IsValidCountryId(this.CountryOfOriginId))
					{
						this.CountryOfOriginId = SmuiApi.GetCountryIdNone();
					}
				}
				catch (Exception ex)
				{
					// Errors are logged and not rethrown, so a bad customs node never stops a
					// profile load.
					SmuiApi.LogMessage(ex);
				}
			}
		}
	}
	#endregion

	/// <summary>
	/// Profile and provider are loaded in two passes. The provider type is determined first, and
	/// then the profile is built with the matching provider.
	/// </summary>
	class VersionedProfileLoader
	{
		internal static Profile Load(string path)
		{
			// We deserialize in two passes, first to determine the ProviderType, then to load the Profle
			// with the correct Profile.Provider. Failure to do this will get us an exception when the names
			// in the Provider section don't match up.
			Profile profile = null;

			try
			{
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				// With no resolver, the document does not fetch external DTDs or entities while
				// loading.
				doc.XmlResolver = null;

				doc.Load(path);
				
				// /Profile/Provider will be null if the version is less than 4
				// The value below would be 2.
				if (doc.SelectSingleNode("/Profile/Provider") != null)
				{
					// A missing ProfileType attribute or ProviderType text throws here. That
					// exception is caught below and the method returns null.
					string profileType = doc.SelectSingleNode("/Profile/@ProfileType").Value;
					string providerType = doc.SelectSingleNode("/Profile/Provider/ProviderType").FirstChild.Value;

					ProfileType profType = (ProfileType)EnumConverter.FromString<ProfileType>(profileType);
					ProviderType provType = ProviderType.None;

					// supports fall-through.
					switch (profType)
					{
						case ProfileType.ManualEntry:
							provType = ProviderType.Manual;
							break;

						case ProfileType.Odbc:
							provType = ProviderType.Odbc;
							break;
							
						case ProfileType.XmlStamps:
						case ProfileType.XmlQuatalix:
							provType = ProviderType.Xml;
							break;

						// A profile type whose text starts with "WebStore" maps to WebStoreV2 when
						// the provider text starts with "WebStoreV2", and to WebStore otherwise.
						// Any other unlisted type leaves ProviderType.None.
						default:
							if (profileType.StartsWith("WebStore"))
							{
								if (providerType.StartsWith("WebStoreV2"))
								{
									provType = ProviderType.WebStoreV2;
								}
								else
								{
									provType = ProviderType.WebStore;
								}
							}

							break;
					}

					// Instantiate the profile from the doc.
					profile = Profile.CreateFromXml(doc, provType);
				}
			}
			catch (Exception ex)
			{
				// Any failure, whether an unreadable file, malformed XML or a provider parse
				// error, is logged and reported as null.
				SmuiApi.LogMessage(ex);
				profile = null;
			}

			return profile;
		}
	}
}
