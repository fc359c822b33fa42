/*
 * Holds the RateCalculator that each concrete rate calculation is built with, and exposes it to
 * subclasses and to outside callers. It also supplies two static helpers that need no instance.
 * One tests whether a protocol Rate is a bare specified-value net stamp request. The other is a
 * fixed table of package types that subclasses can share.
 */
using System;

namespace daltedor.rates
{
	public abstract class RateCalculationBase
	{
        /// <summary>
        /// Assigned only by the constructor, so both properties below always return the same
        /// instance.
        /// </summary>
        private RateCalculator rateCalculator;
        protected RateCalculator RateCalculator
        {
            get { return rateCalculator; }
        }

        /// <summary>
        /// Stores rc as given without a null check, so a null calculator shows up only when a
        /// subclass or caller first uses it.
        /// </summary>
        protected RateCalculationBase(RateCalculator rc)
		{
            rateCalculator = rc;
		}

        /// <summary>
        /// Public view of the same calculator that subclasses read through the protected
        /// RateCalculator property.
        /// </summary>
        public RateCalculator RateCalc
        {
            get { return rateCalculator; }
        }

        /// <summary>
        /// Returns true only when the add-ons match and every other listed field sits at its zero,
        /// null, false or default value. Any one set field is enough to reject the rate, for
        /// example Zone 5 or WeightOz 3.
        /// </summary>
        public static bool IsASpecifiedValueNetStamp(daltedor.altalix.rates.protocol.Rate rate)
        {
            // A null AddOns array skips this test. Otherwise the rate passes only as a MicroFlat
            // with exactly one NoAddOnType add-on and PreV10Rate set, or as a PriorityMail with
            // exactly one FCM add-on. Any other array returns false, and that includes an empty
            // one.
            if (rate.AddOns != null)
            {
                if ((rate.ServiceType != daltedor.altalix.rates.protocol.MailClass.MicroFlat || rate.AddOns.Length != 1 || !rate.ContainsAddonType(daltedor.altalix.rates.protocol.AddOnType.NoAddOnType) || !rate.PreV10Rate) &&
                  (rate.ServiceType != daltedor.altalix.rates.protocol.MailClass.PriorityMail || rate.AddOns.Length != 1 || !rate.ContainsAddonType(daltedor.altalix.rates.protocol.AddOnType.FCM))) return false;
            }

            if (rate.CODValue != 0m) return false;
            if (rate.DeclaredValue != 0m) return false;
            if (rate.DeliverDays != null) return false;
            if (rate.DimWeighting != null) return false;
            if (rate.EffectiveWeightInOunces != 0) return false;
            if (rate.GEMNotes != null) return false;
            if (rate.Height != 0) return false;
            if (rate.InsuredValue != 0m) return false;
            if (rate.IsIntraBMC) return false;
            if (rate.MaxDimensions != null) return false;
            if (rate.NonMachinable) return false;
            if (rate.Observations != null) return false;
            // None is the only accepted package type, and it is absent from AllPackageTypes below.
            if (rate.PackageType != daltedor.altalix.rates.protocol.PackageType.None) return false;
            if (rate.Prohibitions != null) return false;
            // Unlike the checks around it, this one demands a specific non-default category,
            // Actual.
            if (rate.RateCategory != daltedor.altalix.rates.protocol.RateCategory.Actual)  return false;
            // This check is inverted: the rate must be marked rectangular, so false rejects it.
            if (!rate.RectangularShaped) return false;
            if (rate.RegisteredValue != 0m) return false;
            if (rate.Regulations != null) return false;
            if (rate.Restrictions != null) return false;
            // Both a null state and an empty string pass, and any non-empty state rejects the
            // rate.
            if (rate.ToState != null && !String.IsNullOrEmpty(rate.ToState)) return false;
            if (rate.ToZIPCode != null) return false;
            if (rate.WeightLb != 0) return false;
            if (rate.WeightOz != 0) return false;
            if (rate.Width != 0) return false;
            if (rate.Zone != 0) return false;

            return true;
        }

        /// <summary>
        /// Thirty specific package types, covering flat rate envelopes and boxes, cubic and soft
        /// packs, re-entry, regional rate and other specialty types. PackageType.None is not among
        /// them.
        /// </summary>
        protected static readonly daltedor.altalix.rates.protocol.PackageType[] AllPackageTypes = new daltedor.altalix.rates.protocol.PackageType[]
            {
                daltedor.altalix.rates.protocol.PackageType.FlatRateEnvelope,
                daltedor.altalix.rates.protocol.PackageType.PaddedFlatRateEnvelope,
                daltedor.altalix.rates.protocol.PackageType.LegalFlatRateEnvelope,
                daltedor.altalix.rates.protocol.PackageType.SmallFlatRateEnvelope,
                daltedor.altalix.rates.protocol.PackageType.FlatRateBox,
                daltedor.altalix.rates.protocol.PackageType.SmallFlatRateBox,
                daltedor.altalix.rates.protocol.PackageType.LargeFlatRateBox,
                daltedor.altalix.rates.protocol.PackageType.MediumFlatRateBox,
                daltedor.altalix.rates.protocol.PackageType.CubicSoftPack,
                daltedor.altalix.rates.protocol.PackageType.MediumFlatRateBox2,
                daltedor.altalix.rates.protocol.PackageType.LargeFlatRateBox2,
                daltedor.altalix.rates.protocol.PackageType.LargeFlatRateBoardGameBox,
                daltedor.altalix.rates.protocol.PackageType.RetailSmallFlatRateBox,
                daltedor.altalix.rates.protocol.PackageType.CubicParcel,
                daltedor.altalix.rates.protocol.PackageType.SoflpackCombined,
                daltedor.altalix.rates.protocol.PackageType.SoflpackMax,
                daltedor.altalix.rates.protocol.PackageType.ReEntryPriorityMail,
                daltedor.altalix.rates.protocol.PackageType.ReEntryFirstClass,
                daltedor.altalix.rates.protocol.PackageType.ReEntryParcelPost,
                daltedor.altalix.rates.protocol.PackageType.ReEntryMedia,
                daltedor.altalix.rates.protocol.PackageType.PostcardRateBox,
                daltedor.altalix.rates.protocol.PackageType.RegionalRateBoxA,
                daltedor.altalix.rates.protocol.PackageType.RegionalRateBoxB,
                daltedor.altalix.rates.protocol.PackageType.RegionalRateBoxC,
                daltedor.altalix.rates.protocol.PackageType.LegalFlatRateEnvelope2,
                daltedor.altalix.rates.protocol.PackageType.PaddedFlatRateEnvelope2,
                daltedor.altalix.rates.protocol.PackageType.DVDFlatRateBox,
                daltedor.altalix.rates.protocol.PackageType.LargeVideoFlatRateBox,
                daltedor.altalix.rates.protocol.PackageType.ReEntryCubicParcel,
                daltedor.altalix.rates.protocol.PackageType.ReEntrySoftpack
            };
	}
}
