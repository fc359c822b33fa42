/*
 * Describes each NetStamps sheet or roll layout as one immutable record and keeps the whole set in
 * a compiled-in static table with lookup by name. A record gives the label grid (NumRows by
 * NumColumns) and a serial number pattern. It also holds a background image, three per-label
 * images for the empty, used and printed states, pixel sizes, offsets and gaps, an IBILite flag
 * and a MediaID. The table is built when NetStampsLayoutElementCollection is first used, and its
 * static constructor indexes every record by Name. GetFromName reads that index, and
 * NetStampsLayoutSection returns the table itself.
 */
using System.Collections.Generic;

namespace daltedor.altalix.rates.Configurations
{
    /// <summary>
    /// Has no setters: every value is fixed by the constructor, so a layout changes only by editing
    /// its table row.
    /// </summary>
    public class NetStampsLayoutElement
    {
        private string name_;
        private string description_;
        private string serialNumberPattern_;
        private int numRows_;
        private int numColumns_;
        private string backgroundImagePath_;
        private int backgroundImageWidthPx_;
        private int backgroundImageHeightPx_;
        private string emptyNetStampImagePath_;
        private string usedNetStampImagePath_;
        private string printedNetStampImagePath_;
        private int netStampImageWidthPx_;
        private int netStampImageHeightPx_;
        private int row1StartsAtPx_;
        private int column1StartsAtPx_;
        private int horizontalSpaceBetweenNetStampsPx_;
        private int verticalSpaceBetweenNetStampsPx_;
        private bool ibiLite_;
        private int mediaID_;

        /// <summary>
        /// Takes all nineteen values positionally, so each table row must follow this exact order.
        /// Many neighbours share a type, such as the six pixel ints before ibiLite, so swapping two
        /// of them still compiles but yields a different layout.
        /// </summary>
        public NetStampsLayoutElement(
            string name,
            string description,
            string serialNumberPattern,
            int numRows,
            int numColumns,
            string backgroundImagePath,
            int backgroundImageWidthPx,
            int backgroundImageHeightPx,
            string emptyNetStampImagePath,
            string usedNetStampImagePath,
            string printedNetStampImagePath,
            int netStampImageWidthPx,
            int netStampImageHeightPx,
            int row1StartsAtPx,
            int column1StartsAtPx,
            int horizontalSpaceBetweenNetStampsPx,
            int verticalSpaceBetweenNetStampsPx,
            bool ibiLite,
            int mediaID
            )
        {
            name_ = name;
            description_ = description;
            serialNumberPattern_ = serialNumberPattern;
            numRows_ = numRows;
            numColumns_ = numColumns;
            backgroundImagePath_ = backgroundImagePath;
            backgroundImageWidthPx_ = backgroundImageWidthPx;
            backgroundImageHeightPx_ = backgroundImageHeightPx;
            emptyNetStampImagePath_ = emptyNetStampImagePath;
            usedNetStampImagePath_ = usedNetStampImagePath;
            printedNetStampImagePath_ = printedNetStampImagePath;
            netStampImageWidthPx_ = netStampImageWidthPx;
            netStampImageHeightPx_ = netStampImageHeightPx;
            row1StartsAtPx_ = row1StartsAtPx;
            column1StartsAtPx_ = column1StartsAtPx;
            horizontalSpaceBetweenNetStampsPx_ = horizontalSpaceBetweenNetStampsPx;
            verticalSpaceBetweenNetStampsPx_ = verticalSpaceBetweenNetStampsPx;
            ibiLite_ = ibiLite;
            mediaID_ = mediaID;
        }

        public string Name
        {
            get
            {
                return name_;
            }
        }

        /// <summary>
        /// Free text that this class never interprets; one row's description begins with "hidden:".
        /// </summary>
        public string Description
        {
            get
            {
                return description_;
            }
        }

        /// <summary>
        /// Holds the pattern text only; nothing in this class compiles or applies it. In the table
        /// the backslashes are doubled for C#, so "^A\\d{5}$" in source is the regex ^A\d{5}$,
        /// which matches "A12345" but not "A1234".
        /// </summary>
        public string SerialNumberPattern
        {
            get
            {
                return serialNumberPattern_;
            }
        }

        /// <summary>
        /// NumRows times NumColumns gives the label count per sheet: 5×5 = 25 for Traditional and
        /// 8×3 = 24 for Themed, matching their descriptions.
        /// </summary>
        public int NumRows
        {
            get
            {
                return numRows_;
            }
        }

        public int NumColumns
        {
            get
            {
                return numColumns_;
            }
        }

        /// <summary>
        /// Stored as a site-relative path string beginning with /label/netstamps/; this class never
        /// opens the file.
        /// </summary>
        public string BackgroundImagePath
        {
            get
            {
                return backgroundImagePath_;
            }
        }

        public int BackgroundImageWidthPx
        {
            get
            {
                return backgroundImageWidthPx_;
            }
        }

        public int BackgroundImageHeightPx
        {
            get
            {
                return backgroundImageHeightPx_;
            }
        }

        public string EmptyNetStampImagePath
        {
            get
            {
                return emptyNetStampImagePath_;
            }
        }

        public string UsedNetStampImagePath
        {
            get
            {
                return usedNetStampImagePath_;
            }
        }

        public string PrintedNetStampImagePath
        {
            get
            {
                return printedNetStampImagePath_;
            }
        }

        public int NetStampImageWidthPx
        {
            get
            {
                return netStampImageWidthPx_;
            }
        }

        public int NetStampImageHeightPx
        {
            get
            {
                return netStampImageHeightPx_;
            }
        }

        /// <summary>
        /// Read as a grid, Traditional's values fit inside its 264×343 background. Across: 17 +
        /// 5×41 + 4×7 = 250 px. Down: 22 + 5×55 + 4×9 = 333 px.
        /// </summary>
        public int Row1StartsAtPx
        {
            get
            {
                return row1StartsAtPx_;
            }
        }

        public int Column1StartsAtPx
        {
            get
            {
                return column1StartsAtPx_;
            }
        }

        public int HorizontalSpaceBetweenNetStampsPx
        {
            get
            {
                return horizontalSpaceBetweenNetStampsPx_;
            }
        }

        public int VerticalSpaceBetweenNetStampsPx
        {
            get
            {
                return verticalSpaceBetweenNetStampsPx_;
            }
        }

        public bool IBILite
        {
            get
            {
                return ibiLite_;
            }
        }

        /// <summary>
        /// Not unique: RollTypeSorD and NetStamp128x128Rot90 both use 524, so it cannot serve as a
        /// key back to a single layout.
        /// </summary>
        public int MediaID
        {
            get
            {
                return mediaID_;
            }
        }
    }

    public static class NetStampsLayoutElementCollection
    {
        /// <summary>
        /// Several rows share values. PhotoLandscape and PhotoPortrait have identical background,
        /// label size, offset and spacing numbers, and PhotoLandscapeHS reuses the landscape
        /// images. NetStamp128x128Rot90 reuses the RollTypeSorD images, background size, label size
        /// and offsets, differing only in grid, spacing and pattern. An edit to one of these rows
        /// therefore does not carry over to the others.
        /// </summary>
        private static NetStampsLayoutElement[] netStampLayouts_ = {
           new NetStampsLayoutElement("Traditional","The 2-series and A-series NetStamps. 25 labels (5x5) on letter sized sheet with full 40x40 DataMatrix barcode.","^2\\d{8}$|^A\\d{5}$",5,5,"/label/netstamps/traditional-bk.gif",264,343,"/label/netstamps/traditional-empty.gif","/label/netstamps/traditional-used.gif","/label/netstamps/traditional-printed.gif",41,55,22,17,7,9,true,504),
	       new NetStampsLayoutElement("Standard","The C-series and V-series NetStamps. 25 labels (5x5) on letter sized sheet with IBI-Lite 12x36 DataMatrix barcode.","^[CV]\\d{5}$",5,5,"/label/netstamps/standard-bk.gif",264,343,"/label/netstamps/standard-empty.gif","/label/netstamps/standard-used.gif","/label/netstamps/standard-printed.gif",41,41,35,17,7,23,true,518),
		   new NetStampsLayoutElement("Promotional","The 9-series NetStamps promo paper. 10 labels (2x5) on letter sized sheet with full 40x40 DataMatrix barcode.","^9\\d{8}$",2,5,"/label/netstamps/promo-bk.gif",264,343,"/label/netstamps/promo-empty.gif","/label/netstamps/promo-used.gif","/label/netstamps/promo-printed.gif",41,55,211,17,7,9,true,506),
		   new NetStampsLayoutElement("Themed","The K-series themed NetStamps. 24 labels (8x3) on letter sized sheet with IBI-Lite 12x36 DataMatrix barcode.","^K\\d{5}$",8,3,"/label/netstamps/themed-bk.gif",264,343,"/label/netstamps/themed-empty.gif","/label/netstamps/themed-used.gif","/label/netstamps/themed-printed.gif",66,34,21,17,18,5,true,519),
		   new NetStampsLayoutElement("PhotoLandscape","The L-series and ML-series photo NetStamps in landscape orientation. 24 labels (8x3) on letter sized sheet with IBI-Lite 12x36 DataMatrix barcode.","^ML\\d{4}$|^L\\d{5}$",8,3,"/label/netstamps/landscape-bk.gif",264,343,"/label/netstamps/landscape-empty.gif","/label/netstamps/landscape-used.gif","/label/netstamps/landscape-printed.gif",70,34,19,18,9,6,true,521),
		   new NetStampsLayoutElement("PhotoPortrait","The P-series and MP-series photo NetStamps in portrait orientation. 24 labels (8x3) on letter sized sheet with IBI-Lite 12x36 DataMatrix barcode.","^MP\\d{4}$|^P\\d{5}$",8,3,"/label/netstamps/portrait-bk.gif",264,343,"/label/netstamps/portrait-empty.gif","/label/netstamps/portrait-used.gif","/label/netstamps/portrait-printed.gif",70,34,19,18,9,6,true,522),
		   new NetStampsLayoutElement("ReturnAddress","The R-series NetStamps with return address labels. 20 labels (5x4) on letter sized sheet with IBI-Lite 12x36 DataMatrix barcode.","^R\\d{5}$",5,4,"/label/netstamps/return-bk.gif",264,343,"/label/netstamps/return-empty.gif","/label/netstamps/return-used.gif","/label/netstamps/return-printed.gif",59,63,17,17,0,0,true,523),
		   new NetStampsLayoutElement("Alternate","The B-series NetStamps. 25 labels (5x5) on letter sized sheet with IBI-Lite 12x36 DataMatrix barcode.","^B\\d{5}$",5,5,"/label/netstamps/bseries-bk.gif",264,343,"/label/netstamps/bseries-empty.gif","/label/netstamps/bseries-used.gif","/label/netstamps/bseries-printed.gif",41,41,25,18,7,23,true,528),
		   new NetStampsLayoutElement("PhotoLandscapeHS","The H-series NetStamps for Northwind in landscape orientation. 24 labels (8x3) on letter sized sheet with IBI-Lite 12x36 DataMatrix barcode.","^H\\d{5}$",8,3,"/label/netstamps/landscape-bk.gif",264,343,"/label/netstamps/landscape-empty.gif","/label/netstamps/landscape-used.gif","/label/netstamps/landscape-printed.gif",56,38,19,18,24,6,true,529),
		   new NetStampsLayoutElement("RollTypeSorD","The S or D series NetStamps.  From 1 to 25 labels on a roll with IBI-Lite 12x36 DataMatrix barcode.","^S\\d{5}$|D\\d{5}$",25,1,"/label/netstamps/sordSeries-bk.gif",105,321,"/label/netstamps/sordSeries-empty.gif","/label/netstamps/sordSeries-used.gif","/label/netstamps/sordSeries-printed.gif",82,91,18,12,0,26,true,524),
           new NetStampsLayoutElement("NetStamp128x128Rot90","hidden: 1 label with IBI-Lite 12x36 DataMatrix barcode.","unused",1,1,"/label/netstamps/sordSeries-bk.gif",105,321,"/label/netstamps/sordSeries-empty.gif","/label/netstamps/sordSeries-used.gif","/label/netstamps/sordSeries-printed.gif",82,91,18,12,0,0,true,524),
		   new NetStampsLayoutElement("PromoPaper20NetStamps","The L-series photo NetStamps in landscape orientation. 9 labels (3x3) on letter sized sheet with IBI-Lite 12x36 DataMatrix barcode.","^WN\\d{4}$",3,3,"/label/netstamps/PromoPaper20-bk.gif",266,345,"/label/netstamps/PromoPaper20-empty.gif","/label/netstamps/PromoPaper20-used.gif","/label/netstamps/PromoPaper20-printed.gif",71,34,214,18,9,6,true,530),
        };

        /// <summary>
        /// Filled once by the static constructor and only read afterwards; names must be unique, or
        /// Add throws during type initialization.
        /// </summary>
        private static Dictionary<string, NetStampsLayoutElement> nameToLayoutMap_ = new Dictionary<string, NetStampsLayoutElement>();

        /// <summary>
        /// Exact, case-sensitive match on Name; returns null when nothing matches, so "traditional"
        /// in lower case finds nothing.
        /// </summary>
        public static NetStampsLayoutElement GetFromName(string name)
        {
            if (!nameToLayoutMap_.ContainsKey(name))
            {
                return null;
            }
            return nameToLayoutMap_[name];
        }

        /// <summary>
        /// Runs after the field initializers above, so the table and the empty dictionary already
        /// exist, and every row is indexed before the first lookup.
        /// </summary>
        static NetStampsLayoutElementCollection()
        {
            foreach (NetStampsLayoutElement l in netStampLayouts_)
            {
                nameToLayoutMap_.Add(l.Name, l);
            }
        }

        /// <summary>
        /// Returns the shared array itself on each call, in table order.
        /// </summary>
        public static NetStampsLayoutElement[] NetStampsLayouts
        {
            get
            {
                return netStampLayouts_;
            }
        }
    }

    /// <summary>
    /// Only wraps NetStampsLayoutElementCollection.NetStampsLayouts; GetElements and
    /// ElementsInstance add no filtering or copying.
    /// </summary>
    public static class NetStampsLayoutSection
    {
        private static NetStampsLayoutElement[] GetElements()
        {
            return NetStampsLayoutElementCollection.NetStampsLayouts;
        }

        public static NetStampsLayoutElement[] ElementsInstance
        {
            get
            {
                return GetElements();
            }
        }       

    }
}
