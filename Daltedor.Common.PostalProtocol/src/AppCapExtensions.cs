/*
 * Turns the five capability bit sets (AppCaps, AppCapsEx, AppCaps3, AppCaps4, AppCaps5) into named
 * yes/no questions. Each method is an extension on one of those enums. It masks the value with
 * exactly one single-bit member and returns true when that bit is set. A caps value of zero
 * answers false to every method. Because each test touches only its own bit, other bits in the
 * value, including the appearance field in AppCaps, never change the answer. The receiver is an
 * enum value, so there is no null case to handle.
 */
namespace Daltedor.Common.PostalProtocol
{
    public static class AppCapExtensions
    {
        /// <summary>
        /// Reads AppCaps.acInsuranceEnabled (0x80). It is a different flag from
        /// ac5CanPurchaseUSPSInsurance, which CanPurchaseUSPSInsurance reads from AppCaps5, so
        /// either can be true while the other is false.
        /// </summary>
        public static bool DALTEDORInsuranceSupported(this AppCaps appCaps)
        {
            return (appCaps & AppCaps.acInsuranceEnabled) != 0;
        }

        public static bool AllowNoAddressCleanse(this AppCaps appCaps)
        {
            return (appCaps & AppCaps.acAllowNoAddressCleanse) != 0;
        }

        /// <summary>
        /// Reads AppCapsEx.acExFedEx (0x80000), not AppCaps.acFedExEnabled (0x8000). The two flags
        /// live in different sets, and this method never looks at the AppCaps one.
        /// </summary>
        public static bool CanPrintFedEx(this AppCapsEx appCapsEx)
        {
            return (appCapsEx & AppCapsEx.acExFedEx) != 0;
        }

        public static bool CanPrintUnfundedIndicium(this AppCapsEx appCapsEx)
        {
            return (appCapsEx & AppCapsEx.acExUnfundedIndicium) != 0;
        }

        public static bool CanPrintFedExPayOnUse(this AppCapsEx appCapsEx)
        {
            return (appCapsEx & AppCapsEx.acExFedExPayOnUse) != 0;
        }

        public static bool CanPrintIPA(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3CanPrintIPA) != 0;
        }

        /// <summary>
        /// The method name and the flag it reads differ: the flag is ac3IntlAddressVerify, bit 12
        /// (0x1000).
        /// </summary>
        public static bool CanCleanseIntlAddress(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3IntlAddressVerify) != 0;
        }

        public static bool IPAShipToConsolidator(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3IPAShipToConsolidator) != 0;
        }

        public static bool CanPrintIPASmartSaver(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3CanPrintIPASmartSaver) != 0;
        }

        /// <summary>
        /// The pay-on-use bit (0x400) and the smart-saver pay-on-use bit beside it (0x800) are
        /// tested separately, by this method and by CanPrintGPSmartSaverPayOnUse, and neither one
        /// implies the other.
        /// </summary>
        public static bool CanPrintGPPayOnUse(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3CanPrintGPPayOnUse) != 0;
        }

        public static bool CanPrintGPSmartSaverPayOnUse(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3CanPrintGPSmartSaverPayOnUse) != 0;
        }
        
        /// <summary>
        /// The presort helpers here cover only the print bits. None of them reads the
        /// ac3CanConvertTo bits, so a caller checking those has to use AppCapUtil.IsAppCapSet.
        /// </summary>
        public static bool CanPrintFCIPresort(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3CanPrintFCIPresort) != 0;
        }

        public static bool CanPrintPMIPresort(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3CanPrintPMIPresort) != 0;
        }

        public static bool CanPrintPMEIPresort(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3CanPrintPMEIPresort) != 0;
        }

        public static bool CanPrintPresortPayOnUse(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3CanPrintPresortPayOnUse) != 0;
        }

        public static bool CanPrintFCPresort(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3CanPrintFCPresort) != 0;
        }

        public static bool CanPrintPSPresort(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3CanPrintPSPresort) != 0;
        }

        public static bool CanPrintIntlPresortSinglePiece(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3CanPrintIntlPresortSinglePiece) != 0;
        }

        public static bool CanPrintDhlExpress(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3DHLExpress) != 0;
        }

        public static bool CanPrintDhlExpressPayOnUse(this AppCaps3 appCap3)
        {
            return (appCap3 & AppCaps3.ac3DHLExpressPayOnUse) != 0;
        }

        /// <summary>
        /// ac4CanPrintUSPSReturn (AppCaps4, 0x4) is not the same flag as
        /// ac5CanPrintUSPSReturnService (AppCaps5, 0x2000), which CanPrintUSPSReturnService reads.
        /// Each is tested on its own.
        /// </summary>
        public static bool CanPrintUSPSReturn(this AppCaps4 appCap4)
        {
            return (appCap4 & AppCaps4.ac4CanPrintUSPSReturn) != 0;
        }

        public static bool CanPrintStandaloneUSPSReturn(this AppCaps4 appCap4)
        {
            return (appCap4 & AppCaps4.ac4CanPrintStandaloneUSPSReturn) != 0;
        }  
      
        public static bool CanPrintDeliveredDutyPaid(this AppCaps4 appCap4)
        {
            return (appCap4 & AppCaps4.ac4CanPrintDeliveredDutyPaid) != 0;
        }

        public static bool CanPrintGlobalPostPlus(this AppCaps4 appCap4)
        {
            return (appCap4 & AppCaps4.ac4CanPrintGlobalPostPlus) != 0;
        }

        /// <summary>
        /// Reads ac4ParcelGuard directly. The "CanPurchase" wording is in the method name only; the
        /// test is the plain bit.
        /// </summary>
        public static bool CanPurchaseParcelGuard(this AppCaps4 appCap4)
        {
            return (appCap4 & AppCaps4.ac4ParcelGuard) != 0;
        }
        
        public static bool CanReceiveWeeklyHistoryNotification(this AppCaps4 appCap4)
        {
            return (appCap4 & AppCaps4.ac4WeeklyHistoryNotification) != 0;
        }
     
        public static bool CanPrintFCMIFlatsDelCon(this AppCaps4 appCap4)
        {
            return (appCap4 & AppCaps4.ac4CanPrintFCMIFlatsDelCon) != 0;
        }

        /// <summary>
        /// Reads ac4CanPrintUPS (0x400000) only. ac4CanPrintUPSDirect and ac4CanPrintUPSIntl are
        /// separate bits that this method ignores.
        /// </summary>
        public static bool CanPrintUPS(this AppCaps4 appCap4)
        {
            return (appCap4 & AppCaps4.ac4CanPrintUPS) != 0;
        }

        public static bool CanPrintGPDomestic(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanPrintGPDomestic) != 0;
        }

        public static bool CanPurchaseUSPSInsurance(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanPurchaseUSPSInsurance) != 0;
        }

        public static bool CanPrintCanadaPost(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanPrintCanadaPost) != 0;
        }

        public static bool CanPrintInstaLabel(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanPrintInstaLabel) != 0;
        }

        public static bool CanUseAutoPickupUSPS(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanUseAutoPickupUSPS) != 0;
        }

        public static bool CanUseAutomationRules(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanUseAutomationRules) != 0;
        }

        /// <summary>
        /// Independent of CanUseAutomationRules: appCap5 = 0x100 returns true here but false there,
        /// since 0x100 &amp; 0x80 is 0.
        /// </summary>
        public static bool CanUseAdvancedAutomationRules(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanUseAdvancedAutomationRules) != 0;
        }

        public static bool CanUseFBA(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanUseFBA) != 0;
        }

        public static bool CanPrintUSPSReturnService(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanPrintUSPSReturnService) != 0;
        }

        public static bool CanPrintUSPSReturnServicePrepaid(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanPrintUSPSReturnServicePrepaid) != 0;
        }

        public static bool CanScheduleReports(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanScheduleReports) != 0;
        }

        public static bool CanExportPrintHistory(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanExportPrintHistory) != 0;
        }

        public static bool CanUseRateAdvisor(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanUseRateAdvisor) != 0;
        }

        public static bool CanPrintDHLEcommerce(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanPrintDHLEcommerce) != 0;
        }

        public static bool CanUsePPL(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanUsePPL) != 0;
        }

        public static bool CanPrintUPSReturns(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanPrintUPSReturns) != 0;
        }

        public static bool CanPrintUPSPayOnUseReturns(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanPrintUPSPayOnUseReturns) != 0;
        }

        public static bool CanPrintUPSStandalonePayOnUseReturns(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanPrintUPSStandalonePayOnUseReturns) != 0;
        }

        public static bool CanExcludePCIDFromIMI(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5ExcludePCIDFromIMI) != 0;
        }

        public static bool CanPrintFCILetter(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanPrintFCILetter) != 0;
        }

        public static bool CanPrintFCIFlatDoc(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanPrintFCIFlatDoc) != 0;
        }

        /// <summary>
        /// Example: appCap5 = 0x30000000 holds both this bit (0x10000000) and
        /// ac5CanPrintUPSPayOnUse (0x20000000), so this method and CanPrintUPSPayOnUse both return
        /// true.
        /// </summary>
        public static bool CanPrintUPSGroundSaver(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanPrintUPSGroundSaver) != 0;
        }

        public static bool CanPrintUPSPayOnUse(this AppCaps5 appCap5)
        {
            return (appCap5 & AppCaps5.ac5CanPrintUPSPayOnUse) != 0;
        }
    }
}
