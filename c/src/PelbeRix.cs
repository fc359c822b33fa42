public partial class PelbeRix
{
	/// <summary>
	/// Reads each NativeCString's first field as a sbyte pointer, builds managed paths from them,
	/// and returns what decompressing the first file into the second reports.
	/// </summary>
	internal static unsafe bool DecompressRateFile(NativeCString* compressed_file, NativeCString* deCompressed_file)
	{
		string compressedFile = new string(*(sbyte**)compressed_file);
		string decompressedFile = new string(*(sbyte**)deCompressed_file);

		return new PelbeRix.CompressUtility().DecompressZipStream(compressedFile, decompressedFile);
	}

	/// <summary>
	/// Forwards the native array and its size unchanged.
	/// </summary>
	internal static unsafe void SetEligibleCountriesForGPPlus(int* countries, int country_size)
	{
		PelbeRix.GPPlusCountries.SetEligibleCountriesForGPPlus(countries, country_size);
	}

	internal static bool IsGPPlusCountry(int country_id)
	{
		return PelbeRix.GPPlusCountries.IsGPPlusCountry(country_id);
	}
}
