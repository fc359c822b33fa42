/*
 * Builds the add-on compatibility rules for one add-on on one rate. The rules are returned as a
 * new protocol AddOn listing the add-on types it may not be combined with (ProhibitedWithAnyOf)
 * and the groups of types it depends on (RequiresAllOf). The method copies the input's type,
 * amount and MissingData into a fresh object, then a switch on the add-on type fills the two
 * lists. Many branches depend on the rate's ServiceType and PackageType, on specialRatingRule, or
 * on helper checks such as IsSpecialRetailGroundZone, IsUpsMailClass and the January2017 members,
 * so one add-on type can yield different rules for different rates. Add-on types with no case come
 * back with only the copied values.
 */
namespace daltedor.rates
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using daltedor.altalix.rates.protocol;
    using daltedor.rates;
    using daltedor.rates.RateCases;
    

    public partial class Utils
    {
        /// <summary>
        /// addOnValue is read before the switch, so it must be non-null. rate is only read by the
        /// branches that inspect it or pass it to a helper. specialRatingRule is compared against
        /// 10 in two cases and otherwise handed to IsSpecialRetailGroundZone and
        /// January2017.IsCODHFPUInEffect. Every array placed on the result is allocated inside this
        /// call, so a caller can change one result's lists without touching another's.
        /// </summary>
        public static daltedor.altalix.rates.protocol.AddOn GetAddOnConstraints(Rate rate, AddOn addOnValue, int specialRatingRule)
        {
            // The constructor takes only the type and amount, so any other input state the caller
            // needs echoed back has to be copied explicitly, as MissingData is on the next line.
            daltedor.altalix.rates.protocol.AddOn constraints = new daltedor.altalix.rates.protocol.AddOn(addOnValue.AddOnType, addOnValue.Amount);

            constraints.MissingData = addOnValue.MissingData;

            // Add constraints for each AddOn.
            switch (addOnValue.AddOnType)
            {
                // SignatureConfirmation prohibits the same five types for every rate. The
                // retail-ground requirement group is attached only when IsSpecialRetailGroundZone
                // accepts this rate and rule; otherwise RequiresAllOf keeps the value the
                // constructor gave it.
                case daltedor.altalix.rates.protocol.AddOnType.SignatureConfirmation:
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.RegisteredMail,
                        daltedor.altalix.rates.protocol.AddOnType.CertifiedMail,
                        daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired,
                        daltedor.altalix.rates.protocol.AddOnType.RestrictedDelivery,
                        daltedor.altalix.rates.protocol.AddOnType.OpenDistribute,
                    };

                    // This three-type group (Surcharge, RetailGroundEnabled, Retail) is attached
                    // under the same check in several cases below: RestrictedDelivery,
                    // OpenDistribute, AdultSignatureRequired, OversizeRate, MachinableRate,
                    // CarbonNeutralShipping, SignatureConfirmationRestrictedDelivery and
                    // InsuredMail. Changing the group's membership means editing every copy.
                    if (IsSpecialRetailGroundZone(rate, specialRatingRule))
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.Surcharge,
                                daltedor.altalix.rates.protocol.AddOnType.RetailGroundEnabled,
                                daltedor.altalix.rates.protocol.AddOnType.Retail
                            },
                        };
                    }
                    break;

                // RestrictedDelivery and SignatureConfirmation each list the other as prohibited,
                // so the exclusion holds whichever of the two is checked. RestrictedDelivery's
                // list is shorter and does not name CertifiedMail or AdultSignatureRequired.
                case daltedor.altalix.rates.protocol.AddOnType.RestrictedDelivery:
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.RegisteredMail,
                        daltedor.altalix.rates.protocol.AddOnType.SignatureConfirmation,
                        daltedor.altalix.rates.protocol.AddOnType.OpenDistribute
                    };

                    if (IsSpecialRetailGroundZone(rate, specialRatingRule))
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.Surcharge,
                                daltedor.altalix.rates.protocol.AddOnType.RetailGroundEnabled,
                                daltedor.altalix.rates.protocol.AddOnType.Retail
                            },
                        };
                    }
                    break;

                // OpenDistribute sizes RequiresAllOf by counting the conditions that hold before
                // filling it, so the array has exactly one group per true condition and no empty
                // slots.
                case daltedor.altalix.rates.protocol.AddOnType.OpenDistribute:
                    int extraListCount = 0;
                    // Each true condition adds one group: the retail-ground zone check here and
                    // the Media Mail large-envelope test below. With both true, the count is 2.
                    if (IsSpecialRetailGroundZone(rate, specialRatingRule))
                    {
                        extraListCount++;
                    }

                    if (rate.ServiceType == MailClass.USPSMediaMail && rate.PackageType == PackageType.LargeEnvelope)
                    {
                        extraListCount++;
                    }

                    // The array is allocated only when at least one condition held. With neither,
                    // RequiresAllOf keeps its constructor value, and the fills below are skipped
                    // because they are guarded by the same two tests.
                    if (extraListCount > 0)
                    {
                        constraints.RequiresAllOf = new AddOnType[extraListCount][];
                    }
                    // index is the next free slot in RequiresAllOf. It is 0, or 1 once the
                    // retail-ground group has taken slot 0.
                    int index = 0;
                    // This repeats the call made when counting. The fill depends on it giving the
                    // same answer for the same rate and rule, because the array length was chosen
                    // from the first answer.
                    if (IsSpecialRetailGroundZone(rate, specialRatingRule))
                    {
                        constraints.RequiresAllOf[0] = new AddOnType[]
                        {
                            daltedor.altalix.rates.protocol.AddOnType.Surcharge,
                            daltedor.altalix.rates.protocol.AddOnType.RetailGroundEnabled,
                            daltedor.altalix.rates.protocol.AddOnType.Retail
                        };

                        index = 1;
                    }

                    // Worked case: a special retail-ground zone rate that is Media Mail in a large
                    // envelope gets two groups. Slot 0 holds the retail-ground group and slot 1
                    // holds AdultSignatureRequired, CertifiedMail and RegisteredMail. Without the
                    // zone, the second group lands in slot 0 of a one-slot array.
                    if (rate.ServiceType == MailClass.USPSMediaMail && rate.PackageType == PackageType.LargeEnvelope)
                    {
                        constraints.RequiresAllOf[index] = new AddOnType[]
                        {
                            daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired,
                            daltedor.altalix.rates.protocol.AddOnType.CertifiedMail,
                            daltedor.altalix.rates.protocol.AddOnType.RegisteredMail,
                        };
                        // index is reset and reused for ProhibitedWithAnyOf. Media Mail large
                        // envelopes get three slots filled from 0, so RegisteredMail, which
                        // appears in their required group above, is left out of the prohibited
                        // list.
                        constraints.ProhibitedWithAnyOf = new AddOnType[3];
                        index = 0;
                    }
                    else
                    {
                        // Every other rate gets four slots with RegisteredMail in slot 0, so the
                        // shared writes below start at slot 1.
                        constraints.ProhibitedWithAnyOf = new AddOnType[4];
                        constraints.ProhibitedWithAnyOf[0] = daltedor.altalix.rates.protocol.AddOnType.RegisteredMail;
                        index = 1;
                    }

                    // The three shared entries fill slots 0–2 of the three-slot array or slots 1–3
                    // of the four-slot array, so either allocation ends completely filled.
                    constraints.ProhibitedWithAnyOf[index++] = daltedor.altalix.rates.protocol.AddOnType.SignatureConfirmation;
                    constraints.ProhibitedWithAnyOf[index++] = daltedor.altalix.rates.protocol.AddOnType.RestrictedDelivery;
                    constraints.ProhibitedWithAnyOf[index++] = daltedor.altalix.rates.protocol.AddOnType.RegisteredMailRestrictedDelivery;

                    break;

                // AdultSignatureRequired starts from three fixed prohibited entries and grows by
                // one for each optional entry. Example: with IS_CODHFPU_ENABLED false on Media
                // Mail the length is 5, slot 3 is AdultSignatureRestrictedDelivery and slot 4 is
                // RegisteredMail. With the flag true on Media Mail the length is 4 and slot 3 is
                // RegisteredMail.
                case daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired:
                    int constraintsLength = 3;
                    if (!January2017.IS_CODHFPU_ENABLED)
                    {
                        constraintsLength++;
                    }

                    if (rate.ServiceType == MailClass.USPSMediaMail)
                    {
                        constraintsLength++;
                    }
                    constraints.ProhibitedWithAnyOf = new AddOnType[constraintsLength];
                    constraints.ProhibitedWithAnyOf[0] = daltedor.altalix.rates.protocol.AddOnType.InsuranceFeeWaiver;
                    constraints.ProhibitedWithAnyOf[1] = daltedor.altalix.rates.protocol.AddOnType.SignatureConfirmation;
                    constraints.ProhibitedWithAnyOf[2] = daltedor.altalix.rates.protocol.AddOnType.CertifiedMail;

                    // Slot 3 is only written when the flag is false, which is exactly when the
                    // length was raised to make room for it.
                    if (!January2017.IS_CODHFPU_ENABLED)
                    {
                        constraints.ProhibitedWithAnyOf[3] = daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRestrictedDelivery;
                    }

                    if (rate.ServiceType == MailClass.USPSMediaMail)
                    {
                        // Writing at constraintsLength - 1 puts RegisteredMail in the last slot
                        // whether or not slot 3 was used for AdultSignatureRestrictedDelivery.
                        constraints.ProhibitedWithAnyOf[constraintsLength - 1] = daltedor.altalix.rates.protocol.AddOnType.RegisteredMail;
                    }

                    // When IsCODHFPUInEffect holds, AdultSignatureRestrictedDelivery becomes a
                    // required group. The zone check below assigns RequiresAllOf afterwards, so
                    // when both hold, the retail-ground group replaces this one rather than being
                    // added beside it.
                    if (January2017.IsCODHFPUInEffect(specialRatingRule))
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRestrictedDelivery,
                            },
                        };
                    }

                    if (IsSpecialRetailGroundZone(rate, specialRatingRule))
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.Surcharge,
                                daltedor.altalix.rates.protocol.AddOnType.RetailGroundEnabled,
                                daltedor.altalix.rates.protocol.AddOnType.Retail
                            },
                        };
                    }

                    break;

                case daltedor.altalix.rates.protocol.AddOnType.OversizeRate:

                    // Express Mail gets a fifth slot for CriticalMail and all other services get
                    // four. The CriticalMail case applies the reverse exclusion of OversizeRate
                    // only for Express Mail rates that are not letters.
                    constraints.ProhibitedWithAnyOf = new AddOnType[rate.ServiceType == MailClass.USPSExpressMail ? 5 : 4];
                    constraints.ProhibitedWithAnyOf[0] = daltedor.altalix.rates.protocol.AddOnType.MachinableRate;
                    constraints.ProhibitedWithAnyOf[1] = daltedor.altalix.rates.protocol.AddOnType.CertifiedMail;
                    constraints.ProhibitedWithAnyOf[2] = daltedor.altalix.rates.protocol.AddOnType.IntelligentMailPackageBarcode;
                    constraints.ProhibitedWithAnyOf[3] = daltedor.altalix.rates.protocol.AddOnType.IntelligentMailLetterBarcode;

                    if (rate.ServiceType == MailClass.USPSExpressMail)
                    {
                        constraints.ProhibitedWithAnyOf[4] = daltedor.altalix.rates.protocol.AddOnType.CriticalMail;
                    }

                    if (IsSpecialRetailGroundZone(rate, specialRatingRule))
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.Surcharge,
                                daltedor.altalix.rates.protocol.AddOnType.RetailGroundEnabled,
                                daltedor.altalix.rates.protocol.AddOnType.Retail
                            },
                        };
                    }
                    break;

                // MachinableRate and OversizeRate prohibit each other, and both prohibit
                // CertifiedMail and the two Intelligent Mail barcode types. MachinableRate also
                // prohibits InsuranceFeeWaiver, which OversizeRate does not.
                case daltedor.altalix.rates.protocol.AddOnType.MachinableRate:
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.OversizeRate,
                        daltedor.altalix.rates.protocol.AddOnType.CertifiedMail,
                        daltedor.altalix.rates.protocol.AddOnType.InsuranceFeeWaiver,
                        daltedor.altalix.rates.protocol.AddOnType.IntelligentMailPackageBarcode,
                        daltedor.altalix.rates.protocol.AddOnType.IntelligentMailLetterBarcode
                    };

                    if (IsSpecialRetailGroundZone(rate, specialRatingRule))
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.Surcharge,
                                daltedor.altalix.rates.protocol.AddOnType.RetailGroundEnabled,
                                daltedor.altalix.rates.protocol.AddOnType.Retail
                            },
                        };
                    }
                    break;

                // CertifiedMail's prohibited list is the same for every rate, and this case sets
                // no required groups.
                case daltedor.altalix.rates.protocol.AddOnType.CertifiedMail:
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.InsuranceFeeWaiver,
                        daltedor.altalix.rates.protocol.AddOnType.RegisteredMail,
                        daltedor.altalix.rates.protocol.AddOnType.OversizeRate,
                        daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired,
                        daltedor.altalix.rates.protocol.AddOnType.MachinableRate,
                        daltedor.altalix.rates.protocol.AddOnType.SignatureConfirmation,
                        daltedor.altalix.rates.protocol.AddOnType.InsuredMail
                    };
                    break;

                // ShippingService always prohibits InsuranceFeeWaiver, and the InsuranceFeeWaiver
                // case prohibits ShippingService in turn. Rates other than Express Mail also
                // receive one required group.
                case daltedor.altalix.rates.protocol.AddOnType.ShippingService:
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.InsuranceFeeWaiver
                    };

                    if (rate.ServiceType != MailClass.USPSExpressMail)
                    {
                        // The group's contents depend on specialRatingRule. A rule of 9 gives four
                        // types (AdultSignatureRequired, RegisteredMail, CertifiedMail,
                        // SignatureConfirmation). A rule of 10 or higher adds both Intelligent
                        // Mail barcode types and MachinableRate, for seven.
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            specialRatingRule < 10
                            ? new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired,
                                daltedor.altalix.rates.protocol.AddOnType.RegisteredMail,
                                daltedor.altalix.rates.protocol.AddOnType.CertifiedMail,
                                daltedor.altalix.rates.protocol.AddOnType.SignatureConfirmation
                            }
                            : new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired,
                                daltedor.altalix.rates.protocol.AddOnType.RegisteredMail,
                                daltedor.altalix.rates.protocol.AddOnType.CertifiedMail,
                                daltedor.altalix.rates.protocol.AddOnType.SignatureConfirmation,
                                daltedor.altalix.rates.protocol.AddOnType.IntelligentMailPackageBarcode,
                                daltedor.altalix.rates.protocol.AddOnType.IntelligentMailLetterBarcode,
                                daltedor.altalix.rates.protocol.AddOnType.MachinableRate
                            },
                        };
                    }
                    break;

                // InsuranceFeeWaiver's list is fixed for every rate. Each type it names except
                // OpenDistributeContent also lists InsuranceFeeWaiver in its own case, and
                // OpenDistributeContent does list it too.
                case daltedor.altalix.rates.protocol.AddOnType.InsuranceFeeWaiver:
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.RegisteredMail,
                        daltedor.altalix.rates.protocol.AddOnType.OpenDistributeContent,
                        daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired,
                        daltedor.altalix.rates.protocol.AddOnType.MachinableRate,
                        daltedor.altalix.rates.protocol.AddOnType.CertifiedMail,
                        daltedor.altalix.rates.protocol.AddOnType.ShippingService
                    };
                    break;

                case daltedor.altalix.rates.protocol.AddOnType.RegisteredMail:
                    // The array length is chosen first and then filled by fixed index. Media Mail
                    // that is not a large envelope gets 7 slots, a Media Mail large envelope gets
                    // 6, and every other service gets 5. The first five entries are shared by all
                    // three sizes.
                    if (rate.ServiceType == MailClass.USPSMediaMail)
                    {
                        if (rate.PackageType != PackageType.LargeEnvelope)
                        {
                            constraints.ProhibitedWithAnyOf = new AddOnType[7];
                        }
                        else
                        {
                            constraints.ProhibitedWithAnyOf = new AddOnType[6];
                        }
                    }
                    else
                    {
                        constraints.ProhibitedWithAnyOf = new AddOnType[5];
                    }
                    constraints.ProhibitedWithAnyOf[0] = daltedor.altalix.rates.protocol.AddOnType.CertifiedMail;
                    constraints.ProhibitedWithAnyOf[1] = daltedor.altalix.rates.protocol.AddOnType.SignatureConfirmation;
                    constraints.ProhibitedWithAnyOf[2] = daltedor.altalix.rates.protocol.AddOnType.InsuranceFeeWaiver;
                    constraints.ProhibitedWithAnyOf[3] = daltedor.altalix.rates.protocol.AddOnType.RestrictedDelivery;
                    constraints.ProhibitedWithAnyOf[4] = daltedor.altalix.rates.protocol.AddOnType.InsuredMail;

                    // Slot 5 (AdultSignatureRequired) is written for all Media Mail rates. Slot 6
                    // (OpenDistribute) is written only when the package is not a large envelope,
                    // matching the 7-slot allocation. For Media Mail large envelopes, the
                    // OpenDistribute case instead lists RegisteredMail in its required group.
                    if (rate.ServiceType == MailClass.USPSMediaMail)
                    {
                        constraints.ProhibitedWithAnyOf[5] = daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired;
                        if (rate.PackageType != PackageType.LargeEnvelope)
                        {
                            constraints.ProhibitedWithAnyOf[6] = daltedor.altalix.rates.protocol.AddOnType.OpenDistribute;
                        }
                    }
                    break;

                // OpenDistributeContent always prohibits InsuranceFeeWaiver and InsuredMail and
                // always receives one required group, whatever the rate.
                case daltedor.altalix.rates.protocol.AddOnType.OpenDistributeContent:
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.InsuranceFeeWaiver,
                        daltedor.altalix.rates.protocol.AddOnType.InsuredMail
                    };

                    // At specialRatingRule 10 or higher the group gains only MachinableRate.
                    // Unlike ShippingService, it does not gain the barcode types, so a rule of 10
                    // gives five types here.
                    constraints.RequiresAllOf = new AddOnType[][]
                    {
                        specialRatingRule < 10
                        ? new AddOnType[]
                        {
                            daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired,
                            daltedor.altalix.rates.protocol.AddOnType.RegisteredMail,
                            daltedor.altalix.rates.protocol.AddOnType.CertifiedMail,
                            daltedor.altalix.rates.protocol.AddOnType.SignatureConfirmation
                        }
                        : new AddOnType[]
                        {
                            daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired,
                            daltedor.altalix.rates.protocol.AddOnType.RegisteredMail,
                            daltedor.altalix.rates.protocol.AddOnType.CertifiedMail,
                            daltedor.altalix.rates.protocol.AddOnType.SignatureConfirmation,
                            daltedor.altalix.rates.protocol.AddOnType.MachinableRate
                        },
                    };
                    break;

                case daltedor.altalix.rates.protocol.AddOnType.CarbonNeutralShipping:
                    // CarbonNeutralShipping is given an explicit empty prohibited array rather
                    // than keeping the constructor's value, so the result always carries a
                    // zero-length list for it.
                    constraints.ProhibitedWithAnyOf = new AddOnType[0];

                    if (IsSpecialRetailGroundZone(rate, specialRatingRule))
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.Surcharge,
                                daltedor.altalix.rates.protocol.AddOnType.RetailGroundEnabled,
                                daltedor.altalix.rates.protocol.AddOnType.Retail
                            },
                        };
                    }
                    break;

                // CriticalMail gets a prohibited list only for Express Mail rates whose package
                // type is not Letter. Every other rate returns with ProhibitedWithAnyOf as the
                // constructor left it.
                case daltedor.altalix.rates.protocol.AddOnType.CriticalMail:
                    if (rate.ServiceType == MailClass.USPSExpressMail && rate.PackageType != PackageType.Letter)
                    {
                        constraints.ProhibitedWithAnyOf = new AddOnType[]
                        {
                            daltedor.altalix.rates.protocol.AddOnType.OversizeRate
                        };
                    }
                    break;

                // CertificateOfMailing always gets a single one-type group naming
                // AdultSignatureRequired, independent of the rate.
                case daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing:
                    constraints.RequiresAllOf = new AddOnType[][]
                    {
                        new AddOnType[]
                        {
                            daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired
                        },
                    };
                    break;

                case daltedor.altalix.rates.protocol.AddOnType.GlassCeramicHandling:
                    // PrintLayout is null-checked before ToLower and compared in lower case, so
                    // any letter casing of that layout name matches. That layout adds
                    // ShippingService to the required group, and every other layout, including a
                    // null one, gets the four-type group below.
                    if (rate.PrintLayout != null && rate.PrintLayout.ToLower() == "daltedor3810")
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.CertifiedMail,
                                daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired,
                                daltedor.altalix.rates.protocol.AddOnType.RegisteredMail,
                                daltedor.altalix.rates.protocol.AddOnType.SignatureConfirmation,
                                daltedor.altalix.rates.protocol.AddOnType.ShippingService
                            },
                        };
                    }
                    else
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.CertifiedMail,
                                daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired,
                                daltedor.altalix.rates.protocol.AddOnType.RegisteredMail,
                                daltedor.altalix.rates.protocol.AddOnType.SignatureConfirmation
                            },
                        };
                    }

                    // GlassCeramicHandling's prohibited list is set after the layout branch and is
                    // the same for every layout.
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.OversizeRate,
                        daltedor.altalix.rates.protocol.AddOnType.MachinableRate,
                        daltedor.altalix.rates.protocol.AddOnType.PolicyForcedInsurance,
                        daltedor.altalix.rates.protocol.AddOnType.InsuranceFeeWaiver,
                        daltedor.altalix.rates.protocol.AddOnType.InsuredMail,
                        daltedor.altalix.rates.protocol.AddOnType.CarbonNeutralDelivery,
                        daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing
                    };
                    break;
                // PolicyForcedInsurance and InsuredMail name each other as prohibited, so the pair
                // is excluded whichever of the two is checked.
                case daltedor.altalix.rates.protocol.AddOnType.PolicyForcedInsurance:
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.InsuredMail
                    };
                    break;
                // InsuredMail's prohibited list is fixed. The if/else-if chain below then assigns
                // at most one required group.
                case daltedor.altalix.rates.protocol.AddOnType.InsuredMail:
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.PolicyForcedInsurance,
                        daltedor.altalix.rates.protocol.AddOnType.CertifiedMail,
                        daltedor.altalix.rates.protocol.AddOnType.RegisteredMail,
                        daltedor.altalix.rates.protocol.AddOnType.OpenDistributeContent,
                        daltedor.altalix.rates.protocol.AddOnType.GlassCeramicHandling
                    };
                    // Order matters in this chain. A Retail Ground rate gets the
                    // OversizeRate/MachinableRate group even if IsSpecialRetailGroundZone would
                    // also accept it, because the zone check is reached only after both service
                    // tests fail.
                    if (rate.ServiceType == MailClass.USPSRetailGround)
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.OversizeRate,
                                daltedor.altalix.rates.protocol.AddOnType.MachinableRate
                            }
                        };
                    }
                    else if (rate.ServiceType == MailClass.USPSPriorityMail && rate.PackageType == PackageType.Package)
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.OversizeRate,
                                daltedor.altalix.rates.protocol.AddOnType.MachinableRate
                            }
                        };
                    }
                    else if (IsSpecialRetailGroundZone(rate, specialRatingRule))
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.Surcharge,
                                daltedor.altalix.rates.protocol.AddOnType.RetailGroundEnabled,
                                daltedor.altalix.rates.protocol.AddOnType.Retail
                            },
                        };
                    }
                    break;
                // Commercial first prohibits the other three pricing types: Surcharge,
                // RetailGroundEnabled and Retail. Express Mail then replaces that list with a
                // 13-entry one that repeats those three and adds signature, barcode, insurance and
                // other add-ons. All other services keep the three-entry list.
                case daltedor.altalix.rates.protocol.AddOnType.Commercial:
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.Surcharge,
                        daltedor.altalix.rates.protocol.AddOnType.RetailGroundEnabled,
                        daltedor.altalix.rates.protocol.AddOnType.Retail
                    };
                    if (rate.ServiceType == MailClass.USPSExpressMail)
                    {
                        constraints.ProhibitedWithAnyOf = new AddOnType[]
                        {
                            daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired,
                            daltedor.altalix.rates.protocol.AddOnType.OpenAndDistribute,
                            daltedor.altalix.rates.protocol.AddOnType.CertificateOfMailing,
                            daltedor.altalix.rates.protocol.AddOnType.UnmannedAerialVehicle,
                            daltedor.altalix.rates.protocol.AddOnType.IntelligentMailPackageBarcode,
                            daltedor.altalix.rates.protocol.AddOnType.IntelligentMailLetterBarcode,
                            daltedor.altalix.rates.protocol.AddOnType.Surcharge,
                            daltedor.altalix.rates.protocol.AddOnType.RetailGroundEnabled,
                            daltedor.altalix.rates.protocol.AddOnType.Retail,
                            daltedor.altalix.rates.protocol.AddOnType.CarbonNeutralBounds,
                            daltedor.altalix.rates.protocol.AddOnType.InsuredMail,
                            daltedor.altalix.rates.protocol.AddOnType.SignatureConfirmationRestrictedDelivery,
                            daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRestrictedDelivery
                        };
                    }
                    else if (rate.ServiceType == MailClass.USPSRetailGround)
                    {
                        // Retail Ground rates, and Priority Mail rates with package type Package,
                        // keep the three-entry list and also receive the
                        // OversizeRate/MachinableRate group. Every other non-Express service gets
                        // no required group from this case.
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.OversizeRate,
                                daltedor.altalix.rates.protocol.AddOnType.MachinableRate
                            }
                        };
                    }
                    else if (rate.ServiceType == MailClass.USPSPriorityMail && rate.PackageType == PackageType.Package)
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.OversizeRate,
                                daltedor.altalix.rates.protocol.AddOnType.MachinableRate
                            }
                        };
                    }
                    break;
                // Surcharge, RetailGroundEnabled, Retail and Commercial each prohibit the other
                // three, so at most one of the four can be combined on a rate. The next three
                // cases repeat this pattern with the same conditional OversizeRate/MachinableRate
                // group.
                case daltedor.altalix.rates.protocol.AddOnType.Surcharge:
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.Commercial,
                        daltedor.altalix.rates.protocol.AddOnType.RetailGroundEnabled,
                        daltedor.altalix.rates.protocol.AddOnType.Retail
                    };
                    if (rate.ServiceType == MailClass.USPSRetailGround)
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.OversizeRate,
                                daltedor.altalix.rates.protocol.AddOnType.MachinableRate
                            }
                        };
                    }
                    else if (rate.ServiceType == MailClass.USPSPriorityMail && rate.PackageType == PackageType.Package)
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.OversizeRate,
                                daltedor.altalix.rates.protocol.AddOnType.MachinableRate
                            }
                        };
                    }
                    break;
                // Same shape as Surcharge: the other three pricing types are prohibited, and
                // Retail Ground or Priority Mail packages require the OversizeRate/MachinableRate
                // group.
                case daltedor.altalix.rates.protocol.AddOnType.RetailGroundEnabled:
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.Commercial,
                        daltedor.altalix.rates.protocol.AddOnType.Surcharge,
                        daltedor.altalix.rates.protocol.AddOnType.Retail
                    };
                    if (rate.ServiceType == MailClass.USPSRetailGround)
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.OversizeRate,
                                daltedor.altalix.rates.protocol.AddOnType.MachinableRate
                            }
                        };
                    }
                    else if (rate.ServiceType == MailClass.USPSPriorityMail && rate.PackageType == PackageType.Package)
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.OversizeRate,
                                daltedor.altalix.rates.protocol.AddOnType.MachinableRate
                            }
                        };
                    }
                    break;
                // Same shape as Surcharge and RetailGroundEnabled, with Retail's own type left out
                // of its prohibited list.
                case daltedor.altalix.rates.protocol.AddOnType.Retail:
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.Commercial,
                        daltedor.altalix.rates.protocol.AddOnType.Surcharge,
                        daltedor.altalix.rates.protocol.AddOnType.RetailGroundEnabled
                    };
                    if (rate.ServiceType == MailClass.USPSRetailGround)
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.OversizeRate,
                                daltedor.altalix.rates.protocol.AddOnType.MachinableRate
                            }
                        };
                    }
                    else if (rate.ServiceType == MailClass.USPSPriorityMail && rate.PackageType == PackageType.Package)
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.OversizeRate,
                                daltedor.altalix.rates.protocol.AddOnType.MachinableRate
                            }
                        };
                    }
                    break;
                case daltedor.altalix.rates.protocol.AddOnType.IntelligentMailPackageBarcode:
                    // A list is used because the entry count varies. Parcel Select rates get four
                    // entries, with CertifiedMail added, and all other rates get three. ToArray
                    // then produces a fresh array for the result.
                    List<AddOnType> prohibited = new List<AddOnType>(0);
                    prohibited.Add(daltedor.altalix.rates.protocol.AddOnType.IntelligentMailLetterBarcode);
                    prohibited.Add(daltedor.altalix.rates.protocol.AddOnType.OversizeRate);
                    prohibited.Add(daltedor.altalix.rates.protocol.AddOnType.MachinableRate);
                    if (rate.ServiceType == MailClass.USPSParcelSelect)
                    {
                        prohibited.Add(daltedor.altalix.rates.protocol.AddOnType.CertifiedMail);
                    }
                    constraints.ProhibitedWithAnyOf = prohibited.ToArray();
                    break;
                // IntelligentMailLetterBarcode mirrors the package-barcode case with the barcode
                // types swapped, but has no Parcel Select condition, so it never prohibits
                // CertifiedMail.
                case daltedor.altalix.rates.protocol.AddOnType.IntelligentMailLetterBarcode:
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.IntelligentMailPackageBarcode,
                        daltedor.altalix.rates.protocol.AddOnType.OversizeRate,
                        daltedor.altalix.rates.protocol.AddOnType.MachinableRate
                    };
                    break;
                case daltedor.altalix.rates.protocol.AddOnType.SignatureConfirmationRestrictedDelivery:
                    // SignatureConfirmationRestrictedDelivery has no prohibited list and gains a
                    // required group only in a special retail-ground zone. Otherwise it returns
                    // with just the copied values.
                    if (IsSpecialRetailGroundZone(rate, specialRatingRule))
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.Surcharge,
                                daltedor.altalix.rates.protocol.AddOnType.RetailGroundEnabled,
                                daltedor.altalix.rates.protocol.AddOnType.Retail
                            },
                        };
                    }
                    break;
                case daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRestrictedDelivery:
                    // AdultSignatureRestrictedDelivery prohibits AdultSignatureRequired under the
                    // same flag condition that puts AdultSignatureRestrictedDelivery into slot 3
                    // of AdultSignatureRequired's list, so that exclusion is stated from both
                    // sides.
                    if (!January2017.IS_CODHFPU_ENABLED)
                    {
                        constraints.ProhibitedWithAnyOf = new AddOnType[]
                        {
                            daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired
                        };
                    }
                    // This second check is independent of the flag test above. When
                    // IsCODHFPUInEffect holds for a Retail Ground or Priority Mail rate,
                    // AdultSignatureRequired becomes required. AdultSignatureRequired's own case
                    // likewise requires this type under IsCODHFPUInEffect.
                    if (January2017.IsCODHFPUInEffect(specialRatingRule))
                    {
                        MailClass serviceType = rate.ServiceType;
                        if (serviceType == MailClass.USPSRetailGround
                            || serviceType == MailClass.USPSPriorityMail)
                        {
                            constraints.RequiresAllOf = new AddOnType[][]
                            {
                                new AddOnType[]
                                {
                                    daltedor.altalix.rates.protocol.AddOnType.AdultSignatureRequired
                                }
                            };
                        }
                    }
                    break;
                case daltedor.altalix.rates.protocol.AddOnType.CarrierDirectSignature:
                    // A rate with no ToCountry is treated like one whose ToCountryID equals
                    // US_ISO_ID or CA_ISO_ID, and gets the EmailNotification requirement. The
                    // prohibited list below is assigned for every destination.
                    if (rate.ToCountry == null || US_ISO_ID == rate.ToCountryID || CA_ISO_ID == rate.ToCountryID)
                    {
                        constraints.RequiresAllOf = new AddOnType[][]
                        {
                            new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.EmailNotification
                            }
                        };
                    }
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.CarrierIndirectSignature,
                        daltedor.altalix.rates.protocol.AddOnType.CarrierAdultSignature
                    };
                    break;
                case daltedor.altalix.rates.protocol.AddOnType.CarrierIndirectSignature:
                    // CarrierDirectSignature and CarrierIndirectSignature always prohibit each
                    // other and CarrierAdultSignature, with no dependence on the rate.
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.CarrierDirectSignature,
                        daltedor.altalix.rates.protocol.AddOnType.CarrierAdultSignature
                    };
                    break;
                case daltedor.altalix.rates.protocol.AddOnType.CarrierAdultSignature:
                    // IsUPSConsolidator is tested before IsCanadaPostMailClass, so a service
                    // matching both takes the UPS branch. UPSGroundSaver is a consolidator service
                    // that gets no prohibited list here. Other consolidator and Canada Post
                    // services prohibit only CarrierAbandon. All remaining services prohibit the
                    // direct and indirect signature types.
                    if (IsUPSConsolidator(rate.ServiceType))
                    {
                        if (rate.ServiceType != MailClass.UPSGroundSaver)
                        {
                            constraints.ProhibitedWithAnyOf = new AddOnType[]
                            {
                                daltedor.altalix.rates.protocol.AddOnType.CarrierAbandon
                            };
                        }
                    }
                    else if (IsCanadaPostMailClass(rate.ServiceType))
                    {
                        constraints.ProhibitedWithAnyOf = new AddOnType[]
                        {
                            daltedor.altalix.rates.protocol.AddOnType.CarrierAbandon
                        };
                    }
                    else
                    {
                        constraints.ProhibitedWithAnyOf = new AddOnType[]
                        {
                            daltedor.altalix.rates.protocol.AddOnType.CarrierDirectSignature,
                            daltedor.altalix.rates.protocol.AddOnType.CarrierIndirectSignature
                        };
                    }
                    break;
                case daltedor.altalix.rates.protocol.AddOnType.CarrierReturnToSender:
                    // UPS services get no prohibited list for CarrierReturnToSender. All other
                    // services exclude CarrierAdultSignature and CarrierAbandon.
                    if (!IsUpsMailClass(rate.ServiceType))
                    {
                        constraints.ProhibitedWithAnyOf = new AddOnType[]
                        {
                            daltedor.altalix.rates.protocol.AddOnType.CarrierAdultSignature,
                            daltedor.altalix.rates.protocol.AddOnType.CarrierAbandon
                        };
                    }
                    break;
                case daltedor.altalix.rates.protocol.AddOnType.CarrierAbandon:
                    // Canada Post and UPS services prohibit only CarrierAdultSignature. Other
                    // services also prohibit CarrierReturnToSender, matching
                    // CarrierReturnToSender's own list for non-UPS services.
                    if (IsCanadaPostMailClass(rate.ServiceType) || IsUpsMailClass(rate.ServiceType))
                    {
                        constraints.ProhibitedWithAnyOf = new AddOnType[]
                        {
                            daltedor.altalix.rates.protocol.AddOnType.CarrierAdultSignature
                        };
                    }
                    else
                    {
                        constraints.ProhibitedWithAnyOf = new AddOnType[]
                        {
                            daltedor.altalix.rates.protocol.AddOnType.CarrierAdultSignature,
                            daltedor.altalix.rates.protocol.AddOnType.CarrierReturnToSender
                        };
                    }
                    break;
                case daltedor.altalix.rates.protocol.AddOnType.RegisteredMailRestrictedDelivery:
                    // RegisteredMailRestrictedDelivery prohibits OpenDistribute for every rate,
                    // and the OpenDistribute case always lists RegisteredMailRestrictedDelivery as
                    // its last prohibited entry.
                    constraints.ProhibitedWithAnyOf = new AddOnType[]
                    {
                        daltedor.altalix.rates.protocol.AddOnType.OpenDistribute
                    };
                    break;
            }
            // The result is built fresh on each call, and nothing is cached between calls.
            return constraints;
        }
    }
}
