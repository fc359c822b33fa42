/*
 * Country codes, each given its number explicitly, from 0 through 223 with no gap. Members 1 to
 * 214 follow the alphabetical order of the country's main word, so e_republic_of_georgia sits
 * between e_gambia and e_germany. Later members are appended after e_zimbabwe rather than
 * inserted, so no existing number moves when one is added. Because numbers are fixed by hand, a
 * reorder in source changes nothing, but changing a number changes what any stored value means.
 */
namespace Daltedor.Common.PostalProtocol
{
    using System;

    [Serializable()]
    public enum UspsCountry
    {
        
        /// <summary>
        /// Zero means no country. It is what a default-initialized field of this type holds, so
        /// code reading one should treat it as absent rather than as a place.
        /// </summary>
        e_no_country = 0,
        
        /// <summary>
        /// The alphabetical run begins here at 1 and climbs by one per member.
        /// </summary>
        e_afghanistan = 1,
        
        e_albania = 2,
        
        e_algeria = 3,
        
        e_andorra = 4,
        
        e_angola = 5,
        
        e_anguilla = 6,
        
        e_antigua_and_barbuda = 7,
        
        e_argentina = 8,
        
        e_armenia = 9,
        
        e_aruba = 10,
        
        e_ascension = 11,
        
        e_australia = 12,
        
        e_austria = 13,
        
        e_azerbaijan = 14,
        
        e_bahamas = 15,
        
        e_bahrain = 16,
        
        e_bangladesh = 17,
        
        e_barbados = 18,
        
        e_belarus = 19,
        
        e_belgium = 20,
        
        e_belize = 21,
        
        e_benin = 22,
        
        e_bermuda = 23,
        
        e_bhutan = 24,
        
        e_bolivia = 25,
        
        e_bosnia_herzegovina = 26,
        
        e_botswana = 27,
        
        e_brazil = 28,
        
        e_british_virgin_islands = 29,
        
        e_brunei_darussalam = 30,
        
        e_bulgaria = 31,
        
        e_burkina_faso = 32,
        
        e_burma = 33,
        
        e_burundi = 34,
        
        e_cambodia = 35,
        
        e_cameroon = 36,
        
        e_canada = 37,
        
        e_cape_verde = 38,
        
        e_cayman_islands = 39,
        
        e_central_african_republic = 40,
        
        e_chad = 41,
        
        e_chile = 42,
        
        e_china = 43,
        
        e_colombia = 44,
        
        e_comoros = 45,
        
        /// <summary>
        /// Both Congo entries sort by the word congo rather than by their prefixes, which is why
        /// they follow e_comoros.
        /// </summary>
        e_democratic_republic_of_the_congo = 46,
        
        e_republic_of_the_congo = 47,
        
        e_costa_rica = 48,
        
        e_cote_d_ivoire = 49,
        
        e_croatia = 50,
        
        e_cuba = 51,
        
        e_cyprus = 52,
        
        e_czech_republic = 53,
        
        e_denmark = 54,
        
        e_djibouti = 55,
        
        e_dominica = 56,
        
        e_dominican_republic = 57,
        
        e_ecuador = 58,
        
        e_egypt = 59,
        
        e_el_salvador = 60,
        
        e_equatorial_guinea = 61,
        
        e_eritrea = 62,
        
        e_estonia = 63,
        
        e_ethiopia = 64,
        
        e_falkland_islands = 65,
        
        e_faroe_islands = 66,
        
        e_fiji = 67,
        
        e_finland = 68,
        
        e_france = 69,
        
        e_french_guiana = 70,
        
        e_french_polynesia = 71,
        
        e_gabon = 72,
        
        e_gambia = 73,
        
        e_republic_of_georgia = 74,
        
        e_germany = 75,
        
        e_ghana = 76,
        
        e_gibraltar = 77,
        
        /// <summary>
        /// e_great_britain sorts as great and so comes before e_greece.
        /// </summary>
        e_great_britain = 78,
        
        e_greece = 79,
        
        e_greenland = 80,
        
        e_grenada = 81,
        
        e_guadeloupe = 82,
        
        e_guatemala = 83,
        
        e_guinea = 84,
        
        e_guinea_bissau = 85,
        
        e_guyana = 86,
        
        e_haiti = 87,
        
        e_honduras = 88,
        
        e_hong_kong = 89,
        
        e_hungary = 90,
        
        e_iceland = 91,
        
        e_india = 92,
        
        e_indonesia = 93,
        
        e_iran = 94,
        
        e_iraq = 95,
        
        e_ireland = 96,
        
        e_israel = 97,
        
        e_italy = 98,
        
        e_jamaica = 99,
        
        e_japan = 100,
        
        e_jordan = 101,
        
        e_kazakhstan = 102,
        
        e_kenya = 103,
        
        e_kiribati = 104,
        
        /// <summary>
        /// The two Korea entries likewise sort under korea and are placed after e_kiribati.
        /// </summary>
        e_north_korea = 105,
        
        e_south_korea = 106,
        
        e_kuwait = 107,
        
        e_kyrgyzstan = 108,
        
        e_laos = 109,
        
        e_latvia = 110,
        
        e_lebanon = 111,
        
        e_lesotho = 112,
        
        e_liberia = 113,
        
        e_libya = 114,
        
        e_liechtenstein = 115,
        
        e_lithuania = 116,
        
        e_luxembourg = 117,
        
        e_macao = 118,
        
        /// <summary>
        /// e_republic_of_macedonia sorts under macedonia, so it follows e_macao.
        /// </summary>
        e_republic_of_macedonia = 119,
        
        e_madagascar = 120,
        
        e_malawi = 121,
        
        e_malaysia = 122,
        
        e_maldives = 123,
        
        e_mali = 124,
        
        e_malta = 125,
        
        e_martinique = 126,
        
        e_mauritania = 127,
        
        e_mauritius = 128,
        
        e_mexico = 129,
        
        e_moldova = 130,
        
        e_mongolia = 131,
        
        e_montserrat = 132,
        
        e_morocco = 133,
        
        e_mozambique = 134,
        
        e_namibia = 135,
        
        e_nauru = 136,
        
        e_nepal = 137,
        
        e_netherlands = 138,
        
        /// <summary>
        /// e_netherlands_antilles is listed after e_netherlands because its name extends that one.
        /// </summary>
        e_netherlands_antilles = 139,
        
        e_new_caledonia = 140,
        
        e_new_zealand = 141,
        
        e_nicaragua = 142,
        
        e_niger = 143,
        
        e_nigeria = 144,
        
        e_norway = 145,
        
        e_oman = 146,
        
        e_pakistan = 147,
        
        e_panama = 148,
        
        e_papua_new_guinea = 149,
        
        e_paraguay = 150,
        
        e_peru = 151,
        
        e_philippines = 152,
        
        e_pitcairn_island = 153,
        
        e_poland = 154,
        
        e_portugal = 155,
        
        e_qatar = 156,
        
        e_reunion = 157,
        
        e_romania = 158,
        
        e_russia = 159,
        
        e_rwanda = 160,
        
        /// <summary>
        /// Saint names are spelled st_ but sort as saint, ahead of e_san_marino.
        /// </summary>
        e_st_christopher_and_nevis = 161,
        
        e_st_helena = 162,
        
        e_st_lucia = 163,
        
        e_st_pierre_and_miquelon = 164,
        
        e_st_vincent_and_grenadines = 165,
        
        e_san_marino = 166,
        
        e_sao_tome_and_principe = 167,
        
        e_saudi_arabia = 168,
        
        e_senegal = 169,
        
        /// <summary>
        /// This member is kept at 170 beside e_serbia at 217 and e_montenegro at 218. Removing it
        /// would leave 170 without a name, and any data holding 170 would then no longer map to a
        /// member.
        /// </summary>
        e_serbia_montenegro_deprecated = 170,
        
        e_seychelles = 171,
        
        e_sierra_leone = 172,
        
        e_singapore = 173,
        
        /// <summary>
        /// e_slovak_republic sorts by its first word, unlike the republic_of entries, so it follows
        /// e_singapore.
        /// </summary>
        e_slovak_republic = 174,
        
        e_slovenia = 175,
        
        e_solomon_islands = 176,
        
        e_somalia = 177,
        
        /// <summary>
        /// e_south_africa sorts by its full name, unlike the Korea entries, so it comes after
        /// e_somalia.
        /// </summary>
        e_south_africa = 178,
        
        e_spain = 179,
        
        e_sri_lanka = 180,
        
        e_sudan = 181,
        
        e_suriname = 182,
        
        e_swaziland = 183,
        
        e_sweden = 184,
        
        e_switzerland = 185,
        
        e_syria = 186,
        
        e_taiwan = 187,
        
        e_tajikistan = 188,
        
        e_tanzania = 189,
        
        e_thailand = 190,
        
        e_togo = 191,
        
        e_tonga = 192,
        
        e_trinidad_and_tobago = 193,
        
        e_tristan_da_cunha = 194,
        
        e_tunisia = 195,
        
        e_turkey = 196,
        
        e_turkmenistan = 197,
        
        e_turks_and_caicos_islands = 198,
        
        e_tuvalu = 199,
        
        e_uganda = 200,
        
        e_ukraine = 201,
        
        e_united_arab_emirates = 202,
        
        /// <summary>
        /// e_united_states is 203, placed by the alphabet like every other entry rather than first.
        /// </summary>
        e_united_states = 203,
        
        e_uruguay = 204,
        
        e_uzbekistan = 205,
        
        e_vanuatu = 206,
        
        e_vatican_city = 207,
        
        e_venezuela = 208,
        
        e_vietnam = 209,
        
        e_wallis_and_futuna = 210,
        
        /// <summary>
        /// e_western_samoa sorts under western, after e_wallis_and_futuna.
        /// </summary>
        e_western_samoa = 211,
        
        e_yemen = 212,
        
        e_zambia = 213,
        
        /// <summary>
        /// e_zimbabwe, at 214, ends the alphabetical run.
        /// </summary>
        e_zimbabwe = 214,
        
        /// <summary>
        /// From 215 on, entries are appended in no alphabetical order, each taking the next number,
        /// so sorting by value no longer sorts by name.
        /// </summary>
        e_marshall_islands = 215,
        
        e_micronesia = 216,
        
        /// <summary>
        /// e_serbia and e_montenegro take the next two numbers as separate members.
        /// </summary>
        e_serbia = 217,
        
        e_montenegro = 218,
        
        e_kosovo = 219,
        
        e_curacao = 220,
        
        e_sint_maarten = 221,
        
        e_bonaire = 222,
        
        /// <summary>
        /// e_south_sudan is appended at 223 rather than placed beside e_south_africa; a new country
        /// takes 224 so that no stored number shifts.
        /// </summary>
        e_south_sudan = 223,
    }
}
