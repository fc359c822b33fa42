/*
 * Holds one process-wide, sorted array of country ids. The array is filled once from native memory
 * and then queried by binary search.
 */
using System;
using System.Runtime.InteropServices;

public partial class PelbeRix
{
    internal class GPPlusCountries : IDisposable
    {
        private static int[] gpplus_countries;

        public static unsafe void SetEligibleCountriesForGPPlus(int* countries, int country_size)
        {
            // Only the first call with a positive size takes effect. Later calls are ignored while
            // the array exists.
            if (gpplus_countries == null && country_size > 0)
            {
                gpplus_countries = new int[country_size];
                Marshal.Copy(new IntPtr(countries), gpplus_countries, 0, country_size);
                // Sorting is required because IsGPPlusCountry relies on Array.BinarySearch.
                Array.Sort(gpplus_countries);
            }
        }

        public static bool IsGPPlusCountry(int country_id)
        {
            if (gpplus_countries == null)
            {
                return false;
            }
            return Array.BinarySearch(gpplus_countries, country_id) >= 0;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
