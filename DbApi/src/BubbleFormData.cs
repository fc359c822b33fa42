using System;

namespace DbApi
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum DestinationType 
    {
        // DO NOT CHANGE THESE NUMBERS
        //	They MUST be the same as ssInternational and ssDomestic in mailformat.h

        DestinationNone = 0,
        Domestic = 1, // ssDomestic,
        International = 2, // ssInternational,
        Military = 3, // ssMilitary,
        DestinationAny = 4, // ssSendAny,
    } ;

	public enum DDP
	{
		Unspecified = 0,
		Selected = 1,
		Declined = 2,

		/// <summary>
		/// Paid and Unpaid reuse the values of Selected and Declined, so they compare equal.
		/// </summary>
		Paid = 1,
		Unpaid = 2
	}

}
