/*
 * Decodes a four-byte rate category value into numeric fields and renders them as English text.
 * The constructor reads the mail class from the high nibble of value[3] and picks one of six bit
 * layouts for the rest; any field the chosen layout does not touch stays 0. Description then reads
 * those fields, asks the static displayMasks table which lines that class shows, and casts each
 * field to the enum that names it.
 */
namespace Daltedor.Common.RateCategory {
  using System;
  using System.Collections.Generic;
  using System.Text;

  public class DataLayout {

    [Flags]
    enum FieldVisibility {
      None = 0,
      MailClass = 0x01,
      PriceCategory = 0x02,
      FlatRate = 0x04,
      PieceShape = 0x08,
      Zone = 0x010,
      CubicTier = 0x20,
      Service = 0x40,
      Machinable = 0x80,
      PackageServiceSubType = 0x0100,
      SortType = 0x0200,
      PieceCategory = 0x0400,
      PriceGroup = 0x0800,
      ExpressService = 0x1000,
      PackageServicesMachinable = 0x2000,
      PriorityMailOpenAndDistribute = 0x4000,
    }

    /// <summary>
    /// This is the caller's array itself, not a copy, and the decoded fields are not recomputed if
    /// its bytes change later.
    /// </summary>
    public byte[] Value;

    // Dynamic UI
    static readonly Dictionary<MailClass, FieldVisibility> displayMasks = new Dictionary<MailClass, FieldVisibility>();

    public UInt32 mailClass;      // 4 bits
    public UInt32 priceCategory;    // 4 bits
    public UInt32 flatRate;       // 1 bit
    public UInt32 pieceShape;     // 5 bits
    public UInt32 zone;         // 4 bits
    public UInt32 cubicTier;      // 4 bits
    public UInt32 service;        // 4 bits
    public UInt32 machinable;     // 2 bits
    public UInt32 packageServiceSubType;
    public UInt32 sortType;       // 3 bits
    public UInt32 pieceCategory;    // 4 bits
    public UInt32 priceGroup;       // 5 bits
    /// <summary>
    /// Only the Priority Mail layout fills this; any other class leaves it 0.
    /// </summary>
    public UInt32 pmod;       // 4 Bits

    /// <summary>
    /// A class without an entry here gets only its mail class line from Description.
    /// </summary>
    static DataLayout() {
      // Initialize our mail class dynamic UI
      displayMasks.Add(MailClass.None, FieldVisibility.None);
      displayMasks.Add(MailClass.PriorityMail, FieldVisibility.PriceCategory | FieldVisibility.FlatRate | FieldVisibility.PieceShape | FieldVisibility.Zone | FieldVisibility.CubicTier | FieldVisibility.PriorityMailOpenAndDistribute);
      displayMasks.Add(MailClass.ExpressMail, FieldVisibility.PriceCategory | FieldVisibility.PieceShape | FieldVisibility.Zone | FieldVisibility.ExpressService);
      displayMasks.Add(MailClass.FirstClass, FieldVisibility.PriceCategory | FieldVisibility.PieceShape | FieldVisibility.Machinable);
      displayMasks.Add(MailClass.PackagesServices, FieldVisibility.PriceCategory | FieldVisibility.Zone | FieldVisibility.PackageServiceSubType | FieldVisibility.SortType | FieldVisibility.PackageServicesMachinable);
      displayMasks.Add(MailClass.StandardMail, FieldVisibility.PriceCategory | FieldVisibility.PieceShape);
      // Periodicals have no layout of their own; only the fixed piece shape line is shown.
      displayMasks.Add(MailClass.Periodicals, FieldVisibility.PieceShape);
      displayMasks.Add(MailClass.International, FieldVisibility.PriceCategory | FieldVisibility.PieceShape | FieldVisibility.PieceCategory | FieldVisibility.PriceGroup);
    }

    /// <summary>
    /// Every path reads value[3] first, so a null array throws NullReferenceException and one
    /// shorter than four bytes throws IndexOutOfRangeException; bytes past index 3 are ignored.
    /// </summary>
    public DataLayout(byte[] value) {
      Value = value;

      // For value[3] = 0x3B this gives 3, Priority Mail. Classes 0 (None), 4 (Periodicals) and 8
      // to 15 match no branch, so every other field stays 0.
      mailClass = (UInt32)(value[3] & 0xf0) >> 4;
      // In the Priority layout, value[3] bits 3-1 are the price category and bit 0 is the
      // flat-rate bit, and value[2] bits 7-3 are a five-bit piece shape. With value[3] = 0x3B,
      // priceCategory is 0x0A >> 1 = 5 and flatRate is 1.
      if (mailClass == (UInt32)(MailClass.PriorityMail)) {
        priceCategory = (UInt32)(value[3] & 0x0e) >> 1;
        flatRate = (UInt32)(value[3] & 0x1);
        pieceShape = (UInt32)(value[2] & 0xF8) >> 3;
        // The zone straddles two bytes: value[2] bits 2-0 are its top three bits and value[1] bit
        // 7 is its lowest. With value[2] = 0x2D and value[1] = 0x80, pieceShape is 5 and zone is
        // (5 << 1) | 1 = 11.
        UInt32 tmpZone = (UInt32)(value[2] & 0x07) << 1;
        UInt32 tmpZoneLsb = (UInt32)(value[1] & 0x80) >> 7;
        zone = tmpZone | tmpZoneLsb;
        cubicTier = (UInt32)(value[1] & 0x78) >> 3;
        // PMOD also straddles two bytes: value[1] bits 2-0 sit above value[0] bit 7, so value[1] =
        // 0x03 with value[0] = 0x80 gives 7. No other layout reads value[0].
        UInt32 tmpPmodMsb = (UInt32)(value[1] & 0x07) << 1;
        UInt32 tmpPmodLsb = (UInt32)((value[0] & 0xff) >> 7);
        pmod = tmpPmodMsb | tmpPmodLsb;
      } else if (mailClass == (UInt32)(MailClass.ExpressMail)) {
        priceCategory = (UInt32)(value[3] & 0x0f);
        pieceShape = (UInt32)(value[2] & 0xF0) >> 4;
        zone = (UInt32)(value[2] & 0x0f);
        service = (UInt32)(value[1] & 0x0f);
        pmod = 0;
      } else if (mailClass == (UInt32)(MailClass.FirstClass)) {
        priceCategory = (UInt32)(value[3] & 0x0f);
        pieceShape = (UInt32)(value[2] & 0xF0) >> 4;
        machinable = (UInt32)(value[2] & 0x0c) >> 2;
        pmod = 0;
      } else if (mailClass == (UInt32)(MailClass.PackagesServices)) {
        priceCategory = (UInt32)(value[3] & 0x0f);
        packageServiceSubType = (UInt32)(value[2] & 0xF0) >> 4;
        zone = (UInt32)(value[2] & 0x0f);
        machinable = (UInt32)(value[1] & 0x80) >> 7;
        sortType = (UInt32)(value[1] & 0x70) >> 4;
        pmod = 0;
      } else if (mailClass == (UInt32)(MailClass.StandardMail)) {
        priceCategory = (UInt32)(value[3] & 0x0f);
        pieceShape = (UInt32)(value[2] & 0xF0) >> 4;
        pmod = 0;
      } else if (mailClass == (UInt32)(MailClass.International)) {
        priceCategory = (UInt32)(value[3] & 0x0e) >> 1;
        UInt32 tmpSubClassMsb = (UInt32)(value[3] & 0x01);
        UInt32 tmpSubClassLsb = (UInt32)((value[2] & 0xf8) >> 5);
        pieceCategory = (tmpSubClassMsb << 3) | tmpSubClassLsb;
        pieceShape = (UInt32)((value[2] & 0x1f)) >> 1;
        UInt32 tmpPriceGroupMsb = (UInt32)(value[2] & 0x01);
        UInt32 tmpPriceGroupLsb = (UInt32)((value[1] & 0xf0) >> 4);
        priceGroup = (tmpPriceGroupMsb << 4) | tmpPriceGroupLsb;
        pmod = 0;
      }
    }

    public string Description {
      get {
        // Public display always in English.
        StringBuilder desc = new StringBuilder();

        MailClass mailClassEnum = (MailClass)mailClass;

        desc.AppendLine("Mail class: " + mailClassEnum.GetDescription());
        if (!displayMasks.ContainsKey(mailClassEnum))
          return desc.ToString();

        // The same shape number means different things in different classes, so each class has its
        // own enum: 5 is OtherThanFlatRate in PriorityMailPieceCharacter but LargeFlatRate in
        // StandardMailPieceCharacter.
        if ((displayMasks[mailClassEnum] & FieldVisibility.PieceShape) != 0) {
          switch (mailClassEnum) {
            case MailClass.ExpressMail:
              desc.AppendLine("Piece shape: " + ((ExpressMailMailPieceCharacter)pieceShape).GetDescription());
              break;

            case MailClass.FirstClass:
              desc.AppendLine("Piece shape: " + ((FirstClassMailPieceCharacter)pieceShape).GetDescription());
              break;

            case MailClass.International:
              desc.AppendLine("Piece shape: " + ((InternationalMailMailPieceCharacter)pieceShape).GetDescription());
              break;

            case MailClass.PackagesServices:
              desc.AppendLine("Piece shape: Package");// There is no enum for this field.
              break;

            case MailClass.Periodicals:
              desc.AppendLine("Piece shape: Periodical");//There is no enum for this field.
              break;

            case MailClass.PriorityMail:
              desc.AppendLine("Piece shape: " + ((PriorityMailPieceCharacter)pieceShape).GetDescription());
              break;

            case MailClass.StandardMail:
              desc.AppendLine("Piece shape: " + ((StandardMailPieceCharacter)pieceShape).GetDescription());
              break;
          }
        }

        if ((displayMasks[mailClassEnum] & FieldVisibility.PriceCategory) != 0) {
          desc.Append("Price category: ");
          // InternationalContract and InternationalCommercialPlus share the values 3 and 4 with
          // CommercialPlus and Contract, so the cast cannot tell them apart. International
          // therefore prints fixed words, while other classes still go through the cast.
          if (mailClassEnum == MailClass.International && priceCategory == (uint)(PriceCategory.InternationalContract))
            desc.AppendLine("Contract");
          else if (mailClassEnum == MailClass.International && priceCategory == (uint)(PriceCategory.InternationalCommercialPlus))
            desc.AppendLine("CommercialPlus");
          else
            desc.AppendLine(((PriceCategory)priceCategory).GetDescription());
        }

        if ((displayMasks[mailClassEnum] & FieldVisibility.FlatRate) != 0)
          desc.AppendLine("Flat rate: " + ((FlatRate)flatRate).GetDescription());
        if ((displayMasks[mailClassEnum] & FieldVisibility.Zone) != 0)
          desc.AppendLine("Zone: " + ((Zone)zone).GetDescription());
        if ((displayMasks[mailClassEnum] & FieldVisibility.CubicTier) != 0)
          desc.AppendLine("Cubic tier: " + ((CubicTier)cubicTier).GetDescription());
        // Service and ExpressService both read the service field; only the class's mask decides
        // which enum names it.
        if ((displayMasks[mailClassEnum] & FieldVisibility.Service) != 0)
          desc.AppendLine("Service: " + ((Service)service).GetDescription());
        if ((displayMasks[mailClassEnum] & FieldVisibility.ExpressService) != 0)
          desc.AppendLine("Service: " + ((ExpressServices)service).GetDescription());
        if ((displayMasks[mailClassEnum] & FieldVisibility.Machinable) != 0)
          desc.AppendLine("Machinable: " + ((Machinable)machinable).GetDescription());
        if ((displayMasks[mailClassEnum] & FieldVisibility.PackageServicesMachinable) != 0)
          desc.AppendLine("Machinable: " + ((PackageServicesMachinable)machinable).GetDescription());
        if ((displayMasks[mailClassEnum] & FieldVisibility.PackageServiceSubType) != 0)
          desc.AppendLine("Package service subtype: " + ((PackageServiceSubType)packageServiceSubType).GetDescription());
        if ((displayMasks[mailClassEnum] & FieldVisibility.SortType) != 0)
          desc.AppendLine("Sort type: " + ((SortType)sortType).GetDescription());
        // pieceCategory can span 0 to 15, but InternationalSubClass names only 0 to 3. In the same
        // way, priceGroup can span 0 to 31 while only 1 to 17 are named.
        if ((displayMasks[mailClassEnum] & FieldVisibility.PieceCategory) != 0)
          desc.AppendLine("Piece category: " + ((InternationalSubClass)pieceCategory).GetDescription());
        if ((displayMasks[mailClassEnum] & FieldVisibility.PriceGroup) != 0)
          desc.AppendLine("Price group: " + ((PriceGroup)priceGroup).GetDescription());
        if ((displayMasks[mailClassEnum] & FieldVisibility.PriorityMailOpenAndDistribute) != 0)
          desc.AppendLine("PMOD: " + ((PriorityMailOpenAndDistribute)pmod).GetDescription());

        return desc.ToString();

      }

    }
  }
}
