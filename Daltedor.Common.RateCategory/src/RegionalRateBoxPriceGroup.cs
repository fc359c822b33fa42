/*
 * Names the regional rate box price groups, from Undefined at 0 to 7; none of its members carries
 * a Description attribute.
 */
namespace Daltedor.Common.RateCategory {
	public enum RegionalRateBoxPriceGroup {
		Undefined = 0x00,
		Canada = 0x01,
		LatinAmerica = 0x02,
		Asia = 0x03,
		WesternEurope = 0x04,
		India = 0x05,
		AustraliaNewZealand = 0x06,
		MiddleEast = 0x07,
	}

}
