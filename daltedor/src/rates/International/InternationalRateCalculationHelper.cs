/*
 * Maps an international mail class and package type to a service_id, and answers smaller
 * eligibility questions about a rate, such as which package types count as regular, which allow
 * delivery confirmation, and whether a mail class may be used. get_service_id first folds the
 * first-class international variants into one class, then picks the service through a chain of
 * package type tests for each class. The order of those tests matters, because some types, such as
 * Flat, also pass is_regular_package. A static set of no-insurance country codes is read once from
 * the application configuration when the class is first used.
 * CheckDestinationAndMailClassCompatibility throws invalid_rate for a rejected mail class.
 */
using daltedor.altalix.rates.protocol;
using System;
using System.Collections.Generic;

namespace daltedor.rates.International
{
    internal static class InternationalRateCalculationHelper{
        /// <summary>
        /// Returns true only when the pair maps to a known service. An unlisted mail class, or a
        /// listed class with a package type it does not handle, returns false with result left as
        /// service_intl_unknown.
        /// </summary>
        public static bool get_service_id( MailClass mail_class, PackageType package_type,out service_id result){
            // Assigned first so the out parameter is set on every path, including the early false
            // return from the default case, and so the final test can tell whether any branch
            // matched.
            result = service_id.service_intl_unknown;

            MailClass correctedMailClass;
            // Collapses every class that Utils.IsFirstClassInternational accepts into
            // MailClassFirstClassMailInternational so that they share one case below; other
            // classes pass through unchanged.
            if (Utils.IsFirstClassInternational(mail_class))
            {
                correctedMailClass = MailClass.MailClassFirstClassMailInternational;
            }
            else
            {
                correctedMailClass = mail_class;
            }
            switch( correctedMailClass )
            {
                // The three Express international classes, including the flat-rate envelope and
                // legal variants, share one mapping chosen by package type alone.
                case MailClass.MailClassExpressMailInternational:
                case MailClass.MailClassExpressMailInternationalFlatRateEnvelope:
                case MailClass.MailClassExpressMailInternationalFlatRateLegal:
                    // The specific envelope and box types are tested before is_regular_package. A
                    // PackageTypeFlat matches none of them and becomes service_intl_express_mail
                    // through the regular test.
                    if (package_type == PackageType.PackageTypeFlatRateEnvelope)
                    {
                        result = service_id.service_intl_express_flat_rate_envelope;
                    }
                    else if (package_type == PackageType.PackageTypeFlatRateLegalEnvelope)
                    {
                        result = service_id.service_intl_express_legal_flat_rate_envelope;
                    }
                    else if (package_type == PackageType.PackageTypeFlatRateBox)
                    {
                        result = service_id.service_intl_express_flat_rate_box;
                    }
                    else if (is_regular_package(package_type))
                    {
                        result = service_id.service_intl_express_mail;
                    }
                    else if (package_type == PackageType.PackageTypeFlatRatePaddedEnvelope)
                    {
                        result = service_id.service_intl_express_padded_flat_rate_envelope;
                    }
                    break;

                // The three Priority international classes, padded envelope variants included,
                // share one mapping chosen by package type alone.
                case MailClass.MailClassPriorityMailInternational:
                case MailClass.MailClassPriorityMailInternationalFlatRatePaddedEnvelope:
                case MailClass.MailClassPriorityMailInternationalFlatRatePaddedEnvelopeLegal:
                    // The flat-rate and padded types come first, so a PackageTypeFlat falls
                    // through to is_regular_package and gives service_intl_priority_mail. The
                    // regional rate boxes are not regular and are reached only after that test
                    // fails.
                    if (package_type == PackageType.PackageTypeFlatRateBox)
                    {
                        result = service_id.service_intl_priority_flat_rate_box;
                    }
                    else if (package_type == PackageType.PackageTypeSmallFlatRateBox)
                    {
                        result = service_id.service_intl_priority_small_flat_rate_box;
                    }
                    else if (package_type == PackageType.PackageTypeLargeFlatRateBox)
                    {
                        result = service_id.service_intl_priority_large_flat_rate_box;
                    }
                    else if (package_type == PackageType.PackageTypeFlatRateEnvelope)
                    {
                        result = service_id.service_intl_priority_flat_rate_envelope;
                    }
                    else if (package_type == PackageType.PackageTypeFlatRateLegalEnvelope)
                    {
                        result = service_id.service_intl_priority_legal_flat_rate_envelope;
                    }
                    else if (package_type == PackageType.PackageTypeFlatRatePaddedEnvelope)
                    {
                        result = service_id.service_intl_priority_padded_flat_rate_envelope;
                    }
                    else if (is_regular_package(package_type))
                    {
                        result = service_id.service_intl_priority_mail;
                    }
                    else if (package_type == PackageType.PackageTypeRegionalRateBoxA)
                    {
                        result = service_id.service_intl_priority_regional_rate_box_a;
                    }
                    else if (package_type == PackageType.PackageTypeRegionalRateBoxB)
                    {
                        result = service_id.service_intl_priority_regional_rate_box_b;
                    }
                    else if (package_type == PackageType.PackageTypeRegionalRateBoxC)
                    {
                        result = service_id.service_intl_priority_regional_rate_box_c;
                    }
                    break;

                case MailClass.MailClassFirstClassMailInternational:
                case MailClass.MailClassFirstClassMailInternationalLargeEnvelope:
                // Domestic MailClassFirstClass is handled together with the international
                // first-class classes here.
                case MailClass.MailClassFirstClass:
                    // Flat and Letter are tested before is_regular_package because Flat would also
                    // pass it. For example, PackageTypeFlat gives service_intl_first_class_flat,
                    // while PackageTypeUPSTubes gives service_intl_first_class_parcel. Letter is
                    // not regular, so only its own test maps it.
                    if (package_type == PackageType.PackageTypeFlat)
                    {
                        result = service_id.service_intl_first_class_flat;
                    }
                    else if (package_type == PackageType.PackageTypeLetter)
                    {
                        result = service_id.service_intl_first_class_letter;
                    }
                    else if (is_regular_package(package_type))
                    {
                        result = service_id.service_intl_first_class_parcel;
                    }
                    break;
                case MailClass.MailClassParcelPostInternational:
                    // Letter maps to the same package service as PackageOrFlat; there is no
                    // separate letter service for this class.
                    if (package_type == PackageType.PackageTypeLetter || package_type == PackageType.PackageTypePackageOrFlat)
                    {
                        result = service_id.service_intl_ipa_package;
                    }
                    else if (package_type == PackageType.PackageTypeFlat)
                    {
                        result = service_id.service_intl_ipa_flat;
                    }
                    break;
                case MailClass.MailClassFirstClassPackageInternationalService:
                    // Letter and PackageOrFlat share the package service. Each flat-rate envelope
                    // and box type gets its own epacket service.
                    if (package_type == PackageType.PackageTypeLetter || package_type == PackageType.PackageTypePackageOrFlat)
                    {
                        result = service_id.service_intl_epacket_package;
                    }
                    else if (package_type == PackageType.PackageTypeFlat)
                    {
                        result = service_id.service_intl_epacket_flat;
                    }
                    else if (package_type == PackageType.PackageTypeFlatRateBox)
                    {
                        result = service_id.service_intl_epacket_flat_rate_box;
                    }
                    else if (package_type == PackageType.PackageTypeSmallFlatRateBox)
                    {
                        result = service_id.service_intl_epacket_small_flat_rate_box;
                    }
                    else if (package_type == PackageType.PackageTypeFlatRateEnvelope)
                    {
                        result = service_id.service_intl_epacket_flat_rate_envelope;
                    }
                    else if (package_type == PackageType.PackageTypeFlatRatePaddedEnvelope)
                    {
                        result = service_id.service_intl_epacket_padded_flat_rate_envelope;
                    }
                    else if (package_type == PackageType.PackageTypeFlatRateLegalEnvelope)
                    {
                        result = service_id.service_intl_epacket_legal_flat_rate_envelope;
                    }
                    break;
                // Uses the same package type tests as MailClassParcelPostInternational but picks
                // the smartsaver services.
                case MailClass.MailClassParcelPostIPAFaulty:
                    if (package_type == PackageType.PackageTypeLetter || package_type == PackageType.PackageTypePackageOrFlat)
                    {
                        result = service_id.service_intl_ipa_package_smartsaver;
                    }
                    else if (package_type == PackageType.PackageTypeFlat)
                    {
                        result = service_id.service_intl_ipa_flat_smartsaver;
                    }
                    break;
                // Maps only Letter, PackageOrFlat and Flat, to smartsaver services. Flat-rate
                // types are left unmapped here, so they return false.
                case MailClass.MailClassFirstClassPackageInternationalServiceFaulty:
                    if (package_type == PackageType.PackageTypeLetter || package_type == PackageType.PackageTypePackageOrFlat)
                    {
                        result = service_id.service_intl_epacket_package_smartsaver;
                    }
                    else if (package_type == PackageType.PackageTypeFlat)
                    {
                        result = service_id.service_intl_epacket_flat_smartsaver;
                    }
                    break;

                // For this and the carrier classes below, a nested switch lists the accepted
                // package types. Any other type skips the assignment, so result stays unknown and
                // the method returns false.
                case MailClass.MailClassDHLExpress:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                        case PackageType.PackageTypeVariableDimensionedPackage:
                        case PackageType.PackageTypeIrregular:
                            result = service_id.service_intl_dhlexpress;
                            break;
                    }
                    break;

                // FedEx International Ground accepts only PackageOrFlat.
                case MailClass.MailClassFedExInternationalGround:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                            result = service_id.service_intl_fedex_international_ground;
                            break;
                    }
                    break;

                // Economy and Priority below accept the same three package types.
                case MailClass.MailClassFedExInternationalEconomy:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                        case PackageType.PackageTypeCustomerSuppliedPackage:
                        case PackageType.PackageTypeBuiltInPackage:
                            result = service_id.service_intl_fedex_international_economy;
                            break;
                    }
                    break;

                case MailClass.MailClassFedExInternationalPriority:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                        case PackageType.PackageTypeCustomerSuppliedPackage:
                        case PackageType.PackageTypeBuiltInPackage:
                            result = service_id.service_intl_fedex_international_priority;
                            break;
                    }
                    break;
                case MailClass.MailClassUPSInternationalStandard:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                            result = service_id.service_intl_ups_international_standard;
                            break;
                    }
                    break;
                // The worldwide express, express plus and saver classes accept the same nine
                // package types. Worldwide expedited accepts a smaller set without Letter, tubes
                // and paks.
                case MailClass.MailClassUPSInternationalWorldWideExpress:
                    switch (package_type)
                    {
                        case (PackageType.PackageTypeLetter):
                        case (PackageType.PackageTypePackageOrFlat):
                        case (PackageType.PackageTypeUPSTubes):
                        case (PackageType.PackageTypeUPSPaks):
                        case (PackageType.PackageTypeUPSBoxes):
                        case (PackageType.PackageTypeFlat):
                        case PackageType.PackageTypePallet:
                        case PackageType.PackageTypeIrregular:
                        case PackageType.PackageTypeVariableDimensionedPackage:
                            result = service_id.service_intl_ups_international_worldwide_express;
                            break;
                    }
                    break;
                case MailClass.MailClassUPSInternationalWorldWideExpressPlus:
                    switch (package_type)
                    {
                        case (PackageType.PackageTypeLetter):
                        case (PackageType.PackageTypePackageOrFlat):
                        case (PackageType.PackageTypeUPSTubes):
                        case (PackageType.PackageTypeUPSPaks):
                        case (PackageType.PackageTypeUPSBoxes):
                        case (PackageType.PackageTypeFlat):
                        case PackageType.PackageTypePallet:
                        case PackageType.PackageTypeIrregular:
                        case PackageType.PackageTypeVariableDimensionedPackage:
                            result = service_id.service_intl_ups_international_worldwide_express_plus;
                            break;
                    }
                    break;
                case MailClass.MailClassUPSInternationalWorldWideExpedited:
                    switch (package_type)
                    {
                        case PackageType.PackageTypeUPSBoxes:
                        case (PackageType.PackageTypePackageOrFlat):
                        case (PackageType.PackageTypeFlat):
                        case PackageType.PackageTypePallet:
                        case PackageType.PackageTypeIrregular:
                        case PackageType.PackageTypeVariableDimensionedPackage:
                            result = service_id.service_intl_ups_international_worldwide_expedited;
                            break;
                    }
                    break;
                case MailClass.MailClassUPSInternationalWorldWideSaver:
                    switch (package_type)
                    {
                        case (PackageType.PackageTypeLetter):
                        case (PackageType.PackageTypePackageOrFlat):
                        case (PackageType.PackageTypeUPSTubes):
                        case (PackageType.PackageTypeUPSPaks):
                        case (PackageType.PackageTypeUPSBoxes):
                        case (PackageType.PackageTypeFlat):
                        case PackageType.PackageTypePallet:
                        case PackageType.PackageTypeIrregular:
                        case PackageType.PackageTypeVariableDimensionedPackage:
                            result = service_id.service_intl_ups_international_worldwide_saver;
                            break;
                    }
                    break;

                // The two Canada Post priority worldwide classes accept the same three types as
                // the FedEx economy and priority classes. Every other Canada Post class accepts
                // only PackageOrFlat.
                case MailClass.MailClassCanadaPostInternationalPriorityWorldwide:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                        case PackageType.PackageTypeCustomerSuppliedPackage:
                        case PackageType.PackageTypeBuiltInPackage:
                            result = service_id.service_intl_canadapost_priority_worldwide;
                            break;
                    }
                    break;
                case MailClass.MailClassCanadaPostInternationalPriorityWorldwideUSA:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                        case PackageType.PackageTypeCustomerSuppliedPackage:
                        case PackageType.PackageTypeBuiltInPackage:
                            result = service_id.service_intl_canadapost_priority_worldwide_usa;
                            break;
                    }
                    break;
                case MailClass.MailClassCanadaPostInternationalXPressPost:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                            result = service_id.service_intl_canadapost_xpresspost_international;
                            break;
                    }
                    break;
                case MailClass.MailClassCanadaPostInternationalXPressPostUSA:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                            result = service_id.service_intl_canadapost_xpresspost_usa;
                            break;
                    }
                    break;
                case MailClass.MailClassCanadaPostInternationalExpeditedParcelUSA:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                            result = service_id.service_intl_canadapost_expedited_parcel_usa;
                            break;
                    }
                    break;
                case MailClass.MailClassCanadaPostInternationalTrackedPacket:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                            result = service_id.service_intl_canadapost_tracked_packet_international;
                            break;
                    }
                    break;
                case MailClass.MailClassCanadaPostInternationalTrackedPacketUSA:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                            result = service_id.service_intl_canadapost_tracked_package_usa;
                            break;
                    }
                    break;
                case MailClass.MailClassCanadaPostInternationalSmallPacketAir:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                            result = service_id.service_intl_canadapost_small_packet_international_air;
                            break;
                    }
                    break;
                case MailClass.MailClassCanadaPostInternationalSmallPacketSurface:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                            result = service_id.service_intl_canadapost_small_packet_international_surface;
                            break;
                    }
                    break;
                case MailClass.MailClassCanadaPostInternationalSmallPacketUSAAir:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                            result = service_id.service_intl_canadapost_small_packet_usa_air;
                            break;
                    }
                    break;
                case MailClass.MailClassCanadaPostInternationalInternationalParcelAir:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                            result = service_id.service_intl_canadapost_international_parcel_air;
                            break;
                    }
                    break;
                case MailClass.MailClassCanadaPostInternationalInternationalParcelSurface:
                    switch (package_type)
                    {
                        case PackageType.PackageTypePackageOrFlat:
                            result = service_id.service_intl_canadapost_international_parcel_surface;
                            break;
                    }
                    break;

                // Any class not listed returns false at once, skipping the unknown check below.
                default:
                    return false;
            }

            // Reached only after a listed class; unknown here means that none of its package type
            // tests matched.
            if( result == service_id.service_intl_unknown )
                return false;
            return true;
        }

        /// <summary>
        /// Five types count as regular. get_service_id uses this as its fallback after the specific
        /// flat-rate types, and IsValidPackageTypeForFirstClassDelCon builds on it.
        /// </summary>
        public static bool is_regular_package(PackageType packageType)
        {
            return (packageType == PackageType.PackageTypeRegular
                 || packageType == PackageType.PackageTypeFlat
                 || packageType == PackageType.PackageTypePackageOrFlat
                 || packageType == PackageType.PackageTypeUPSTubes
                 || packageType == PackageType.PackageTypeUPSPaks);
        }

        /// <summary>
        /// A narrower set than is_regular_package: the same list without the UPS tubes and paks.
        /// </summary>
        public static bool is_gpp_packageOrFlat(PackageType packageType)
        {
            return (packageType == PackageType.PackageTypePackageOrFlat
                || packageType == PackageType.PackageTypeFlat
                || packageType == PackageType.PackageTypeRegular);
        }

        /// <summary>
        /// The answer comes straight from the rate's DALTEDORInsuranceSupported property.
        /// </summary>
        public static bool is_insurance_available(Rate rate)
        {
            return rate.DALTEDORInsuranceSupported;
        }

        /// <summary>
        /// False whenever the rate is not marked IsGetRates; otherwise every package type except
        /// Letter qualifies. IsValidPackageTypeForExpressDelCon applies the same rule.
        /// </summary>
        public static bool IsValidPackageTypeForPriorityDelCon(Rate rate)
        {
            if (!rate.IsGetRates)
                return false;

            if (rate.PackageType == PackageType.PackageTypeLetter) return false;
            else return true;
        }

        public static bool IsValidPackageTypeForFirstClassDelCon(PackageType packageType)
        {
            // Accepts Regular, PackageOrFlat, UPSTubes and UPSPaks, which is the regular set minus
            // Flat.
            return (is_regular_package(packageType) 
                && packageType != PackageType.PackageTypeFlat);
        }

        public static bool IsValidPackageTypeForExpressDelCon(Rate rate)
        {
            if (!rate.IsGetRates)
                return false;

            if (rate.PackageType == PackageType.PackageTypeLetter) return false;
            else return true;
        }

        public static bool IsValidPackageTypeForFirstClassDelCon2(Rate rate)
        {
            // All four must hold: a first-class international service, a Flat package, content
            // other than product, and the rate's CanPrintFCMIFlatDelCon flag.
            return Utils.IsFirstClassInternational(rate.ServiceType)
                && rate.PackageType == PackageType.PackageTypeFlat
                && rate.ContentType != ContentType.ContentTypeProduct
                && rate.CanPrintFCMIFlatDelCon;
        }

        /**
         * From configuration AppSetting NoInsuranceCountry
         */
        static readonly Dictionary<string, object> NoInsuranceCountries = InitializeNoInsuranceCountries();

        /// <summary>
        /// Creates the Dictionary that holds the collection of countries that do NOT receive free insurance on International services.
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, object> InitializeNoInsuranceCountries()
        {
            var noInsCountries = new Dictionary<string, object>();
            string noInsuranceCountries = "";

            // Any exception is swallowed, and the dictionary built so far is returned. A missing
            // setting makes AppSettings return null, so Split throws and the set stays empty. A
            // repeated code makes Add throw, which keeps only the codes before the repeat.
            try
            {
                noInsuranceCountries = System.Configuration.ConfigurationManager.AppSettings["NoInsuranceCountry"];

                // Codes are separated by '|' and stored as given, with no trimming. The dictionary
                // uses the default case-sensitive string comparison, so a lookup must match a code
                // exactly.
                var countries = noInsuranceCountries.Split('|');

                foreach (var countryCode in countries)
                {
                    // Only the keys matter; the dictionary serves as a set.
                    noInsCountries.Add(countryCode, null); //insert dummy object as value
                }
            }
            catch (Exception)
            {
            }

            // A dictionary is returned on every path, possibly empty, so the static field is never
            // null.
            return noInsCountries;
        }

        /// <summary>
        /// Validates that the MailClass on the request can be used with its destination country.
        /// </summary>
        /// <param name="rate"></param>
        /// <exception cref="invalid_rate">Throws when an invalid combination of mail class and country is specified on the request</exception>
        public static void CheckDestinationAndMailClassCompatibility(Rate rate)
        {
            bool valid;

            // The decision depends only on the service type.
            // MailClassExpressMailInternationalFlatRateEnvelope is rejected for every destination,
            // and all other classes pass; ToCountry appears only in the message.
            switch (rate.ServiceType)
            {
                case MailClass.MailClassExpressMailInternationalFlatRateEnvelope:
                    valid = false;
                    break;
                default:
                    valid = true;
                    break;
            }

            if (!valid)
            {
                // A null ToCountry is printed as an empty string in the message.
                throw new invalid_rate(string.Format("The mail class {0} cannot be used with destination country {1} for international mail.",
                    rate.ServiceType, rate.ToCountry??""));
            }
        }

    }
}
