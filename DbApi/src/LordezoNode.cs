/*
 * Wraps an XmlNode together with its owning LordezoDocument, so a print element tree can be built
 * by chaining AddChild and AddValue. Nodes made through the instance Create share the parent's
 * document, and every edit goes through that document's methods rather than the raw XML.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Web;

namespace DbApi
{
  public class LordezoNode
  {
    private LordezoDocument bp;
    private XmlNode xml;

    private LordezoNode(XmlNode xml)
    {
      this.xml = xml;
    }

    private static LordezoNode Create(LordezoDocument doc, XmlNode xml)
    {
      return new LordezoNode(xml) { bp = doc };
    }

    private LordezoNode Create(XmlNode xml)
    {
      return new LordezoNode(xml) { bp = this.bp };
    }

    internal static LordezoNode CreateNewPrintElement()
    {
      LordezoDocument doc = LordezoDocument.CreateNewDocument();
      return Create(doc, doc.PrintElement);
    }

    internal LordezoNode AddChild(string name)
    {
      return this.Create(bp.AddChild(xml, name));
    }

    internal LordezoNode AddValue(string name, object value)
    {
      // Returns null and adds nothing when value is null, so callers must check the result before
      // chaining on it.
      LordezoNode node = null;
      if (value != null)
      {
        value.ToString();
        node = this.Create(bp.AddChildValue(xml, name, value));
      }
      return node;
    }

    internal LordezoNode AddString(string name, string value, int maxLength)
    {
      // A maxLength of zero or less means no limit. For example, "ABCDEF" with maxLength 4 is
      // stored as "ABCD".
      if ((maxLength > 0) && (value != null) && (value.Length > maxLength))
      {
        value = value.Substring(0, maxLength);
      }
      return AddValue(name, value);
    }

    internal void AddWeight(double weightInOunces)
    {
      // Splits ounces into whole pounds plus leftover ounces: 40 oz gives WeightLb 2 and WeightOz
      // 8, while 10 oz gives only WeightOz 10.
      int pounds = (int)Math.Truncate(weightInOunces / 16.0);
      if (pounds == 0)
      {
        AddValue("WeightOz", weightInOunces);
      }
      else
      {
        AddValue("WeightLb", pounds);
        AddValue("WeightOz", weightInOunces % 16.0d);
      }
    }

    internal LordezoNode GetOrAddChild(string name)
    {
      return this.Create(bp.GetOrAddChildNode(xml, name));
    }

    internal LordezoDocument Document
    {
      get
      {
        return bp;
      }
    }

    /// <summary>
    /// The wrapped node must be an XmlElement; otherwise the as-cast yields null and the call
    /// throws.
    /// </summary>
    internal void SetAttribute(string name, string value)
    {
      (xml as XmlElement).SetAttribute(name, value);
    }

  }
}
