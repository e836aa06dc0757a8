using System;
using System.Globalization;

namespace ffmpegMethods
{
    /// <summary>
    /// Reads the values out of the lines ffmpeg writes to stderr, such as
    /// "  Duration: 00:01:35.50, start: 0.000000, bitrate: 438 kb/s" and
    /// "frame=  101 fps=0.0 q=-1.0 Lsize=      58kB time=00:00:04.08 bitrate= 116.8kbits/s".
    /// </summary>
    public class MethodsClass
    {
        // "00:01:35.50" from the Duration line.
        public string ExtractDuration(string line)
        {
            string value = line.Substring(line.IndexOf("Duration: ") + "Duration: ".Length);
            return value.Substring(0, value.IndexOf(',')).Trim();
        }

        // "00:01:35.50" gives 95.5 seconds; "N/A", which ffmpeg writes for a time it does not know, gives 0.
        public double TotalStringToSeconds(string text)
        {
            string[] parts = text.Split(':');
            if (parts.Length < 3)
                return 0;
            return int.Parse(parts[0]) * 3600 + int.Parse(parts[1]) * 60
                + double.Parse(parts[2], CultureInfo.InvariantCulture);
        }

        // The time= value in seconds as text, "4.08" for time=00:00:04.08.
        public string ExtractTime(string line)
        {
            return TotalStringToSeconds(ValueAfter(line, "time=")).ToString();
        }

        // The size= or Lsize= value with its unit, "58kB" for Lsize=      58kB.
        public string ExtractSize(string line)
        {
            return ValueAfter(line, "size=");
        }

        string ValueAfter(string line, string name)
        {
            string value = line.Substring(line.IndexOf(name) + name.Length).TrimStart();
            int end = value.IndexOf(' ');
            return end < 0 ? value : value.Substring(0, end);
        }
    }
}
