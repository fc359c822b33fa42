namespace Daltedor.Common.RateCategory {
  using System;
  using System.ComponentModel;

  public static class EnumExtensions {
    /// <summary>
    /// The [Description] text of the member the value names, or the value's own name (its number
    /// when no member has it) where there is no such attribute.
    /// </summary>
    public static string GetDescription(this Enum value) {
      var field = value.GetType().GetField(value.ToString());
      if (field != null) {
        var attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
        if (attributes.Length > 0)
          return attributes[0].Description;
      }
      return value.ToString();
    }
  }
}
