/*
 * Opens modal code-mapping dialogs for the setup wizard, with one launcher per kind of code. Each
 * internal launcher casts the profile's provider to OdbcProvider and builds a form. That form is a
 * CodeMappingValuesForm of a specific element type, or a ServiceCodeMappingValuesForm for import
 * service codes. The launcher passes it captions, column headers, a mapping collection from the
 * provider's Import or Postback settings, a value list, an optional extra array, the profile, the
 * operation and a help id. Launch then shows the form modally and returns its DialogResult. No
 * state is kept between calls, so every call builds a fresh form.
 */
using System;
using System.Windows.Forms;
using DbApi.DataProviders.Odbc;
using DbApi.Profiles;

namespace DbApi.UI.WizardPanes
{
    static class CodeMappingDialogLauncher
    {
        /// <summary>
        /// Takes the CodeMappingForm base type so that both the generic forms and
        /// ServiceCodeMappingValuesForm share one display path. ShowDialog blocks until the user
        /// closes the form, and the result goes straight back to the wizard caller.
        /// </summary>
        static DialogResult Launch(CodeMappingForm pane)
        {
            return pane.ShowDialog();
        }

        internal static DialogResult LaunchTrackingCodesImportForm(Profile profile, WizardOperation op)
        {
            // The profile's provider must be an OdbcProvider: with `as`, any other provider gives
            // null here, and reading odbc.Import on the next statement then throws
            // NullReferenceException.
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            return Launch(new CodeMappingValuesForm<TrackingService>(
                       "Tracking Codes", "&To add a tracking service code, use the Add Tracking Service Code fields below.",
                       "Add Tracking Service Code",
                       new string[] { "Tracking Service" },
                       odbc.Import.TrackingServiceCodes, DbApiBatch.TrackingServices, null, profile, op, HelpId.Pro_Shipper_Wiz_Define_Tracking_Codes));
        }

        /// <summary>
        /// This launcher and the one below differ only in element type (OrderStatus versus
        /// OrderStatusSS) and in the collections passed, so the user sees the same captions and
        /// help topic for both.
        /// </summary>
        internal static DialogResult LaunchStatusCodesImportForm(Profile profile, WizardOperation op)
        {
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            return Launch(new CodeMappingValuesForm<OrderStatus> (
                       "Status Codes", "&To add a status code, use the Add Status Code fields below.",
                       "Add Status Code",
                       new string[] { "Status Codes" },
                       odbc.Import.StatusCodes, DbApiBatch.StatusCodes, null, profile, op, HelpId.Pro_Shipper_Wiz_Status_Codes));
        }
        internal static DialogResult LaunchStatusCodesSSImportForm(Profile profile, WizardOperation op)
        {
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            return Launch(new CodeMappingValuesForm<OrderStatusSS>(
                       "Status Codes", "&To add a status code, use the Add Status Code fields below.",
                       "Add Status Code",
                       new string[] { "Status Codes" },
                       odbc.Import.StatusCodesSS, DbApiBatch.StatusCodesSS, null, profile, op, HelpId.Pro_Shipper_Wiz_Status_Codes));
        }

        /// <summary>
        /// Only the two mailpiece launchers pass a non-null extra array; it is built by ToArray
        /// from MailServices.odbcEnums on each call.
        /// </summary>
        internal static DialogResult LaunchMailpieceCodesImportForm(Profile profile, WizardOperation op)
        {
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            return Launch(new CodeMappingValuesForm<Mailpiece>(
                       "Mailpiece Codes", "&To add a mailpiece code, use the Add Mailpiece Code fields below.",
                       "Add Mailpiece Code",
                       new string[] { "Mailpiece Codes" },
                       odbc.Import.MailpieceCodes, MailServices.Mailpieces, MailServices.odbcEnums.ToArray(), profile, op, HelpId.Pro_Shipper_Wiz_Mail_Piece_Codes));
        }

        /// <summary>
        /// Import service codes use ServiceCodeMappingValuesForm with two columns, "Carrier" and
        /// "Service". The postback launcher further down uses the generic form with a single
        /// "Service" column over the same MailServices.MailClasses list.
        /// </summary>
        internal static DialogResult LaunchMailClassCodesImportForm(Profile profile, WizardOperation op)
        {
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            return Launch(new ServiceCodeMappingValuesForm(
                       "Service Codes", "&To add a Service Code, use the Add Service Code fields below.",
                       "Add Service Code",
                       new string[] { "Carrier", "Service" },
                       odbc.Import.MailClassCodes, MailServices.MailClasses, null, profile, op, HelpId.Pro_Shipper_Wiz_Mail_Class_Codes));
        }

        internal static DialogResult LaunchCustomsContentTypeCodesImportForm(Profile profile, WizardOperation op)
        {
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            // The help id here is looked up by resource key through res.WLS rather than taken from
            // the HelpId enum. The insurance provider, residential, non-delivery option and
            // billing party launchers pass the same key.
            return Launch(new CodeMappingValuesForm<CustomsContentType>(
                       "Customs Content Type Codes", "&To add a Content Type code, use the Add Content Type Code fields below.",
                       "Add Content Type Code",
                       new string[] { "Content Types" },
                       odbc.Import.CustomsContentTypes, DbApiBatch.CustomsContentTypes, null, profile, op, res.WLS("HELP_ID_CUSTOM_CONTENT_TYPE_CODES")));
        }

        internal static DialogResult LaunchCustomsContentTypeCodesSSImportForm(Profile profile, WizardOperation op)
        {
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            return Launch(new CodeMappingValuesForm<CustomsContentTypeSS>(
                       "Customs Content Type Codes", "&To add a Content Type code, use the Add Content Type Code fields below.",
                       "Add Content Type Code",
                       new string[] { "Content Types" },
                       odbc.Import.CustomsContentTypesSS, DbApiBatch.CustomsContentTypesSS, null, profile, op, res.WLS("HELP_ID_CUSTOM_CONTENT_TYPE_CODES")));
        }

        /// <summary>
        /// Same dialog text and value list as the import mailpiece launcher, but the edits go to
        /// odbc.Postback.MailpieceCodes instead of odbc.Import.MailpieceCodes.
        /// </summary>
        internal static DialogResult LaunchMailpieceCodesPostbackForm(Profile profile, WizardOperation op)
        {
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            return Launch(new CodeMappingValuesForm<Mailpiece>(
                       "Mailpiece Codes", "&To add a mailpiece code, use the Add Mailpiece Code fields below.",
                       "Add Mailpiece Code",
                       new string[] { "Mailpiece Codes" },
                       odbc.Postback.MailpieceCodes, MailServices.Mailpieces, MailServices.odbcEnums.ToArray(), profile, op, HelpId.Pro_Shipper_Wiz_Mail_Piece_Codes));
        }

        internal static DialogResult LaunchMailClassCodesPostbackForm(Profile profile, WizardOperation op)
        {
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            return Launch(new CodeMappingValuesForm<MailClassMapping>(
                       "Service Codes", "&To add a Service Code, use the Add Service Code fields below.",
                       "Add Service Code",
                       new string[] { "Service" },
                       odbc.Postback.MailClassCodes, MailServices.MailClasses, null, profile, op, HelpId.Pro_Shipper_Wiz_Mail_Class_Codes));
        }
        /// <summary>
        /// The element type is InsuranceProviderTypesSS, while the value list passed is
        /// DbApiBatch.InsuranceProviderTypes.
        /// </summary>
        internal static DialogResult LaunchInsuranceProviderImportForm(Profile profile, WizardOperation op)
        {
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            // launch the code mapping form for insurance provider import values
            return Launch(new CodeMappingValuesForm<InsuranceProviderTypesSS>(
                       "Insurance Provider codes", "&To add a Insurance Provider code, use the Add Insurance Provider Code fields below.",
                       "Add Insurance Provider Code",
                       new string[] { "Insurance Provider Codes" },
                       odbc.Import.InsuranceProviderCodes, 
                       DbApiBatch.InsuranceProviderTypes, 
                       null, 
                       profile, op, res.WLS("HELP_ID_CUSTOM_CONTENT_TYPE_CODES")));
        }

        internal static DialogResult LaunchResidentialImportForm(Profile profile, WizardOperation op)
        {
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            return Launch(new CodeMappingValuesForm<ResidentialUnit>(
                       "Residential codes", "&To add a Residential code, use the Add Resident/Non-Resident fields below.",
                       "Add Residential Code",
                       new string[] { "Residential Codes" },
                       odbc.Import.ResidentialCodes,
                       DbApiBatch.ResidentialTypes,
                       null,
                       profile, op, res.WLS("HELP_ID_CUSTOM_CONTENT_TYPE_CODES")));
        }

        internal static DialogResult LaunchNDOImportForm(Profile profile, WizardOperation op)
        {
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            return Launch(new CodeMappingValuesForm<NDO>(
                       "Non-Delivery Option", "&To add a Non-Delivery Option code, use the Add Non-Delivery Option  fields below.",
                       "Add Non-Delivery Option",
                       new string[] { "Non-Delivery Options" },
                       odbc.Import.NonDeliveryOptions,
                       DbApiBatch.NonDeliveryOptionTypes,
                       null,
                       profile, op, res.WLS("HELP_ID_CUSTOM_CONTENT_TYPE_CODES")));
        }

        internal static DialogResult LaunchBillingPartyImportForm(Profile profile, WizardOperation op)
        {
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            return Launch(new CodeMappingValuesForm<BillingParty>(
                       "Billing Party", "&To add a Billing Party code, use the Add Billing Party fields below.",
                       "Add Billing Party",
                       new string[] { "Billing Party" },
                       odbc.Import.BillingPartyCodes,
                       DbApiBatch.BillingPartyTypes,
                       null,
                       profile, op, res.WLS("HELP_ID_CUSTOM_CONTENT_TYPE_CODES")));
        }

        /// <summary>
        /// Uses the same OrderStatusSS element type and status captions as
        /// LaunchStatusCodesSSImportForm. It works on the separate StatusCodesPBSS collections, so
        /// the two mappings are kept apart.
        /// </summary>
        internal static DialogResult LaunchPBStatusImportForm(Profile profile, WizardOperation op)
        {
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            // launch the code mapping form for status import values
            return Launch(new CodeMappingValuesForm<OrderStatusSS>(
                       "Status Codes", "&To add a status code, use the Add Status Code fields below.",
                       "Add Status Code",
                       new string[] { "Status Codes" },
                       odbc.Import.StatusCodesPBSS, DbApiBatch.StatusCodesPBSS
                       , null, profile, op, HelpId.Pro_Shipper_Wiz_Status_Codes));
        }

        /// <summary>
        /// Reuses the status codes help id rather than a gift-indicator-specific one.
        /// </summary>
        internal static DialogResult LaunchGiftIndicatorImportForm(Profile profile, WizardOperation op)
        {
            OdbcProvider odbc = profile.Provider as OdbcProvider;

            // launch the code mapping form for gift indicator import values
            return Launch(new CodeMappingValuesForm<GiftIndicatorUnit>(
                       "Gift Indicators", "&To add a Gift Indicator, use the Add Gift Indicator fields below.",
                       "Add Gift indicator",
                       new string[] { "Gift Indicators" },
                       odbc.Import.GiftIndicators,
                       DbApiBatch.GiftIndicatoreCodes,
                       null,
                       profile, op, HelpId.Pro_Shipper_Wiz_Status_Codes));
        }
    }
}
