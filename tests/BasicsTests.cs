using System;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using TORBENIX.Basics;
using Xunit;

namespace TORBENIX.Tests
{
  public class TimestampTests
  {
    [Fact]
    public void ArithmeticComparisonAndTextForms()
    {
      Timestamp a = new Timestamp(1, 2, 3, 456);
      Timestamp b = new Timestamp(a);
      Assert.True(a == b);
      Assert.Equal(3723456L + 1000L, (a + 1000).GetAsTimeSpan.Ticks / TimeSpan.TicksPerMillisecond);
      Assert.True(a - 456 < a);
      Assert.Equal(1, a.CompareTo(new Timestamp(0)));
      Assert.Equal("01:02:03", a.ToString());
      Assert.Equal("01:02:03.456", a.ToStringMilli());
      Assert.Equal("1:02:03:11", a.ToString("KK:MM:SS:FF"));
      Assert.Equal(27000035L, new Timestamp(1000).GetAsPcrPtsTimestamp);
    }

    [Fact]
    public void FramesAreCountedAt25PerSecondAndHoursStayUnpadded()
    {
      Assert.Equal("0:00:00:00", new Timestamp(39).ToString("KK:MM:SS:FF"));
      Assert.Equal("0:00:00:24", new Timestamp(999).ToString("KK:MM:SS:FF"));
      Assert.Equal("25:00:00:00", new Timestamp(25, 0, 0).ToString("KK:MM:SS:FF"));
      Assert.Equal("00:59", new Timestamp(0, 0, 59).ToString("MM:SS"));
    }

    [Fact]
    public void PcrValuesWrapAtTheirLimit()
    {
      long max = 0x200000000L * 300L;
      Timestamp late = new Timestamp(max / 27000L + 1000);
      Assert.Equal(late.GetAsPcrPtsTimestamp % max, late.GetAsPcrPtsTimestampWraped);
      Assert.True(late.GetAsPcrPtsTimestampWraped < max);
    }

    public class Holder
    {
      public Timestamp Time;
    }

    [Fact]
    public void XmlRoundTripKeepsTheMilliseconds()
    {
      XmlSerializer serializer = new XmlSerializer(typeof(Holder));
      StringWriter writer = new StringWriter();
      serializer.Serialize(writer, new Holder { Time = new Timestamp(0, 1, 2, 3) });
      Holder back = (Holder)serializer.Deserialize(new StringReader(writer.ToString()));
      Assert.Equal(new Timestamp(0, 1, 2, 3), back.Time);
    }
  }

  public class XmlHelperTests
  {
    private static XmlReader Element(Action<XmlWriter> write)
    {
      StringWriter text = new StringWriter();
      using (XmlWriter writer = XmlWriter.Create(text))
      {
        writer.WriteStartElement("e");
        write(writer);
        writer.WriteEndElement();
      }
      XmlReader reader = XmlReader.Create(new StringReader(text.ToString()));
      reader.MoveToContent();
      return reader;
    }

    [Fact]
    public void AttributesComeBackAsWritten()
    {
      Font font = new Font(FontFamily.GenericSansSerif, 9.5F, FontStyle.Bold | FontStyle.Italic);
      XmlReader reader = Element(w =>
      {
        XmlHelper.SafeWriteAttributeString(w, "s", "text");
        XmlHelper.SafeWriteAttributeString(w, "b", "True");
        XmlHelper.SafeWriteAttributeEnum(w, "en", typeof(DayOfWeek), DayOfWeek.Friday);
        XmlHelper.SafeWriteAttributeSize(w, "size", new Size(640, 480));
        XmlHelper.SafeWriteAttributeColor(w, "c", Color.FromArgb(255, 18, 52, 86));
        XmlHelper.SafeWriteAttributeFont(w, "f", font);
      });
      Assert.Equal("text", XmlHelper.SafeReadAttributeString(reader, "s"));
      Assert.True(XmlHelper.SafeReadAttributeBool(reader, "b"));
      Assert.Equal(DayOfWeek.Friday, XmlHelper.SafeReadAttributeEnum(reader, "en", typeof(DayOfWeek)));
      Assert.Equal(new Size(640, 480), XmlHelper.SafeReadAttributeSize(reader, "size"));
      Assert.Equal(Color.FromArgb(18, 52, 86).ToArgb(), XmlHelper.SafeReadAttributeColor(reader, "c").ToArgb());
      Font back = XmlHelper.SafeReadAttributeFont(reader, "f");
      Assert.Equal(font.Name, back.Name);
      Assert.Equal(FontStyle.Bold | FontStyle.Italic, back.Style);
      Assert.Equal(9.5F, back.Size);
    }

    [Fact]
    public void MissingAndUnparsableAttributes()
    {
      XmlReader reader = Element(w => { w.WriteAttributeString("b", "maybe"); w.WriteAttributeString("en", "Someday"); });
      Assert.Null(XmlHelper.SafeReadAttributeString(reader, "none"));
      Assert.False(XmlHelper.SafeReadAttributeBool(reader, "none"));
      Assert.True(XmlHelper.SafeReadAttributeBool(reader, "none", true));
      Assert.False(XmlHelper.SafeReadAttributeBool(reader, "b", true));
      Assert.Null(XmlHelper.SafeReadAttributeEnum(reader, "en", typeof(DayOfWeek)));
      Assert.Null(XmlHelper.SafeReadAttributeEnum(reader, "none", typeof(DayOfWeek)));
      Assert.Throws<NullReferenceException>(() => XmlHelper.SafeReadAttributeSize(reader, "none"));
    }
  }

  public class LanguageTests
  {
    [Fact]
    public void LookUpsByCodeAndShortName()
    {
      LanguageDef german = new LanguageDef("1031", "German| de |deu");
      LanguageManager.Languages.Add(german);
      try
      {
        Assert.Equal("German", german.ToString());
        Assert.Same(german, LanguageManager.FindByCode("1031"));
        Assert.Same(german, LanguageManager.FindByShortName("DEU"));
        Assert.Null(LanguageManager.FindByCode("1031 "));
        Assert.Null(LanguageManager.FindByShortName("fr"));
        Assert.True(german.CompareTo(new LanguageDef("1033", "English|en")) > 0);
      }
      finally
      {
        LanguageManager.Languages.Remove(german);
      }
    }
  }

  public class RegistryHelperTests
  {
    [Fact]
    public void ReadWriteCountAndDelete()
    {
      string key = @"SOFTWARE\TORBENIX.Tests\" + Guid.NewGuid().ToString("N");
      RegistryHelper registry = new RegistryHelper(Registry.CurrentUser, key);
      try
      {
        Assert.Equal("", registry.Read("Name"));
        Assert.Equal(7, registry.ReadInt("Count", 7));
        Assert.True(registry.Write("Name", "value"));
        Assert.True(registry.Write("Count", 5));
        Assert.Equal("value", registry.Read("Name"));
        Assert.Equal(5, registry.ReadInt("Count", 7));
        Assert.Equal(7, registry.ReadInt("Name", 7));
        Assert.True(registry.SetExistingInt("Count", 6));
        Assert.Equal("6", registry.Read("Count"));
        Assert.Equal(2, registry.ValueCount());
        Assert.True(new RegistryHelper(Registry.CurrentUser, key + @"\Child").Write("x", "y"));
        Assert.Equal(1, registry.SubKeyCount());
        Assert.True(registry.DeleteKey("Child"));
        Assert.Equal(0, registry.SubKeyCount());
      }
      finally
      {
        Assert.True(registry.DeleteSubKeyTree());
      }
      Assert.Equal(0, registry.ValueCount());
      Assert.False(registry.SetExistingInt("Count", 1));
      Assert.False(new RegistryHelper(null, key).Write("Name", "value"));
    }
  }
}
