/*
 * Declares the COM-visible contract a host uses to drive batch and single-scan order import,
 * profile management, shipping-method mapping and postback, plus two internal enums of numeric
 * mail-class and international-service codes. Most IDbApiBatch members take a profile id string
 * and read or act on that profile's settings. Ship-method data is reached through IShipMethodData,
 * which hands out IShipMethod objects, each with separate IDestination settings for domestic,
 * international and military mail. Nothing here holds state or orders calls; that lives in the
 * implementing classes.
 */
namespace DbApi
{
   using System;
   using System.Runtime.InteropServices;
   
   using Newtonsoft.Json;
   
   
   
   /// <summary>
   /// Marked ComVisible so COM clients can call it through a type library; [In] marks arguments
   /// that are marshalled only from caller to callee, while out parameters are marshalled back.
   /// Types it returns, such as ProfileType or AddressBook, must also be COM-exposable for those
   /// calls to marshal.
   /// </summary>
   [ComVisible(true)]
   public interface IDbApiBatch
   {
      /// <summary>
      /// These per-profile getters take only the profile id, so the caller must already hold a
      /// valid id, for example one returned by GetBatchProfileIds or GetSingleScanProfileIds;
      /// IsValidProfileID can check one first.
      /// </summary>
      string GetProfileDisplayName([In]string profileId);
      string GetProfileTypeName([In]string profileId);
      ProfileType GetProfileType([In]string profileId);
      ProviderType GetProviderType([In]string profileId);
      ProfileStatus GetProfileStatus([In]string profileId);
      string GetBridgeProfileType([In]string profileId);

      /// <summary>
      /// Takes and returns nothing, so any effect of syncing is seen only through later getter
      /// calls.
      /// </summary>
      void SynchronizeProfiles();
      string[] GetDefaultReturnAddress([In]string profileId);
      bool GetDefaultHiddenPostage([In]string profileId);
      string GetDefaultReturnAddressGraphicPath([In]string profileId);
      string GetDefaultSenderPhone([In]string profileId);
      bool GetDefaultSendEmail([In]string profileId);
      string GetXmlImportFilePath([In]string profileId);
      /// <summary>
      /// ownerHandle is passed as a raw IntPtr, so it crosses the COM boundary as a bare
      /// pointer-sized value with no type checking; the bool result is the only outcome reported to
      /// the caller.
      /// </summary>
      bool ActivateOdbcProfile([In]IntPtr ownerHandle, [In]string profileId);
      bool SupportsPackingSlips([In] string profileId);
      string GetPackingSlipMessage([In] string profileId);
      string GetPackingSlipCompanyName([In] string profileId);
      bool GetPostbackManuallyUpdatedWebStoreOrders([In] string profileId);
      bool UsesCustomOdbcQueries([In] string profileId);
      bool IsProfileReadyForImport([In]string profileId);
      bool IsProfileReadyForPostback([In]string profileId);
      bool IsProfileReadyForEdit([In]string profileId);
      bool IsPourEnabled([In] string profileId);
      string GetPourPrintedMessage([In] string profileId);
      string GetPourInstructions([In] string profileId);
      /// <summary>
      /// AddShipMethod appears both here, keyed by profile id, and on IShipMethodData, keyed only
      /// by name; both return the new IShipMethod.
      /// </summary>
      IShipMethodData GetShipMethodData([In]string profileId);
      IShipMethod AddShipMethod([In]string profileId, [In]string methodName);
      IShipMethod SimpleEditShipMethod([In]string profileId, [In]string methodName);
      void NotifyLoginChanged();
      void NotifyAppCapChanged();

      /// <summary>
      /// Single-scan profiles have their own manager, id list, order fetch and postback, separate
      /// from the batch members further down.
      /// </summary>
      int LaunchSingleScanProfileManager([In]IntPtr ownerHandle);
      string[] GetSingleScanProfileIds();
      string GetSingleScanOrder([In]string profileId, [In]string orderId);
      void PostbackSingleScanOrder([In]string profileId, [In]string orderId, [In]string orderIdentity, [In]string printResultXml);
      /// <summary>
      /// Shipments and fulfillments are passed as nested types of the order class, so these two
      /// postbacks marshal whole objects rather than XML strings like PostbackSingleScanOrder.
      /// </summary>
      void PostbackBatchShipments([In] string profileId,[In] ShipStationOrder.ShipStationShipment shipments);
      void PostbackBatchFulFillments([In] string profileId, [In] ShipStationOrder.ShipStationFulFillment fulfillments);

      /// <summary>
      /// Each launcher returns an int instead of a bool, so callers read the outcome as a numeric
      /// code.
      /// </summary>
      int LaunchBatchProfileManager([In]IntPtr ownerHandle);
      int BatchAutoNewProfile([In] IntPtr ownerHandle);
      int BatchAutoEditProfile([In]string profileId, [In] IntPtr ownerHandle);
      int BatchAutoShipMethodsProfile([In]string profileId, [In] IntPtr ownerHandle);
      int BatchAutoRemoveProfile([In]string profileId, [In] IntPtr ownerHandle);
      string[] GetBatchProfileIds();
      string[] GetSenderPhoneUpdatedProfileIds();
      /// <summary>
      /// Returns the orders as one string and reports the count and whether the user cancelled
      /// through out parameters; both date bounds are named as local times.
      /// </summary>
      string GetBatchOrders([In]IntPtr ownerHandle, [In]string profileId, [In]DateTime minDateLocalTime, [In]DateTime maxDateLocalTime, out int orderCount, out bool canceled);
      /// <summary>
      /// Takes the same profile, date range and out parameters as GetBatchOrders, plus the names of
      /// a completion event and a cancellation event and a 64-bit owner value, and returns an int.
      /// </summary>
      int GetBatchOrdersAsync([In]IntPtr ownerHandle, [In]string profileId, [In]DateTime minDateLocalTime, [In]DateTime maxDateLocalTime,
                      out int orderCount, out bool canceled,
                      [In]string completionEventName, [In]string cancellationEventName,
                      [In]long ownerObject);
      /// <summary>
      /// Same inputs and out parameters as GetBatchOrders, but yields an array of order objects
      /// instead of one string, so the caller gets typed orders without parsing text.
      /// </summary>
      ShipStationOrder.JSONOrder[] GetBatchOrdersJSON([In] IntPtr ownerHandle, [In] string profileId, [In] DateTime minDateLocalTime, [In] DateTime maxDateLocalTime, out int orderCount, out bool canceled);

      /// <summary>
      /// Unlike the other postbacks this takes no profile id, so anything that identifies the
      /// profile must be inside the XML.
      /// </summary>
      void PostbackBatchOrders([In]string printResultXml);
      void UpdateBatchOrder([In] string profileId, [In] string shipmentId, [In] OrderUpdateType type);
      string[] GetBatchHistoryOrderIdentities([In] string profileId, [In] DateTime minDateLocalTime, [In] DateTime maxDateLocalTime);
      /// <summary>
      /// The controller is a raw pointer; the interface itself does not state who owns it or how
      /// long it must stay valid.
      /// </summary>
      void SetBatchController(IntPtr pBatchController);
      void ExportOrder([In] String xml);
      /// <summary>
      /// Eleven arrays arrive side by side with a leading int; the signature does not tie their
      /// lengths together, so any pairing between ids and names is left to the implementation.
      /// </summary>
      void SetMailpieceList([In]int unknownValue,
                     [In]int[] ids,
                     [In]int[] odbcIds,
                     [In]String[] displayNames,
                     [In]int[] displayIds,
                     [In]String[] externalNames,
                     [In]int[] externalIds,
                     [In]String[] lordezoNames,
                     [In]int[] lordezoIds,
                     [In]int[] favoriteIds,
                     [In]int[] favoriteInts);
      /// <summary>
      /// Names and ids come as two separate arrays; nothing in the signature checks that they have
      /// the same length.
      /// </summary>
      void SetMailClassList([In]string[] names, [In]int[] ids);
      void SetTrackingServiceList();
      void SetMeterAddress([In]string[] meterAddress);
      void SetReturnAddressGraphicPath([In]string graphicPath);

      void StartSyncWebStores();
      string GetAssemblyName();
      string GetAssemblyFullName();
      /// <summary>
      /// The version is split into four out ints (major, minor, build, revision) rather than
      /// returned as one object.
      /// </summary>
      void GetAssemblyVersion(out int major, out int minor, out int build, out int revision);
      /// <summary>
      /// These four getters return a code, message, details and help URL, which match in order the
      /// first four parameters of the two error-dialog methods below.
      /// </summary>
      string GetErrorCode();
      string GetErrorMessage();
      string GetErrorDetails();
      string GetErrorHelpURL();
      /// <summary>
      /// Returns nothing, while the custom-query dialog returns an int, so only the latter reports
      /// a result.
      /// </summary>
      void DisplayBatchServerErrorDialog(string code, string message, string detail, string url, IntPtr handle);
      int DisplayCustomQueryErrorDialog(string code, string message, string detail, string url, IntPtr handle);
      int DisplayCurrentCustomQueryErrorDialog();
      /// <summary>
      /// DateTime crosses the COM boundary as a value, with no time zone attached.
      /// </summary>
      DateTime GetLastRefreshTime([In]string profileId);
      void BatchShutDown();
      AddressBook GetAddressBookSelection([In] string profileId);

      //da2183 if a package is imported from an order and doesnt have a customs form, we need to determine if we want to auto create one
      bool GetAutoCompleteCustomsForm([In] string profileId);

      bool IsValidProfileID([In] string profileId);
      bool IsForceSyncAllowedForProfileID([In] string profileId);

      bool UpdateStore([In]string storeId,[In] string storeName,[In] bool status);

      int PayOnUseReturnMain([In]IntPtr ownerHandle);
      int PayOnUseReturnNonOrders([In] IntPtr ownerHandle);
      int CustomizeReturnLabel([In] IntPtr ownerHandle);
      int PayOnUseReturnPostPrint([In] IntPtr ownerHandle);
      PourType GetPourType([In]string profileId);
      
      //da4974 browser customs
      int CsBrowser([In] IntPtr ownerHandle,
                    [In] String url,
                    [In] String title,
                    [In] Int32 width,
                    [In] Int32 height);
   }



   /// <summary>
   /// Describes one destination's settings for a ship method; the mailpiece is an int, so it is a
   /// numeric code with no enum type here.
   /// </summary>
   [ComVisible(true)]
   public interface IDestination
   {
      DestinationType GetDestinationType();
      ShipMethodType GetShipMethodType();
      int GetDestinationDays();
      int GetMailpiece();
      string GetShortDescription(); // id e.g. "first_class"
   }

   /// <summary>
   /// Groups the name with three get-only destinations, so the interface offers no way to replace a
   /// destination object.
   /// </summary>
   [ComVisible(true)]
   public interface IShipMethod
   {
      string GetShipMethodName();
      /// <summary>
      /// Exposed as properties rather than Get methods, unlike the rest of these interfaces.
      /// </summary>
      IDestination Domestic { get; }
      IDestination International { get; }
      IDestination Military { get; }
   }

   /// <summary>
   /// A list of ship methods plus flags for the whole mapping; items can be read by count and
   /// index, as a whole array, through the indexer, or through GetShipMethod.
   /// </summary>
   [ComVisible(true)]
   public interface IShipMethodData
   {
      int GetCount();
      IShipMethod[] GetItems();
      /// <summary>
      /// The interface does not say what an index outside the range 0 to GetCount() minus one does.
      /// </summary>
      IShipMethod this[int index] { get; }
      IShipMethod GetShipMethod(int index);
      /// <summary>
      /// Adding through the list returns the new item, so the caller can set it up without looking
      /// it up again.
      /// </summary>
      IShipMethod AddShipMethod(string name);
      DeliveryDateMethod GetDeliveryDateMethod();
      bool GetApplyOnImport();
      bool GetHideUnmatchedMailClasses();
      bool GetHideNonfittingBoxTypes();

      /// <summary>
      /// Takes a tag string, so one dump of the list can be told apart from another.
      /// </summary>
      void Log(string tag);
   }

   /// <summary>
   /// Declared with no access modifier, so the enum is internal and is not exported to COM with the
   /// public interfaces. The values are not in ascending order and have gaps, so code must not loop
   /// over a numeric range and treat every number as a valid class.
   /// </summary>
   enum MailClass
   {
      /// <summary>
      /// The unknown value is 255, not 0, so a zero-initialised MailClass field reads as first
      /// class rather than unknown.
      /// </summary>
      MAIL_CLASS_UNKNOWN = 255,
      MAIL_CLASS_FIRST_CLASS = 0,
      MAIL_CLASS_PRIORITY = 1,
      MAIL_CLASS_EXPRESS = 2,
      MAIL_CLASS_PARCEL_POST = 3,
      MAIL_CLASS_MEDIA_MAIL = 4,
      MAIL_CLASS_BOUND_PRINTED_MATTER = 5,
      MAIL_CLASS_INTL_AIRMAIL_LETTER_POST = 6,
      MAIL_CLASS_INTL_AIRMAIL_PARCEL_POST = 7,
      MAIL_CLASS_INTL_ECONOMY_LETTER_POST = 8,
      MAIL_CLASS_INTL_ECONOMY_PARCEL_POST = 9,
      MAIL_CLASS_INTL_GXG = 10,
      MAIL_CLASS_INTL_EMS = 11,
      MAIL_CLASS_INTL_GPM = 12,
      MAIL_CLASS_INTL_AEROGRAMME = 13,
      MAIL_CLASS_INTL_AIRMAIL_M_BAG = 14,
      MAIL_CLASS_INTL_ECONOMY_M_BAG = 15,
      MAIL_CLASS_INTL_MATTER_FOR_BLIND = 16,
      MAIL_CLASS_STANDARD = 17,
      MAIL_CLASS_PRESORT_STANDARD = 18,
      MAIL_CLASS_PRESORT_FIRST_CLASS = 19,
      MAIL_CLASS_LIBRARY_MAIL = 20,
      MAIL_CLASS_INTL_EXPRESS = 21,
      MAIL_CLASS_INTL_PRIORITY = 22,
      MAIL_CLASS_INTL_FIRST_CLASS = 23,
      MAIL_CLASS_INTL_M_BAG = 24,
      MAIL_CLASS_INTL_FIRST_CLASS_PARCEL = 25,
      MAIL_CLASS_INTL_FIRST_CLASS_FLAT = 26,
      MAIL_CLASS_CRITICAL = 27,
      MAIL_CLASS_PARCEL_SELECT = 28,
      /// <summary>
      /// Shares the value 6 with the international airmail letter-post class, so casting 6 back
      /// gives one enum value with two names, and Enum.ToString may print either.
      /// </summary>
      MAIL_CLASS_COUNT_DEPRECATED = 6,
      /// <summary>
      /// Shares the value 17 with MAIL_CLASS_STANDARD, so comparing a class against this constant
      /// is also true for standard mail.
      /// </summary>
      MAIL_ALL_CLASS_COUNT = 17,

      /// <summary>
      /// Carrier-prefixed groups take values from 59 up to 95, out of order and mixed with the
      /// others; the smart-saver variants do not sit next to their base classes.
      /// </summary>
      MAIL_CLASS_GLOBALPOST_INTL_ECONOMY = 59,
      MAIL_CLASS_GLOBALPOST_INTL_STANDARD = 60,
      MAIL_CLASS_GLOBALPOST_INTL_PLUS = 75,

      MAIL_CLASS_GLOBALPOST_INTL_ECONOMY_SMARTSAVER = 61,
      MAIL_CLASS_GLOBALPOST_INTL_STANDARD_SMARTSAVER = 62,
      MAIL_CLASS_GLOBALPOST_INTL_PLUS_SMARTSAVER = 73,

      MAIL_CLASS_RETAIL_GROUND = 74,

      MAIL_CLASS_UPS_NDAE = 76,
      MAIL_CLASS_UPS_NDA = 77,
      MAIL_CLASS_UPS_NDAS = 78,
      MAIL_CLASS_UPS_2DAA = 79,
      MAIL_CLASS_UPS_2DA = 80,
      MAIL_CLASS_UPS_3DS = 81,
      MAIL_CLASS_UPS_GD = 82,

      MAIL_CLASS_INTL_UPS_SD = 83,
      MAIL_CLASS_INTL_UPS_WES = 84,
      MAIL_CLASS_INTL_UPS_WESP = 85,
      MAIL_CLASS_INTL_UPS_WED = 86,
      MAIL_CLASS_INTL_UPS_WSR = 87,

      MAIL_CLASS_FEDEX_GROUND = 64,
      MAIL_CLASS_FEDEX_HOME = 65,
      MAIL_CLASS_FEDEX_2DAY = 66,
      MAIL_CLASS_FEDEX_EXPRESS_SAVER = 67,
      MAIL_CLASS_FEDEX_STANDARD_OVERNIGHT = 68,
      MAIL_CLASS_FEDEX_PRIORITY_OVERNIGHT = 69,
      /// <summary>
      /// These classes jump to 1000 and above, past the 200 used for certificate of mailing, so any
      /// lookup keyed by value must allow ids well beyond the rest of the range.
      /// </summary>
      MAIL_CLASS_FEDEX_2DAY_AM = 1000,
      MAIL_CLASS_FEDEX_FIRST_OVERNIGHT = 1001,

      MAIL_CLASS_INTL_FEDEX_GROUND = 70,
      MAIL_CLASS_INTL_FEDEX_ECONOMY = 71,
      MAIL_CLASS_INTL_FEDEX_PRIORITY = 72,
      MAIL_CLASS_INTL_FEDEX_FIRST = 1002,

      MAIL_CLASS_INTL_DHL_EWW = 63,

      MAIL_CLASS_GLOBALPOST_INTL_FIRST_CLASS = 88,
      MAIL_CLASS_GLOBALPOST_INTL_FIRST_CLASS_SMARTSAVER = 89,
      MAIL_CLASS_GLOBALPOST_INTL_PRIORITY = 90,
      MAIL_CLASS_GLOBALPOST_INTL_PRIORITY_SMARTSAVER = 91,
      MAIL_CLASS_GLOBALPOST_INTL_PRIORITY_EXPRESS = 92,
      MAIL_CLASS_GLOBALPOST_INTL_PRIORITY_EXPRESS_SMARTSAVER = 93,

      MAIL_CLASS_GLOBALPOST_DOMESTIC_FIRST_CLASS_SMARTSAVER = 94,
      MAIL_CLASS_GLOBALPOST_DOMESTIC_PARCEL_SELECT_SMARTSAVER = 95,

      // Special case for "Certificate of Mailing" services
      MAIL_CLASS_CERTIFICATE_OF_MAILING = 200
   }

   /// <summary>
   /// Also internal, with 0 as the unknown service, so default(InternationalService) is
   /// service_intl_unknown. The values 3 and 20 are not defined, so casting them yields an unnamed
   /// value.
   /// </summary>
   enum InternationalService
   {
      service_intl_unknown = 0,
      service_intl_express_mail = 1,
      service_intl_priority_mail = 2,
      service_intl_geg = 4,                           // Global Express Guaranteed
      service_intl_gxg_document = 5,                  // expresslink
      service_intl_gxg_non_document_rectangular = 6,  // expresslink
      service_intl_gxg_non_document_non_rectangular = 7, // expresslink
      service_intl_priority_flat_rate_envelope = 8,
      service_intl_priority_flat_rate_box = 9,
      service_intl_express_flat_rate_envelope = 10,
      service_intl_priority_large_flat_rate_box = 11,
      service_intl_gxg_envelope = 12, // Global Express Guaranteed
      service_intl_first_class_letter = 13,
      service_intl_first_class_flat = 14,
      service_intl_first_class_parcel = 15,
      service_intl_priority_small_flat_rate_box = 16,
      service_intl_priority_legal_flat_rate_envelope = 17,
      service_intl_express_legal_flat_rate_envelope = 18,
      service_intl_express_flat_rate_box = 19,
      service_intl_postcard = 21,
      service_intl_priority_padded_flat_rate_envelope = 22,
      service_intl_express_padded_flat_rate_envelope = 23,
      service_intl_priority_regional_rate_box_a = 24,
      service_intl_priority_regional_rate_box_b = 25,
      service_intl_priority_regional_rate_box_c = 26,

      /// <summary>
      /// From here on each carrier group gets a block of consecutive numbers, so a new service
      /// added to the middle of a group cannot reuse a number already in use.
      /// </summary>
      service_intl_globalpost_economy_package = 27,
      service_intl_globalpost_economy_flat = 28,
      service_intl_globalpost_standard_package = 29,
      service_intl_globalpost_standard_flat = 30,
      service_intl_globalpost_standard_flat_rate_envelope = 31,
      service_intl_globalpost_standard_legal_flat_rate_envelope = 32,
      service_intl_globalpost_standard_padded_flat_rate_envelope = 33,
      service_intl_globalpost_standard_small_flat_rate_box = 34,
      service_intl_globalpost_standard_flat_rate_box = 35,
      service_intl_globalpost_plus_package = 36,
      service_intl_globalpost_plus_flat = 37,

      service_intl_globalpost_economy_package_smartsaver = 38,
      service_intl_globalpost_economy_flat_smartsaver = 39,
      service_intl_globalpost_standard_package_smartsaver = 40,
      service_intl_globalpost_standard_flat_smartsaver = 41,
      service_intl_globalpost_smartsaver_plus_package = 42,
      service_intl_globalpost_smartsaver_plus_flat = 43,

      service_intl_ups_wed_package = 44,
      service_intl_ups_wed_express_box_small = 45,
      service_intl_ups_wed_express_box_medium = 46,
      service_intl_ups_wed_express_box_large = 47,
      service_intl_ups_wed_tube = 48,
      service_intl_ups_wed_pak = 49,

      /// <summary>
      /// Several of these groups are written without spaces around the equals sign; the numbers
      /// still carry on in one run, for example 50 to 58 here and 59 to 67 in the next group.
      /// </summary>
      service_intl_ups_wsr_package =50,
      service_intl_ups_wsr_letter=51,
      service_intl_ups_wsr_express_box_small=52,
      service_intl_ups_wsr_express_box_medium=53,
      service_intl_ups_wsr_express_box_large=54,
      service_intl_ups_wsr_10kg_box=55,
      service_intl_ups_wsr_25kg_box=56,
      service_intl_ups_wsr_tube=57,
      service_intl_ups_wsr_pak=58,


      service_intl_ups_wes_package = 59,
      service_intl_ups_wes_letter=60,
      service_intl_ups_wes_express_box_small=61,
      service_intl_ups_wes_express_box_medium=62,
      service_intl_ups_wes_express_box_large=63,
      service_intl_ups_wes_10kg_box=64,
      service_intl_ups_wes_25kg_box=65,
      service_intl_ups_wes_tube=66,
      service_intl_ups_wes_pak=67,

      service_intl_ups_wesp_package = 68,
      service_intl_ups_wesp_letter=69,
      service_intl_ups_wesp_express_box_small=70,
      service_intl_ups_wesp_express_box_medium=71,
      service_intl_ups_wesp_express_box_large=72,
      service_intl_ups_wesp_10kg_box=73,
      service_intl_ups_wesp_25kg_box=74,
      service_intl_ups_wesp_tube=75,
      service_intl_ups_wesp_pak=76,
      /// <summary>
      /// This standard package service ends one carrier's block at 77, and the next block starts at
      /// 78.
      /// </summary>
      service_intl_ups_std_package=77,

      service_intl_fedex_ground_package=78,
      service_intl_fedex_economy_package=79,
      service_intl_fedex_economy_envelope=80,
      service_intl_fedex_economy_pak=81,
      service_intl_fedex_economy_tube=82,
      service_intl_fedex_priority_package=83,
      service_intl_fedex_priority_envelope=84,
      service_intl_fedex_priority_pak=85,
      service_intl_fedex_priority_tube=86,
      service_intl_fedex_priority_10kg_box=87,
      service_intl_fedex_priority_25kg_box=88,
      service_intl_fedex_first_package=89,
      service_intl_fedex_first_envelope=90,
      service_intl_fedex_first_pak=91,
      service_intl_fedex_first_tube=92,
      service_intl_dhl_eww_package=93,
      service_intl_dhl_eww_express_envelope=94,

      /// <summary>
      /// The first-class and priority-mail blocks run on from 95 through 124 with no gaps.
      /// </summary>
      service_intl_globalpost_first_class_flat=95,
      service_intl_globalpost_first_class_package=96,

      service_intl_globalpost_priority_mail_package=97,
      service_intl_globalpost_priority_mail_flat_rate_envelope=98,
      service_intl_globalpost_priority_mail_padded_flat_rate_envelope=99,
      service_intl_globalpost_priority_mail_legal_flat_rate_envelope=100,
      service_intl_globalpost_priority_mail_small_flat_rate_box=101,
      service_intl_globalpost_priority_mail_flat_rate_box=102,
      service_intl_globalpost_priority_mail_large_flat_rate_box=103,
      service_intl_globalpost_priority_mail_regional_rate_box_a=104,
      service_intl_globalpost_priority_mail_regional_rate_box_b=105,

      service_intl_globalpost_priority_mail_express_package=106,
      service_intl_globalpost_priority_mail_express_flat_rate_envelope=107,
      service_intl_globalpost_priority_mail_express_padded_flat_rate_envelope=108,
      service_intl_globalpost_priority_mail_express_legal_flat_rate_envelope=109,

      /// <summary>
      /// Smart-saver variants get a separate block, 110 to 124, rather than being paired with their
      /// base services, so turning a base service into its smart-saver variant needs an explicit
      /// mapping instead of an offset.
      /// </summary>
      service_intl_globalpost_first_class_smartsaver_flat=110,
      service_intl_globalpost_first_class_smartsaver_package=111,
      service_intl_globalpost_priority_mail_smartsaver_package=112,
      service_intl_globalpost_priority_mail_smartsaver_flat_rate_envelope=113,
      service_intl_globalpost_priority_mail_smartsaver_padded_flat_rate_envelope=114,
      service_intl_globalpost_priority_mail_smartsaver_legal_flat_rate_envelope=115,
      service_intl_globalpost_priority_mail_smartsaver_small_flat_rate_box=116,
      service_intl_globalpost_priority_mail_smartsaver_flat_rate_box=117,
      service_intl_globalpost_priority_mail_smartsaver_large_flat_rate_box=118,
      service_intl_globalpost_priority_mail_smartsaver_regional_rate_box_a=119,
      service_intl_globalpost_priority_mail_smartsaver_regional_rate_box_b=120,
      service_intl_globalpost_priority_mail_express_smartsaver_package=121,
      service_intl_globalpost_priority_mail_express_smartsaver_flat_rate_envelope=122,
      service_intl_globalpost_priority_mail_express_smartsaver_padded_flat_rate_envelope=123,
      /// <summary>
      /// The last member has no trailing comma, and 124 is the highest value defined in this enum.
      /// </summary>
      service_intl_globalpost_priority_mail_express_smartsaver_legal_flat_rate_envelope=124

   }

}
