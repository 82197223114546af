/*
 * Holds a time position as a whole number of milliseconds and converts it to clock strings,
 * DateTime, TimeSpan, double seconds and 27 MHz PCR/PTS counts. Every constructor, operator and
 * conversion works on the single _timestamp field, so values compare and add by their millisecond
 * counts. The struct serializes under the name "Timestamp" through SerializationInfo, and as plain
 * number text in XML.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;

namespace TORBENIX.Basics
{
  /// <summary>
  /// Act as time stamp
  /// </summary>
  [Serializable]
  public struct Timestamp : IComparable, IXmlSerializable
  {
    // Constants
    private const long MaxPcrValue = 0x200000000L * 300L;

    public const long MS100 = 45 * 60000;
    public const long MS101 = 45 * 60600;
    public const long MS200 = 45 * 120000;
    
    // Internal variables
    private long _timestamp;

    /// <summary>
    /// Standard constructor
    /// </summary>
    public Timestamp(int hours, int minutes, int seconds)
    {
      // For example, 1, 2, 3 gives 3,723,000 ms; the long literals keep the arithmetic in 64 bits.
      _timestamp = hours * 3600000L + minutes * 60000L + seconds * 1000L;
    }

    /// <summary>
    /// Standard constructor
    /// </summary>
    public Timestamp(int hours, int minutes, int seconds, int millisecs)
    {
      _timestamp = hours * 3600000L + minutes * 60000L + seconds * 1000L + millisecs;
    }

    /// <summary>
    /// Standard constructor
    /// </summary>
    public Timestamp(long ts)
    {
      _timestamp = ts;
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    public Timestamp(Timestamp ts)
    {
      _timestamp = ts._timestamp;
    }

    /// <summary>
    /// Standard constructor
    /// </summary>
    public Timestamp(DateTime time)
    {
      // Takes only the time of day and drops the date, so the same clock time on two different
      // days gives equal values.
      _timestamp = time.Hour * 3600000L + time.Minute * 60000L + time.Second * 1000L + time.Millisecond;
    }

    /// <summary>
    /// Standard constructor
    /// </summary>
    public Timestamp(TimeSpan span)
    {
      // Ticks below one millisecond are cut off, not rounded.
      _timestamp = span.Ticks / TimeSpan.TicksPerMillisecond;
    }

    /// <summary>
    /// Standard constructor
    /// </summary>
    public Timestamp(double dsts)
    {
      // The argument is seconds, and the cast truncates: 1.2345 becomes 1234 ms.
      _timestamp = (long)(dsts * 1000);
    }

    /// <summary>
    /// Standard constructor
    /// </summary>
    public Timestamp(SerializationInfo info, StreamingContext ctxt)
    {
      // Reads the entry that GetObjectData writes.
      _timestamp = info.GetInt64("Timestamp");
    }

    public static Timestamp operator +(Timestamp ts1, Timestamp ts2)
    {
      return new Timestamp(ts1._timestamp + ts2._timestamp);
    }

    public static Timestamp operator -(Timestamp ts1, Timestamp ts2)
    {
      return new Timestamp(ts1._timestamp - ts2._timestamp);
    }

    public static Timestamp operator /(Timestamp ts1, Timestamp ts2)
    {
      // Integer division truncates, so 10,000 divided by 3,000 gives 3; a zero divisor throws
      // DivideByZeroException.
      return new Timestamp(ts1._timestamp / ts2._timestamp);
    }

    public static bool operator ==(Timestamp ts1, Timestamp ts2)
    {
      return (ts1._timestamp == ts2._timestamp);
    }

    public static bool operator !=(Timestamp ts1, Timestamp ts2)
    {
      return (ts1._timestamp != ts2._timestamp);
    }

    public static bool operator >(Timestamp ts1, Timestamp ts2)
    {
      return (ts1._timestamp > ts2._timestamp);
    }

    public static bool operator <(Timestamp ts1, Timestamp ts2)
    {
      return (ts1._timestamp < ts2._timestamp);
    }

    public static bool operator >=(Timestamp ts1, Timestamp ts2)
    {
      return (ts1._timestamp >= ts2._timestamp);
    }

    public static bool operator <=(Timestamp ts1, Timestamp ts2)
    {
      return (ts1._timestamp <= ts2._timestamp);
    }

    /// <summary>
    /// Both conversions take the number as raw milliseconds, so assigning 5000 gives 5 seconds.
    /// </summary>
    public static implicit operator Timestamp(int value)
    {
      return new Timestamp(value);
    }

    public static implicit operator Timestamp(long value)
    {
      return new Timestamp(value);
    }

    /// <summary>
    /// Convenience function
    /// </summary>
    public Timestamp AddSeconds(int seconds)
    {
      // seconds * 1000 is computed in int before widening, so it overflows past about 2,147,483
      // seconds.
      return new Timestamp(_timestamp + seconds * 1000);
    }

    [XmlElement]
    public long GetAsPcrPtsTimestamp
    {
      get
      {
        // 27,000 counts per millisecond gives the 27 MHz clock, plus an extra ms/28 term using
        // integer division. For example, 1000 ms gives 27,000,000 + 35 = 27,000,035.
        return _timestamp * 27000L + (long)(0.5 + _timestamp / 28);
      }
    }

    public long GetAsPcrPtsTimestampWraped
    {
      get
      {
        // Wraps modulo 2^33 × 300, the range of a PCR base with its 300-step extension.
        return GetAsPcrPtsTimestamp % MaxPcrValue;
      }
    }

    public DateTime GetAsDateTime
    {
      get
      {
        // Counts from DateTime.MinValue, so 90,000 ms gives 00:01:30 on the first day of that
        // range.
        return new DateTime(_timestamp * TimeSpan.TicksPerMillisecond);
      }
    }

    public TimeSpan GetAsTimeSpan
    {
      get
      {
        return new TimeSpan(_timestamp * TimeSpan.TicksPerMillisecond);
      }
    }

    public double GetAsDirectShowTimestamp
    {
      get
      {
        // For example, 1500 ms gives 1.5.
        return _timestamp / 1000.0;
      }
    }

    #region IComparable Members

    public int CompareTo(object obj)
    {
      // The assert acts only in debug builds; in release, a null obj throws NullReferenceException
      // and any other type throws InvalidCastException on the unbox.
      Debug.Assert(obj is Timestamp);
      Timestamp timestamp = (Timestamp)obj;

      if (_timestamp == timestamp._timestamp)
        return 0;

      if (_timestamp < timestamp._timestamp)
        return -1;

      return 1;
    }

    #endregion

    public override string ToString()
    {
      // The int cast wraps above 2,147,483,647 ms (about 24.8 days), and hours don't roll over at
      // 24. For example, 3,723,160 ms gives "01:02:03".
      int times = (int)(_timestamp);

      int h = times / 3600000;
      int m = (times - h * 3600000) / 60000;
      int s = (times - h * 3600000 - m * 60000) / 1000;

      return (h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00"));
    }

    public string ToStringMilli()
    {
      int times = (int)(_timestamp);

      int h = times / 3600000;
      int m = (times - h * 3600000) / 60000;
      int s = (times - h * 3600000 - m * 60000) / 1000;
      // The remainder after whole seconds; 3,723,160 ms gives "01:02:03.160".
      int ms = times - h * 3600000 - m * 60000 - s * 1000;

      return (h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00") + "." + ms.ToString("000"));
    }

    /// <summary>
    /// KK is replaced by the hours, unpadded, MM, SS and FF by the minutes, seconds and frames (25 a
    /// second), two digits each. For example, 3,723,160 ms with "KK:MM:SS:FF" gives "1:02:03:04".
    /// </summary>
    public string ToString(string format)
    {
      int times = (int)(_timestamp);

      int h = times / 3600000;
      int m = (times - h * 3600000) / 60000;
      int s = (times - h * 3600000 - m * 60000) / 1000;
      // Each frame is 40 ms; the remaining milliseconds below one frame are dropped.
      int f = (times - h * 3600000 - m * 60000 - s * 1000) / 40;

      return format.Replace("KK", h.ToString()).Replace("MM", m.ToString("00")).Replace("SS", s.ToString("00")).Replace("FF", f.ToString("00"));
    }

    #region Serialization

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("Timestamp", _timestamp);
    }

    #endregion

    #region IXmlSerializable Members

    public XmlSchema GetSchema()
    {
      return null;
    }

    public void ReadXml(XmlReader reader)
    {
      // Reads the element's text as a long and moves past its end tag; non-numeric text throws.
      _timestamp = reader.ReadElementContentAsLong();
    }

    public void WriteXml(XmlWriter writer)
    {
      // Writes only the number as element text, the form ReadXml expects.
      writer.WriteString(_timestamp.ToString());
    }

    #endregion
  }
}
