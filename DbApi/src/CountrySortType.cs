namespace DbApi
{
	/// <summary>
	/// Used to determine how the Countries gets sorted. Used with the MapSorter class.
	/// </summary>
	internal enum CountrySortType
	{
		/// <summary>
		/// Used to sort by name using strings. (USA is at the bottom after Spain).
		/// </summary>
		NameAlphabetic,				// Country is determined by name.

		/// <summary>
		/// Same as the NameAlphabetic sort type except the USA is always at the top of the list.
		/// </summary>
		NameUsaAtTop
	}
}
