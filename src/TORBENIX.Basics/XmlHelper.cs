/*
 * Reads and writes typed attribute values on the current element of an XmlReader or XmlWriter. The
 * string, bool and enum readers trace a message on a missing or unparsable attribute and fall back
 * to null, false or a given default. The size, color and font readers parse directly and throw on
 * bad input. Each writer produces the text form its matching reader parses.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Xml;

namespace TORBENIX.Basics
{
  public class XmlHelper
  {
    #region Read

    /// <summary>
    /// Returns null when the attribute is missing; the trace uses the method name as its category.
    /// </summary>
    public static string SafeReadAttributeString(XmlReader reader, string attribute)
    {
      string value = reader.GetAttribute(attribute);
      if (value == null)
        Trace.WriteLine("Attribute '" + attribute + "' not found for element '" + reader.Name + "'", "SafeReadAttributeString");

      return value;
    }

    public static bool SafeReadAttributeBool(XmlReader reader, string attribute)
    {
      bool value;
      string attributeString = reader.GetAttribute(attribute);
      if (attributeString == null)
      {
        Trace.WriteLine("Attribute '" + attribute + "' not found for element '" + reader.Name + "'", "SafeReadAttributeBool");
        return false;
      }
      
      // TryParse accepts "true" or "false" in any letter case but not "1" or "0", and leaves value
      // false when it fails.
      if (!bool.TryParse(attributeString, out value))
        Trace.WriteLine("Cannot parse '" + attributeString + "' for attribute '" + attribute + "'", "SafeReadAttributeBool");
      
      return value;
    }

    /// <summary>
    /// A missing attribute returns defaultValue without a trace, but an unparsable one returns
    /// false, not defaultValue.
    /// </summary>
    public static bool SafeReadAttributeBool(XmlReader reader, string attribute, bool defaultValue)
    {
      string attributeString = reader.GetAttribute(attribute);
      if (attributeString == null)
      {
        return defaultValue;
      }

      bool value;
      if (!bool.TryParse(attributeString, out value))
        Trace.WriteLine("Cannot parse '" + attributeString + "' for attribute '" + attribute + "'", "SafeReadAttributeBool");

      return value;
    }

    #endregion

    #region Write

    public static void SafeWriteAttributeString(XmlWriter writer, string attribute, string value)
    {
      writer.WriteAttributeString(attribute, value);
    }

    #endregion

    #region Enums

    public static Enum SafeReadAttributeEnum(XmlReader reader, string attribute, Type type)
    {
      string attributeString = reader.GetAttribute(attribute);
      if (attributeString == null)
      {
        Trace.WriteLine("Attribute '" + attribute + "' not found for element '" + reader.Name + "'", "SafeReadAttributeEnum");
        return null;
      }

      try
      {
        // Enum.Parse takes a member name (case-sensitive), a comma list or a number; a number with
        // no named member still succeeds. Any failure returns null.
        return (Enum)Enum.Parse(type, attributeString);
      }
      catch
      {
        Trace.WriteLine("Could not parse attributeEnum '" + attributeString  + "' to enum type " + type.Name + ".", "SafeReadAttributeEnum");
        return null;
      }
    }

    public static void SafeWriteAttributeEnum(XmlWriter writer, string attribute, Type type, Enum value)
    {
      // GetName returns null for a value with no single named member, such as a combination of
      // flags.
      writer.WriteAttributeString(attribute, Enum.GetName(type, value));
    }

    #endregion

    #region Size

    public static Size SafeReadAttributeSize(XmlReader reader, string attribute)
    {
      // Expects "WxH", for example "640x480"; a missing attribute throws NullReferenceException on
      // Split.
      string[] values = reader.GetAttribute(attribute).Split('x');
      return new Size(int.Parse(values[0]), int.Parse(values[1]));
    }

    public static void SafeWriteAttributeSize(XmlWriter writer, string attribute, Size size)
    {
      writer.WriteAttributeString(attribute, String.Format("{0:d}x{1:d}", size.Width, size.Height));
    }

    #endregion

    #region Color

    public static Color SafeReadAttributeColor(XmlReader reader, string attribute)
    {
      // Only the low 24 bits are used and alpha becomes 255, so 16711680 gives red 255, green 0,
      // blue 0.
      uint value = (uint)int.Parse(reader.GetAttribute(attribute));
      int r = (int)((value & 0xFF0000) >> 16);
      int g = (int)((value & 0x00FF00) >> 8);
      int b = (int)(value & 0x0000FF);

      return Color.FromArgb(r, g, b);
    }

    public static void SafeWriteAttributeColor(XmlWriter writer, string attribute, Color color)
    {
      // Writes 0xRRGGBB as a decimal number and drops alpha, so pure red becomes "16711680".
      int value = (color.R << 16) | (color.G << 8) | color.B;
      writer.WriteAttributeString(attribute, value.ToString());
    }

    #endregion

    #region Font

    public static Font SafeReadAttributeFont(XmlReader reader, string attribute)
    {
      string[] values = reader.GetAttribute(attribute).Split('#');
      // The format is "Name#Style#Size", e.g. "Arial#Bold, Italic#8.25". Both the size write and
      // float.Parse use the current culture, so a file moved between cultures with different
      // decimal separators may not parse.
      return new Font(values[0], float.Parse(values[2]), (FontStyle)Enum.Parse(typeof(FontStyle), values[1]));
    }

    public static void SafeWriteAttributeFont(XmlWriter writer, string attribute, Font font)
    {
      // "R" writes the float so it parses back to the same value, and Style.ToString writes flags
      // as "Bold, Italic", which Enum.Parse reads back.
      writer.WriteAttributeString(attribute, font.Name + "#" + font.Style.ToString() + "#" + font.Size.ToString("R"));
    }
    #endregion

  }
}
