// Stand-in for the sound device (NAudio's WaveOutEvent needs winmm.dll, which Mono on Linux lacks): an
// IWavePlayer that makes no sound but reads its provider at the audio's pace on its own thread, so that the
// reader's CurrentTime moves as in real playback.
using System;
using System.Diagnostics;
using System.Threading;
using NAudio.Wave;

namespace SubtitleFactory
{
    public class SilentWavePlayer : IWavePlayer
    {
        private readonly SynchronizationContext syncContext = SynchronizationContext.Current;
        private readonly object sync = new object();
        private IWaveProvider provider;
        private Thread playThread;
        private PlaybackState playbackState = PlaybackState.Stopped;

        public event EventHandler<StoppedEventArgs> PlaybackStopped;

        public PlaybackState PlaybackState
        {
            get { return playbackState; }
        }

        /// <summary>
        /// Only stored here and changes nothing, as no sound is made; WaveOutEvent's Volume sets
        /// the output level.
        /// </summary>
        public float Volume { get; set; }

        public void Init(IWaveProvider waveProvider)
        {
            provider = waveProvider;
        }

        public void Play()
        {
            lock (sync)
            {
                playbackState = PlaybackState.Playing;
                if (playThread == null)
                {
                    playThread = new Thread(PlayLoop) { IsBackground = true };
                    playThread.Start();
                }
            }
        }

        public void Pause()
        {
            lock (sync)
            {
                if (playbackState == PlaybackState.Playing)
                {
                    playbackState = PlaybackState.Paused;
                }
            }
        }

        public void Stop()
        {
            lock (sync)
            {
                if (playbackState == PlaybackState.Stopped)
                {
                    return;
                }
                playbackState = PlaybackState.Stopped;
            }
            RaisePlaybackStopped();
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Reads 10 ms at a time and sleeps until that much time has passed since playing started.
        /// </summary>
        private void PlayLoop()
        {
            WaveFormat format = provider.WaveFormat;
            byte[] buffer = new byte[Math.Max(format.BlockAlign, format.AverageBytesPerSecond / 100 / format.BlockAlign * format.BlockAlign)];
            Stopwatch clock = Stopwatch.StartNew();
            long bytesRead = 0;
            while (true)
            {
                lock (sync)
                {
                    if (playbackState != PlaybackState.Playing)
                    {
                        playThread = null;
                        return;
                    }
                }
                int read = provider.Read(buffer, 0, buffer.Length);
                if (read == 0)
                {
                    lock (sync)
                    {
                        playThread = null;
                        playbackState = PlaybackState.Stopped;
                    }
                    RaisePlaybackStopped();
                    return;
                }
                bytesRead += read;
                long ahead = bytesRead * 1000 / format.AverageBytesPerSecond - clock.ElapsedMilliseconds;
                if (ahead > 0)
                {
                    Thread.Sleep((int)ahead);
                }
            }
        }

        private void RaisePlaybackStopped()
        {
            EventHandler<StoppedEventArgs> handler = PlaybackStopped;
            if (handler == null)
            {
                return;
            }
            if (syncContext == null)
            {
                handler(this, new StoppedEventArgs());
            }
            else
            {
                syncContext.Post(state => handler(this, new StoppedEventArgs()), null);
            }
        }
    }
}
