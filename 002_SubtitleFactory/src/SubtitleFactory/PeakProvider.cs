using System.Collections.Generic;
using NAudio.Wave;

namespace SubtitleFactory
{
    /// <summary>
    /// The lowest and highest sample of one stretch of audio, from -1 to 1.
    /// </summary>
    public class PeakInfo
    {
        public PeakInfo(float min, float max)
        {
            Min = min;
            Max = max;
        }

        public float Min { get; private set; }

        public float Max { get; private set; }
    }

    /// <summary>
    /// Reads the waveform's peaks from the audio's samples, one PeakInfo per samplesPerPeak samples.
    /// </summary>
    public class PeakProvider
    {
        private readonly ISampleProvider provider;
        private readonly int samplesPerPeak;

        public PeakProvider(ISampleProvider provider, int samplesPerPeak)
        {
            this.provider = provider;
            this.samplesPerPeak = samplesPerPeak;
        }

        public List<PeakInfo> ReadPeaks()
        {
            var peaks = new List<PeakInfo>();
            float[] buffer = new float[samplesPerPeak];
            int read;
            while ((read = provider.Read(buffer, 0, buffer.Length)) > 0)
            {
                float min = buffer[0], max = buffer[0];
                for (int i = 1; i < read; i++)
                {
                    if (buffer[i] < min) min = buffer[i];
                    if (buffer[i] > max) max = buffer[i];
                }
                peaks.Add(new PeakInfo(min, max));
            }
            return peaks;
        }
    }
}
