/*
 * Works out which add-on types a shipping rate may offer, based mainly on the rate's mail class.
 * The single static method reads the class from the rate and computes an open-and-distribute flag
 * up front. It then runs one large switch that appends add-on types to a local list in a fixed
 * order. Inside each branch, rate flags, package type, the special rating rule number and the
 * lightweight switch decide which optional entries join. Many branches call AddInstaLabelAddOn on
 * the same list, and AddUPSPayOnUseReturnAddOn always runs after the switch. The list order
 * becomes the order of the returned array.
 */
using System.Collections.Generic;

namespace daltedor.rates
{
    public partial class Utils
    {
        /// <summary>
        /// Gets the add on type that is specified for mail class.
        /// </summary>
        /// <param name="rate">An rate object.</param>
        /// <param name="specialRatingRule">The special rating rule id.</param>
        /// <returns>array of addontypes.</returns>
        public static daltedor.altalix.rates.protocol.AddOnType[] GetAvailableAddOnByMailClass(daltedor.altalix.rates.protocol.Rate rate, int specialRatingRule, bool isLightWeightApplicable)
        {
            // The class comes from rate.ServiceType, and this is the first member read, so a null
            // rate throws NullReferenceException here before any add-on is considered.
            daltedor.altalix.rates.protocol.MailClass mailClass = rate.ServiceType;
            // The list starts with capacity 0 and grows as branches append. Nothing here removes
            // duplicates, so if a helper appends a type a branch already added, both copies reach
            // the result.
            List<daltedor.altalix.rates.protocol.AddOnType> addOnsList = new List<daltedor.altalix.rates.protocol.AddOnType>(0);

            // True when IsOpenAndDistribute accepts the package and destination facility types, or
            // when the contents indicator is anything other than None. Because of the
            // short-circuit, the indicator is read only when the helper returns false. It is
            // computed for every class, but only the PriorityMail, PriorityMailPresort and
            // PriorityMailExpress branches read it.
            bool isOandD = IsOpenAndDistribute(rate.PackageType, rate.DestinationFacilityType) || rate.OpenAndDistributeContentsIndicator != Daltedor.Common.PostalProtocol.OpenAndDistributeContentsIndicatorV1.None;
            // Declared without a value because only the ParcelSelect branch assigns and reads it.
            // C# definite-assignment rules mean any other case that starts reading it must assign
            // it first.
            bool isParcelSelectLightWeightItem;

            // The switch has no default. A class with no matching case, or a carrier class whose
            // print flag is false, contributes nothing here, and the result then holds only what
            // the final helper appends.
            switch (mailClass)
            {
                // First-Class gets a fixed domestic list. Of these entries, only insurance depends
                // on a flag, CanPurchaseUSPSInsurance. Unlike the non-open-and-distribute Priority
                // path, this list has no Fragile entry.
                case daltedor.altalix.rates.protocol.MailClass.FirstClass:
                    if (rate.CanPurchaseUSPSInsurance) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSInsurance); }
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertifiedMail);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.COD);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ElectronicCertificateOfMailing);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ElectronicReturnReceipt);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertifiedMailRestrictedDelivery);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ReturnReceiptForMerchandise);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRestrictedDelivery);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.SpecialHandling);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PerishableHandling);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ChangeServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AddressServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ReturnServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.RegisteredMail);

                    // Restricted delivery for registered mail is gated by the rule number. For
                    // example, 8 leaves it out, while 9 or any higher value adds it. The same
                    // threshold appears in the Priority, Express, ParcelSelect, ParcelPost and
                    // ParcelSelectGround branches, while MediaMail and LibraryMail never add this
                    // entry.
                    if (specialRatingRule >= 9)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.RegisteredMailRestrictedDelivery);
                    }

                    // The return service needs three things: MetUspsReturnCondition, at least one
                    // of the two return print flags, and then a package check through
                    // IsUspsReturnSupportedFCPackage. Priority and ParcelSelect use their own
                    // package checks for the same purpose.
                    if (rate.MetUspsReturnCondition && (rate.CanPrintUspsReturn || rate.CanPrintStandaloneUspsReturn))
                    {
                        if (IsUspsReturnSupportedFCPackage(rate.PackageType))
                        {
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSReturnService);
                        }
                    }

                    // Only Package, ThickEnvelope and LargePackage receive COD hold-for-pickup,
                    // pay-on-use return and the InstaLabel call. Any other package type, such as
                    // Letter, skips all three.
                    if (rate.PackageType == daltedor.altalix.rates.protocol.PackageType.Package ||
                        rate.PackageType == daltedor.altalix.rates.protocol.PackageType.ThickEnvelope ||
                        rate.PackageType == daltedor.altalix.rates.protocol.PackageType.LargePackage
                        )
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CODHoldForPickup);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PayOnUseReturn);
                        // The helper receives the rate and this same list. Anything it appends
                        // therefore sits between PayOnUseReturn and the confirmation entries in
                        // the returned array.
                        AddInstaLabelAddOn(rate, addOnsList);
                    }

                    // For First-Class the three confirmation types come last, while Priority,
                    // Express and ParcelSelect put them first. This only changes their position in
                    // the array, not whether they are offered.
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.DeliveryConfirmation);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSDeliveryConfirmation);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSSignatureConfirmation);

                    break;

                // Both international presort classes get the same four entries. No rate flag or
                // package type is read for them, so neither insurance nor InstaLabel is ever
                // offered here.
                case daltedor.altalix.rates.protocol.MailClass.InternationalPresortIntl:
                case daltedor.altalix.rates.protocol.MailClass.InternationalPresortDest:
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                    break;

                // Priority Mail and its presort variant share one branch. mailClass only separates
                // them in the return-service test further down.
                case daltedor.altalix.rates.protocol.MailClass.PriorityMail:
                case daltedor.altalix.rates.protocol.MailClass.PriorityMailPresort:
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.DeliveryConfirmation);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSDeliveryConfirmation);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSSignatureConfirmation);

                        // For open-and-distribute rates, the three confirmations are followed by
                        // just four service entries and possibly insurance. No COD, certified
                        // mail, registered mail or InstaLabel is offered on this path.
                        if (isOandD)
                        {
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing);
                            // Here insurance follows
                            // USPSInsuranceAddedAutomaticallyForCreateIndicium instead of
                            // CanPurchaseUSPSInsurance. An open-and-distribute rate that allows
                            // purchase but does not add insurance automatically therefore gets no
                            // insurance entry.
                            if (rate.USPSInsuranceAddedAutomaticallyForCreateIndicium)
                            {
                                addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSInsurance);
                            }
                        }
                        else
                        {
                            // The non-open-and-distribute list matches First-Class's core entries,
                            // plus Fragile after AdultSignatureRequired.
                            if (rate.CanPurchaseUSPSInsurance) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSInsurance); }
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertifiedMail);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.COD);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ElectronicCertificateOfMailing);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ElectronicReturnReceipt);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertifiedMailRestrictedDelivery);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ReturnReceiptForMerchandise);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.Fragile);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRestrictedDelivery);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.SpecialHandling);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PerishableHandling);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ChangeServiceRequested);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AddressServiceRequested);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ReturnServiceRequested);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.RegisteredMail);

                            // Same threshold test as in First-Class: a rule of 9 or more adds
                            // restricted delivery after RegisteredMail.
                            if (specialRatingRule >= 9)
                            {
                                addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.RegisteredMailRestrictedDelivery);
                            }

                            // On this path, COD hold-for-pickup is added for every package type,
                            // unlike First-Class, which limits it to three package types.
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CODHoldForPickup);

                            // Plain Priority Mail needs the return condition, a return print flag
                            // and IsUspsReturnSupportedPMPackage. The presort variant needs only
                            // CanPrintUSPSReturnService. For example, a presort rate with
                            // MetUspsReturnCondition false but that flag true still gets the
                            // return service. Because of the else-if, this step appends the return
                            // service at most once.
                            if (mailClass == daltedor.altalix.rates.protocol.MailClass.PriorityMail && rate.MetUspsReturnCondition && (rate.CanPrintUspsReturn || rate.CanPrintStandaloneUspsReturn) && IsUspsReturnSupportedPMPackage(rate.PackageType))
                            {
                                addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSReturnService);
                            }
                            else if (mailClass == daltedor.altalix.rates.protocol.MailClass.PriorityMailPresort && rate.CanPrintUSPSReturnService)
                            {
                                addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSReturnService);
                            }

                            // InstaLabel is considered for every non-open-and-distribute Priority
                            // rate, with no package-type filter in this method.
                            AddInstaLabelAddOn(rate, addOnsList);
                        }
                    }
                    break;

                // Express follows the same open-and-distribute split as Priority, with the same
                // four-entry reduced list and the same automatic-insurance rule.
                case daltedor.altalix.rates.protocol.MailClass.PriorityMailExpress:
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.DeliveryConfirmation);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSDeliveryConfirmation);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSSignatureConfirmation);

                    if (isOandD)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing);
                        if (rate.USPSInsuranceAddedAutomaticallyForCreateIndicium)
                        {
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSInsurance);
                        }
                    }
                    else
                    {
                        // Compared with Priority, the full Express list has no COD, Fragile,
                        // ReturnReceiptForMerchandise or restricted delivery for certified and
                        // adult signature. It adds HoldForPickup, WaiverOfSignature,
                        // SundayDelivery and HolidayDelivery.
                        if (rate.CanPurchaseUSPSInsurance) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSInsurance); }
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertifiedMail);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ElectronicReturnReceipt);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HoldForPickup);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.WaiverOfSignature);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.SundayDelivery);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.SpecialHandling);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PerishableHandling);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HolidayDelivery);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ChangeServiceRequested);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AddressServiceRequested);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ReturnServiceRequested);

                        // The 10:30 delivery option is offered only when the rate reports
                        // Express1030DeliverySupported.
                        if (rate.Express1030DeliverySupported)
                        {
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.Express1030Delivery);
                        }

                        // Unlike First-Class and Priority, Express gates RegisteredMail itself on
                        // the threshold. A rule of 8 yields neither registered entry, while 9
                        // yields both.
                        if (specialRatingRule >= 9)
                        {
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.RegisteredMail);
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.RegisteredMailRestrictedDelivery);
                        }

                        // COD hold-for-pickup and the InstaLabel call are reached only on the
                        // non-open-and-distribute Express path.
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CODHoldForPickup);
                        AddInstaLabelAddOn(rate, addOnsList);
                    }
                    break;
                //Parcel select
                case daltedor.altalix.rates.protocol.MailClass.ParcelSelect:
                    // Parcel Select starts with the three confirmations. It then adds a mix of
                    // fixed entries and entries dropped for lightweight items.
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.DeliveryConfirmation);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSDeliveryConfirmation);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSSignatureConfirmation);

                    // An item is lightweight only when the caller passes isLightWeightApplicable
                    // true and IsParcelSelectLightweightDestinationEntry accepts the destination
                    // facility and sort type. If the caller passes false, the helper is never
                    // called, and the item gets the full list.
                    isParcelSelectLightWeightItem = (isLightWeightApplicable) && IsParcelSelectLightweightDestinationEntry(rate.DestinationFacilityType, rate.SortType);

                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.SpecialHandling);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PerishableHandling);

                    // Insurance is offered to lightweight items too, since only the purchase flag
                    // is tested here.
                    if (rate.CanPurchaseUSPSInsurance) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSInsurance); }

                    // Lightweight items lose certified mail here. Below, they also lose the return
                    // receipts, adult signature entries, Fragile, COD hold-for-pickup and
                    // pay-on-use return. COD, registered mail and the handling entries stay.
                    if (!isParcelSelectLightWeightItem) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertifiedMail); }

                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.COD);
                    if (!isParcelSelectLightWeightItem) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ElectronicReturnReceipt); }
                    if (!isParcelSelectLightWeightItem) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ReturnReceiptForMerchandise); }
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                    if (!isParcelSelectLightWeightItem) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired); }
                    if (!isParcelSelectLightWeightItem) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.Fragile); }
                    if (!isParcelSelectLightWeightItem) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRestrictedDelivery); }

                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ChangeServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AddressServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ReturnServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.RegisteredMail);

                    // Same threshold as the other domestic classes, applied regardless of the
                    // lightweight flag.
                    if (specialRatingRule >= 9)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.RegisteredMailRestrictedDelivery);
                    }

                    // COD hold-for-pickup is offered only to items that are not lightweight.
                    if (!isParcelSelectLightWeightItem) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CODHoldForPickup); }

                    // Pay-on-use return needs Package or ThickEnvelope and a non-lightweight item.
                    // LargePackage, which qualifies in the First-Class branch, does not qualify
                    // here.
                    if (rate.PackageType == daltedor.altalix.rates.protocol.PackageType.Package ||
                        rate.PackageType == daltedor.altalix.rates.protocol.PackageType.ThickEnvelope)
                    {
                        if (!isParcelSelectLightWeightItem) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PayOnUseReturn); }
                    }

                    // Same return-service gate as First-Class, but the package test goes through
                    // IsUspsReturnSupportedPSPackage.
                    if (rate.MetUspsReturnCondition && (rate.CanPrintUspsReturn || rate.CanPrintStandaloneUspsReturn))
                    {
                        if (IsUspsReturnSupportedPSPackage(rate.PackageType))
                        {
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSReturnService);
                        }
                    }

                    // InstaLabel is considered for every Parcel Select rate, including lightweight
                    // items.
                    AddInstaLabelAddOn(rate, addOnsList);

                    break;

                // Media Mail has no SpecialHandling, PerishableHandling or registered restricted
                // delivery. Its COD hold-for-pickup depends on
                // RateCases.January2017.IsCODHFPUInEffect rather than the threshold of 9.
                case daltedor.altalix.rates.protocol.MailClass.MediaMail:
                    if (rate.CanPurchaseUSPSInsurance) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSInsurance); }
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertifiedMail);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.COD);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ElectronicReturnReceipt);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ReturnReceiptForMerchandise);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.Fragile);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRestrictedDelivery);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ChangeServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AddressServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ReturnServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.RegisteredMail);
                    // The rule number goes to the rate-case helper, and its boolean result alone
                    // decides this entry.
                    if (daltedor.rates.RateCases.January2017.IsCODHFPUInEffect(specialRatingRule))
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CODHoldForPickup);
                    }
                    AddInstaLabelAddOn(rate, addOnsList);
                    break;

                // Parcel Post is the only branch here that offers NonMachinableSurcharge. It lists
                // restricted adult signature but not AdultSignatureRequired.
                case daltedor.altalix.rates.protocol.MailClass.ParcelPost:
                    if (rate.CanPurchaseUSPSInsurance) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSInsurance); }
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertifiedMail);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.COD);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ElectronicReturnReceipt);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ReturnReceiptForMerchandise);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.Fragile);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.NonMachinableSurcharge);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRestrictedDelivery);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ChangeServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AddressServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ReturnServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.RegisteredMail);
                    // Same threshold test as the other domestic classes.
                    if (specialRatingRule >= 9)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.RegisteredMailRestrictedDelivery);
                    }
                    // Like Media Mail, COD hold-for-pickup here follows the January2017 rate-case
                    // check instead of the numeric threshold.
                    if (daltedor.rates.RateCases.January2017.IsCODHFPUInEffect(specialRatingRule))
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CODHoldForPickup);
                    }
                    AddInstaLabelAddOn(rate, addOnsList);
                    break;

                // Library Mail gets the shortest domestic list. It has no certified or registered
                // mail and no return receipts, and this branch does not call AddInstaLabelAddOn.
                case daltedor.altalix.rates.protocol.MailClass.LibraryMail:
                    if (rate.CanPurchaseUSPSInsurance) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSInsurance); }
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.COD);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.SpecialHandling);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PerishableHandling);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ChangeServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AddressServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ReturnServiceRequested);
                    break;

                // The three Priority Mail Express International classes share one branch.
                // mailClass and the presort print flags decide the insurance and InstaLabel steps.
                case daltedor.altalix.rates.protocol.MailClass.PriorityMailExpressInternational:
                case daltedor.altalix.rates.protocol.MailClass.PriorityMailExpressInternationalPresortIntl:
                case daltedor.altalix.rates.protocol.MailClass.PriorityMailExpressInternationalPresortDest:
                    // Insurance is offered only for the base class, when presort printing is off
                    // and purchase is allowed. The two presort classes never get insurance here.
                    if (mailClass == daltedor.altalix.rates.protocol.MailClass.PriorityMailExpressInternational && (!rate.CanPrintPMEIPresort) && rate.CanPurchaseUSPSInsurance)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSInsurance);
                    }

                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing);
                    // Unlike the First-Class international branch, pay-on-use return here does not
                    // depend on package type.
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PayOnUseReturn);

                    // The base class reaches InstaLabel only when both CanPrintPMEIPresort and
                    // CanPrintIntlPresortSinglePiece are true. PresortIntl always reaches it, and
                    // PresortDest never does in this branch. For the base class, the presort flag
                    // works opposite to the insurance test: when it is true, insurance is dropped
                    // but InstaLabel becomes possible.
                    if ((mailClass == daltedor.altalix.rates.protocol.MailClass.PriorityMailExpressInternational && (rate.CanPrintPMEIPresort) && (rate.CanPrintIntlPresortSinglePiece))
                        || mailClass == daltedor.altalix.rates.protocol.MailClass.PriorityMailExpressInternationalPresortIntl)
                    {
                        AddInstaLabelAddOn(rate, addOnsList);
                    }

                    break;
                // First-Class Mail International offers no insurance in any of its three classes.
                // Package type filters its later entries.
                case daltedor.altalix.rates.protocol.MailClass.FirstClassMailInternational:
                case daltedor.altalix.rates.protocol.MailClass.FirstClassMailInternationalPresortIntl:
                case daltedor.altalix.rates.protocol.MailClass.FirstClassMailInternationalPresortDest:
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing);

                    // Pay-on-use return is offered for every package type except Letter.
                    if (rate.PackageType != daltedor.altalix.rates.protocol.PackageType.Letter)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PayOnUseReturn);
                    }
                    // Oversize surcharge excludes both Letter and LargeEnvelopeOrFlat. For
                    // example, LargeEnvelopeOrFlat gets pay-on-use return but no oversize
                    // surcharge, while Letter gets neither.
                    if (rate.PackageType != daltedor.altalix.rates.protocol.PackageType.Letter && rate.PackageType != daltedor.altalix.rates.protocol.PackageType.LargeEnvelopeOrFlat)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.OversizeSurcharge);
                    }

                    // The class test follows the PMEI pattern, using CanPrintFCIPresort: the base
                    // class needs both presort flags, PresortIntl always qualifies, and
                    // PresortDest never does.
                    if ((mailClass == daltedor.altalix.rates.protocol.MailClass.FirstClassMailInternational && rate.CanPrintFCIPresort && rate.CanPrintIntlPresortSinglePiece)
                        || mailClass == daltedor.altalix.rates.protocol.MailClass.FirstClassMailInternationalPresortIntl)
                    {
                        // Even when the class qualifies, a Letter does not reach InstaLabel.
                        if (rate.PackageType != daltedor.altalix.rates.protocol.PackageType.Letter)
                        {
                            AddInstaLabelAddOn(rate, addOnsList);
                        }
                    }

                    break;
                // Priority Mail International follows the PMEI branch step for step, with
                // CanPrintPMIPresort in place of CanPrintPMEIPresort.
                case daltedor.altalix.rates.protocol.MailClass.PriorityMailInternational:
                case daltedor.altalix.rates.protocol.MailClass.PriorityMailInternationalPresortIntl:
                case daltedor.altalix.rates.protocol.MailClass.PriorityMailInternationalPresortDest:
                    // As with PMEI, insurance needs the base class, presort printing off, and
                    // purchase allowed.
                    if ((mailClass == daltedor.altalix.rates.protocol.MailClass.PriorityMailInternational && !rate.CanPrintPMIPresort) && rate.CanPurchaseUSPSInsurance)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSInsurance);
                    }

                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PayOnUseReturn);

                    // The base class needs both presort print flags, and PresortIntl always
                    // qualifies. PresortDest does not reach InstaLabel in this branch.
                    if ((mailClass == daltedor.altalix.rates.protocol.MailClass.PriorityMailInternational && rate.CanPrintPMIPresort && rate.CanPrintIntlPresortSinglePiece)
                        || mailClass == daltedor.altalix.rates.protocol.MailClass.PriorityMailInternationalPresortIntl)
                    {
                        AddInstaLabelAddOn(rate, addOnsList);
                    }

                    break;
                // The four GlobalPost classes share four fixed entries. No rate flag is read for
                // them.
                case daltedor.altalix.rates.protocol.MailClass.GlobalPostEconomy:
                case daltedor.altalix.rates.protocol.MailClass.GlobalPostStandard:
                case daltedor.altalix.rates.protocol.MailClass.GlobalPostPlus:
                case daltedor.altalix.rates.protocol.MailClass.GlobalPostSmartSaver:
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PayOnUseReturn);
                    // Only Economy and Standard are passed to the InstaLabel helper. Plus and
                    // SmartSaver end with the four fixed entries.
                    if (mailClass == daltedor.altalix.rates.protocol.MailClass.GlobalPostEconomy || mailClass == daltedor.altalix.rates.protocol.MailClass.GlobalPostStandard)
                    {
                        AddInstaLabelAddOn(rate, addOnsList);
                    }
                    break;
                // DHL Express adds nothing unless CanPrintDhlExpress is true.
                case daltedor.altalix.rates.protocol.MailClass.DhlExpressWorldwide:
                    if (rate.CanPrintDhlExpress)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierSaturdayDelivery);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierReturnLabel);
                        // Pay-on-use return needs the extra CanPrintDhlExpressPayOnUse flag, on
                        // top of the DHL print flag.
                        if (rate.CanPrintDhlExpressPayOnUse)
                        {
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PayOnUseReturn);
                        }
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                    }
                    break;
                // This FedEx group is gated by CanPrintFedEx and has no Saturday delivery, unlike
                // the group below.
                case daltedor.altalix.rates.protocol.MailClass.FedExGround:
                case daltedor.altalix.rates.protocol.MailClass.FedExHomeDelivery:
                case daltedor.altalix.rates.protocol.MailClass.FedExStandardOvernight:
                case daltedor.altalix.rates.protocol.MailClass.FedEx2Day:
                case daltedor.altalix.rates.protocol.MailClass.FedExInternationalEconomy:
                case daltedor.altalix.rates.protocol.MailClass.FedExInternationalConnectPlus:
                    // When CanPrintFedEx is false, these classes get nothing from the switch.
                    if (rate.CanPrintFedEx)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierReturnLabel);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierDirectSignature);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierIndirectSignature);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierAdultSignature);
                        if (rate.CanPrintFedExPayOnUse)
                        {
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PayOnUseReturn);
                        }
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierDeclaredValue);
                    }
                    break;

                // This FedEx group has the same entries as the group above, plus
                // CarrierSaturdayDelivery at the front.
                case daltedor.altalix.rates.protocol.MailClass.FedExPriorityOvernight:
                case daltedor.altalix.rates.protocol.MailClass.FedEx2DayAM:
                case daltedor.altalix.rates.protocol.MailClass.FedExInternationalPriority:
                    if (rate.CanPrintFedEx)
                    {
                        // Saturday delivery is the only difference from the other FedEx group.
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierSaturdayDelivery);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierReturnLabel);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierDirectSignature);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierIndirectSignature);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierAdultSignature);
                        if (rate.CanPrintFedExPayOnUse)
                        {
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PayOnUseReturn);
                        }
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierDeclaredValue);
                    }
                    break;
                // Next Day Air Early is gated by CanPrintUPS. Unlike the next UPS group, it offers
                // adult signature without CarrierSignatureRequired.
                case daltedor.altalix.rates.protocol.MailClass.UPSNextDayAirEarly:
                    if (rate.CanPrintUPS)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierSaturdayDelivery);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierReturnLabel);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierAdultSignature);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierDeclaredValue);
                        // In the UPS branches, the InstaLabel call comes before
                        // ShipmentNotification and pay-on-use return, so anything it appends lands
                        // earlier in the array.
                        AddInstaLabelAddOn(rate, addOnsList);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                        if (rate.CanPrintUPSPayOnUse)
                        {
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PayOnUseReturn);
                        }
                    }
                    break;
                // These three UPS classes add CarrierSignatureRequired and Saturday delivery on
                // top of the Early set.
                case daltedor.altalix.rates.protocol.MailClass.UPSNextDayAir:
                case daltedor.altalix.rates.protocol.MailClass.UPS2ndDayAir:
                case daltedor.altalix.rates.protocol.MailClass.UPSWorldwideExpress:
                    if (rate.CanPrintUPS)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierSaturdayDelivery);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierReturnLabel);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierSignatureRequired);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierAdultSignature);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierDeclaredValue);
                        // UPSWorldwideExpress skips the InstaLabel call but otherwise matches the
                        // two domestic air classes.
                        if (mailClass != daltedor.altalix.rates.protocol.MailClass.UPSWorldwideExpress)
                        {
                            AddInstaLabelAddOn(rate, addOnsList);
                        }
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                        if (rate.CanPrintUPSPayOnUse)
                        {
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PayOnUseReturn);
                        }
                    }
                    break;
                // These UPS classes match the Next Day Air group, minus Saturday delivery.
                case daltedor.altalix.rates.protocol.MailClass.UPSNextDayAirSaver:
                case daltedor.altalix.rates.protocol.MailClass.UPS2ndDayAirAM:
                case daltedor.altalix.rates.protocol.MailClass.UPS3DaySelect:
                case daltedor.altalix.rates.protocol.MailClass.UPSGround:
                    if (rate.CanPrintUPS)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierReturnLabel);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierSignatureRequired);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierAdultSignature);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierDeclaredValue);
                        AddInstaLabelAddOn(rate, addOnsList);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                        if (rate.CanPrintUPSPayOnUse)
                        {
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PayOnUseReturn);
                        }
                    }
                    break;
                // Ground Saver needs both CanPrintUPS and CanPrintUPSGroundSaver. It then offers
                // only the return label and, optionally, pay-on-use return.
                case daltedor.altalix.rates.protocol.MailClass.UPSGroundSaver:
                    // If either flag is false, Ground Saver gets nothing from the switch.
                    if (rate.CanPrintUPS && rate.CanPrintUPSGroundSaver)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierReturnLabel);
                        if (rate.CanPrintUPSPayOnUse)
                        {
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PayOnUseReturn);
                        }
                    }
                    break;

                // These UPS international and standard classes get signature and declared-value
                // entries. This branch has no Saturday delivery and no InstaLabel call.
                case daltedor.altalix.rates.protocol.MailClass.UPSWorldwideSaver:
                case daltedor.altalix.rates.protocol.MailClass.UPSWorldwideExpedited:
                case daltedor.altalix.rates.protocol.MailClass.UPSStandard:
                case daltedor.altalix.rates.protocol.MailClass.UPSWorldwideExpressPlus:
                    if (rate.CanPrintUPS)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierReturnLabel);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierSignatureRequired);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierAdultSignature);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierDeclaredValue);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                        if (rate.CanPrintUPSPayOnUse)
                        {
                            addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.PayOnUseReturn);
                        }
                    }
                    break;

                // Parcel Select Ground has no print-flag gate and no InstaLabel call. It offers
                // certified and registered mail with no package or lightweight test.
                case daltedor.altalix.rates.protocol.MailClass.ParcelSelectGround:
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertifiedMail);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.HiddenPostage);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShipmentNotification);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                    if (rate.CanPurchaseUSPSInsurance) { addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSInsurance); }
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.COD);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.RegisteredMail);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.AddressServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ReturnServiceRequested);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ChangeServiceRequested);

                    // Same threshold test as the other domestic classes.
                    if (specialRatingRule >= 9)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.RegisteredMailRestrictedDelivery);
                    }

                    // As with First-Class, the three confirmations come last for this class.
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.DeliveryConfirmation);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSDeliveryConfirmation);
                    addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.USPSSignatureConfirmation);
                    break;

                // The domestic Canada Post classes are gated by CanPrintCanadaPost. They are the
                // only Canada Post group that also offers adult signature.
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostPriority:
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostXpresspost:
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostExpedited:
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostRegular:
                    if (rate.CanPrintCanadaPost)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierDeclaredValue);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierCardForPickup);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierSignatureRequired);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierAdultSignature);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                    }
                    break;

                // The USA-bound Canada Post classes match the domestic group without adult
                // signature.
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostXpresspostUSA:
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostExpeditedParcelUSA:
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostTrackedPacketUSA:
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostPriorityWorldwideUSA:
                    if (rate.CanPrintCanadaPost)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierDeclaredValue);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierCardForPickup);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierSignatureRequired);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                    }
                    break;

                // The international and small-packet Canada Post classes also drop
                // CarrierSignatureRequired, leaving declared value, card for pickup and shipping
                // services.
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostXpresspostInternational:
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostTrackedPacketInternational:
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostInternationalParcelAir:
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostInternationalParcelSurface:
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostSmallPacketInternationalAir:
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostSmallPacketInternationalSurface:
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostSmallPacketUSAAir:
                case daltedor.altalix.rates.protocol.MailClass.CanadaPostSmallPacketUSASurface:
                    if (rate.CanPrintCanadaPost)
                    {
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierDeclaredValue);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.CarrierCardForPickup);
                        addOnsList.Add(daltedor.altalix.rates.protocol.AddOnType.ShippingServices);
                    }
                    break;
            }

            // This call runs for every rate, including classes the switch did not match and
            // carriers whose print flags were false. Anything it appends comes after all branch
            // entries.
            AddUPSPayOnUseReturnAddOn(rate, addOnsList);

            // ToArray copies the local list into a new array, so the caller owns the result. If no
            // branch and neither helper added anything, the array is empty rather than null.
            return addOnsList.ToArray();
        }
    }
}
