/*
 * Maps a ZIP code to a consolidator ID using a static list assigned from outside.
 * GetConsolidatorID returns 0 when no list is set or the ZIP is not positive, and -1 when nothing
 * matches.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace RateAPI.RateSet.Minimalistic
{
	[JsonObject(MemberSerialization.Fields)]
	public static class ZipToConsolidatorCalculator
	{
		private static List<TableRecord<int, int>> ZipConsolidatorData_;

		public static List<TableRecord<int, int>> ZipConsolidatorData
		{
			get
			{
				return ZipConsolidatorData_;
			}
			set
			{
				ZipConsolidatorData_ = value;
			}
		}

		public static int GetConsolidatorID(int zip)
		{
			if (ZipConsolidatorData_ == null || zip <= 0)
			{
				return 0;
			}

			// Scans from the end, so when two records match the same ZIP the later one wins.
			for (int i = ZipConsolidatorData_.Count - 1; i >= 0; i--)
			{
				if (ZipConsolidatorData_[i].ApplicableRange == zip)
				{
					return ZipConsolidatorData_[i].GetValue(0);
				}
			}

			return -1;
		}
	}
}
