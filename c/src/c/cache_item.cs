/*
 * Snapshots one native rate query response into managed fields so it can be kept in a response
 * cache and replayed later. The constructor copies every field from the response and turns the
 * result flag into 1 or 0. GetValue writes the copy back, either as just the base rate and flag
 * into a currency value and an int, or as the whole response. An entry counts as expired eight
 * hours after construction, and its NSA flag can be read or changed while cached.
 */
using System;
using System.Runtime.InteropServices;

namespace c
{
    //Object for storing response information in bulk cache
    internal class cache_item
    {
        /// <summary>
        /// Eight hours. IsExpired compares strictly, so an entry checked exactly eight hours after
        /// creation is still valid, and one checked a second later is not.
        /// </summary>
        static TimeSpan ExpirationTimespan = new TimeSpan(8, 0, 0);
        /// <summary>
        /// Local wall-clock time from DateTime.Now, so a clock change can shorten or lengthen an
        /// entry's life.
        /// </summary>
        DateTime creation_time;
        Int64 ups_saturday_delivery_cost;
        Int64 ups_delivery_confirmation_cost;
        Int64 ups_signature_required_cost;
        Int64 ups_adult_signature_required_cost;
        Int64 carrier_insured_mail_cost;
        Int64 residential_address_cost;
        Int64 ddp_cost;
        Int64 usps_return_service_cost;
        Int64 ups_ground_return_service_cost;
        Int64 ups_additional_handling_surcharge;
        Int64 usps_non_standard_length_dimension_1_surcharge;
        Int64 usps_non_standard_length_dimension_2_surcharge;
        Int64 usps_non_standard_volumn_surcharge;
        Int64 pg_insurance_cost;
        Int64 base_rate;
        Int64 min_rate;
        Int64 max_rate;
        UInt32 min_weight;
        UInt32 max_weight;
        Int64 non_machinable_surcharge;
        UInt32 effective_weight;
        postage_information_engine.mail_piece_form_factor effective_form_factor;
        bool balloon_rate_applied;
        bool ddu_rating_applied;
        bool apo_fpo_dpo_rating_applied;
        bool dimensional_weight_rating_applied;
        bool cubic_rating_applied;
        bool weight_rating_applied;
        bool zone_rating_applied;
        bool flat_rating_applied;
        bool retail_rate_applied;
        bool comm_base_rate_applied;
        bool comm_plus_rate_applied;
        bool nsa_rate_applied;
        bool is_retail;
        UInt32 cubic_tier;
        UInt32 effective_zone;
        bool effective_zone_is_local;
        bool effective_zone_is_intraBMC;
        bool effective_zone_supports_dimensional_weight;
        bool incomplete_zone_applied;
        UInt32 rate_category;
        postage_information_engine.pricing pricing;
        /// <summary>
        /// Only the pointer value is kept, not the text it points to, so the entry depends on that
        /// memory outliving it.
        /// </summary>
        unsafe sbyte* pricing_string;
        UInt32 max_parcel_select_light_wight;
        UInt32 min_parcel_select_light_wight;
        bool parcel_select_light_weight_machinable_rate_applied;
        bool parcel_select_light_weight_non_machinable_rate_applied;
        /// <summary>
        /// Unlike pricing_string, the ETA text is copied into a managed string, so it outlives the
        /// response it came from.
        /// </summary>
        string eta_string;
        /// <summary>
        /// Stored as 1 or 0 so the tagCY overload can hand it out directly as the int result.
        /// </summary>
        int ret_val_;

        /// <summary>
        /// response must point to a filled response. Its eta_string is read as a null-terminated
        /// ANSI string, and a null pointer gives a null eta_string.
        /// </summary>
        public unsafe cache_item(rate_query_response_type* response, bool ret_val)
        {
            // Stamped at construction. The fields that follow are copied one by one, so any
            // response field not copied here is absent from replayed results.
            creation_time = DateTime.Now;
            ups_saturday_delivery_cost = response->ups_saturday_delivery_cost;
            ups_delivery_confirmation_cost = response->ups_delivery_confirmation_cost;
            ups_signature_required_cost = response->ups_signature_required_cost;
            ups_adult_signature_required_cost = response->ups_adult_signature_required_cost;
            carrier_insured_mail_cost = response->carrier_insured_mail_cost;
            residential_address_cost = response->residential_address_cost;
            ddp_cost = response->ddp_cost;
            usps_return_service_cost = response->usps_return_service_cost;
            ups_ground_return_service_cost = response->ups_ground_return_service_cost;
            pg_insurance_cost = response->pg_insurance_cost;
            base_rate = response->base_rate;
            min_rate = response->min_rate;
            max_rate = response->max_rate;
            min_weight = response->min_weight;
            max_weight = response->max_weight;
            non_machinable_surcharge = response->non_machinable_surcharge;
            ups_additional_handling_surcharge = response->ups_additional_handling_surcharge;
            usps_non_standard_length_dimension_1_surcharge = response->usps_non_standard_length_dimension_1_surcharge;
            usps_non_standard_length_dimension_2_surcharge = response->usps_non_standard_length_dimension_2_surcharge;
            usps_non_standard_volumn_surcharge = response->usps_non_standard_volumn_surcharge;
            effective_weight = response->effective_weight;
            effective_form_factor = response->effective_form_factor;
            balloon_rate_applied = response->balloon_rate_applied;
            ddu_rating_applied = response->ddu_rating_applied;
            apo_fpo_dpo_rating_applied = response->apo_fpo_dpo_rating_applied;
            dimensional_weight_rating_applied = response->dimensional_weight_rating_applied;
            cubic_rating_applied = response->cubic_rating_applied;
            weight_rating_applied = response->weight_rating_applied;
            zone_rating_applied = response->zone_rating_applied;
            flat_rating_applied = response->flat_rating_applied;
            retail_rate_applied = response->retail_rate_applied;
            comm_base_rate_applied = response->comm_base_rate_applied;
            comm_plus_rate_applied = response->comm_plus_rate_applied;
            nsa_rate_applied = response->nsa_rate_applied;
            is_retail = response->is_retail;
            cubic_tier = response->cubic_tier;
            effective_zone = response->effective_zone;
            effective_zone_is_local = response->effective_zone_is_local;
            effective_zone_is_intraBMC = response->effective_zone_is_intraBMC;
            effective_zone_supports_dimensional_weight = response->effective_zone_supports_dimensional_weight;
            incomplete_zone_applied = response->incomplete_zone_applied;
            rate_category = response->rate_category;
            pricing = response->pricing;
            pricing_string = response->pricing_string;
            max_parcel_select_light_wight = response->max_parcel_select_light_wight;
            min_parcel_select_light_wight = response->min_parcel_select_light_wight;
            parcel_select_light_weight_machinable_rate_applied = response->parcel_select_light_weight_machinable_rate_applied;
            parcel_select_light_weight_non_machinable_rate_applied = response->parcel_select_light_weight_non_machinable_rate_applied;
            eta_string = Marshal.PtrToStringAnsi((IntPtr)response->eta_string);
            // For example, ret_val true gives ret_val_ 1, which is read back as hr 1 or as true.
            ret_val_ = ret_val ? 1 : 0;
        }

        /// <summary>
        /// Nothing here removes an expired entry; the code holding the cache decides what to do
        /// when this returns true.
        /// </summary>
        public bool IsExpired()
        {
            return DateTime.Now - creation_time > ExpirationTimespan;
        }

        /// <summary>
        /// Writes only base_rate into the currency struct's int64 field, and hr receives 1 or 0
        /// from ret_val_.
        /// </summary>
        public unsafe void GetValue(tagCY* rate, int* hr)
        {
            rate->int64 = this.base_rate;
            *hr = ret_val_;
        }

        /// <summary>
        /// Overwrites every copied field of response and sets ret_val to true when ret_val_ is
        /// above zero.
        /// </summary>
        public unsafe void GetValue(rate_query_response_type* response, bool* ret_val)
        {
            //Convert all variable to correct type and store into struct to return back to user
            response->ups_saturday_delivery_cost = ups_saturday_delivery_cost;
            response->ups_delivery_confirmation_cost = ups_delivery_confirmation_cost;
            response->ups_signature_required_cost = ups_signature_required_cost;
            response->ups_adult_signature_required_cost = ups_adult_signature_required_cost;
            response->carrier_insured_mail_cost = carrier_insured_mail_cost;
            response->residential_address_cost = residential_address_cost;
            response->ddp_cost = ddp_cost;
            response->usps_return_service_cost = usps_return_service_cost;
            response->ups_ground_return_service_cost = ups_ground_return_service_cost;
            response->pg_insurance_cost = pg_insurance_cost;
            response->base_rate = base_rate;
            response->min_rate = min_rate;
            response->max_rate = max_rate;
            response->min_weight = min_weight;
            response->max_weight = max_weight;
            response->non_machinable_surcharge = non_machinable_surcharge;
            response->ups_additional_handling_surcharge = ups_additional_handling_surcharge;
            response->usps_non_standard_length_dimension_1_surcharge = usps_non_standard_length_dimension_1_surcharge;
            response->usps_non_standard_length_dimension_2_surcharge = usps_non_standard_length_dimension_2_surcharge;
            response->usps_non_standard_volumn_surcharge = usps_non_standard_volumn_surcharge;
            response->effective_weight = effective_weight;
            response->effective_form_factor = effective_form_factor;
            response->balloon_rate_applied = balloon_rate_applied;
            response->ddu_rating_applied = ddu_rating_applied;
            response->apo_fpo_dpo_rating_applied = apo_fpo_dpo_rating_applied;
            response->dimensional_weight_rating_applied = dimensional_weight_rating_applied;
            response->cubic_rating_applied = cubic_rating_applied;
            response->weight_rating_applied = weight_rating_applied;
            response->zone_rating_applied = zone_rating_applied;
            response->flat_rating_applied = flat_rating_applied;
            response->retail_rate_applied = retail_rate_applied;
            response->comm_base_rate_applied = comm_base_rate_applied;
            response->comm_plus_rate_applied = comm_plus_rate_applied;
            response->nsa_rate_applied = nsa_rate_applied;
            response->is_retail = is_retail;
            response->cubic_tier = cubic_tier;
            response->effective_zone = effective_zone;
            response->effective_zone_is_local = effective_zone_is_local;
            response->effective_zone_is_intraBMC = effective_zone_is_intraBMC;
            response->effective_zone_supports_dimensional_weight = effective_zone_supports_dimensional_weight;
            response->incomplete_zone_applied = incomplete_zone_applied;
            response->rate_category = rate_category;
            response->pricing = pricing;
            // Returns the same pricing_string pointer captured at construction, so several replays
            // share it.
            response->pricing_string = pricing_string;
            response->max_parcel_select_light_wight = max_parcel_select_light_wight;
            response->min_parcel_select_light_wight = min_parcel_select_light_wight;
            response->parcel_select_light_weight_machinable_rate_applied = parcel_select_light_weight_machinable_rate_applied;
            response->parcel_select_light_weight_non_machinable_rate_applied = parcel_select_light_weight_non_machinable_rate_applied;

            // Each call copies the ETA text into a new unmanaged buffer, which whoever owns the
            // response must release with Marshal.FreeHGlobal. A null eta_string yields a null
            // pointer.
            IntPtr reslult = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(eta_string);
            sbyte* str_ptr = (sbyte*)reslult.ToPointer();
            response->eta_string = str_ptr;
            *ret_val = ret_val_ > 0 ? true : false;
        }

        /// <summary>
        /// Changes only the cached nsa_rate_applied flag; the next GetValue replays the new value.
        /// </summary>
        public void SetNsaMail(bool val)
        {
            nsa_rate_applied = val;
        }

        public bool GetNsaMail()
        {
            return nsa_rate_applied;
        }
    }
}
