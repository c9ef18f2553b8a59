using System;

namespace SubtitleFactory
{
    /// <summary>
    /// One subtitle of an .srt file: its start and end time and its text line.
    /// </summary>
    public class Srt
    {
        public TimeSpan sTime;
        public TimeSpan eTime;
        public string text;
    }
}
