/*
 * Maps 32-bit error codes to display text and to a flag that says whether the caller can correct
 * the condition. The public entry points test only the top bit of a code. Values with that bit set
 * go to the HRESULT table and values with it clear go to the topic table. Each table is a single
 * switch that returns a string and sets two out flags. GetDescription passes a string through
 * TranslateToHumanReadable only when its needTranslation flag is still true. That step turns
 * underscore-separated identifiers into capitalized words, while prose entries and the fallback
 * text are returned unchanged. No state is kept between calls, so the methods can be called in any
 * order and give the same answer for the same code.
 */
using System;
using System.Text;

namespace daltedor.common.ontology { 

/// <summary>
/// Static holder for the lookups. It has no fields, and every call recomputes its answer from the
/// two switch tables, so adding or changing a code means editing only the matching switch and, for
/// prose text, clearing needTranslation in that case.
/// </summary>
public static class ErrorDetail {
  /// <summary>
  /// Answers the caller-correctable question by running the HRESULT lookup and discarding its text
  /// and translation flag. It returns true only for cases that assign isCallerCorrectable = true.
  /// Every other listed code, and every unlisted code that reaches the default branch, gives false.
  /// Unlike IsCallerCorrectable it does not test the top bit first, so a value with bit 31 clear,
  /// such as 0x00040801, is still looked up in the HRESULT table here and reads that case's flag.
  /// </summary>
  public static bool IsCallerCorrectableHResult(UInt32 error) {
    bool needTranslation, isCallerCorrectable;
    // Both out variables must be supplied even though only one is read afterwards. The description
    // string is still built, including the formatted fallback for unknown codes, and then
    // discarded.
    GetHResultDescription(error, out needTranslation, out isCallerCorrectable);
    return isCallerCorrectable;
  }

  /// <summary>
  /// Topic counterpart of IsCallerCorrectableHResult: it runs GetTopicDescription and keeps only
  /// the flag. A code missing from the topic switch leaves the switch and reaches the fallback,
  /// where the flag still holds the false assigned on entry. For example 0x002B0201 gives true,
  /// 0x002B0101 gives false, and an unlisted value such as 0x00990000 gives false.
  /// </summary>
  public static bool IsCallerCorrectableTopic(UInt32 error) {
    bool needTranslation, isCallerCorrectable;
    GetTopicDescription(error, out needTranslation, out isCallerCorrectable);
    return isCallerCorrectable;
  }

  /// <summary>
  /// Routes on bit 31 alone, the bit that HRESULT convention uses for failure severity. 0x80040408
  /// has it set, goes to the HRESULT table, is marked correctable there, and returns true.
  /// 0x002B0201 has it clear, goes to the topic table, and also returns true. 0x00040801 has it
  /// clear, so it is looked up as a topic, is not found, and returns false.
  /// </summary>
  public static bool IsCallerCorrectable(UInt32 error) {
    // The mask ignores every other bit. 0x80000000 itself therefore goes to the HRESULT table and
    // falls through to its default branch, and 0x7FFFFFFF goes to the topic table and reaches that
    // table's fallback, so both give false.
    return ((0x80000000 & error) != 0) ? IsCallerCorrectableHResult(error) : IsCallerCorrectableTopic(error);
  }

  /// <summary>
  /// Builds the display text for a code. It picks the table with the same top-bit test as
  /// IsCallerCorrectable and recases the result only when the chosen lookup left needTranslation
  /// true. Trace: 0x80040C2D has bit 31 set, the HRESULT switch returns 'invalid_promo_code' with
  /// needTranslation still true, and the result is 'Invalid Promo Code'. Trace for an unlisted
  /// value: 0x80070005 reaches the default branch, which clears needTranslation, so 'COM error
  /// 0x80070005.' is returned as it is.
  /// </summary>
  public static string GetDescription(UInt32 error) {
    bool needTranslation, isCallerCorrectable;
    // The conditional expression calls exactly one of the two lookups. Each lookup assigns both
    // out flags before any return, so needTranslation is definitely assigned when it is tested
    // below. Entries in the HRESULT table with bit 31 clear are sent to the topic table by this
    // line. For example, 0x00041801 is not a topic case and produces 'Topic error 0x00041801.'.
    string desc = ((0x80000000 & error) != 0) ? GetHResultDescription(error, out needTranslation, out isCallerCorrectable)
                                               : GetTopicDescription(error, out needTranslation, out isCallerCorrectable);
    // Skipping the recasing keeps prose intact. 'Meter is in AccountInAdminHold status.' contains
    // no underscore, so the translator would treat it as one piece and return 'Meter is in
    // accountinadminhold status.', with only the first character left upper case.
    if (needTranslation)
      desc = TranslateToHumanReadable(desc);
    return desc;
  }

  /// <summary>
  /// Turns an underscore-separated identifier into words separated by single spaces, each with an
  /// upper-case first letter and a lower-case remainder. Trace: 'SC_BATCH_E_STARTFAILED' splits
  /// into four pieces and returns 'Sc Batch E Startfailed'. A camel-case name without underscores
  /// is one piece, so 'InvalidBatchTypeId' comes back as 'Invalidbatchtypeid'. Digits pass through
  /// unchanged. An empty description returns an empty string, because the only piece produced is
  /// empty and is skipped.
  /// </summary>
  private static string TranslateToHumanReadable(string description) {
    StringBuilder sb = new StringBuilder();
    // Split keeps empty entries, so leading, trailing or doubled underscores produce zero-length
    // pieces. Those pieces are dropped by the length test below, so 'a__b' yields 'A B' with one
    // space, not two.
    foreach (string word in description.Split('_')) {
      if (word.Length > 0) {
	// A separator is written only after something is already in the builder. The output therefore
	// never starts or ends with a space, even when the first or last pieces are empty: '_abc_'
	// gives 'Abc'.
	if (sb.Length > 0)
	  sb.Append(' ');
	// Substring(0, 1) cannot fail here because the length test guarantees at least one character.
	// ToUpper and ToLower without arguments use the current culture's casing rules, so the output
	// for some letters can differ between cultures.
	sb.Append(word.Substring(0, 1).ToUpper());
	// Substring(1) on a one-character piece returns an empty string. Single letters therefore stay
	// as one capital, and 'SC_CSSADMIN_E_INVALIDPRINTERID' becomes 'Sc Cssadmin E
	// Invalidprinterid'.
	sb.Append(word.Substring(1).ToLower());
      }
    }
    // The result is rebuilt on each call. Nothing is cached, so the same input always gives the
    // same output under the same culture.
    return sb.ToString();
  }

  /// <summary>
  /// HRESULT table. Both flags receive their defaults before the switch: not caller-correctable,
  /// and in need of recasing. A case writes a flag only when it differs from that default. An
  /// identifier entry needs only a return, a prose entry also sets needTranslation = false, and a
  /// correctable entry sets isCallerCorrectable = true. Case labels must be distinct constants, so
  /// adding a code that is already listed fails to compile instead of silently overriding the
  /// existing case.
  /// </summary>
  private static string GetHResultDescription(UInt32 hresult, out bool needTranslation, out bool isCallerCorrectable) {
    isCallerCorrectable = false;
    // isCallerCorrectable starts false, so only an explicit assignment can make a code
    // correctable. A new case that omits the assignment is reported as not correctable by both
    // IsCallerCorrectable and IsCallerCorrectableHResult.
    needTranslation = true;
    // Labels are grouped by their upper 16 bits, and within a group the low bits mostly count
    // upward, but the groups themselves are not sorted. Case order has no effect on which case
    // matches, so search for the full constant when editing rather than relying on position.
    switch (hresult) {
    // A prose entry. needTranslation is cleared so GetDescription returns it verbatim, and the
    // escaped quotation marks in the literal appear as plain double quotes in the output.
    case 0x8004DC41:
      needTranslation = false;
      return "First error HRESULT value defined by the \"Client/FedEx Print Engine\" project. Starting at 0x041 to share the FedEx subsystem (HRESULT source) with FedEx protocol.";
    // Entries with bit 31 clear, like this one and the other success-style codes further down, are
    // reached in this method only through IsCallerCorrectableHResult, which does not test the top
    // bit. GetDescription and IsCallerCorrectable hand such values to GetTopicDescription instead.
    case 0x0004FD01:
      return "REGWIZARD_S_PURCHASEPENDING";
    case 0x8004FC01:
      return "REGWIZARD_E_PURCHASEREJECTED";
    // Success codes with upper half 0x0004 share their low bits, 0x1801 to 0x1804, with the
    // failure codes that follow. Only bit 31 distinguishes 0x00041801 from 0x80041801, and it is
    // also the bit that decides which table a value is routed to.
    case 0x00041801:
      return "DALTEDOR_AMS_S_EXACTMATCH";
    case 0x00041802:
      return "DALTEDOR_AMS_S_MODIFIED";
    case 0x00041803:
      return "DALTEDOR_AMS_S_MULTIPLE";
    case 0x00041804:
      return "DALTEDOR_AMS_S_OVERRIDE";
    case 0x80041801:
      return "DALTEDOR_AMS_E_CLIENTMISCONFIGURED";
    case 0x80041802:
      return "DALTEDOR_AMS_E_PROTOCOLFAILURE";
    case 0x80041803:
      return "DALTEDOR_AMS_E_SERVERFAILURE";
    case 0x80041804:
      return "DALTEDOR_AMS_E_MALFORMEDADDRESS";
    case 0x80041805:
      return "DALTEDOR_AMS_E_NOTFOUND";
    case 0x80041806:
      return "DALTEDOR_AMS_E_SINGULAR";
    case 0x80041807:
      return "DALTEDOR_AMS_E_APINOTRESIDENT";
    case 0x80041808:
      return "DALTEDOR_AMS_E_APINOTREADY";
    case 0x80041809:
      return "DALTEDOR_AMS_E_APIEXPIRED";
    case 0x00041C01:
      return "DALTEDOR_AUTOUPDATE_S_SHUTDOWNAPP";
    case 0x00041C02:
      return "DALTEDOR_AUTOUPDATE_S_EXITLOGON";
    // The names in this small group carry no group prefix, so after recasing 'E_GENFAILURE' reads
    // 'E Genfailure' and 'E_NOSERVERREGKEY' reads 'E Noserverregkey'.
    case 0x80041C00:
      return "E_NOSERVERREGKEY";
    case 0x80041C01:
      return "E_GENFAILURE";
    case 0x80041C02:
      return "E_INVALIDRESPONSEDATA";
    case 0x80041C03:
      return "E_SERVERERROR";
    // Lower-case identifiers recase the same way as upper-case ones, because each piece becomes
    // first letter upper and rest lower whatever its input case. 'client_update_required' becomes
    // 'Client Update Required'.
    case 0x8004E001:
      return "client_update_required";
    case 0x8004E002:
      return "database_exception";
    case 0x8004E003:
      return "postal_connect_failed";
    case 0x8004E004:
      return "postal_request_failed";
    case 0x8004E005:
      return "unknown_exception";
    // 0x8004E101–0x8004E103 return the same text as topic entries 0x002B0101–0x002B0103. Neither
    // side sets the flag, so both report false.
    case 0x8004E101:
      return "no_repository";
    case 0x8004E102:
      return "missing_required_value";
    case 0x8004E103:
      return "configuration_crypto_failure";
    // 0x8004E111–0x8004E116 use the same names as topic entries 0x002B0201–0x002B0206, but only
    // the topic versions mark the code caller-correctable. IsCallerCorrectable(0x8004E111) is
    // false, while IsCallerCorrectable(0x002B0201) is true, and both descriptions read 'Invalid
    // Authenticator'.
    case 0x8004E111:
      return "invalid_authenticator";
    case 0x8004E112:
      return "expired_authenticator";
    case 0x8004E113:
      return "invalid_conversation_token";
    case 0x8004E114:
      return "conversation_out_of_sync";
    case 0x8004E115:
      return "authenticator_crypto_failure";
    case 0x8004E116:
      return "user_not_linked_to_store";
    // The names for 0x8004E133–0x8004E136 match topics 0x002B0403–0x002B0406 exactly. Here they
    // keep the default false flag and are recased, for example 'password_no_digit' becomes
    // 'Password No Digit'.
    case 0x8004E131:
      return "password_too_long";
    case 0x8004E132:
      return "password_too_short";
    case 0x8004E133:
      return "password_no_alpha";
    case 0x8004E134:
      return "password_no_digit";
    case 0x8004E135:
      return "password_invalid";
    case 0x8004E136:
      return "password_repeated";
    case 0x8004E141:
      return "not_in_password_reset";
    case 0x8004E142:
      return "invalid_codewords";
    case 0x8004E151:
      return "authentication_failed";
    case 0x8004E152:
      return "insufficient_client_version";
    case 0x8004E153:
      return "user_not_linked_to_postal";
    case 0x8004E154:
      return "invalid_corporate_meter";
    case 0x8004E161:
      return "account_in_use";
    case 0x8004E171:
      return "create_store_profile_failure";
    case 0x8004E181:
      return "timed_out";
    case 0x8004E191:
      return "bridge_registration";
    case 0x8004E192:
      return "plan_subscription_failure";
    case 0x8004E193:
      return "bridge_registration_timeout";
    // From 0x8004E1A0 on, most entries in this group are sentences that clear needTranslation. The
    // identifier entries 0x8004E1A1–0x8004E1A3 keep the default and are recased. None of the cases
    // in the 0x8004E1xx group set isCallerCorrectable, so all of them report false.
    case 0x8004E1A0:
      needTranslation = false;
      return "User cannot be activated; activation code supplied is invalid.";
    case 0x8004E1A1:
      return "exceeded_per_print_limit";
    case 0x8004E1A2:
      return "reference_code_required";
    case 0x8004E1A3:
      return "user_access_denied";
    // These two sentences start with an upper-case word, and they keep it only because
    // needTranslation is cleared. The sentence has no underscore, so recasing would treat it as
    // one piece and lower everything after the first letter, giving 'Corporate reports users
    // who...'.
    case 0x8004E1A4:
      needTranslation = false;
      return "CORPORATE Reports users who are not assigned to any particular meter and are attempting to use the client.";
    case 0x8004E1A5:
      needTranslation = false;
      return "CORPORATE admin users who are not assigned to any particular meter and are attempting to use the client.";
    case 0x8004E1A6:
      needTranslation = false;
      return "User needs to have the capability to manage other users.";
    case 0x8004E1A7:
      needTranslation = false;
      return "User cannot be activated because they have been activated already.";
    case 0x8004E1A8:
      needTranslation = false;
      return "User activation failed because username was not found.";
    case 0x8004E1A9:
      needTranslation = false;
      return "User cannot be activated because they've been marked as inactive.";
    case 0x8004E1AA:
      needTranslation = false;
      return "User needs to have the capability to view web based reports.";
    case 0x8004E1AB:
      needTranslation = false;
      return "The last admin user cannot be removed.";
    // These four sentences match topic entries 0x002B0C01–0x002B0C04 almost word for word. Here
    // the flag stays false, while the topic entries set it to true, so the correctable answer
    // depends on which code the caller holds.
    case 0x8004E1B1:
      needTranslation = false;
      return "Specified mail class is incompatible with specified rate category.";
    case 0x8004E1B2:
      needTranslation = false;
      return "Number of indicia requested must be greater than 0.";
    case 0x8004E1B3:
      needTranslation = false;
      return "Number of elements in a list argument is incorrect.";
    case 0x8004E1B4:
      needTranslation = false;
      return "Specified customer id does not exist.";
    // 0x8004E1C1–0x8004E1C3 return the same sentences as topics 0x002B0D01–0x002B0D03. The topic
    // versions set both flags, while these set only needTranslation.
    case 0x8004E1C1:
      needTranslation = false;
      return "There are no users with admin rights on this meter.";
    case 0x8004E1C2:
      needTranslation = false;
      return "A corporation with this name already exists.";
    case 0x8004E1C3:
      needTranslation = false;
      return "Specified customer is already assigned to a corporation.";
    // The text 'unknown' is shared by five codes in this switch: 0x8004E3FF, 0x80040C10,
    // 0x8004040F, 0x8004080B and 0x8004EBFF. All of them display as 'Unknown', so the description
    // alone cannot tell them apart, and a caller that needs the code must keep it separately.
    case 0x8004E3FF:
      return "unknown";
    // A contiguous group from 0x80040C01 to 0x80040C5A, ninety cases with no gaps. Every entry is
    // an identifier with default flags. 'db_error' here is the same text as 0x80040402 and
    // 0x80040801, and all three display as 'Db Error'.
    case 0x80040C01:
      return "db_error";
    case 0x80040C02:
      return "site_server_error";
    case 0x80040C03:
      return "install_error";
    case 0x80040C04:
      return "not_initialize_error";
    case 0x80040C05:
      return "invalid_routing_num";
    case 0x80040C06:
      return "invalid_account_num";
    case 0x80040C07:
      return "cant_process_electronic";
    case 0x80040C08:
      return "no_resources_available";
    case 0x80040C09:
      return "postalex_comm_error";
    case 0x80040C0A:
      return "postal_comm_error";
    case 0x80040C0B:
      return "email_comm_error";
    case 0x80040C0C:
      return "store_db_error";
    case 0x80040C0D:
      return "payment_db_error";
    case 0x80040C0E:
      return "password_recovery_error";
    case 0x80040C0F:
      return "password_recovery_log_error";
    case 0x80040C10:
      return "unknown";
    case 0x80040C11:
      return "meter_not_reclaimed";
    case 0x80040C12:
      return "has_disputed_postage";
    case 0x80040C13:
      return "record_already_exists";
    case 0x80040C14:
      return "final_bill_pending";
    case 0x80040C15:
      return "pending_orderforms";
    case 0x80040C16:
      return "membership_error";
    case 0x80040C17:
      return "meter_limit_exceeded";
    case 0x80040C18:
      return "insufficient_permission";
    case 0x80040C19:
      return "invalid_parameters";
    case 0x80040C1A:
      return "required_order_init_failed";
    case 0x80040C1B:
      return "unknown_sku";
    case 0x80040C1C:
      return "invalid_http_parameters";
    case 0x80040C1D:
      return "invalid_object";
    case 0x80040C1E:
      return "lock_customer_failed";
    case 0x80040C1F:
      return "orderform_error";
    case 0x80040C20:
      return "missing_resub_orderform";
    case 0x80040C21:
      return "lock_meter_funds_failed";
    case 0x80040C22:
      return "stale_resub_cookie";
    case 0x80040C23:
      return "pipeline_error";
    case 0x80040C24:
      return "invalid_poid";
    case 0x80040C25:
      return "internal_fatal_error";
    case 0x80040C26:
      return "invalid_pricing_plan";
    case 0x80040C27:
      return "subscription_not_found";
    case 0x80040C28:
      return "license_error";
    case 0x80040C29:
      return "license_rejected";
    case 0x80040C2A:
      return "withdrawal_pending";
    case 0x80040C2B:
      return "acct_closed";
    case 0x80040C2C:
      return "deadlock_error";
    case 0x80040C2D:
      return "invalid_promo_code";
    case 0x80040C2E:
      return "expired_promo_code";
    case 0x80040C2F:
      return "invalid_promo_offer";
    case 0x80040C30:
      return "postage_purchase_required";
    case 0x80040C31:
      return "overlapping_date_range";
    case 0x80040C32:
      return "activation_date_passed";
    case 0x80040C33:
      return "promo_offer_not_found";
    case 0x80040C34:
      return "free_postage_expired";
    case 0x80040C35:
      return "promotion_enddate_past";
    case 0x80040C36:
      return "invalid_argument_combo";
    case 0x80040C37:
      return "no_free_postage_grant_found";
    case 0x80040C38:
      return "no_pending_subscription";
    case 0x80040C39:
      return "must_settle_disputedamt";
    case 0x80040C3A:
      return "invalid_cost_code";
    case 0x80040C3B:
      return "invalid_cvv2";
    case 0x80040C3C:
      return "missing_cvv2";
    case 0x80040C3D:
      return "duplicate_cost_code";
    case 0x80040C3E:
      return "deleted_cost_code";
    case 0x80040C3F:
      return "billing_invalid_batch";
    case 0x80040C40:
      return "billing_collecting_metrics";
    case 0x80040C41:
      return "billing_missing_metrics";
    case 0x80040C42:
      return "billing_already_processed";
    case 0x80040C43:
      return "billing_up_to_date";
    case 0x80040C44:
      return "withdrawal_billing_up_to_date";
    case 0x80040C45:
      return "invalid_payment_type";
    case 0x80040C46:
      return "of_already_executing";
    case 0x80040C47:
      return "settlement_already_pending";
    case 0x80040C48:
      return "purchase_total_mismatch";
    case 0x80040C49:
      return "paypal_ipn_pending";
    case 0x80040C4A:
      return "component_uninitialized";
    case 0x80040C4B:
      return "item_over_shipped";
    case 0x80040C4C:
      return "killbill_ineligible";
    case 0x80040C4D:
      return "insurance_already_cancelled";
    case 0x80040C4E:
      return "bad_insurance_quote";
    case 0x80040C4F:
      return "too_late_to_refund_insurance";
    case 0x80040C50:
      return "erefund_replay";
    case 0x80040C51:
      return "invalid_shopper_id";
    case 0x80040C52:
      return "order_form_already_complete";
    case 0x80040C53:
      return "too_many_cost_codes";
    case 0x80040C54:
      return "plan_meter_balance_limit_exceeded";
    case 0x80040C55:
      return "user_in_resubmit";
    case 0x80040C56:
      return "no_paymentserver_info";
    case 0x80040C57:
      return "user_migrated";
    case 0x80040C58:
      return "monthly_meter_limit_exceeded";
    case 0x80040C59:
      return "stale_control_total";
    case 0x80040C5A:
      return "max_users_exceeded";
    case 0x00042801:
      return "DALTEDOR_PRINTERCONFIG_S_DBNOTUPDATED";
    case 0x80042801:
      return "DALTEDOR_PRINTERCONFIG_E_INVALIDREQUESTDATA";
    case 0x80042802:
      return "DALTEDOR_PRINTERCONFIG_E_INVALIDRESPONSEDATA";
    case 0x80042803:
      return "DALTEDOR_PRINTERCONFIG_E_BUILDQUERYFAILED";
    case 0x80042804:
      return "DALTEDOR_PRINTERCONFIG_E_BUILDRESULTFAILED";
    case 0x80042805:
      return "DALTEDOR_PRINTERCONFIG_E_DBNOCONNECT";
    case 0x80042806:
      return "DALTEDOR_PRINTERCONFIG_E_BLANKCACHE";
    // Most entries in the service groups that follow are upper-case identifiers, and the service
    // abbreviations inside them are lowered along with everything else. For example,
    // 'SC_BATCH_E_UPDATESTATUSFAILED' becomes 'Sc Batch E Updatestatusfailed'.
    case 0x80048401:
      return "DALTEDOR_CMLSSVC_E_NORESOURCESAVAILABLE";
    case 0x80048402:
      return "DALTEDOR_CMLSSVC_E_INVALIDAPPLICATIONID";
    case 0x80048403:
      return "DALTEDOR_CMLSSVC_E_INVALIDBATCHID";
    case 0x80048404:
      return "DALTEDOR_CMLSSVC_E_INVALIDLICENSENUMBER";
    case 0x80048405:
      return "DALTEDOR_CMLSSVC_E_INVALIDCUSTID";
    case 0x80048406:
      return "DALTEDOR_CMLSSVC_E_METERNOTFOUND";
    case 0x80048407:
      return "DALTEDOR_CMLSSVC_E_READ_NOTIFICATION_FILE";
    case 0x80048408:
      return "DALTEDOR_CMLSSVC_E_READ_ACK_FILE";
    case 0x80048409:
      return "DALTEDOR_CMLSSVC_E_WRITE_APPLICATION_FILE";
    case 0x8004840A:
      return "DALTEDOR_CMLSSVC_E_WRITE_UPDATE_FILE";
    case 0x8004840B:
      return "DALTEDOR_CMLSSVC_E_ALREADY_PROCESSING";
    case 0x80048801:
      return "DALTEDOR_CMRSSVC_E_NORESOURCESAVAILABLE";
    case 0x80048802:
      return "DALTEDOR_CMRSSVC_E_INVALIDBATCHID";
    case 0x80048803:
      return "DALTEDOR_CMRSSVC_E_ALREADY_SENT";
    case 0x80048804:
      return "DALTEDOR_CMRSSVC_E_WRITE_RESET_FILE";
    case 0x80048805:
      return "DALTEDOR_CMRSSVC_E_WRITE_MOVEMENT_FILE";
    case 0x80048806:
      return "DALTEDOR_CMRSSVC_E_ALREADY_PROCESSING";
    case 0x80048807:
      return "DALTEDOR_CMRSSVC_E_NOT_MOVEMENT_DAY";
    case 0x80048808:
      return "DALTEDOR_CMRSSVC_E_NOT_RESET_DAY";
    case 0x80048809:
      return "DALTEDOR_CMRSSVC_E_INVALIDDBARDATE";
    case 0x8004880A:
      return "DALTEDOR_CMRSSVC_E_WRITE_MODELSUMMARY_FILE";
    case 0x8004880B:
      return "DALTEDOR_CMRSSVC_E_WRITE_SLD_FILE";
    case 0x8004880C:
      return "DALTEDOR_CMRSSVC_E_INVALID_PUBKEY";
    case 0x80048C01:
      return "DALTEDOR_ACHSVC_E_NORESOURCESAVAILABLE";
    case 0x80048C02:
      return "DALTEDOR_ACHSVC_E_WRITE_PAYMENT_FILE";
    case 0x80048C03:
      return "DALTEDOR_ACHSVC_E_READ_FILE";
    case 0x80048C04:
      return "DALTEDOR_ACHSVC_E_READ_ACK_FILE";
    case 0x80048C05:
      return "DALTEDOR_ACHSVC_E_ALREADY_PROCESSING";
    case 0x80048C06:
      return "DALTEDOR_ACHSVC_E_WRITE_SEND_PASSWORD_FILE";
    case 0x80048C07:
      return "DALTEDOR_ACHSVC_E_WRITE_RET_PASSWORD_FILE";
    case 0x80048C08:
      return "DALTEDOR_ACHSVC_E_WRITE_ACK_PASSWORD_FILE";
    case 0x80048C09:
      return "DALTEDOR_ACHSVC_E_NO_ACK";
    case 0x80048C0A:
      return "DALTEDOR_ACHSVC_E_INVALID_ACCOUNTNO";
    case 0x80048C0B:
      return "DALTEDOR_ACHSVC_E_READ_CONF_FILE";
    case 0x80048C0C:
      return "DALTEDOR_ACHSVC_E_READ_JRNL_FILE";
    case 0x80048C0D:
      return "DALTEDOR_ACHSVC_E_READ_SUMM_FILE";
    case 0x80048C0E:
      return "DALTEDOR_ACHSVC_E_READ_SETL_FILE";
    case 0x80048C0F:
      return "DALTEDOR_ACHSVC_E_READ_RETS_FILE";
    case 0x80048C10:
      return "DALTEDOR_ACHSVC_E_WRITE_FILE";
    case 0x80049001:
      return "DALTEDOR_EISVC_E_NORESOURCESAVAILABLE";
    case 0x80049002:
      return "DALTEDOR_EISVC_E_RETRIEVE_CONFIG_FAILURE";
    case 0x80049003:
      return "DALTEDOR_EISVC_E_EICOMMSTUB_FAILED";
    case 0x80049004:
      return "DALTEDOR_EISVC_E_INVALIDBATCHID";
    case 0x80049005:
      return "DALTEDOR_EISVC_E_EMAIL_FAILED";
    case 0x80049006:
      return "DALTEDOR_EISVC_E_AUDIT_FAILED";
    case 0x80049007:
      return "DALTEDOR_EISVC_E_INVALID_DAY";
    case 0x80049008:
      return "DALTEDOR_EISVC_E_NO_CONFIG_DATA";
    case 0x80049009:
      return "DALTEDOR_EISVC_E_TRANSMIT_FAILED";
    case 0x8004900A:
      return "DALTEDOR_EISVC_E_SHARING_VIOLATION";
    case 0x8004900B:
      return "DALTEDOR_EISVC_E_NO_FILES";
    case 0x8004900C:
      return "DALTEDOR_EISVC_E_FILESIZEOUTOFRANGE";
    case 0x8004900D:
      return "DALTEDOR_EISVC_E_BUFFERTOOSMALL";
    case 0x80049801:
      return "DALTEDOR_EMAIL_E_EMAIL_DB_ERROR";
    case 0x80049802:
      return "DALTEDOR_EMAIL_E_INVALID_TEMPLATE";
    case 0x80049C01:
      return "DALTEDOR_SERVERCOMM_E_ERROR";
    case 0x80049C08:
      return "DALTEDOR_SERVERCOMM_E_INVALID_URL";
    case 0x8004A401:
      return "DALTEDOR_METERGEN_E_MISSING_CONFIGURATION";
    case 0x8004A402:
      return "DALTEDOR_METERGEN_E_INVALID_METERNUMBER";
    case 0x8004A403:
      return "DALTEDOR_METERGEN_E_DUPLICATE_METER";
    case 0x8004C001:
      return "SC_BATCH_E_STARTFAILED";
    case 0x8004C002:
      return "SC_BATCH_E_UPDATESTATUSFAILED";
    // A success-style group with bit 31 clear, followed by its two failure codes. Through
    // GetDescription, 0x0004C401 is treated as a topic and returns 'Topic error 0x0004C401.'. Only
    // IsCallerCorrectableHResult reads this case, and it returns false.
    case 0x0004C401:
      return "SC_CSSADMIN_S_DEFAULTALREADYSET";
    case 0x0004C402:
      return "SC_CSSADMIN_S_OVERRIDEMATCH";
    case 0x0004C403:
      return "SC_CSSADMIN_S_CONFIGINIT";
    case 0x0004C404:
      return "SC_CSSADMIN_S_CONFIGDISABLED";
    case 0x0004C405:
      return "SC_CSSADMIN_S_CONFIGNOTENABLED";
    case 0x0004C406:
      return "SC_CSSADMIN_S_OLDVERSION";
    case 0x0004C407:
      return "SC_CSSADMIN_S_INVALIDSHIFTCODE";
    case 0x0004C408:
      return "SC_CSSADMIN_S_INVALIDLANDSCAPEORIENTATION";
    case 0x8004C401:
      return "SC_CSSADMIN_E_INVALIDPRINTERID";
    case 0x8004C402:
      return "SC_CSSADMIN_E_INVALIDCONFIGURATION";
    case 0x0004C801:
      return "SC_DELIVERYCONF_S_USPSTESTMODE";
    case 0x8004C801:
      return "SC_DELIVERYCONF_E_REQUESTDENIED";
    case 0x8004C802:
      return "SC_DELIVERYCONF_E_PROTOCOLERROR";
    case 0x8004C803:
      return "SC_DELIVERYCONF_E_SERVICEUNAVAILABLE";
    case 0x8004C804:
      return "SC_DELIVERYCONF_E_SVCPROVIDERREFUSED";
    case 0x8004C805:
      return "SC_DELIVERYCONF_E_UNEXPECTEDERROR";
    // The 0x8004C806–0x8004C819 range mixes identifiers with sentences that end in a parenthesized
    // number. Those sentences clear needTranslation, so capitals, punctuation and the number stay
    // as written. 0x8004C806 and 0x8004C815 return identical text.
    case 0x8004C806:
      needTranslation = false;
      return "USPS Desc:Delivery Zip Code is unknown (-2147218240)";
    case 0x8004C807:
      return "SC_DELIVERYCONF_E_INVALIDEMAILADDRESS";
    case 0x8004C808:
      needTranslation = false;
      return "USPS Desc:Ship Date must be within the next three days (-2147218242) for Express Mail";
    case 0x8004C809:
      needTranslation = false;
      return "USPS Desc:Invalid XML Element content is invalid according to the DTD/Schema. Expecting: [[some field]] (-2147219067)";
    case 0x8004C80A:
      needTranslation = false;
      return "USPS Desc:No record of that item (-2147219302)";
    case 0x8004C80B:
      return "SC_DELIVERYCONF_E_APOFPOZIPDENIED";
    case 0x8004C80C:
      return "SC_DELIVERYCONF_E_ALREADY_PROCESSING";
    case 0x8004C80D:
      needTranslation = false;
      return "USPS Desc:The weight must be greater than zero and less than 70 lbs. (-2147218251) for Express Mail";
    case 0x8004C80E:
      needTranslation = false;
      return "USPS Desc:Sender phone number is invalid. Supply a 10-digit phone number without punctuation (-2147218235)";
    case 0x8004C80F:
      needTranslation = false;
      return "USPS Desc:From First/Last Name and/or Firm is required (-2147218244)";
    case 0x8004C810:
      needTranslation = false;
      return "USPS Desc:To First/Last Name and/or Firm is required (-2147218234)";
    case 0x8004C811:
      needTranslation = false;
      return "USPS Desc:Missing value for From Phone (-2147219030)";
    case 0x8004C812:
      needTranslation = false;
      return "USPS Desc:Return Zip +4 Code must be 4 digits (-2147218248)";
    case 0x8004C813:
      needTranslation = false;
      return "USPS Desc:Missing value for To Address (-2147219074)";
    case 0x8004C814:
      needTranslation = false;
      return "USPS Desc:Missing value for From Address (-2147219078)";
    case 0x8004C815:
      needTranslation = false;
      return "USPS Desc:Delivery Zip Code is unknown (-2147218240)";
    case 0x8004C816:
      needTranslation = false;
      return "USPS Desc:Please enter a numeric Delivery Zip +4 Code (-2147218247)";
    case 0x8004C817:
      needTranslation = false;
      return "USPS Desc:Please enter a numeric Return Zip Code (-2147218249)";
    case 0x8004C818:
      needTranslation = false;
      return "USPS Desc:No information available (-2147219301)";
    case 0x8004C819:
      needTranslation = false;
      return "USPS Desc:Invalid tracking id (-2147219297)";
    case 0x8004CC01:
      return "DALTEDOR_MINISTORESVC_E_ALREADY_PROCESSING";
    case 0x8004CC02:
      return "DALTEDOR_MINISTORESVC_E_NORESOURCESAVAILABLE";
    case 0x8004CC03:
      return "DALTEDOR_MINISTORESVC_E_WRITE_P3ORDER_FILE";
    case 0x8004D001:
      return "DALTEDOR_PAYINFOUPDATER_E_CONNECTFAILED";
    case 0x8004D002:
      return "DALTEDOR_PAYINFOUPDATER_E_TRANSMITFAILED";
    case 0x8004D003:
      return "DALTEDOR_PAYINFOUPDATER_E_DOWNLOADPROCESSFAILED";
    case 0x8004D004:
      return "DALTEDOR_PAYINFOUPDATER_E_UPLOADPROCESSFAILED";
    // Success-style client codes with bit 31 clear share low bits with failure codes in the next
    // group. For example, 0x00048067 here pairs with 0x80048067 'dci_op_unsupported', and only the
    // top bit separates them.
    case 0x00048001:
      return "shut_down_app";
    case 0x00048002:
      return "using_server_time";
    case 0x00048003:
      return "authenticate_failed";
    case 0x00048004:
      return "authenticate_password_reset";
    case 0x00048067:
      return "dci_reboot";
    // A client failure group running from 0x80048001 to 0x80048095, almost entirely identifiers
    // with default flags. Each entry reports false for caller-correctable and displays recased,
    // for example 'cap_print_disabled' becomes 'Cap Print Disabled'.
    case 0x80048001:
      return "session_closed";
    case 0x80048002:
      return "capability_disabled";
    case 0x80048003:
      return "print_eng_config_init";
    case 0x80048004:
      return "print_eng_forms_dat";
    case 0x80048005:
      return "print_eng_invalid_job";
    case 0x80048006:
      return "meter_withdrawn";
    case 0x80048007:
      return "subscription_not_processed";
    case 0x80048008:
      return "cap_login_disabled";
    case 0x80048009:
      return "cap_update_license_disabled";
    case 0x8004800A:
      return "cap_withdraw_meter_disabled";
    case 0x8004800B:
      return "cap_purchase_disabled";
    case 0x8004800C:
      return "cap_change_plan_disabled";
    case 0x8004800D:
      return "cap_change_password_disabled";
    case 0x8004800E:
      return "cap_update_payment_disabled";
    case 0x8004800F:
      return "cap_order_sub_purchase_disabled";
    case 0x80048010:
      return "cap_print_qa_disabled";
    case 0x80048011:
      return "cap_print_disabled";
    case 0x80048012:
      return "not_in_password_reset_mode";
    case 0x80048013:
      return "insufficient_reg_permission";
    case 0x80048014:
      return "comcat_root_create_failed";
    case 0x80048015:
      return "comcat_cannot_open";
    case 0x80048016:
      return "comcat_cannot_delete";
    case 0x80048017:
      return "comcat_cannot_open_clsid_key";
    case 0x80048018:
      return "comcat_cannot_create_clsid_key";
    case 0x80048019:
      return "comcat_cannot_delete_clsid_key";
    case 0x8004801A:
      return "comcat_cannot_enum_clsid_key";
    case 0x8004801B:
      return "comcat_cannot_set_reg_value";
    case 0x8004801C:
      return "printer_driver_info";
    case 0x8004801D:
      return "invalid_cost_code_format";
    case 0x8004801E:
      return "printer_not_in_db";
    case 0x8004801F:
      return "user_cancelled_request";
    case 0x80048020:
      return "printjob_general";
    case 0x80048021:
      return "printjob_mail_class";
    case 0x80048022:
      return "printjob_insurance";
    case 0x80048023:
      return "printjob_registeredmail";
    case 0x80048024:
      return "printjob_mailclass_specialservices";
    case 0x80048025:
      return "printjob_specialservices";
    case 0x80048026:
      return "printjob_zipcode";
    case 0x80048027:
      return "printjob_date_out_of_range";
    case 0x80048028:
      return "printjob_weight";
    case 0x80048029:
      return "printjob_date_invalid";
    case 0x8004802A:
      return "printjob_form_factor";
    // No case exists for 0x8004802B or 0x8004802C. Those values reach the default branch, and
    // 0x8004802B yields 'COM error 0x8004802B.'.
    case 0x8004802D:
      return "printjob_recipients";
    case 0x8004802E:
      return "printjob_return_address_required";
    case 0x8004802F:
      return "printjob_return_address_invalid_media";
    case 0x80048030:
      return "printjob_media_not_set";
    case 0x80048031:
      return "printjob_invalid_rate";
    case 0x80048032:
      return "printjob_invalid_number_stamps";
    case 0x80048033:
      return "printjob_invalid_indicium";
    case 0x80048034:
      return "printjob_invalid_serial_number";
    case 0x80048035:
      return "printjob_invalid_start_number";
    case 0x80048036:
      return "printjob_no_stamps_left_on_media";
    case 0x80048037:
      return "printjob_max_postage_amount_for_media";
    case 0x80048038:
      return "printjob_labels_already_used";
    case 0x80048039:
      return "printjob_serial_number_media_conflict";
    case 0x8004803A:
      return "printjob_media_not_supported";
    case 0x8004803B:
      return "printjob_cant_print_envelopes_server";
    case 0x8004803C:
      return "printjob_cant_print_labels_server";
    case 0x8004803D:
      return "printjob_cant_print_envelopes_calculated";
    case 0x8004803E:
      return "printjob_cant_print_labels_calculated";
    case 0x8004803F:
      return "printjob_cant_print_to_file";
    case 0x80048040:
      return "printjob_gdi_failure";
    case 0x80048041:
      return "printjob_delivery_address_too_wide";
    case 0x80048042:
      return "printjob_delivery_address_too_tall";
    case 0x80048043:
      return "printjob_return_address_too_wide";
    case 0x80048044:
      return "printjob_return_address_too_tall";
    case 0x80048045:
      return "printjob_internal_indicium_too_wide";
    case 0x80048046:
      return "printjob_internal_indicium_too_tall";
    case 0x80048047:
      return "printjob_printer_not_configured";
    case 0x80048048:
      return "printjob_engine_not_initialized";
    case 0x80048049:
      return "printjob_must_pre_render";
    case 0x8004804A:
      return "printjob_gdi_resources_too_low";
    case 0x8004804B:
      return "printjob_cant_fit_items_on_page";
    case 0x8004804C:
      return "printjob_value_not_set";
    case 0x8004804D:
      return "printjob_cant_open_transaction_log";
    case 0x8004804E:
      return "printjob_custom_envelopes_disabled";
    case 0x8004804F:
      return "printjob_custom_envelopes_disabled_for_printer";
    case 0x80048050:
      return "printjob_printer_error";
    case 0x80048051:
      return "printjob_required_tokens_missing";
    case 0x80048052:
      return "printjob_printer_not_in_db";
    case 0x80048053:
      return "printjob_return_address_too_big";
    case 0x80048054:
      return "printjob_delivery_address_too_big";
    case 0x80048055:
      return "printjob_internal_print_error";
    case 0x80048056:
      return "printjob_shipping_media_not_supported";
    case 0x80048057:
      return "printjob_printer_not_trusted";
    case 0x80048058:
      return "printjob_printer_not_set";
    case 0x80048059:
      return "printjob_message_too_big";
    case 0x8004805A:
      return "printjob_costcode_invalid";
    case 0x8004805B:
      return "printer_error";
    case 0x8004805C:
      return "no_new_eula_error";
    case 0x8004805D:
      return "printjob_return_font";
    case 0x8004805E:
      return "printjob_recipient_font";
    case 0x8004805F:
      return "printjob_low_disk_space";
    case 0x80048060:
      return "printjob_return_address_graphic_open_error";
    case 0x80048061:
      return "printjob_return_address_graphic_error";
    case 0x80048062:
      return "printjob_indicium_graphic_open_error";
    case 0x80048063:
      return "printjob_indicium_graphic_error";
    case 0x80048064:
      return "cant_change_user";
    case 0x80048065:
      return "mandatory_login_canceled";
    case 0x80048066:
      return "cap_update_acct_contact_info_disabled";
    case 0x80048067:
      return "dci_op_unsupported";
    case 0x80048068:
      return "dci_access_denied";
    case 0x80048069:
      return "dci_invalid_arg";
    case 0x8004806A:
      return "dci_unspecfied";
    case 0x8004806B:
      return "dci_op_aborted";
    case 0x8004806C:
      return "dimension_set_no_description";
    case 0x8004806D:
      return "dimension_set_exceeds_maximum_size";
    case 0x8004806E:
      return "package_dimensions_are_zero";
    case 0x8004806F:
      return "dimensions_conflict_with_form_factor";
    // This is the only sentence in the 0x80048xxx group. Its flag stays false, so it is not
    // reported as caller-correctable, and needTranslation is cleared so that GetDescription
    // returns the sentence unchanged.
    case 0x80048070:
      needTranslation = false;
      return "The client cannot perform an operation that requires the computer fingerprint (such as user authentication or postage purchase) due to an inability to assemble the fingerprint information for the user's computer.";
    case 0x80048071:
      return "printjob_delivery_addresses_have_different_country";
    case 0x80048072:
      return "printjob_missing_sender";
    case 0x80048073:
      return "printjob_missing_sender_name";
    case 0x80048074:
      return "printjob_missing_sender_street";
    case 0x80048075:
      return "printjob_missing_sender_city";
    case 0x80048076:
      return "printjob_missing_sender_state";
    case 0x80048077:
      return "printjob_missing_sender_zip";
    case 0x80048078:
      return "printjob_missing_sender_phone";
    case 0x80048079:
      return "printjob_missing_recipient_name";
    // Numbering jumps from 0x80048079 to 0x80048080 and from 0x80048089 to 0x80048090. Values in
    // between, such as 0x8004807A, reach the default branch.
    case 0x80048080:
      return "printjob_missing_recipient_city";
    case 0x80048081:
      return "printjob_missing_recipient_street";
    case 0x80048082:
      return "printjob_missing_recipient_country";
    case 0x80048083:
      return "printjob_missing_recipient_phone";
    case 0x80048084:
      return "printjob_missing_content";
    case 0x80048085:
      return "printjob_missing_content_description";
    case 0x80048086:
      return "printjob_invalid_content_quantity";
    case 0x80048087:
      return "printjob_invalid_content_value";
    case 0x80048088:
      return "printjob_invalid_total_weight";
    case 0x80048089:
      return "printjob_invalid_content_type";
    case 0x80048090:
      return "printjob_invalid_content_type_other";
    case 0x80048091:
      return "printjob_invalid_restriction_agreement";
    case 0x80048092:
      return "printjob_customs_form_not_specified";
    case 0x80048093:
      return "printjob_missing_content_countryoforigin";
    case 0x80048094:
      return "printjob_missing_restriction_agreement";
    case 0x80048095:
      return "printjob_express_mail_delivery_options_not_supported_by_media";
    // From here to the end of the 0x800410xx group every entry is an identifier with default
    // flags. Each reports false and displays recased, for example 'invalid_pkt_format' becomes
    // 'Invalid Pkt Format'.
    case 0x80042401:
      return "invalid_op_code";
    case 0x80042402:
      return "invalid_request_data";
    case 0x80042403:
      return "invalid_response_data";
    case 0x80042404:
      return "invalid_version";
    case 0x80042405:
      return "invalid_pkt_format";
    // 'authentication_failed' here repeats the text of 0x8004E151. Both display as 'Authentication
    // Failed', and neither sets the flag.
    case 0x80041001:
      return "capi_initialization_failed";
    case 0x80041002:
      return "capi_operation_failed";
    case 0x80041003:
      return "user_hmk_missing";
    case 0x80041004:
      return "invalid_password";
    case 0x80041005:
      return "authentication_failed";
    case 0x80041006:
      return "signature_creation_failed";
    case 0x80041007:
      return "signature_authentication_failed";
    case 0x80041008:
      return "emeter_authentication_failed";
    case 0x80041009:
      return "server_authentication_failed";
    case 0x8004100A:
      return "code_authentication_failed";
    case 0x8004100B:
      return "user_authentication_failed";
    case 0x8004100C:
      return "request_signature_missing";
    case 0x8004100D:
      return "response_signature_missing";
    case 0x0004D401:
      return "no_eula_update_required";
    case 0x8004D401:
      return "missing_required_field";
    case 0x8004D402:
      return "ineligible_for_insurance";
    case 0x8004D403:
      return "invalid_mailing_state";
    case 0x8004D404:
      return "unexpected_server_error";
    // Start of the largest block of caller-correctable HRESULTs. Within 0x80040401–0x80040449 the
    // flag is set case by case: 0x80040401 'transaction_failed' stays false, while 0x80040408
    // 'max_users_limit_reached' is true. Together with the 0x800408xx group further down, these
    // are the only HRESULT entries that can make IsCallerCorrectableHResult return true.
    case 0x80040401:
      return "transaction_failed";
    case 0x80040402:
      return "db_error";
    // A long sentence listing possible causes. needTranslation is cleared so the method names and
    // COM interface names inside it keep their capitals. The flag stays false, so this failure is
    // not reported as caller-correctable.
    case 0x80040403:
      needTranslation = false;
      return "Possible causes include: (1). Inability to communicate to the audit fileserver (2). No database connections are available for retrieving e-meter checkpoints (3). Memory cannot be allocated - usually the context is logged in the Postal logs when this occurs (search for 'Out of memory') (4). During GetBillingInfo, if a credit card payment method cannot be obtained as a COM ICreditCardAccount pointer (5). During GetBillingInfo, if an ACH payment method cannot be obtained as a COM IACHAccount pointer (6). During GetBillingInfo, if an PayPal payment method cannot be obtained as a COM IPayPalAccount pointer (not used) (7). During GetPurchaseStatus, if memory cannot be allocated for the response (8). The database connection pool has lost connection to the database (9). The database connection pool times out waiting for a database connection to become available (10). No e-meter pool or no e-meters in the pool (11). No database connections are available for running a stored procedure";
    case 0x80040404:
      return "emeter_not_installed";
    case 0x80040405:
      return "invalid_lpo";
    case 0x80040406:
      return "invalid_login_name";
    case 0x80040407:
      return "no_available_meters";
    // The first correctable entry. IsCallerCorrectable(0x80040408) traces as bit 31 set, then this
    // case, then true. GetDescription(0x80040408) gives 'Max Users Limit Reached'.
    case 0x80040408:
      isCallerCorrectable = true;
      return "max_users_limit_reached";
    case 0x80040409:
      isCallerCorrectable = true;
      return "zip_not_supported";
    case 0x8004040A:
      return "emeter_transact_failure";
    case 0x8004040B:
      isCallerCorrectable = true;
      return "login_name_used";
    case 0x8004040C:
      isCallerCorrectable = true;
      return "invalid_op";
    case 0x8004040D:
      return "db_pool_init_failure";
    case 0x8004040E:
      return "db_pool_allocation_failed";
    case 0x8004040F:
      return "unknown";
    case 0x80040410:
      return "invalid_meter_number";
    case 0x80040411:
      return "invalid_customer_id";
    case 0x80040412:
      isCallerCorrectable = true;
      return "meter_in_use";
    case 0x80040413:
      isCallerCorrectable = true;
      return "invalid_secret_code";
    case 0x80040414:
      isCallerCorrectable = true;
      return "insufficient_postage";
    case 0x80040415:
      isCallerCorrectable = true;
      return "request_denied";
    case 0x80040416:
      isCallerCorrectable = true;
      return "lpo_changed";
    case 0x80040417:
      return "validate_checkpoint_failure";
    case 0x80040418:
      return "init_checkpoint_failure";
    case 0x80040419:
      return "checkpoint_record_not_found";
    case 0x8004041A:
      isCallerCorrectable = true;
      return "emeter_in_use";
    case 0x8004041B:
      isCallerCorrectable = true;
      return "purchase_pending";
    case 0x8004041C:
      return "emeter_not_operational";
    case 0x8004041D:
      isCallerCorrectable = true;
      return "invalid_mail_date";
    case 0x8004041E:
      isCallerCorrectable = true;
      return "password_reset";
    case 0x8004041F:
      isCallerCorrectable = true;
      return "free_postage_unavailable";
    case 0x80040420:
      return "max_bad_threads";
    case 0x80040421:
      isCallerCorrectable = true;
      return "withdraw_requested";
    // There is no entry for 0x80040423. That value reaches the default branch and yields 'COM
    // error 0x80040423.' with the flag false, even though its neighbours on both sides are listed.
    case 0x80040422:
      return "invalid_serial_num";
    case 0x80040424:
      isCallerCorrectable = true;
      return "bad_personal_info";
    case 0x80040425:
      isCallerCorrectable = true;
      return "bad_physical_address";
    case 0x80040426:
      isCallerCorrectable = true;
      return "bad_mailing_address";
    case 0x80040427:
      isCallerCorrectable = true;
      return "bad_payment_info";
    case 0x80040428:
      isCallerCorrectable = true;
      return "bad_private_info";
    case 0x80040429:
      isCallerCorrectable = true;
      return "bad_partner_info";
    case 0x8004042A:
      return "insurance_agreement_out_of_date";
    case 0x8004042B:
      isCallerCorrectable = true;
      return "unhandled_secret_question";
    case 0x8004042C:
      isCallerCorrectable = true;
      return "postage_refund_time_limit_expired";
    case 0x8004042D:
      isCallerCorrectable = true;
      return "postage_refund_denied";
    case 0x8004042E:
      isCallerCorrectable = true;
      return "postage_refund_in_process";
    case 0x8004042F:
      isCallerCorrectable = true;
      return "postage_refund_mail_pieces_scanned";
    case 0x80040430:
      isCallerCorrectable = true;
      return "postage_refund_wrong_account";
    case 0x80040431:
      isCallerCorrectable = true;
      return "postage_refund_time_limit_expired_sl";
    case 0x80040432:
      isCallerCorrectable = true;
      return "postage_refund_time_limit_expired_ip";
    case 0x80040433:
      isCallerCorrectable = true;
      return "postage_refund_duplicate_confirmation_number";
    // Cases that are both caller-correctable and prose set both flags. The order of the two
    // assignments does not matter, because both happen before the return. In this switch only
    // 0x80040434, 0x8004043E, 0x80040442, 0x80040443 and 0x80040449 do both.
    case 0x80040434:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Insufficient postage.";
    case 0x80040435:
      isCallerCorrectable = true;
      return "purchase_stale_control_total";
    case 0x80040436:
      isCallerCorrectable = true;
      return "order_exceeds_offer_limit";
    case 0x80040437:
      isCallerCorrectable = true;
      return "offer_no_longer_available";
    case 0x80040438:
      isCallerCorrectable = true;
      return "no_email_on_file";
    case 0x80040439:
      isCallerCorrectable = true;
      return "ibi_lite_disabled";
    case 0x8004043A:
      isCallerCorrectable = true;
      return "too_many_refund_requests";
    case 0x8004043B:
      isCallerCorrectable = true;
      return "refund_already_scored";
    case 0x8004043C:
      isCallerCorrectable = true;
      return "duplicate_registration";
    // 0x8004043D sits among correctable neighbours but leaves the flag at its default false, as do
    // 0x8004042A and 0x80040422. Check each case rather than assuming that a range shares one
    // setting.
    case 0x8004043D:
      return "invalid_rate_hash";
    case 0x8004043E:
      isCallerCorrectable = true;
      needTranslation = false;
      return "This error is returned after the customer attempts a print and their print limit has been exceeded.";
    case 0x8004043F:
      isCallerCorrectable = true;
      return "login_not_permitted";
    case 0x80040440:
      isCallerCorrectable = true;
      return "admin_login_not_permitted";
    case 0x80040441:
      isCallerCorrectable = true;
      return "ref_code_out_of_sync";
    case 0x80040442:
      isCallerCorrectable = true;
      needTranslation = false;
      return "This error is returned after a user attempts to spend an amount greater than their per-item limit.";
    case 0x80040443:
      isCallerCorrectable = true;
      needTranslation = false;
      return "This error is returned if the user has attempted to print while a change in their LPO address is still pending.";
    case 0x80040444:
      isCallerCorrectable = true;
      return "outstanding_shipped_unfunded_labels";
    case 0x80040445:
      isCallerCorrectable = true;
      return "invalid_postage_or_wrong_state";
    case 0x80040446:
      isCallerCorrectable = true;
      return "unfunded_shipping_label_is_not_allowed";
    case 0x80040447:
      isCallerCorrectable = true;
      return "customs_info_is_required";
    case 0x80040448:
      isCallerCorrectable = true;
      return "package_type_is_required";
    case 0x80040449:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Indicates an attempt to surrender a meter that was previously surrendered.";
    case 0x00040801:
      return "customer_already_authorized";
    case 0x00040802:
      return "reset_replay_message";
    case 0x00040803:
      return "db_record_lost";
    // In the 0x800408xx failure group, only 0x80040808, 0x80040809, 0x8004080C, 0x8004080E,
    // 0x8004080F and 0x80040810 set the flag. The others, including 'db_error' and 'unknown', stay
    // false.
    case 0x80040801:
      return "db_error";
    case 0x80040802:
      return "no_resources_available";
    case 0x80040803:
      return "invalid_meter_number";
    case 0x80040804:
      return "auth_psd_failed";
    case 0x80040805:
      return "pvd_failed";
    case 0x80040806:
      return "batch_id_not_found";
    case 0x80040807:
      return "data_not_available";
    case 0x80040808:
      isCallerCorrectable = true;
      return "invalid_meter_status";
    case 0x80040809:
      isCallerCorrectable = true;
      return "invalid_batch_status";
    case 0x8004080A:
      return "reset_meter_failed";
    case 0x8004080B:
      return "unknown";
    case 0x8004080C:
      isCallerCorrectable = true;
      return "invalid_reset_amount";
    case 0x8004080D:
      return "audit_dev_ctrl_total_mismatch";
    case 0x8004080E:
      isCallerCorrectable = true;
      return "audit_withdrawn_meter";
    case 0x8004080F:
      isCallerCorrectable = true;
      return "invalid_conf_number";
    case 0x80040810:
      isCallerCorrectable = true;
      return "e_refund_uncancellable";
    case 0x80040811:
      return "no_pic_available";
    // A single sentence entry with the flag left false. Topic 0x00440101 has similar wording and
    // likewise clears needTranslation without setting the caller-correctable flag.
    case 0x8004E801:
      needTranslation = false;
      return "Express Mail Service Commitments failed.";
    case 0x8004EBFF:
      return "unknown";
    // 0x8004DC01–0x8004DC06 mix sentences with one identifier, 0x8004DC03, which is the only one
    // in this run that is recased. 0x8004DC41 shares this upper half but is listed first in the
    // switch, far from here; position does not affect matching.
    case 0x8004DC01:
      needTranslation = false;
      return "An error occurred building a message.";
    case 0x8004DC02:
      needTranslation = false;
      return "An error occurred parsing a message.";
    case 0x8004DC03:
      return "fedex_error";
    case 0x8004DC04:
      needTranslation = false;
      return "An internal error occurred in the server.";
    case 0x8004DC05:
      needTranslation = false;
      return "An HTTP error was reported by FedEx.";
    case 0x8004DC06:
      needTranslation = false;
      return "A communication error occurred attempting to reach FedEx.";
    // The communication group: three success-style codes, then failures 0x80041401 to 0x80041436.
    // Numbering skips from 0x80041429 to 0x80041430, so 0x8004142A–0x8004142F reach the default
    // text.
    case 0x00041401:
      return "DALTEDOR_COMM_S_HTTP_OVERFLOW";
    case 0x00041402:
      return "DALTEDOR_COMM_S_CONNECTPERSISTENT";
    case 0x00041403:
      return "DALTEDOR_COMM_S_IN_PROGRESS";
    case 0x80041401:
      return "DALTEDOR_COMM_E_ERROR";
    case 0x80041402:
      return "DALTEDOR_COMM_E_SSLINIT";
    case 0x80041403:
      return "DALTEDOR_COMM_E_NSSINIT";
    case 0x80041404:
      return "DALTEDOR_COMM_E_WINSOCKINIT";
    case 0x80041405:
      return "DALTEDOR_COMM_E_PKCS11LOGIN";
    case 0x80041406:
      return "DALTEDOR_COMM_E_NONFIPSMODE";
    case 0x80041407:
      return "DALTEDOR_COMM_E_SSLHANDSHAKE";
    case 0x80041408:
      return "DALTEDOR_COMM_E_BADSERVERADDR";
    case 0x80041409:
      return "DALTEDOR_COMM_E_SOCKETCREATE";
    case 0x8004140A:
      return "DALTEDOR_COMM_E_SOCKETCONNECT";
    case 0x8004140B:
      return "DALTEDOR_COMM_E_TIMEDOUT";
    case 0x8004140C:
      return "DALTEDOR_COMM_E_RASDIALFAIL";
    case 0x8004140D:
      return "DALTEDOR_COMM_E_CONNECTREJECT";
    case 0x8004140E:
      return "DALTEDOR_COMM_E_CONNECTTERMINATED";
    case 0x8004140F:
      return "DALTEDOR_COMM_E_NSPRERROR";
    case 0x80041410:
      return "DALTEDOR_COMM_E_SSLERROR";
    case 0x80041411:
      return "DALTEDOR_COMM_E_SENDERROR";
    case 0x80041412:
      return "DALTEDOR_COMM_E_RECEIVEERROR";
    case 0x80041413:
      return "DALTEDOR_COMM_E_BUFFERTOOSMALL";
    case 0x80041414:
      return "DALTEDOR_COMM_E_WINSOCKERROR";
    case 0x80041415:
      return "DALTEDOR_COMM_E_FILEERROR";
    case 0x80041416:
      return "DALTEDOR_COMM_E_ABORT";
    case 0x80041417:
      return "DALTEDOR_COMM_E_INVALID_URL";
    case 0x80041418:
      return "DALTEDOR_COMM_E_INVALID_HTTPCONTENTTYPE";
    case 0x80041419:
      return "DALTEDOR_COMM_E_HTTPCONTENT_RECEIVEERROR";
    case 0x8004141A:
      return "DALTEDOR_COMM_E_HTTPHEADER_RECEIVEERROR";
    case 0x8004141B:
      return "DALTEDOR_COMM_E_NORASDEVICE_INSTALLED";
    case 0x8004141C:
      return "DALTEDOR_COMM_E_SOCKETLISTEN";
    case 0x8004141D:
      return "DALTEDOR_COMM_E_SOCKETBIND";
    case 0x8004141E:
      return "DALTEDOR_COMM_E_HTTP_NEED_CONTENTLENGTH";
    case 0x8004141F:
      return "DALTEDOR_COMM_E_NORESOURCESAVAILABLE";
    case 0x80041420:
      return "DALTEDOR_COMM_E_UNKNOWN";
    case 0x80041421:
      return "DALTEDOR_COMM_E_ALREADYCONNECTED";
    case 0x80041422:
      return "DALTEDOR_COMM_E_HTTPPROXYAUTHREQUIRED";
    case 0x80041423:
      return "DALTEDOR_COMM_E_HTTPSTATUSNOTOK";
    case 0x80041424:
      return "DALTEDOR_COMM_E_HTTPSTATUSSERVICEUNAVAILABLE";
    case 0x80041425:
      return "DALTEDOR_COMM_E_INVALID_CONNECTION_TYPE";
    case 0x80041426:
      return "DALTEDOR_COMM_E_CONNECTION_NOT_OPEN";
    case 0x80041427:
      return "DALTEDOR_COMM_E_TEST_CONNECTION_FAILED";
    case 0x80041428:
      return "DALTEDOR_COMM_E_RAS_USER_DISCONNECT";
    case 0x80041429:
      return "DALTEDOR_COMM_E_RAS_CANNOT_FIND_PHONEBOOK_ENTRY";
    case 0x80041430:
      return "DALTEDOR_COMM_E_MANUAL_NOT_CONNECTED";
    case 0x80041431:
      return "DALTEDOR_COMM_E_HTTPSPROXYAUTHREQUIRED";
    case 0x80041432:
      return "DALTEDOR_COMM_E_MODEM_NOT_CONNECTED";
    case 0x80041433:
      return "DALTEDOR_COMM_E_INVALID_PORT_NUMBER";
    case 0x80041434:
      return "DALTEDOR_COMM_E_TRANSACTION_QUEUE_FULL";
    case 0x80041435:
      return "DALTEDOR_COMM_E_HTTP_NOT_MODIFIED";
    // The last communication entry is prose and keeps capitals such as HTTP and SOAP because
    // needTranslation is cleared. The sentence has no underscore, so recasing would have lowered
    // everything after its first letter and produced 'This is an http 500 internal error...'.
    case 0x80041436:
      needTranslation = false;
      return "This is an HTTP 500 Internal Error response from the server. In 6.0, the 500 Internal Error is used to communicate SOAP faults from the Bridge back to the client, but the client should be translating these based on the \"detail\" element of the SOAP fault, so if you are seeing this, it is likely not due to a normal SOAP fault.";
    case 0x8004E401:
      needTranslation = false;
      return "An error returned from USPS Web API.";
    // A print group under a different upper half from the rest of the table. The success-style
    // values 0x0007F400–0x0007F404 share low bits with the failures 0x8007F400–0x8007F404, and
    // only bit 31 tells them apart.
    case 0x0007F400:
      return "CDKPRINT_S_PRERENDER_NORMAL";
    case 0x0007F401:
      return "CDKPRINT_S_PRERENDER_VIRTUALIZED";
    case 0x0007F402:
      return "CDKPRINT_S_PRERENDER_INDICIUM_GRAPHIC_WONT_PRINT";
    case 0x0007F403:
      return "CDKPRINT_S_USER_CANCEL";
    case 0x0007F404:
      return "CDKPRINT_S_USER_STOP_WAITING_FOR_PRINT_QUEUE";
    // Failure codes run from 0x8007F400 to 0x8007F430 with 0x8007F411 absent, so 0x8007F411
    // reaches the default text. All entries except 0x8007F430 are identifiers.
    case 0x8007F400:
      return "CDKPRINT_E_MEDIA_NOT_SUPPORTED";
    case 0x8007F401:
      return "CDKPRINT_E_CANT_PRINT_ENVELOPES_SERVER";
    case 0x8007F402:
      return "CDKPRINT_E_CANT_PRINT_LABELS_SERVER";
    case 0x8007F403:
      return "CDKPRINT_E_CANT_PRINT_ENVELOPES_CALCULATED";
    case 0x8007F404:
      return "CDKPRINT_E_CANT_PRINT_LABELS_CALCULATED";
    case 0x8007F405:
      return "CDKPRINT_E_CANT_PRINT_TO_FILE";
    case 0x8007F406:
      return "CDKPRINT_E_GDI_FAILURE";
    case 0x8007F407:
      return "CDKPRINT_E_DELIVERY_ADDRESS_TOO_WIDE";
    case 0x8007F408:
      return "CDKPRINT_E_DELIVERY_ADDRESS_TOO_TALL";
    case 0x8007F409:
      return "CDKPRINT_E_RETURN_ADDRESS_TOO_WIDE";
    case 0x8007F40A:
      return "CDKPRINT_E_RETURN_ADDRESS_TOO_TALL";
    case 0x8007F40B:
      return "CDKPRINT_E_INTERNAL_INDICIUM_TOO_WIDE";
    case 0x8007F40C:
      return "CDKPRINT_E_INTERNAL_INDICIUM_TOO_TALL";
    case 0x8007F40D:
      return "CDKPRINT_E_PRINTER_NOT_CONFIGURED";
    case 0x8007F40E:
      return "CDKPRINT_E_ENGINE_NOT_INITIALIZED";
    case 0x8007F40F:
      return "CDKPRINT_E_MUST_PRE_RENDER";
    case 0x8007F410:
      return "CDKPRINT_E_GDI_RESOURCES_TOO_LOW";
    case 0x8007F412:
      return "CDKPRINT_E_CANT_FIT_ITEMS_ON_PAGE";
    case 0x8007F413:
      return "CDKPRINT_E_VALUE_NOT_SET";
    case 0x8007F414:
      return "CDKPRINT_E_CANT_OPEN_TRANSACTION_LOG";
    case 0x8007F415:
      return "CDKPRINT_E_CUSTOM_ENVELOPES_DISABLED";
    case 0x8007F416:
      return "CDKPRINT_E_CUSTOM_ENVELOPES_DISABLED_FOR_PRINTER";
    case 0x8007F417:
      return "CDKPRINT_E_PRINTER_ERROR";
    case 0x8007F418:
      return "CDKPRINT_E_REQUIRED_TOKENS_MISSING";
    case 0x8007F419:
      return "CDKPRINT_E_PRINTER_NOT_IN_DB";
    case 0x8007F41A:
      return "CDKPRINT_E_RETURN_ADDRESS_TOO_BIG";
    case 0x8007F41B:
      return "CDKPRINT_E_DELIVERY_ADDRESS_TOO_BIG";
    case 0x8007F41C:
      return "CDKPRINT_E_INTERNAL_PRINT_ERROR";
    case 0x8007F41D:
      return "CDKPRINT_E_SHIPPINGMEDIA_NOT_SUPPORTED";
    case 0x8007F41E:
      return "CDKPRINT_E_INVALID_RATE";
    case 0x8007F41F:
      return "CDKPRINT_E_MEMORY_ALLOCATE";
    case 0x8007F420:
      return "CDKPRINT_E_HPL_MESSAGE_TOO_BIG";
    case 0x8007F421:
      return "CDKPRINT_E_LOW_DISK_SPACE";
    case 0x8007F422:
      return "CDKPRINT_E_INDICIUM_GRAPHIC_FILE_ERROR";
    case 0x8007F423:
      return "CDKPRINT_E_INDICIUM_OPEN_GRAPHIC_FILE_ERROR";
    case 0x8007F424:
      return "CDKPRINT_E_RETURNADDRESS_GRAPHIC_FILE_ERROR";
    case 0x8007F425:
      return "CDKPRINT_E_RETURNADDRESS_OPEN_GRAPHIC_FILE_ERROR";
    case 0x8007F426:
      return "CDKPRINT_E_FEDEX_2DBARCODE_TOO_WIDE";
    case 0x8007F427:
      return "CDKPRINT_E_EXPRESS_MAIL_LABEL_NOT_SUPPORTED";
    case 0x8007F428:
      return "CDKPRINT_E_NO_RECIPIENTS";
    case 0x8007F429:
      return "CDKPRINT_E_PRINTER_ACCESS_DENIED";
    case 0x8007F42A:
      return "CDKPRINT_E_PRINTER_INVALID_HANDLE";
    case 0x8007F42B:
      return "CDKPRINT_E_INVALID_PRINTER_NAME";
    case 0x8007F42C:
      return "CDKPRINT_E_PRINTER_SYSTEM_ERROR";
    case 0x8007F42D:
      return "CDKPRINT_E_PRINTER_OFFLINE";
    case 0x8007F42E:
      return "CDKPRINT_E_PRINTER_PAPER_PROBLEM";
    case 0x8007F42F:
      return "CDKPRINT_E_PRINTER_UNKNOWN_ERROR";
    case 0x8007F430:
      needTranslation = false;
      return "Expected a JPG, PNG, GIF, or BMP graphics data format.";
    // Several groups follow, each with its own prefix in the names. Low values repeat across them:
    // for example, low byte 0x07 is NO_MEMORY in 0x80042C07, 0x80043007, 0x80043407, 0x80043807
    // and 0x80043C07. The switch always matches the full 32-bit value.
    case 0x80042C01:
      return "DALTEDOR_EMSPC_E_INVALID_STATE";
    case 0x80042C02:
      return "DALTEDOR_EMSPC_E_INVALID_ARGUMENT";
    case 0x80042C04:
      return "DALTEDOR_EMSPC_E_INVALID_INPUT";
    case 0x80042C07:
      return "DALTEDOR_EMSPC_E_NO_MEMORY";
    case 0x80042C08:
      return "DALTEDOR_EMSPC_E_BUFFER_OVERFLOW";
    case 0x80042C0A:
      return "DALTEDOR_EMSPC_E_SYSCALL";
    // This is one of five sentence entries at low value 0x0C: 0x80042C0C, 0x8004300C, 0x8004340C,
    // 0x8004380C and 0x80043C0C. Each quotes an underscored name, so needTranslation must be
    // cleared. Otherwise the sentence would be split at each underscore inside the quoted name,
    // and the letters after every split would be lowered.
    case 0x80042C0C:
      needTranslation = false;
      return "Previously 'DALTEDOR_EMSPC_E_SCC', this value still indicates an error in the IBM library on the cryptographic coprocessor.";
    case 0x80042C10:
      return "DALTEDOR_EMSPC_E_SESSION_OPEN";
    case 0x80042C11:
      return "DALTEDOR_EMSPC_E_NO_SESSION";
    case 0x80042C32:
      return "DALTEDOR_EMSPC_E_DISPATCHER_OVERFLOW";
    case 0x80042C33:
      return "DALTEDOR_EMSPC_E_WORKER_OVERFLOW";
    case 0x80042C34:
      return "DALTEDOR_EMSPC_E_INVALID_HEADER";
    case 0x80042C35:
      return "DALTEDOR_EMSPC_E_INVALID_MODULE";
    case 0x80042C36:
      needTranslation = false;
      return "Previously 'DALTEDOR_EMSPC_E_SCC_IO', this value still indicates an error in the IBM library on the cryptographic coprocessor.";
    case 0x80042C37:
      return "DALTEDOR_EMSPC_E_UNINITIALIZED_MODULE";
    case 0x80042C38:
      return "DALTEDOR_EMSPC_E_INVALID_CARD";
    case 0x80042C39:
      return "DALTEDOR_EMSPC_E_CARD_OPEN";
    case 0x80042C3A:
      return "DALTEDOR_EMSPC_E_INVALID_HANDLE";
    case 0x80042C3B:
      return "DALTEDOR_EMSPC_E_NO_SECURITY";
    case 0x80042C3C:
      return "DALTEDOR_EMSPC_E_COMM_FAILURE";
    case 0x80042C3D:
      return "DALTEDOR_EMSPC_E_AUDITLOG_FAILURE";
    case 0x80042C3E:
      return "DALTEDOR_EMSPC_E_AUDITLOG_BAD_PATH";
    case 0x80042C3F:
      return "DALTEDOR_EMSPC_E_CARD_BUSY";
    case 0x80042C40:
      return "DALTEDOR_EMSPC_E_NO_CARDS";
    // Success-style values with bit 31 clear mirror failure values exactly in their low bits:
    // 0x00043007/0x80043007, 0x00043011/0x80043011, 0x0004306C/0x8004306C and
    // 0x0004309D/0x8004309D. 0x00043077 has no failure partner, because the list goes from
    // 0x80043076 to 0x80043078.
    case 0x00043007:
      return "DALTEDOR_EMSCA_S_NO_MEMORY";
    case 0x00043011:
      return "DALTEDOR_EMSCA_S_NO_SESSION";
    case 0x0004306C:
      return "DALTEDOR_EMSCA_S_NO_USER";
    case 0x00043077:
      return "DALTEDOR_EMSCA_S_AUDIT_INCOMPLETE";
    case 0x0004309D:
      return "DALTEDOR_EMSCA_S_WRONG_MKS";
    case 0x80043001:
      return "DALTEDOR_EMSCA_E_INVALID_STATE";
    case 0x80043002:
      return "DALTEDOR_EMSCA_E_INVALID_ARGUMENT";
    case 0x80043003:
      return "DALTEDOR_EMSCA_E_INVALID_ROLE";
    case 0x80043004:
      return "DALTEDOR_EMSCA_E_INVALID_INPUT";
    case 0x80043005:
      return "DALTEDOR_EMSCA_E_INVALID_OPERATION";
    case 0x80043006:
      return "DALTEDOR_EMSCA_E_INVALID_PADDING";
    case 0x80043007:
      return "DALTEDOR_EMSCA_E_NO_MEMORY";
    case 0x80043008:
      return "DALTEDOR_EMSCA_E_BUFFER_OVERFLOW";
    case 0x8004300B:
      return "DALTEDOR_EMSCA_E_PPD";
    case 0x8004300C:
      needTranslation = false;
      return "Previously 'DALTEDOR_EMSCA_E_SCC', this value still indicates an error in the IBM library on the cryptographic coprocessor.";
    case 0x8004300D:
      return "DALTEDOR_EMSCA_E_INVALID_SEC_PARMS";
    case 0x80043010:
      return "DALTEDOR_EMSCA_E_SESSION_OPEN";
    case 0x80043011:
      return "DALTEDOR_EMSCA_E_NO_SESSION";
    case 0x8004303A:
      return "DALTEDOR_EMSCA_E_INVALID_HANDLE";
    case 0x80043064:
      return "DALTEDOR_EMSCA_E_INVALID_KEY";
    case 0x80043065:
      return "DALTEDOR_EMSCA_E_INVALID_ENCODING";
    case 0x80043066:
      return "DALTEDOR_EMSCA_E_VERIFY";
    case 0x80043067:
      return "DALTEDOR_EMSCA_E_OUT_OF_SEQUENCE";
    case 0x80043068:
      return "DALTEDOR_EMSCA_E_USER_LOGGED_ON";
    case 0x80043069:
      return "DALTEDOR_EMSCA_E_DATABASE_EXISTS";
    case 0x8004306A:
      return "DALTEDOR_EMSCA_E_INVALID_UID";
    case 0x8004306B:
      return "DALTEDOR_EMSCA_E_LOGON_FAILED";
    case 0x8004306C:
      return "DALTEDOR_EMSCA_E_NO_USER";
    case 0x8004306D:
      return "DALTEDOR_EMSCA_E_NOT_MASTER";
    case 0x8004306E:
      return "DALTEDOR_EMSCA_E_INVALID_LENGTH";
    case 0x8004306F:
      return "DALTEDOR_EMSCA_E_DORMANT_MKS";
    case 0x80043070:
      return "DALTEDOR_EMSCA_E_NOT_SLAVE";
    case 0x80043071:
      return "DALTEDOR_EMSCA_E_SHARE_PARAMETERS";
    case 0x80043072:
      return "DALTEDOR_EMSCA_E_NO_DORMANT_MKS";
    case 0x80043073:
      return "DALTEDOR_EMSCA_E_NO_ACTIVE_MKS";
    case 0x80043074:
      return "DALTEDOR_EMSCA_E_EXPORTABILITY";
    case 0x80043075:
      return "DALTEDOR_EMSCA_E_EXCESS_SHARE";
    case 0x80043076:
      return "DALTEDOR_EMSCA_E_KEY_ID";
    case 0x80043078:
      return "DALTEDOR_EMSCA_E_NO_SECURITY_OFFICER";
    case 0x80043079:
      return "DALTEDOR_EMSCA_E_INVALID_ACCT_ROLE";
    case 0x8004307A:
      return "DALTEDOR_EMSCA_E_INVALID_LOGON_FAIL_COUNT";
    case 0x8004307B:
      return "DALTEDOR_EMSCA_E_INVALID_LOGON_FAIL_LIMIT";
    case 0x8004307C:
      return "DALTEDOR_EMSCA_E_INVALID_LOGON_TIMEOUT";
    case 0x8004307D:
      return "DALTEDOR_EMSCA_E_INVALID_ACCOUNT_EXPIRATION";
    case 0x8004307E:
      return "DALTEDOR_EMSCA_E_INVALID_PASSWORD_EXPIRATION";
    case 0x8004307F:
      return "DALTEDOR_EMSCA_E_INVALID_PASSWORD_PERIOD";
    case 0x80043080:
      return "DALTEDOR_EMSCA_E_INIT_INSUFFICIENT_USERS";
    case 0x80043081:
      return "DALTEDOR_EMSCA_E_USERTABLE_FULL";
    case 0x80043082:
      return "DALTEDOR_EMSCA_E_INVALID_PASSWORD";
    case 0x80043083:
      return "DALTEDOR_EMSCA_E_INVALID_DATE";
    case 0x80043084:
      return "DALTEDOR_EMSCA_E_SESSION_OVERFLOW";
    case 0x8004309C:
      return "DALTEDOR_EMSCA_E_WRONG_VERSION";
    case 0x8004309D:
      return "DALTEDOR_EMSCA_E_WRONG_MKS";
    case 0x80043402:
      return "DALTEDOR_EMSCF_E_INVALID_ARGUMENT";
    case 0x80043404:
      return "DALTEDOR_EMSCF_E_INVALID_INPUT";
    case 0x80043405:
      return "DALTEDOR_EMSCF_E_INVALID_OPERATION";
    case 0x80043406:
      return "DALTEDOR_EMSCF_E_INVALID_PADDING";
    case 0x80043407:
      return "DALTEDOR_EMSCF_E_NO_MEMORY";
    case 0x80043408:
      return "DALTEDOR_EMSCF_E_BUFFER_OVERFLOW";
    case 0x8004340C:
      needTranslation = false;
      return "Previously 'DALTEDOR_EMSCF_E_SCC', this value still indicates an error in the IBM library on the cryptographic coprocessor.";
    case 0x8004340F:
      return "DALTEDOR_EMSCF_E_AUTHENTICATION_FAILED";
    case 0x80043412:
      return "DALTEDOR_EMSCF_E_INVALID_ALIGNMENT";
    case 0x80043464:
      return "DALTEDOR_EMSCF_E_INVALID_KEY";
    case 0x80043496:
      return "DALTEDOR_EMSCF_E_INVALID_SIGNATURE";
    case 0x80043497:
      return "DALTEDOR_EMSCF_E_NSS";
    case 0x80043498:
      return "DALTEDOR_EMSCF_E_SHARES_EXHAUSTED";
    case 0x80043499:
      return "DALTEDOR_EMSCF_E_NOT_INVERTIBLE";
    case 0x8004349A:
      return "DALTEDOR_EMSCF_E_SHARES_NOT_CONSISTENT";
    case 0x8004349B:
      return "DALTEDOR_EMSCF_E_SHARES_MISSING";
    case 0x8004349C:
      return "DALTEDOR_EMSCF_E_WRONG_VERSION";
    case 0x8004349E:
      return "DALTEDOR_EMSCF_E_WRITE_FILE_FAILED";
    case 0x8004349F:
      return "DALTEDOR_EMSCF_E_READ_FILE_FAILED";
    case 0x80043802:
      return "DALTEDOR_EMHOST_E_INVALID_ARGUMENT";
    case 0x80043804:
      return "DALTEDOR_EMHOST_E_INVALID_INPUT";
    case 0x80043805:
      return "DALTEDOR_EMHOST_E_INVALID_OPERATION";
    case 0x80043807:
      return "DALTEDOR_EMHOST_E_NO_MEMORY";
    case 0x8004380A:
      return "DALTEDOR_EMHOST_E_SYSCALL";
    case 0x8004380C:
      needTranslation = false;
      return "Previously 'DALTEDOR_EMHOST_E_SCC', this value still indicates an error in the IBM library on the cryptographic coprocessor.";
    case 0x80043840:
      return "DALTEDOR_EMHOST_E_NO_CARDS";
    case 0x80043C02:
      return "DALTEDOR_EMCARD_E_INVALID_ARGUMENT";
    case 0x80043C04:
      return "DALTEDOR_EMCARD_E_INVALID_INPUT";
    case 0x80043C05:
      return "DALTEDOR_EMCARD_E_INVALID_OPERATION";
    case 0x80043C07:
      return "DALTEDOR_EMCARD_E_NO_MEMORY";
    case 0x80043C08:
      return "DALTEDOR_EMCARD_E_BUFFER_OVERFLOW";
    case 0x80043C0A:
      return "DALTEDOR_EMCARD_E_SYSCALL";
    case 0x80043C0C:
      needTranslation = false;
      return "Previously 'DALTEDOR_EMCARD_E_SCC', this value still indicates an error in the IBM library on the cryptographic coprocessor.";
    case 0x80044001:
      return "DALTEDOR_EMPSC_E_INVALID_STATE";
    case 0x80044002:
      return "DALTEDOR_EMPSC_E_INVALID_ARGUMENT";
    case 0x80044003:
      return "DALTEDOR_EMPSC_E_INVALID_ROLE";
    case 0x80044004:
      return "DALTEDOR_EMPSC_E_INVALID_INPUT";
    case 0x80044005:
      return "DALTEDOR_EMPSC_E_INVALID_OPERATION";
    case 0x80044006:
      return "DALTEDOR_EMPSC_E_INVALID_PADDING";
    case 0x80044008:
      return "DALTEDOR_EMPSC_E_BUFFER_OVERFLOW";
    case 0x80044009:
      return "DALTEDOR_EMPSC_E_MATH_OVERFLOW";
    case 0x8004400A:
      return "DALTEDOR_EMPSC_E_SYSCALL";
    case 0x8004400B:
      return "DALTEDOR_EMPSC_E_PPD";
    // In this group the entry with low value 0x0C is a plain identifier. Unlike the sentence
    // entries with the same low value in the other groups, it keeps needTranslation true and is
    // recased into separate words.
    case 0x8004400C:
      return "DALTEDOR_EMPSC_E_SCC";
    case 0x8004400D:
      return "DALTEDOR_EMPSC_E_INVALID_SEC_PARMS";
    case 0x8004400E:
      return "DALTEDOR_EMPSC_E_INVALID_NEWPASSWORD";
    case 0x8004400F:
      return "DALTEDOR_EMPSC_E_AUTHENTICATION_FAILED";
    case 0x80044011:
      return "DALTEDOR_EMPSC_E_NO_SESSION";
    case 0x800440C8:
      return "DALTEDOR_EMPSC_E_INVALID_PACKAGE";
    case 0x800440C9:
      return "DALTEDOR_EMPSC_E_NO_METERS";
    case 0x800440CA:
      return "DALTEDOR_EMPSC_E_KEY_EXPIRED";
    case 0x800440CB:
      return "DALTEDOR_EMPSC_E_USERHMK_KEY_EXPIRED";
    case 0x800440CC:
      return "DALTEDOR_EMPSC_E_INVALID_PACKAGE_STATE";
    case 0x800440CD:
      return "DALTEDOR_EMPSC_E_REGISTER_OVERFLOW";
    case 0x800440CE:
      return "DALTEDOR_EMPSC_E_CHALLENGE_INVALID";
    case 0x800440CF:
      return "DALTEDOR_EMPSC_E_INVALID_USER_SECRETS";
    case 0x800440D0:
      return "DALTEDOR_EMPSC_E_NO_FUNDS";
    case 0x800440D1:
      return "DALTEDOR_EMPSC_E_INVALID_CERTIFICATE";
    case 0x800440D2:
      return "DALTEDOR_EMPSC_E_INVALID_CHECKPOINT";
    case 0x800440D3:
      return "DALTEDOR_EMPSC_E_CHECKPOINT_IS_CURRENT";
    case 0x800440D4:
      return "DALTEDOR_EMPSC_E_CHECKPOINT_NOT_FOUND";
    case 0x800440D5:
      return "DALTEDOR_EMPSC_E_IPOST_KEY_EXPIRED";
    case 0x800440D6:
      return "DALTEDOR_EMPSC_E_CERTIFICATE_EXPIRED";
    case 0x800440D7:
      return "DALTEDOR_EMPSC_E_INVALID_CONTROL_TOTAL";
    case 0x800440D8:
      return "DALTEDOR_EMPSC_E_INVALID_DSK_IPOSTID";
    case 0x800440D9:
      return "DALTEDOR_EMPSC_E_INVALID_RSK_IPOSTID";
    case 0x800440DD:
      return "DALTEDOR_EMPSC_E_IGNORED_TOO_NEW";
    case 0x800440DE:
      return "DALTEDOR_EMPSC_E_INVALID_DSK_AUTHID";
    // 'unexpected_server_error' repeats the text of 0x8004D404, and 'invalid_activation_code'
    // matches topic 0x002B0B04. Repeated text is allowed, because only case labels must be unique.
    case 0x8004D801:
      return "unexpected_server_error";
    case 0x8004D802:
      return "database_error";
    case 0x8004D803:
      return "invalid_activation_code";
    case 0x8004D804:
      return "email_address_not_found";
    case 0x8004D805:
      return "expired_activation_code";
    // The DBAPI group runs from 0x8004FC94 to 0x8004FCA1, fourteen cases with no gaps. 0x8004FC01,
    // near the top of the switch, shares this upper half but is listed separately.
    case 0x8004FC94:
      return "DBAPI_PROFILE_ID_NOT_FOUND";
    case 0x8004FC95:
      return "DBAPI_BAD_PROFILE_FILE_FORMAT";
    case 0x8004FC96:
      return "DBAPI_DUPLICATE_PROFILE_ID";
    case 0x8004FC97:
      return "DBAPI_ORDER_ID_NOT_FOUND";
    case 0x8004FC98:
      return "DBAPI_ODBC_CONNECTION_ERROR";
    case 0x8004FC99:
      return "DBAPI_AUTHENTICATION_ERROR";
    case 0x8004FC9A:
      return "DBAPI_XML_IMPORT_FILE_NOT_FOUND";
    case 0x8004FC9B:
      return "DBAPI_XML_IMPORT_FILE_FORMAT_ERROR";
    case 0x8004FC9C:
      return "DBAPI_LOGIN_REQUIRED";
    case 0x8004FC9D:
      return "DBAPI_BATCH_SERVER_ERROR";
    case 0x8004FC9E:
      return "DBAPI_USER_CHANGED";
    case 0x8004FC9F:
      return "DBAPI_WEBSTORE_ERROR";
    case 0x8004FCA0:
      return "DBAPI_ORDER_DATE_NOT_MAPPED";
    case 0x8004FCA1:
      return "DBAPI_TIMEOUT_ERROR";
    // Any code not listed above lands here. needTranslation is cleared because the formatted text
    // is not an identifier: recasing would lower the letters after the first, turning 'COM error
    // 0x8004FFFF.' into 'Com error 0x8004ffff.'. isCallerCorrectable keeps its false default.
    default:
      needTranslation = false;
      // X8 formats the unsigned value as exactly eight upper-case hex digits, padded with leading
      // zeros. 0x80070005 prints as 'COM error 0x80070005.'. Values with bit 31 clear reach this
      // line only through IsCallerCorrectableHResult, and there the padding shows, for example
      // 0x00001234 gives 'COM error 0x00001234.'.
      return String.Format("COM error 0x{0:X8}.", hresult);
    }
  }

  /// <summary>
  /// Topic table, used for every code whose bit 31 is clear. It follows the same contract as
  /// GetHResultDescription: defaults are set before the switch, cases override only what differs,
  /// and unmatched values get a formatted fallback. It has no default label; an unmatched value
  /// leaves the switch and reaches the two statements after it, which serve as the fallback.
  /// </summary>
  private static string GetTopicDescription(UInt32 topic, out bool needTranslation, out bool isCallerCorrectable) {
    isCallerCorrectable = false;
    needTranslation = true;
    // Topic cases are grouped by their upper 16 bits, and several groups reuse the same names.
    // 0x0064, 0x0063 and 0x0061 share six batch names, and 0x0059 and 0x005A share five. The
    // returned text therefore does not identify the group.
    switch (topic) {
    // A name without underscores is one piece for the translator. GetDescription(0x00640101)
    // therefore returns 'Invalidbatchtypeid', with the camel-case capitals after the first letter
    // lowered.
    case 0x00640101:
      return "InvalidBatchTypeId";
    case 0x00640102:
      return "InvalidBatchStartTime";
    case 0x00640103:
      return "InvalidBatchDuration";
    case 0x00640104:
      return "InvalidBatchEndTime";
    case 0x00640105:
      return "InvalidStateTransition";
    case 0x00640106:
      return "NoReturnValueForStoredProcedure";
    case 0x00630101:
      return "InvalidBatchTypeId";
    case 0x00630102:
      return "InvalidBatchStartTime";
    case 0x00630103:
      return "InvalidBatchDuration";
    case 0x00630104:
      return "InvalidBatchEndTime";
    case 0x00630105:
      return "InvalidStateTransition";
    case 0x00630106:
      return "NoReturnValueForStoredProcedure";
    // Every case in the 0x0065 group sets the flag, so all eight report caller-correctable,
    // including 'GenericException'.
    case 0x00650101:
      isCallerCorrectable = true;
      return "GenericException";
    case 0x00650102:
      isCallerCorrectable = true;
      return "InvalidAddress";
    case 0x00650103:
      isCallerCorrectable = true;
      return "invalid_hash_format";
    case 0x00650104:
      isCallerCorrectable = true;
      return "first_name_last_name_empty";
    case 0x00650105:
      isCallerCorrectable = true;
      return "full_name_empty";
    case 0x00650106:
      isCallerCorrectable = true;
      return "unrecognize_country";
    case 0x00650107:
      isCallerCorrectable = true;
      return "unrecognized_country_code";
    case 0x00650108:
      isCallerCorrectable = true;
      return "unrecognized_country_id";
    // The 0x0062 group holds identifiers with default flags, so none are caller-correctable.
    // 'unknown_error' displays as 'Unknown Error'.
    case 0x00620101:
      return "unknown_error";
    case 0x00620102:
      return "invalid_data";
    case 0x00620103:
      return "invalid_promo_code";
    case 0x00620104:
      return "database_issue";
    case 0x00620105:
      return "update_shopify_shipment_failed";
    case 0x00620106:
      return "update_shopify_shipment_without_feedback_failed";
    // Every 0x0041 entry is a sentence that clears needTranslation. Escape sequences in these
    // literals, such as the escaped quote and the doubled backslash, come out as a single
    // quotation mark and a single backslash in the returned text.
    case 0x00410001:
      needTranslation = false;
      return "A Function that requires the presence of a Postmark ID (e.g., fingerprint::obtain) cannot find one on the computer.";
    case 0x00410002:
      needTranslation = false;
      return "A Function that sets the Postmark ID (e.g., fingerprint::put_stamps_id) cannot cannot write a Postmark ID on the computer.";
    case 0x00410003:
      needTranslation = false;
      return "Unable to find any Ethernet adapters when querying the computer's hardware (which the \"Client/Computer Fingerprint\" library is doing using the Windows API GetAdaptersInfo function as of June of 2007).";
    case 0x00410004:
      needTranslation = false;
      return "Unable to acquire a mounted drive letter corresponding to the \"system\" volume (i.e., where Windows is running from).";
    case 0x00410005:
      needTranslation = false;
      return "Unable to find the old-school volume serial number for a mounted drive letter.";
    case 0x00410006:
      needTranslation = false;
      return "Unable to obtain the volume GUID for a mounted drive letter.";
    case 0x00410007:
      needTranslation = false;
      return "Cannot interpret the GUID value that's supposed to exist between the first pair of left and right curly braces in a volume name of the form \"\\\\?\\Volume{########-####-####-####-############}\\\".";
    case 0x00410008:
      needTranslation = false;
      return "The Postmark ID feature failed unexpectedly on a cryptographic operation related to the Postmark ID HMAC.";
    case 0x00410009:
      needTranslation = false;
      return "The Postmark ID feature failed due to the inability of the Windows API to create a new, random GUID.";
    case 0x0041000A:
      needTranslation = false;
      return "Unable to obtain the manufacturer's serial numbers for physical media devices (hard drives) installed in the user's computer.";
    case 0x00230101:
      return "not_initialized";
    case 0x00230102:
      return "already_initialized";
    case 0x00230103:
      return "initialization_failed_no_localization";
    case 0x00230104:
      return "initialization_failed_no_schema";
    case 0x00230105:
      return "invalid_persistence_form";
    // The 0x0009 group starts at low value 0x0000, so 0x00090000 is a real entry and not the
    // fallback. GetDescription returns 'Image Download Failed' for it.
    case 0x00090000:
      return "image_download_failed";
    case 0x00090001:
      return "is_payment_method_ach_failed";
    case 0x00090101:
      return "no_such_control";
    case 0x00090102:
      return "control_is_wrong_type";
    case 0x00090103:
      return "printing_model_not_supported";
    case 0x00090104:
      return "control_bound_value_is_wrong_type";
    // The 0x0053 group mixes sentences with one identifier, 0x00530002. That entry alone is
    // recased, to 'Invalid Xml Content'.
    case 0x00530001:
      needTranslation = false;
      return "A Client Batch Processing function that expected a special service ID from the Postage Information Engine's rate settings enumeration was passed a value that doesn't match any known service ID value.";
    case 0x00530002:
      return "invalid_xml_content";
    case 0x00530003:
      needTranslation = false;
      return "The contents of an XML file aren't recognized as any XML grammar supported by the Client Batch Processing package.";
    case 0x00530004:
      needTranslation = false;
      return "An attempt was made to access an Item in a Lordezo document by index, using an index value that falls outside the valid range.";
    case 0x00530005:
      needTranslation = false;
      return "A user of the Client Batch Processing package attempted to access a value that doesn't exist in the Lordezo contents.";
    case 0x00110200:
      return "no_server_registry_entry";
    case 0x00110201:
      return "invalid_response_data";
    // 0x002B is the largest topic group. The third byte of each code divides it into sub-ranges,
    // and the flag is set case by case. 0x002B0101–0x002B0103 leave the flag false and display the
    // same text as HRESULTs 0x8004E101–0x8004E103.
    case 0x002B0101:
      return "no_repository";
    case 0x002B0102:
      return "missing_required_value";
    case 0x002B0103:
      return "configuration_crypto_failure";
    // Every 0x002B02xx entry, from 0x002B0201 to 0x002B0209, sets the flag. IsCallerCorrectable
    // therefore returns true for each of them.
    case 0x002B0201:
      isCallerCorrectable = true;
      return "invalid_authenticator";
    case 0x002B0202:
      isCallerCorrectable = true;
      return "expired_authenticator";
    case 0x002B0203:
      isCallerCorrectable = true;
      return "invalid_conversation_token";
    case 0x002B0204:
      isCallerCorrectable = true;
      return "conversation_out_of_sync";
    case 0x002B0205:
      isCallerCorrectable = true;
      return "authenticator_crypto_failure";
    case 0x002B0206:
      isCallerCorrectable = true;
      return "user_not_linked_to_store";
    case 0x002B0207:
      isCallerCorrectable = true;
      return "invalid_integration_id";
    case 0x002B0208:
      isCallerCorrectable = true;
      return "invalid_integration_caps";
    case 0x002B0209:
      isCallerCorrectable = true;
      return "invalid_reseller_account";
    // Password entries 0x002B0401–0x002B040E all set isCallerCorrectable. Most are sentences that
    // clear needTranslation, but 0x002B0403–0x002B0406 are identifiers and are recased, for
    // example 'password_no_alpha' becomes 'Password No Alpha'.
    case 0x002B0401:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Password input was longer than maximum password length.";
    case 0x002B0402:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Password input was shorter than minimum password length.";
    case 0x002B0403:
      isCallerCorrectable = true;
      return "password_no_alpha";
    case 0x002B0404:
      isCallerCorrectable = true;
      return "password_no_digit";
    case 0x002B0405:
      isCallerCorrectable = true;
      return "password_invalid";
    case 0x002B0406:
      isCallerCorrectable = true;
      return "password_repeated";
    case 0x002B0407:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Password must contain a mix of upper case letters, lower case letters, numbers, and special characters.";
    case 0x002B0408:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Password can be changed only once every 24 hours.";
    case 0x002B0409:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Password must not contain user name.";
    case 0x002B040A:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Password must not contain first name.";
    case 0x002B040B:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Password must not contain last name.";
    case 0x002B040C:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Password must not contain company name.";
    case 0x002B040D:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Password must not contain phone number.";
    case 0x002B040E:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Password must not contain dictionary words.";
    // The 0x002B05xx, 0x002B06xx and 0x002B0701 entries all set the flag. 0x002B0602–0x002B0604
    // are sentences as well, so they also clear needTranslation.
    case 0x002B0501:
      isCallerCorrectable = true;
      return "not_in_password_reset";
    case 0x002B0502:
      isCallerCorrectable = true;
      return "invalid_codewords";
    case 0x002B0601:
      isCallerCorrectable = true;
      return "authentication_failed";
    case 0x002B0602:
      isCallerCorrectable = true;
      needTranslation = false;
      return "The account requires a newer client.";
    case 0x002B0603:
      isCallerCorrectable = true;
      needTranslation = false;
      return "The account is not linked to postal.";
    case 0x002B0604:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Invalid Corporate Meter.";
    case 0x002B0605:
      isCallerCorrectable = true;
      return "account_in_password_reset";
    case 0x002B0607:
      isCallerCorrectable = true;
      return "account_locked";
    case 0x002B0608:
      isCallerCorrectable = true;
      return "password_expired";
    case 0x002B0701:
      isCallerCorrectable = true;
      return "account_in_use";
    // In the 0x002B08xx range, only 0x002B0803, 0x002B0807 and 0x002B0808 set the flag. The
    // failure entries around them, such as 'plan_subscription_failure', report false, and so does
    // 0x002B0901.
    case 0x002B0801:
      return "create_store_profile_failure";
    case 0x002B0802:
      return "create_payment_method_failure";
    case 0x002B0803:
      isCallerCorrectable = true;
      return "bridge_registration";
    case 0x002B0804:
      return "plan_subscription_failure";
    case 0x002B0805:
      return "bridge_registration_timeout";
    case 0x002B0806:
      return "bridge_registration_internal_error";
    case 0x002B0807:
      isCallerCorrectable = true;
      return "too_many_users";
    case 0x002B0808:
      isCallerCorrectable = true;
      return "po_box_in_physical_address";
    case 0x002B0901:
      return "timed_out";
    // 0x002B0A01–0x002B0A0B are all identifiers marked caller-correctable. For example,
    // 'cannot_remove_last_admin' displays as 'Cannot Remove Last Admin'.
    case 0x002B0A01:
      isCallerCorrectable = true;
      return "exceeded_per_print_limit";
    case 0x002B0A02:
      isCallerCorrectable = true;
      return "reference_code_required";
    case 0x002B0A03:
      isCallerCorrectable = true;
      return "user_access_denied";
    case 0x002B0A04:
      isCallerCorrectable = true;
      return "login_not_permitted";
    case 0x002B0A05:
      isCallerCorrectable = true;
      return "admin_login_not_permitted";
    case 0x002B0A06:
      isCallerCorrectable = true;
      return "manage_users_required";
    case 0x002B0A07:
      isCallerCorrectable = true;
      return "web_based_reports_required";
    case 0x002B0A08:
      isCallerCorrectable = true;
      return "cannot_remove_last_admin";
    case 0x002B0A09:
      isCallerCorrectable = true;
      return "reseller_account_not_supported";
    case 0x002B0A0A:
      isCallerCorrectable = true;
      return "insufficient_security";
    case 0x002B0A0B:
      isCallerCorrectable = true;
      return "unable_to_print";
    // 0x002B0A0C–0x002B0A0E are sentences that keep the default false flag. The same status names
    // appear as identifiers at topics 0x00450175–0x00450177, which also leave the flag false.
    case 0x002B0A0C:
      needTranslation = false;
      return "Meter is in AccountInAdminHold status.";
    case 0x002B0A0D:
      needTranslation = false;
      return "Meter is in AccountInPaymentHold status.";
    case 0x002B0A0E:
      needTranslation = false;
      return "Meter is in AccountInServiceFeesNotPaid status.";
    // The 0x002B0Bxx entries all set the flag. 'invalid_activation_code' here matches the text of
    // HRESULT 0x8004D803, which does not set the flag.
    case 0x002B0B01:
      isCallerCorrectable = true;
      return "user_already_activated";
    case 0x002B0B02:
      isCallerCorrectable = true;
      return "user_not_found";
    case 0x002B0B03:
      isCallerCorrectable = true;
      return "user_is_inactive";
    case 0x002B0B04:
      isCallerCorrectable = true;
      return "invalid_activation_code";
    // Every entry from 0x002B0C01 to 0x002B0C12 is a correctable sentence that sets both flags.
    case 0x002B0C01:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Specified mail class is incompatible with specified rate category.";
    case 0x002B0C02:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Number of indicia requested must be greater than 0.";
    case 0x002B0C03:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Number of elements in a list parameter is incorrect.";
    case 0x002B0C04:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Specified customer id does not exist.";
    case 0x002B0C05:
      isCallerCorrectable = true;
      needTranslation = false;
      return "The contents do not fit in a shipping label.";
    case 0x002B0C06:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Invalid store profile id.";
    case 0x002B0C07:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Account is not a reseller account.";
    case 0x002B0C08:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Given mail class is not supported.";
    case 0x002B0C09:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Given label type is not supported.";
    case 0x002B0C0A:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Media mail and parcel post with delivery confirmation is not supported.";
    case 0x002B0C0B:
      isCallerCorrectable = true;
      needTranslation = false;
      return "The Login Banner Text has not be properly setup for this account";
    case 0x002B0C0C:
      isCallerCorrectable = true;
      needTranslation = false;
      return "The maximum weight for EMI FRE cannot be more than 4 lbs.";
    case 0x002B0C0D:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Insurance for Express Mail International is not allowed on this version of the client.";
    case 0x002B0C0E:
      isCallerCorrectable = true;
      needTranslation = false;
      return "One or more extra services are not supported.";
    case 0x002B0C0F:
      isCallerCorrectable = true;
      needTranslation = false;
      return "First and Last Name, with two characters each, or a Company Name is required for both Sender and Recipient.";
    // 0x002B0C10–0x002B0C12 contain escaped quotation marks at both ends of their literals, so the
    // returned text starts and ends with a double quote.
    case 0x002B0C10:
      isCallerCorrectable = true;
      needTranslation = false;
      return "\"USPS insurance for Priority Mail is not allowed on this version of the client, when requesting a value less than or equal to $100.\"";
    case 0x002B0C11:
      isCallerCorrectable = true;
      needTranslation = false;
      return "\"Zone nine destinations are not allowed on this version of the client.\"";
    case 0x002B0C12:
      isCallerCorrectable = true;
      needTranslation = false;
      return "\"Cubic Pricing is not allowed with a dimension over 18 inches.\"";
    // The 0x002B0Dxx and 0x002B0Exx entries also set both flags, unlike the matching HRESULT
    // sentences at 0x8004E1C1–0x8004E1C3.
    case 0x002B0D01:
      isCallerCorrectable = true;
      needTranslation = false;
      return "There are no users with admin rights on this meter.";
    case 0x002B0D02:
      isCallerCorrectable = true;
      needTranslation = false;
      return "A corporation with this name already exists.";
    case 0x002B0D03:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Specified customer is already assigned to a corporation.";
    case 0x002B0E01:
      isCallerCorrectable = true;
      needTranslation = false;
      return "The specified integration id already exists.";
    case 0x002B0E02:
      isCallerCorrectable = true;
      needTranslation = false;
      return "Reseller 1.0 accounts cannot be closed this way.";
    // The 0x002B0Fxx sentences clear needTranslation but leave the flag false, so they are not
    // reported as caller-correctable.
    case 0x002B0F01:
      needTranslation = false;
      return "The Web method that you are trying to call is not supported.";
    case 0x002B0F02:
      needTranslation = false;
      return "This version of the client does not support parcel post.";
    case 0x00440101:
      needTranslation = false;
      return "The call to the Express Mail Service Commitments Web Service failed.";
    // The 0x0046 group holds identifiers with default flags. 'no_value_for_option' displays as 'No
    // Value For Option'.
    case 0x00460101:
      return "duplicate_long_name";
    case 0x00460102:
      return "duplicate_short_alias";
    case 0x00460103:
      return "invalid_positional_option";
    case 0x00460104:
      return "invalid_description";
    case 0x00460201:
      return "unknown_long_name";
    case 0x00460202:
      return "unknown_short_alias";
    case 0x00460203:
      return "unknown_positional_value";
    case 0x00460204:
      return "no_value_for_option";
    case 0x00460205:
      return "cannot_convert_value";
    // The 0x003E and 0x003F groups hold only sentences that name Windows API calls. Clearing
    // needTranslation keeps those names intact; recasing would lower them, giving 'A call to
    // loadlibrary produced a null module handle...'.
    case 0x003E0101:
      needTranslation = false;
      return "A call to LoadLibrary produced a NULL module handle, indicating that the system was unable to load the given DLL.";
    case 0x003E0102:
      needTranslation = false;
      return "A call to GetProcAddress produced a NULL function pointer, indicating that the system was unable to find the function in the given DLL.";
    case 0x003E0201:
      needTranslation = false;
      return "Tried and failed to open the registry key containing the CLSID hive for a given COM class (e.g., \"HKEY_CLASSES_ROOT\\CLSID\\{00000000-0000-0000-0000-000000000000}\").";
    case 0x003F0101:
      needTranslation = false;
      return "An operation tried and failed to access a particular module loaded in the current process.";
    case 0x003F0102:
      needTranslation = false;
      return "An operation tried and failed to get the path name of a loaded module.";
    // The 0x0028 group runs without gaps from 0x00280101 to 0x00280166, 102 identifiers with
    // default flags. Single-word names recase to one capitalized word ('timeout' gives 'Timeout'),
    // and 'http_status_not_ok' gives 'Http Status Not Ok'.
    case 0x00280101:
      return "external_hresult";
    case 0x00280102:
      return "cannot_load_provider";
    case 0x00280103:
      return "cannot_create_session";
    case 0x00280104:
      return "invalid_retry_value";
    case 0x00280105:
      return "timeout";
    case 0x00280106:
      return "invalid_url";
    case 0x00280107:
      return "canceled";
    case 0x00280108:
      return "out_of_handles";
    case 0x00280109:
      return "internal_error";
    case 0x0028010A:
      return "unrecognized_scheme";
    case 0x0028010B:
      return "name_not_resolved";
    case 0x0028010C:
      return "protocol_not_found";
    case 0x0028010D:
      return "invalid_option";
    case 0x0028010E:
      return "bad_option_length";
    case 0x0028010F:
      return "option_not_settable";
    case 0x00280110:
      return "shutdown";
    case 0x00280111:
      return "incorrect_user_name";
    case 0x00280112:
      return "incorrect_password";
    case 0x00280113:
      return "login_failure";
    case 0x00280114:
      return "invalid_operation";
    case 0x00280115:
      return "incorrect_handle_type";
    case 0x00280116:
      return "incorrect_handle_state";
    case 0x00280117:
      return "not_proxy_request";
    case 0x00280118:
      return "registry_value_not_found";
    case 0x00280119:
      return "bad_registry_parameter";
    case 0x0028011A:
      return "no_direct_access";
    case 0x0028011B:
      return "no_context";
    case 0x0028011C:
      return "no_callback";
    case 0x0028011D:
      return "incorect_format";
    case 0x0028011E:
      return "item_not_found";
    case 0x0028011F:
      return "cannot_connect";
    case 0x00280120:
      return "connection_aborted";
    case 0x00280121:
      return "connection_reset";
    case 0x00280122:
      return "force_retry";
    case 0x00280123:
      return "ivalid_proxy_request";
    case 0x00280124:
      return "need_ui";
    case 0x00280125:
      return "handle_exists";
    case 0x00280126:
      return "sec_cert_date_invalid";
    case 0x00280127:
      return "sec_cert_cn_invalid";
    case 0x00280128:
      return "http_to_https_on_redir";
    case 0x00280129:
      return "https_to_http_on_redir";
    case 0x0028012A:
      return "mixed_security";
    case 0x0028012B:
      return "chg_post_is_non_secure";
    case 0x0028012C:
      return "post_is_non_secure";
    case 0x0028012D:
      return "client_auth_cert_needed";
    case 0x0028012E:
      return "invalid_ca";
    case 0x0028012F:
      return "client_auth_not_setup";
    case 0x00280130:
      return "async_thread_failed";
    case 0x00280131:
      return "redirect_scheme_change";
    case 0x00280132:
      return "dialog_pending";
    case 0x00280133:
      return "retry_dialog";
    case 0x00280134:
      return "http_http_submit_redir";
    case 0x00280135:
      return "insert_cdrom";
    case 0x00280136:
      return "fortezza_login_needed";
    case 0x00280137:
      return "sec_cert_errors";
    case 0x00280138:
      return "sec_cert_no_rev";
    case 0x00280139:
      return "sec_cert_rev_failed";
    case 0x0028013A:
      return "header_not_found";
    case 0x0028013B:
      return "downlevel_server";
    case 0x0028013C:
      return "invalid_server_response";
    case 0x0028013D:
      return "invalid_header";
    case 0x0028013E:
      return "invalid_query_request";
    case 0x0028013F:
      return "header_already_exists";
    case 0x00280140:
      return "redirect_failed";
    case 0x00280141:
      return "not_redirected";
    case 0x00280142:
      return "cookie_needs_confirmation";
    case 0x00280143:
      return "cookie_declined";
    case 0x00280144:
      return "redirect_needs_confirmation";
    case 0x00280145:
      return "security_channel_error";
    case 0x00280146:
      return "unable_to_cache_file";
    case 0x00280147:
      return "tcpip_not_installed";
    case 0x00280148:
      return "disconnected";
    case 0x00280149:
      return "server_unreachable";
    case 0x0028014A:
      return "proxy_server_unreachable";
    case 0x0028014B:
      return "bad_auto_proxy_script";
    case 0x0028014C:
      return "unable_to_download_script";
    case 0x0028014D:
      return "sec_invalid_cert";
    case 0x0028014E:
      return "sec_cert_revoked";
    case 0x0028014F:
      return "failed_deu_to_security_check";
    case 0x00280150:
      return "not_initilized";
    case 0x00280151:
      return "need_msn_sspi_pkg";
    case 0x00280152:
      return "login_failure_display_entity_body";
    case 0x00280153:
      return "extended_error";
    case 0x00280154:
      return "error_reading_data";
    case 0x00280155:
      return "http_status_continue";
    case 0x00280156:
      return "http_status_proxy_required";
    case 0x00280157:
      return "http_status_service_unavailable";
    case 0x00280158:
      return "http_status_not_modifed";
    case 0x00280159:
      return "http_status_not_ok";
    case 0x0028015A:
      return "connection_error";
    case 0x0028015B:
      return "resend_request";
    case 0x0028015C:
      return "cannot_call_before_open";
    case 0x0028015D:
      return "cannot_call_before_send";
    case 0x0028015E:
      return "cannot_call_after_send";
    case 0x0028015F:
      return "cannot_call_after_open";
    case 0x00280160:
      return "proxy_service_error";
    case 0x00280161:
      return "secure_wrong_usage";
    case 0x00280162:
      return "autodetection_failed";
    case 0x00280163:
      return "too_many_headers";
    case 0x00280164:
      return "header_too_big";
    case 0x00280165:
      return "response_drain_overflow";
    case 0x00280166:
      return "http_status_internal_error";
    // 'missing_required_value' here shares its text with topic 0x002B0102 and HRESULT 0x8004E102,
    // and all three display as 'Missing Required Value'.
    case 0x00120001:
      return "missing_required_value";
    case 0x00120002:
      return "invalid_data_size";
    case 0x00120003:
      return "bad_pointer";
    // Every 0x0042 entry is a sentence with the default false flag. The library and property names
    // inside keep their capitals only because recasing is skipped.
    case 0x00420001:
      needTranslation = false;
      return "A Windows API function call failed.";
    case 0x00420002:
      needTranslation = false;
      return "The Windows API Extensions package was unable to create a new thread.";
    case 0x00420003:
      needTranslation = false;
      return "A NULL pointer was passed to a Windows API Extensions function that requires a non-NULL pointer argument.";
    case 0x00420101:
      needTranslation = false;
      return "The Windows Shell API has returned a path to the Windows directory that doesn't appear to start with a drive letter.";
    case 0x00420201:
      needTranslation = false;
      return "An MSXML extension function was passed an XPath that was empty or invalid.";
    case 0x00420202:
      needTranslation = false;
      return "MSXML couldn't find any nodes at the given XPath relative to the given node.";
    case 0x00420203:
      needTranslation = false;
      return "An attempt to set the DOM second-level property SelectionNamespaces on an MSXML DOM Document failed, probably due to some problem with the given namespaces string.";
    case 0x00420204:
      needTranslation = false;
      return "A function that requires an element-type MSXML node object was passed a node of some other type.";
    case 0x00420205:
      needTranslation = false;
      return "An MSXML extension function was unable to interpret the text contents";
    case 0x00130001:
      return "emeter_pool_unavailable_topic";
    case 0x00130002:
      return "emeter_unavailable_topic";
    // Every 0x005E entry is marked caller-correctable, including 'InternalError' and
    // 'DatabaseError'. IsCallerCorrectable(0x005E0201) therefore returns true, and GetDescription
    // gives 'Internalerror'.
    case 0x005E0101:
      isCallerCorrectable = true;
      return "InvalidData";
    case 0x005E0102:
      isCallerCorrectable = true;
      return "InvalidArgument";
    case 0x005E0103:
      isCallerCorrectable = true;
      return "StaleControlTotal";
    case 0x005E0104:
      isCallerCorrectable = true;
      return "FinalBillPending";
    case 0x005E0105:
      isCallerCorrectable = true;
      return "LicenseError";
    case 0x005E0106:
      isCallerCorrectable = true;
      return "LicenseRejected";
    case 0x005E0201:
      isCallerCorrectable = true;
      return "InternalError";
    case 0x005E0301:
      isCallerCorrectable = true;
      return "DatabaseError";
    case 0x005E0401:
      isCallerCorrectable = true;
      return "PaymentServerError";
    case 0x005E0501:
      isCallerCorrectable = true;
      return "PostalExWebServiceError";
    case 0x005E0601:
      isCallerCorrectable = true;
      return "PostalExError";
    // The 0x0050 group holds identifiers with default flags. The low values skip 0x00500106,
    // 0x0050020A and 0x0050020C, which reach the fallback, for example 'Topic error 0x00500106.'.
    case 0x00500101:
      return "invalid_authenticator";
    case 0x00500102:
      return "expired_authenticator";
    case 0x00500103:
      return "authentication_failed";
    case 0x00500104:
      return "InvalidStoreType";
    case 0x00500105:
      return "create_authenticator_failed";
    case 0x00500107:
      return "webstore_not_authorized";
    case 0x00500201:
      return "web_store_not_exist";
    case 0x00500202:
      return "customer_not_exist";
    case 0x00500203:
      return "customer_already_exist";
    case 0x00500204:
      return "create_shiprush_webstore_failed";
    case 0x00500205:
      return "delete_shiprush_webstore_failed";
    case 0x00500206:
      return "get_shipments_denied_shiprush_shutdown_time";
    case 0x00500207:
      return "get_shiprush_shipments_failed";
    case 0x00500208:
      return "get_myshiprushtime_failed";
    case 0x00500209:
      return "get_url_denied_shiprush_shutdown_time";
    case 0x0050020B:
      return "shiprush_webstore_does_not_exists";
    case 0x0050020D:
      return "get_shiprush_webstore_types_failed";
    case 0x0050020E:
      return "create_shiprush_user_failed";
    case 0x0050020F:
      return "get_shiprush_session_token_failed";
    case 0x00500210:
      return "get_shiprush_user_failed";
    case 0x00500211:
      return "update_shiprush_shipment_failed";
    case 0x00500301:
      return "begin_processing_err";
    case 0x00500302:
      return "end_processing_err";
    case 0x00500303:
      return "retrieve_data_err";
    case 0x00500304:
      return "save_data_err";
    case 0x00500401:
      return "get_paypal_shipments_failed";
    case 0x00500501:
      return "update_ebay_shipment_failed";
    case 0x00500502:
      return "update_ebay_shipment_without_feedback_failed";
    case 0x00500503:
      return "user_token_expired";
    // PascalCase names in the 0x005F group recase into one word each: 'AccountSuspended' becomes
    // 'Accountsuspended'. None of them set the flag.
    case 0x005F0101:
      return "FailedToInitializeRateset";
    case 0x005F0201:
      return "SendUserNameEmailFailed";
    case 0x005F0202:
      return "SendUserNameEmailNotFound";
    case 0x005F0301:
      return "MultiUserAccountIneligibleToMigrateToReseller";
    case 0x005F0302:
      return "AccountAlreadyReseller";
    case 0x005F0303:
      return "PromoCodeInvalidForIntegratorId";
    case 0x005F0304:
      return "AccountSuspended";
    case 0x005F0305:
      return "AccountInResubmitState";
    case 0x005F0306:
      return "NoPricingPlanForPromoCode";
    case 0x004B0101:
      return "invalid_data";
    case 0x004B0102:
      return "invalid_argument";
    case 0x00590101:
      return "InvalidBatchTypeId";
    case 0x00590102:
      return "InvalidBatchStartTime";
    case 0x00590103:
      return "InvalidBatchDuration";
    case 0x00590104:
      return "InvalidBatchEndTime";
    case 0x00590105:
      return "InvalidStateTransition";
    case 0x004D0101:
      return "invalid_user_id";
    case 0x004D0102:
      return "invalid_postage_id";
    case 0x004D0201:
      return "not_authorized";
    case 0x00510101:
      return "NoViolationsReadyForProcessing";
    case 0x00510102:
      return "UnfundedViolationNotFound";
    case 0x00510103:
      return "UnfundedViolationNotLocked";
    case 0x00510104:
      return "UnfundedViolationItemNotFound";
    // Both 0x005D entries set the flag. In the 0x0057 group below, every entry except 0x00570102
    // and 0x00570103 sets it.
    case 0x005D0101:
      isCallerCorrectable = true;
      return "ResellerRatesetAssignmentFailed";
    case 0x005D0102:
      isCallerCorrectable = true;
      return "ResellerAccountRatesetAssignmentFailed";
    case 0x00570101:
      isCallerCorrectable = true;
      return "ResellerAccountNotFound";
    case 0x00570102:
      return "ResellerAccountInUse";
    case 0x00570103:
      return "ResellerAccountHasIncompletePurchase";
    case 0x00570104:
      isCallerCorrectable = true;
      return "ResellerPrintInfoNotFound";
    case 0x00570105:
      isCallerCorrectable = true;
      return "ResellerAccountReservationFailure";
    case 0x00570106:
      isCallerCorrectable = true;
      return "ResellerAccountInsufficientBalanceForReservation";
    case 0x00570107:
      isCallerCorrectable = true;
      return "ResellerAccountPurchaseIdNotFound";
    case 0x00570108:
      isCallerCorrectable = true;
      return "ResellerAccountPaymentIdNotFound";
    case 0x00570109:
      isCallerCorrectable = true;
      return "ResellerAccountPostageBalanceExceedsLimit";
    case 0x0057010A:
      isCallerCorrectable = true;
      return "ResellerAccountNotActive";
    case 0x00570201:
      isCallerCorrectable = true;
      return "AmountExceedsInvoiceLimit";
    case 0x00570301:
      isCallerCorrectable = true;
      return "CreateResellerFailed";
    case 0x00570302:
      isCallerCorrectable = true;
      return "CorporationIdNotFound";
    // In the 0x005B group, and in the 0x0054 group further down, 'invalid_argument' is the one
    // entry left without the flag; its neighbours all set it.
    case 0x005B0101:
      isCallerCorrectable = true;
      return "invalid_data";
    case 0x005B0102:
      return "invalid_argument";
    case 0x005B0103:
      isCallerCorrectable = true;
      return "invalid_field_size";
    case 0x005B0104:
      isCallerCorrectable = true;
      return "missing_required_fields";
    case 0x005B0105:
      isCallerCorrectable = true;
      return "cost_code_out_of_sync";
    case 0x00610101:
      return "InvalidBatchTypeId";
    case 0x00610102:
      return "InvalidBatchStartTime";
    case 0x00610103:
      return "InvalidBatchDuration";
    case 0x00610104:
      return "InvalidBatchEndTime";
    case 0x00610105:
      return "InvalidStateTransition";
    case 0x00610106:
      return "NoReturnValueForStoredProcedure";
    // The 0x004C group holds identifiers with default flags. Its authentication names repeat names
    // in the 0x0050 and 0x0055 groups, and matching names display identically.
    case 0x004C0101:
      return "invalid_data";
    case 0x004C0102:
      return "invalid_argument";
    case 0x004C0103:
      return "missing_postage_id_in_request";
    case 0x004C0104:
      return "invalid_authenticator";
    case 0x004C0105:
      return "expired_authenticator";
    case 0x004C0106:
      return "authentication_failed";
    case 0x004C0107:
      return "not_authorized";
    case 0x004C0201:
      return "failed_parse_recipient_address";
    case 0x004C0202:
      return "failed_to_get_tracking_number";
    case 0x004C0203:
      return "failed_to_get_print_details";
    case 0x00540101:
      isCallerCorrectable = true;
      return "invalid_data";
    case 0x00540102:
      return "invalid_argument";
    case 0x00540103:
      isCallerCorrectable = true;
      return "invalid_field_size";
    case 0x00540104:
      isCallerCorrectable = true;
      return "missing_required_fields";
    case 0x005C0101:
      return "duplicate_contact";
    case 0x005C0102:
      return "import_file_missing";
    case 0x005C0103:
      return "import_file_malformed";
    case 0x005C0104:
      return "import_template_failed_validation";
    case 0x005C0105:
      return "missing_data";
    case 0x005C0106:
      return "db_timeout";
    case 0x005C0107:
      return "unknown_error";
    case 0x005C0108:
      return "import_file_too_large";
    case 0x005C0109:
      return "import_file_has_no_rows";
    // The 0x0055 group covers 0x00550101–0x0055010E plus 0x00550201, all identifiers with default
    // flags. 'user_locked_out' displays as 'User Locked Out'.
    case 0x00550101:
      return "invalid_data";
    case 0x00550102:
      return "invalid_argument";
    case 0x00550103:
      return "expired_authenticator";
    case 0x00550104:
      return "authentication_failed";
    case 0x00550105:
      return "not_authorized";
    case 0x00550106:
      return "invalid_fingerprint";
    case 0x00550107:
      return "invalid_authenticator";
    case 0x00550108:
      return "account_closed";
    case 0x00550109:
      return "registration_pending";
    case 0x0055010A:
      return "admin_login_banner_not_set";
    case 0x0055010B:
      return "user_login_banner_not_set";
    case 0x0055010C:
      return "user_locked_out";
    case 0x0055010D:
      return "account_in_password_reset";
    case 0x0055010E:
      return "finish_password_reset_failed";
    case 0x00550201:
      return "connect_failure";
    // In the 0x0058 group the flag is set for 0x00580101, 0x00580102, every 0x005802xx entry and
    // 0x00580301. 0x00580103–0x00580107 stay false.
    case 0x00580101:
      isCallerCorrectable = true;
      return "tracking_id_not_found";
    case 0x00580102:
      isCallerCorrectable = true;
      return "tracking_id_already_in_batch";
    case 0x00580103:
      return "no_package_identification_code_available";
    case 0x00580104:
      return "invalid_mailer_id_for_legacy_tracking_number";
    case 0x00580105:
      return "service_type_code_not_found";
    case 0x00580106:
      return "invalid_to_zip_length";
    case 0x00580107:
      return "service_not_available";
    case 0x00580201:
      isCallerCorrectable = true;
      return "ZipNotTheSame";
    case 0x00580202:
      isCallerCorrectable = true;
      return "ShippingDateNotTheSame";
    case 0x00580203:
      isCallerCorrectable = true;
      return "ShippingDateBeforeToday";
    case 0x00580204:
      isCallerCorrectable = true;
      return "TrackingIDListIsEmpty";
    case 0x00580205:
      isCallerCorrectable = true;
      return "SenderLastNameOrCompanyIsRequired";
    case 0x00580206:
      isCallerCorrectable = true;
      return "SenderAddressIsRequired";
    case 0x00580207:
      isCallerCorrectable = true;
      return "SenderCityIsRequired";
    case 0x00580208:
      isCallerCorrectable = true;
      return "SenderStateIsRequired";
    case 0x00580209:
      isCallerCorrectable = true;
      return "SenderZipCodeIsRequired";
    case 0x0058020A:
      isCallerCorrectable = true;
      return "SenderCountryIsRequired";
    case 0x0058020B:
      isCallerCorrectable = true;
      return "RecipientAddressIsRequired";
    case 0x0058020C:
      isCallerCorrectable = true;
      return "RecipientCountryIsRequired";
    case 0x0058020D:
      isCallerCorrectable = true;
      return "CustomsLinesIsRequired";
    case 0x0058020E:
      isCallerCorrectable = true;
      return "LineItemDescriptionIsRequired";
    case 0x0058020F:
      isCallerCorrectable = true;
      return "LineItemQuantityIsRequired";
    case 0x00580210:
      isCallerCorrectable = true;
      return "LineItemWeightIsRequired";
    case 0x00580211:
      isCallerCorrectable = true;
      return "RecipientLastNameOrCompanyIsRequired";
    case 0x00580212:
      isCallerCorrectable = true;
      return "NoPrint";
    case 0x00580213:
      isCallerCorrectable = true;
      return "OpenAndDistributeExtraServiceRequired";
    case 0x00580301:
      isCallerCorrectable = true;
      return "unfunded_label_cannot_be_included_in_scan";
    // In the 0x0056 group most entries set the flag, but 0x00560102, 0x00560106 and 0x00560501 do
    // not.
    case 0x00560101:
      isCallerCorrectable = true;
      return "InsufficientPostageBalance";
    case 0x00560102:
      return "PurchasePostageFailed";
    case 0x00560103:
      isCallerCorrectable = true;
      return "PurchasePostageAmountOutOfBounds";
    case 0x00560104:
      isCallerCorrectable = true;
      return "CannotExceedMaxPostageBalance";
    case 0x00560105:
      isCallerCorrectable = true;
      return "InputControlTotalDoesNotMatchActualControlTotal";
    case 0x00560106:
      return "PurchasePostageNotApplicableToInvoicedAccounts";
    case 0x00560201:
      isCallerCorrectable = true;
      return "ActivityBlockedDueToStatus";
    case 0x00560301:
      isCallerCorrectable = true;
      return "StaleControlTotal";
    case 0x00560401:
      isCallerCorrectable = true;
      return "DeprecatedMethod";
    case 0x00560501:
      return "LockUnLockMismatch";
    case 0x00470101:
      isCallerCorrectable = true;
      return "tracking_id_not_found";
    case 0x00470102:
      isCallerCorrectable = true;
      return "tracking_id_already_in_batch";
    // Every name in the 0x0016 group ends in '_topic', which recases to a trailing 'Topic' word,
    // so 'meter_in_use_topic' becomes 'Meter In Use Topic'. The labels are not in numeric order
    // (0x00160309 comes before 0x00160308), which does not affect matching.
    case 0x00160101:
      return "invalid_meter_number_topic";
    case 0x00160102:
      return "meter_in_use_topic";
    case 0x00160103:
      return "no_available_meters_topic";
    case 0x00160104:
      return "meter_not_locked_topic";
    case 0x00160105:
      return "invalid_serial_number_topic";
    case 0x00160106:
      return "unexpected_response_item_topic";
    case 0x0016010C:
      return "postage_replay_topic";
    case 0x0016010D:
      return "maximum_meter_count_exceeded_topic";
    case 0x00160111:
      return "insufficient_funds_topic";
    case 0x00160207:
      return "invalid_key_type_topic";
    case 0x00160208:
      return "invalid_indicium_data_topic";
    case 0x00160212:
      return "invalid_reset_amount_topic";
    case 0x00160309:
      return "reset_amount_mismatch_topic";
    case 0x00160308:
      return "invalid_indicium_result_topic";
    case 0x0016030A:
      return "emeter_message_formatting_failed_topic";
    case 0x0016040B:
      return "authentication_failed_topic";
    case 0x0016040E:
      return "emeter_general_failure_topic";
    case 0x0016040F:
      return "meter_balance_exceeded_topic";
    case 0x00160410:
      return "invalid_emeter_response_topic";
    // The 0x001E, 0x001F, 0x001D and 0x0048 groups reuse the same batch topic names at the same
    // low values, and 0x001F adds 0x001F0307 and 0x001F0308. GetDescription(0x001E0103) and
    // GetDescription(0x001D0103) therefore both return 'Batch No New Work Topic'.
    case 0x001E0100:
      return "unexpected_response_item_topic";
    case 0x001E0101:
      return "batch_invalid_type_id_topic";
    case 0x001E0102:
      return "batch_invalid_end_date_topic";
    case 0x001E0103:
      return "batch_no_new_work_topic";
    case 0x001E0104:
      return "batch_invalid_state_transition_topic";
    case 0x001E0105:
      return "batch_end_date_not_yet_reached_topic";
    case 0x001E0206:
      return "db_connection_configuration_missing_topic";
    case 0x001F0100:
      return "unexpected_response_item_topic";
    case 0x001F0101:
      return "batch_invalid_type_id_topic";
    case 0x001F0102:
      return "batch_invalid_end_date_topic";
    case 0x001F0103:
      return "batch_no_new_work_topic";
    case 0x001F0104:
      return "batch_invalid_state_transition_topic";
    case 0x001F0105:
      return "batch_end_date_not_yet_reached_topic";
    case 0x001F0206:
      return "db_connection_configuration_missing_topic";
    case 0x001F0307:
      return "out_of_memory_topic";
    case 0x001F0308:
      return "xml_api_error_topic";
    case 0x001D0100:
      return "unexpected_response_item_topic";
    case 0x001D0101:
      return "batch_invalid_type_id_topic";
    case 0x001D0102:
      return "batch_invalid_end_date_topic";
    case 0x001D0103:
      return "batch_no_new_work_topic";
    case 0x001D0104:
      return "batch_invalid_state_transition_topic";
    case 0x001D0105:
      return "batch_end_date_not_yet_reached_topic";
    case 0x001D0206:
      return "db_connection_configuration_missing_topic";
    // 0x0045 is the largest correctable topic group, and most entries set the flag. It is left
    // false on, for example, 0x0045014B, 0x0045014D, 0x00450150, 0x00450175–0x00450177, every
    // 0x004504xx and 0x00450Axx entry, and 0x00450301.
    case 0x00450101:
      isCallerCorrectable = true;
      return "invalid_data";
    case 0x00450102:
      isCallerCorrectable = true;
      return "invalid_argument";
    case 0x00450103:
      isCallerCorrectable = true;
      return "rate_desination_country_mismatch";
    case 0x00450104:
      isCallerCorrectable = true;
      return "dest_address_cleanse_hash_mismatch";
    case 0x00450105:
      isCallerCorrectable = true;
      return "no_sender_name";
    case 0x00450106:
      isCallerCorrectable = true;
      return "no_recipent_name";
    case 0x00450107:
      isCallerCorrectable = true;
      return "invalid_mail_class";
    case 0x00450108:
      isCallerCorrectable = true;
      return "invalid_sender_name";
    case 0x00450109:
      isCallerCorrectable = true;
      return "firm_name_too_long";
    case 0x0045010A:
      isCallerCorrectable = true;
      return "no_sender_street";
    case 0x0045010B:
      isCallerCorrectable = true;
      return "invalid_sender_zip4";
    case 0x0045010C:
      isCallerCorrectable = true;
      return "no_recipient_address";
    case 0x0045010D:
      isCallerCorrectable = true;
      return "require_phone_no_for_po_box";
    case 0x0045010E:
      isCallerCorrectable = true;
      return "label_date_out_of_range";
    case 0x0045010F:
      isCallerCorrectable = true;
      return "agreement_not_accepted";
    case 0x00450110:
      isCallerCorrectable = true;
      return "country_of_origin_required_for_commercial_sample";
    case 0x00450111:
      isCallerCorrectable = true;
      return "total_line_items_weight_more_than_gross";
    case 0x00450112:
      isCallerCorrectable = true;
      return "invalid_non_delivery_option";
    case 0x00450113:
      isCallerCorrectable = true;
      return "invalid_container_type";
    case 0x00450114:
      isCallerCorrectable = true;
      return "invalid_content_type";
    case 0x00450115:
      isCallerCorrectable = true;
      return "invalid_layout";
    case 0x00450116:
      isCallerCorrectable = true;
      return "purchase_stale_control_total";
    case 0x00450117:
      isCallerCorrectable = true;
      return "missing_sender_phone_number_for_domestic_express";
    case 0x00450118:
      isCallerCorrectable = true;
      return "missing_recipent_phone_number_for_international";
    case 0x00450119:
      isCallerCorrectable = true;
      return "invalid_from_country";
    case 0x0045011A:
      isCallerCorrectable = true;
      return "missing_customs_info_for_international";
    case 0x0045011B:
      isCallerCorrectable = true;
      return "missing_other_describe";
    case 0x0045011C:
      isCallerCorrectable = true;
      return "total_value_of_customs_lines_cannot_exceed_declared_value";
    case 0x0045011D:
      isCallerCorrectable = true;
      return "missing_customs_lines";
    case 0x0045011E:
      isCallerCorrectable = true;
      return "customs_line_weight_cannot_be_zero";
    case 0x0045011F:
      isCallerCorrectable = true;
      return "too_many_customs_lines";
    case 0x00450120:
      isCallerCorrectable = true;
      return "not_support_epl_for_international";
    case 0x00450121:
      isCallerCorrectable = true;
      return "address_is_not_cleansed";
    case 0x00450122:
      isCallerCorrectable = true;
      return "registration_is_not_allowed";
    case 0x00450123:
      isCallerCorrectable = true;
      return "invalid_promocode";
    case 0x00450124:
      isCallerCorrectable = true;
      return "invalid_custom_form";
    case 0x00450125:
      isCallerCorrectable = true;
      return "missing_sender_phone_number_for_apo_fpo_address";
    case 0x00450126:
      isCallerCorrectable = true;
      return "customs_line_value_cannot_be_zero";
    case 0x00450127:
      isCallerCorrectable = true;
      return "missing_customs_info_for_apo_fpo";
    case 0x00450128:
      isCallerCorrectable = true;
      return "not_support_epl_for_apo_fpo_address_with_customs_form_required";
    case 0x0045012A:
      isCallerCorrectable = true;
      return "scan_not_support_intl";
    case 0x0045012B:
      isCallerCorrectable = true;
      return "unsupported_image_type";
    case 0x0045012C:
      isCallerCorrectable = true;
      return "duplicated_scan_items";
    case 0x0045012D:
      isCallerCorrectable = true;
      return "return_label_not_supported_for_untrackable";
    // Mixed-case identifiers are lowered after the first letter of each piece, and digits are
    // kept. 'number_of_Shipping_items_..._using_2976A_form_cannot_exceed_30' becomes 'Number Of
    // Shipping Items ... Using 2976a Form Cannot Exceed 30'.
    case 0x0045012E:
      isCallerCorrectable = true;
      return "number_of_Shipping_items_to_apo_fpo_address_using_2976A_form_cannot_exceed_30";
    case 0x0045012F:
      isCallerCorrectable = true;
      return "number_of_Shipping_items_to_apo_fpo_address_using_2976_form_cannot_exceed_5";
    case 0x00450130:
      isCallerCorrectable = true;
      return "untrackable_label_not_supported_for_express_mail";
    case 0x00450131:
      isCallerCorrectable = true;
      return "returned_goods_content_type_not_supported_for_apo_fpo_address";
    case 0x00450132:
      isCallerCorrectable = true;
      return "untrackable_label_not_supported_for_priority_mail";
    case 0x00450133:
      isCallerCorrectable = true;
      return "invalid_print_layout";
    case 0x00450134:
      isCallerCorrectable = true;
      return "invalid_from_address";
    case 0x00450135:
      isCallerCorrectable = true;
      return "cannot_notify_without_tracking_number";
    case 0x00450136:
      isCallerCorrectable = true;
      return "invalid_recipient_email";
    case 0x00450137:
      isCallerCorrectable = true;
      return "rate_destination_zip_mismatch";
    case 0x00450138:
      isCallerCorrectable = true;
      return "rate_desination_state_mismatch";
    case 0x00450139:
      isCallerCorrectable = true;
      return "no_ACH_payment_method_allowed_for_reseller_account";
    case 0x0045013A:
      isCallerCorrectable = true;
      return "not_supported_zpl_for_international";
    case 0x0045013B:
      isCallerCorrectable = true;
      return "not_supported_zpl_for_apo_fpo_address_with_customs_form_required";
    case 0x0045013C:
      isCallerCorrectable = true;
      return "invalid_rotation";
    case 0x0045013D:
      isCallerCorrectable = true;
      return "invalid_ship_date_for_domestic_express";
    case 0x0045013E:
      isCallerCorrectable = true;
      return "unsupported_layout";
    case 0x0045013F:
      isCallerCorrectable = true;
      return "address3_not_supported_for_zpl_and_epl_printers";
    case 0x00450140:
      isCallerCorrectable = true;
      return "invalid_destination_address";
    case 0x00450141:
      isCallerCorrectable = true;
      return "city_state_and_zip_of_the_address_do_not_match";
    case 0x00450142:
      isCallerCorrectable = true;
      return "address_is_not_valid_or_is_po_box";
    case 0x00450143:
      isCallerCorrectable = true;
      return "to_country_is_not_specified";
    case 0x00450144:
      isCallerCorrectable = true;
      return "address1_length_exceeded";
    case 0x00450145:
      isCallerCorrectable = true;
      return "envelopes_and_reseller_not_supported";
    case 0x00450146:
      isCallerCorrectable = true;
      return "envelopes_and_notification_not_supported";
    case 0x00450147:
      isCallerCorrectable = true;
      return "envelopes_and_memo_not_supported";
    case 0x00450148:
      isCallerCorrectable = true;
      return "envelopes_and_addon_not_supported";
    case 0x00450149:
      isCallerCorrectable = true;
      return "envelope_not_allowed";
    case 0x0045014A:
      isCallerCorrectable = true;
      return "price_order_no_skus";
    // 0x0045014B and 0x0045014D leave the flag false, while their neighbours 0x0045014A,
    // 0x0045014C and 0x0045014E set it.
    case 0x0045014B:
      return "atg_store_price_order_error";
    case 0x0045014C:
      isCallerCorrectable = true;
      return "place_order_no_skus";
    case 0x0045014D:
      return "atg_store_place_order_error";
    case 0x0045014E:
      isCallerCorrectable = true;
      return "priceplace_order_invalid_address";
    case 0x0045014F:
      isCallerCorrectable = true;
      return "OldPasswordNeededForAuthenticator";
    case 0x00450150:
      return "UnsupportedPackageType";
    case 0x00450151:
      isCallerCorrectable = true;
      return "EnvelopesSupportDomesticMailOnly";
    case 0x00450152:
      isCallerCorrectable = true;
      return "UnsupportedEnvelopeType";
    case 0x00450153:
      isCallerCorrectable = true;
      return "DeprecatedMethodInput";
    case 0x00450154:
      isCallerCorrectable = true;
      return "EnvelopesMissingFromAddress";
    case 0x00450155:
      isCallerCorrectable = true;
      return "EnvelopesMissingToAddress";
    case 0x00450156:
      isCallerCorrectable = true;
      return "PdfNotSupportedForInternational";
    case 0x00450157:
      isCallerCorrectable = true;
      return "MailingLabelNotAllowed";
    case 0x00450158:
      isCallerCorrectable = true;
      return "InvalidLabelMode";
    case 0x00450159:
      isCallerCorrectable = true;
      return "MailingLabelInfoRequired";
    case 0x0045015A:
      isCallerCorrectable = true;
      return "InvalidStartRow";
    case 0x0045015B:
      isCallerCorrectable = true;
      return "InvalidStartColumn";
    case 0x0045015C:
      isCallerCorrectable = true;
      return "MaxNumberOfSheetsExceeded";
    case 0x0045015D:
      isCallerCorrectable = true;
      return "NotAllMailingLabelsAllowedToPrint";
    case 0x0045015E:
      isCallerCorrectable = true;
      return "DaltedorInsuranceNotAllowed";
    case 0x0045015F:
      isCallerCorrectable = true;
      return "UspsInsuranceNotAllowed";
    case 0x00450160:
      isCallerCorrectable = true;
      return "InvalidStartPosition";
    case 0x00450161:
      isCallerCorrectable = true;
      return "OnClosedPlan";
    case 0x00450162:
      isCallerCorrectable = true;
      return "InternationalOrApoFpoNotSupported";
    case 0x00450163:
      isCallerCorrectable = true;
      return "DestAddressCleanseHashMismatch";
    case 0x00450164:
      isCallerCorrectable = true;
      return "InvalidImageType";
    case 0x00450165:
      isCallerCorrectable = true;
      return "UnfundedIndiciaNotSupported";
    case 0x00450166:
      isCallerCorrectable = true;
      return "NotsupportedForDaltedor4100";
    case 0x00450167:
      isCallerCorrectable = true;
      return "PrepaidMustUsePriorityMail";
    case 0x00450168:
      isCallerCorrectable = true;
      return "sender_or_recipient_name_is_invalid_or_missing";
    case 0x00450169:
      isCallerCorrectable = true;
      return "CertifiedMailNotAllowed";
    case 0x0045016A:
      isCallerCorrectable = true;
      return "RedirectOnNonDeliveryForCP72Only";
    case 0x0045016B:
      isCallerCorrectable = true;
      return "LabelMustIncludeAddon";
    case 0x0045016C:
      isCallerCorrectable = true;
      return "DALTEDORInsuranceNotAllowedForAccount";
    case 0x0045016D:
      isCallerCorrectable = true;
      return "LayoutDoesNotSupportEplOrZpl";
    case 0x0045016E:
      isCallerCorrectable = true;
      return "ThisLabelOnlySupportsPriorityMailFlatRateOptions";
    case 0x0045016F:
      isCallerCorrectable = true;
      return "InvalidRateInvalidFromZIPCode";
    case 0x00450170:
      isCallerCorrectable = true;
      return "InvalidRateInvalidToZIPCode";
    case 0x00450171:
      isCallerCorrectable = true;
      return "ThisLabelDoesNotSupportHiddenPostage";
    case 0x00450172:
      isCallerCorrectable = true;
      return "ThisLabelIsNotSupportedToThisDestinationZIPCode";
    case 0x00450173:
      isCallerCorrectable = true;
      return "LayoutDoesNotPackageSupportType";
    case 0x00450174:
      isCallerCorrectable = true;
      return "LayoutDoesNotSupportAddonType";
    case 0x00450175:
      return "AccountInAdminHold";
    case 0x00450176:
      return "AccountInPaymentHold";
    case 0x00450177:
      return "AccountInServiceFeesNotPaid";
    case 0x00450178:
      isCallerCorrectable = true;
      return "EmailLabelToNotAllowed";
    case 0x00450179:
      isCallerCorrectable = true;
      return "InvalidEmailLabelToEmail";
    case 0x0045017A:
      isCallerCorrectable = true;
      return "InvalidAddOn";
    case 0x0045017B:
      isCallerCorrectable = true;
      return "AddOnMissingWeight";
    case 0x0045017C:
      isCallerCorrectable = true;
      return "InvalidTrackingNumber";
    // Every 0x004502xx entry, from 0x00450201 to 0x00450213, sets the flag.
    case 0x00450201:
      isCallerCorrectable = true;
      return "indicium_too_old_to_cancel";
    case 0x00450202:
      isCallerCorrectable = true;
      return "non_exsiting_transaction";
    case 0x00450203:
      isCallerCorrectable = true;
      return "replay_unfinished_creation";
    case 0x00450204:
      isCallerCorrectable = true;
      return "failed_to_refund_postage";
    case 0x00450205:
      isCallerCorrectable = true;
      return "erefund_is_not_allowed";
    case 0x00450206:
      isCallerCorrectable = true;
      return "invalid_indicium_identifier";
    case 0x00450207:
      isCallerCorrectable = true;
      return "label_not_allowed";
    case 0x00450208:
      isCallerCorrectable = true;
      return "premium_mail_classes_only_allowed";
    case 0x00450209:
      isCallerCorrectable = true;
      return "label_not_found";
    case 0x0045020A:
      isCallerCorrectable = true;
      return "FailedToCreateNetStamp";
    case 0x0045020B:
      isCallerCorrectable = true;
      return "restricted_integration";
    case 0x0045020C:
      isCallerCorrectable = true;
      return "mailin_refund_cant_cancel";
    case 0x0045020D:
      isCallerCorrectable = true;
      return "critical_mail_is_not_allowed";
    case 0x0045020E:
      isCallerCorrectable = true;
      return "FailedToCreateMailingLabel";
    case 0x0045020F:
      isCallerCorrectable = true;
      return "LibraryMailIsNotAllowed";
    case 0x00450210:
      isCallerCorrectable = true;
      return "RedirectOnNonDeliveryNotAllowed";
    case 0x00450211:
      isCallerCorrectable = true;
      return "Express1030DeliveryNotAvailableAtThisTime";
    case 0x00450212:
      isCallerCorrectable = true;
      return "Express1030DeliveryNotAvailableForDestination";
    case 0x00450213:
      isCallerCorrectable = true;
      return "Express1030DeliveryUnableToDetermine";
    // In the 0x004503xx pair only 0x00450302 sets the flag. The 0x004504xx entries that follow all
    // leave it false.
    case 0x00450301:
      return "unrecognized_response";
    case 0x00450302:
      isCallerCorrectable = true;
      return "usps_web_call_failed";
    case 0x00450401:
      return "get_url_failed";
    case 0x00450402:
      return "invalid_store_authenticator";
    case 0x00450403:
      return "store_conversation_failed";
    case 0x00450404:
      return "invalid_report_authenticator";
    case 0x00450405:
      return "hmac_hash_validation_failed";
    case 0x00450406:
      return "get_url_not_supported_for_reseller_account";
    case 0x00450501:
      isCallerCorrectable = true;
      return "invalid_stamps_tx_id";
    case 0x00450502:
      isCallerCorrectable = true;
      return "no_tracking_id";
    case 0x00450503:
      isCallerCorrectable = true;
      return "stamp_tx_id_not_allowed_without_auth";
    case 0x00450504:
      isCallerCorrectable = true;
      return "Shipment_without_confirmation_number_can_not_be_included_in_ScanForm";
    case 0x00450505:
      isCallerCorrectable = true;
      return "CannotBeAllSamplePrints";
    // The 0x004506xx entries leave the flag false. 'invalid_rateset_id' here and
    // 'invalid_rate_set_id' at 0x004F0203 recase differently, to 'Invalid Rateset Id' and 'Invalid
    // Rate Set Id', because only underscores create word breaks.
    case 0x00450601:
      return "invalid_rateset_id";
    case 0x00450602:
      return "failed_to_initialize_rateset";
    case 0x00450603:
      return "manifestandrating_call_failed";
    // In the 0x004507xx range, 0x00450702 and 0x00450705 leave the flag false and the other six
    // set it.
    case 0x00450701:
      isCallerCorrectable = true;
      return "netstamp_not_allowed";
    case 0x00450702:
      return "no_images_available";
    case 0x00450703:
      isCallerCorrectable = true;
      return "no_image_selected_for_netstamp";
    case 0x00450704:
      isCallerCorrectable = true;
      return "image_restricted_to_premium_account";
    case 0x00450705:
      return "image_not_found";
    case 0x00450706:
      isCallerCorrectable = true;
      return "unavailable_web_method_netstamp";
    case 0x00450707:
      isCallerCorrectable = true;
      return "invalid_user";
    case 0x00450708:
      isCallerCorrectable = true;
      return "NotAllNetstampsAllowedToPrint";
    // 0x00450801 and 0x00450802 leave the flag false, while 0x00450803 and 0x00450804 set it.
    case 0x00450801:
      return "refund_reseller_postage_failed";
    case 0x00450802:
      return "insurance_not_supported_for_reseller_account";
    case 0x00450803:
      isCallerCorrectable = true;
      return "unavailable_web_method";
    case 0x00450804:
      isCallerCorrectable = true;
      return "SpecifyPrintsForResellerAccountScanForm";
    case 0x00450901:
      isCallerCorrectable = true;
      return "package_count_is_zero";
    case 0x00450902:
      return "usps_carrier_pickup_connection_error";
    case 0x00450903:
      isCallerCorrectable = true;
      return "package_location_special_instruction";
    case 0x00450904:
      isCallerCorrectable = true;
      return "usps_carrier_pickup_api_error_message";
    case 0x00450A01:
      return "account_locked";
    case 0x00450A02:
      return "password_expired";
    case 0x00450A03:
      return "AccountClosed";
    // Every entry in the 0x003A and 0x003B groups is a sentence that clears needTranslation and
    // leaves the flag false. 0x003A0101 and 0x003B0101 return identical text.
    case 0x003A0101:
      needTranslation = false;
      return "Database connection string not properly configured.";
    case 0x003A0201:
      needTranslation = false;
      return "Data to serialize exceeds maximum allowed length.";
    case 0x003A0202:
      needTranslation = false;
      return "Unexpected data type encountered.";
    case 0x003A0301:
      needTranslation = false;
      return "Data is not a valid encoded message.";
    case 0x003A0401:
      needTranslation = false;
      return "HMAC key not found.";
    case 0x003A0402:
      needTranslation = false;
      return "Message expired.";
    case 0x003A0403:
      needTranslation = false;
      return "Invalid MAC.";
    case 0x003A0501:
      needTranslation = false;
      return "An unexpected error has occurred.";
    case 0x003A0601:
      needTranslation = false;
      return "Rotation must be one of 0, 90, 180, or 270.";
    case 0x003B0101:
      needTranslation = false;
      return "Database connection string not properly configured.";
    case 0x003B0102:
      needTranslation = false;
      return "Postmark Co Mailer Id is missing from configuration.";
    case 0x003B0201:
      needTranslation = false;
      return "Invalid transaction id.";
    case 0x003B0301:
      needTranslation = false;
      return "Netstamp expired";
    case 0x003B0302:
      needTranslation = false;
      return "Label expired";
    case 0x003B0303:
      needTranslation = false;
      return "Too many customs lines.";
    case 0x003B0304:
      needTranslation = false;
      return "Image selected is not available.";
    case 0x003B0401:
      needTranslation = false;
      return "Failed to retrieve label image data.";
    // Every 0x004F01xx entry sets the flag, and every 0x004F02xx entry leaves it false.
    case 0x004F0101:
      isCallerCorrectable = true;
      return "invalid_rate";
    case 0x004F0102:
      isCallerCorrectable = true;
      return "invalid_insurance";
    case 0x004F0103:
      isCallerCorrectable = true;
      return "invalid_registered_value";
    case 0x004F0104:
      isCallerCorrectable = true;
      return "invalid_cod_value";
    case 0x004F0105:
      isCallerCorrectable = true;
      return "AddOnRequiredForAddOn";
    case 0x004F0106:
      isCallerCorrectable = true;
      return "PackageTypeProhibitedWithAddOn";
    case 0x004F0107:
      isCallerCorrectable = true;
      return "PrintLayoutProhibitedWithAddOn";
    case 0x004F0108:
      isCallerCorrectable = true;
      return "AddOnRequiredForPrintLayout";
    case 0x004F0201:
      return "wrong_rating_files";
    case 0x004F0202:
      return "failed_to_initialize_rate_set";
    case 0x004F0203:
      return "invalid_rate_set_id";
    case 0x004F0204:
      return "missing_config_setting";
    case 0x004F0205:
      return "failed_to_get_rate_hash";
    case 0x005A0101:
      return "InvalidBatchTypeId";
    case 0x005A0102:
      return "InvalidBatchStartTime";
    case 0x005A0103:
      return "InvalidBatchDuration";
    case 0x005A0104:
      return "InvalidBatchEndTime";
    case 0x005A0105:
      return "InvalidStateTransition";
    // The 0x0060 group sets the flag on most entries but leaves it false on 0x00600108,
    // 0x00600109, 0x0060010B, 0x0060010D and 0x0060010E.
    case 0x00600101:
      isCallerCorrectable = true;
      return "AuthenticationFailed";
    case 0x00600102:
      isCallerCorrectable = true;
      return "InvalidAuthenticator";
    case 0x00600103:
      isCallerCorrectable = true;
      return "ReplayUnfinishedCreation";
    case 0x00600104:
      isCallerCorrectable = true;
      return "InvalidArgument";
    case 0x00600105:
      isCallerCorrectable = true;
      return "InvalidFromCountry";
    case 0x00600106:
      isCallerCorrectable = true;
      return "StationAlreadyExists";
    case 0x00600107:
      isCallerCorrectable = true;
      return "StationNotFound";
    case 0x00600108:
      return "UnableToUpdateLpoZip";
    case 0x00600109:
      return "UnableToAddToMeterMovement";
    case 0x0060010A:
      isCallerCorrectable = true;
      return "IncompleteContactInformation";
    case 0x0060010B:
      return "UnableToUpdateContactInformation";
    case 0x0060010C:
      isCallerCorrectable = true;
      return "IncompleteSiteInformation";
    case 0x0060010D:
      return "UnableToUpdateSiteInformation";
    case 0x0060010E:
      return "UnknownDBError";
    case 0x0060010F:
      isCallerCorrectable = true;
      return "TransactionNotFound";
    case 0x004A0101:
      return "no_rules_defined";
    case 0x004A0102:
      return "missing_section_in_config";
    case 0x004A0103:
      return "missing_config_file";
    case 0x00480100:
      return "unexpected_response_item_topic";
    case 0x00480101:
      return "batch_invalid_type_id_topic";
    case 0x00480102:
      return "batch_invalid_end_date_topic";
    case 0x00480103:
      return "batch_no_new_work_topic";
    case 0x00480104:
      return "batch_invalid_state_transition_topic";
    case 0x00480105:
      return "batch_end_date_not_yet_reached_topic";
    case 0x00480206:
      return "db_connection_configuration_missing_topic";
    // Of the three 0x0049 entries, only 0x00490102 is marked caller-correctable.
    case 0x00490101:
      return "unexpected_error";
    case 0x00490102:
      isCallerCorrectable = true;
      return "request_soap_message_failed_schema_validation";
    case 0x00490103:
      return "response_soap_message_failed_schema_validation";
    }
    // Reached only when no case matched, because every case returns. isCallerCorrectable still
    // holds its false default, and needTranslation is cleared so that the formatted text is not
    // recased.
    needTranslation = false;
    // Trace: GetDescription(0x00040801) has bit 31 clear, finds no topic case, and gets 'Topic
    // error 0x00040801.'. The X8 format pads short values, so 0x0001 prints as 'Topic error
    // 0x00000001.'.
    return String.Format("Topic error 0x{0:X8}.", topic);
  }
}

}
