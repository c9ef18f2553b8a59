/*
 * Runs the main window: it ties the loaded audio, its peaks and player, the ImagePanel markers and
 * the text box together. Line N of the text box is sentence N. openAudio builds the reader, the
 * peak list and the player, then resets the markers and canvas for the new file. openSrt turns
 * subtitles into text lines and markers. The play menu items call into ImagePanel, then update the
 * play button text and the highlighted line. Settings are read from config.json at construction;
 * updateConfigData writes them back and reapplies them to the text box, the title and the
 * waveform.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DarkUI.Forms;
using NAudio.Wave;
using NAudioTest;

namespace SubtitleFactory
{
    /// <summary>
    /// The main window: the waveform (ImagePanel) above the text box, which holds one line per sentence.
    /// </summary>
    public partial class FormAudio : Form
    {
        /// <summary>
        /// Resolved against the program's own folder, so the working directory does not matter.
        /// </summary>
        private static readonly string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.json");

        public ConfigData configData;
        /// <summary>
        /// audioFileReader and waveOut stay null until the first openAudio; several handlers test
        /// waveOut for that.
        /// </summary>
        public AudioFileReader audioFileReader;
        public IWavePlayer waveOut;

        public FormAudio()
        {
            InitializeComponent();
            imagePanel1.Owner = this;
            // Loaded before applyConfigData, which reads its font, color and general settings.
            configData = configPath.CreateFromJsonFile<ConfigData>();
            applyConfigData();
        }

        /// <summary>
        /// Saves the settings to config.json and applies them at once. The detection thresholds apply at
        /// the next 自动生成.
        /// </summary>
        public void updateConfigData()
        {
            configData.WriteToJsonFile(configPath);
            applyConfigData();
        }

        private void applyConfigData()
        {
            fastColoredTextBox1.Font = new Font(configData.fontSetting.family, configData.fontSetting.size);
            // The stored ints are packed ARGB with alpha in the top byte, so an alpha of 0 gives a
            // transparent color.
            fastColoredTextBox1.BackColor = Color.FromArgb(configData.colorSetting.backColor);
            fastColoredTextBox1.ForeColor = Color.FromArgb(configData.colorSetting.fontColor);
            fastColoredTextBox1.LineNumberColor = Color.FromArgb(configData.colorSetting.idColor);
            // FileName is null until audio is opened; until then the title stays as the designer
            // set it.
            if (imagePanel1.FileName != null)
            {
                Text = configData.generalSetting.bShowPath ? imagePanel1.FileName : Path.GetFileName(imagePanel1.FileName);
            }
            imagePanel1.Invalidate();
        }

        public void openAudio(string fileName)
        {
            // The player and the reader are created together, so testing waveOut covers both
            // before they are replaced.
            if (waveOut != null)
            {
                waveOut.Dispose();
                audioFileReader.Dispose();
            }
            audioFileReader = new AudioFileReader(fileName);
            // One peak per 10 ms, so a node at X 150 is at 1.5 s.
            PeakProvider peakProvider = new PeakProvider(audioFileReader, audioFileReader.WaveFormat.SampleRate * audioFileReader.WaveFormat.Channels / 100);
            imagePanel1.PeakInfos = peakProvider.ReadPeaks();
            imagePanel1.PeakProvider = peakProvider;
            // ReadPeaks read the stream to its end; without this rewind, playback would start at
            // the end.
            audioFileReader.Position = 0;
            // The sound device: winmm.dll is there on Windows only.
            waveOut = Environment.OSVersion.Platform == PlatformID.Win32NT ? (IWavePlayer)new WaveOutEvent() : new SilentWavePlayer();
            waveOut.Init(audioFileReader);
            // Each file gets a new player, so this handler is attached once per player.
            waveOut.PlaybackStopped += imagePanel1.OnPlaybackStopped;

            int peaks = imagePanel1.PeakInfos.Count;
            int height = imagePanel1.CanvasHeight;
            // One pixel column per peak at zoom 1, with half the canvas height each for the upper
            // and lower wave; an odd height such as 261 gives 130 and 130.
            imagePanel1.WaveFormRendererSettings = new WaveFormRendererSettings { Width = peaks, TopHeight = height / 2, BottomHeight = height / 2 };
            // Markers from the previous file are cleared before the canvas takes the new file's
            // size.
            imagePanel1._mNodes.Clear();
            imagePanel1.FileName = fileName;
            imagePanel1.baseCanvasSize = new Size(peaks, height);
            // baseCanvasSize must be set first because setZoom scales it; the current zoom carries
            // over to the new file.
            setZoom(imagePanel1.Zoom);
            imagePanel1.Init();
            applyConfigData();
        }

        public void openSrt(string fileName)
        {
            // Subtitles need loaded audio, since the markers are placed against its peaks.
            if (audioFileReader == null)
            {
                return;
            }
            List<Srt> srts = parseSrt(File.ReadAllLines(fileName));
            // An empty or unparsable file leaves the text box as it is.
            if (srts.Count > 0)
            {
                setTextLines(srts.Select(srt => srt.text).ToList());
            }
            // With no sentences this falls back to detection.
            genNodes(srts);
        }

        /// <summary>
        /// Places the markers from the subtitles, or by detection for null or none, and forgets the
        /// sentence last played.
        /// </summary>
        private void genNodes(List<Srt> srts)
        {
            imagePanel1.GenNodes(srts);
            imagePanel1.Init();
            imagePanel1.Invalidate();
        }

        /// <summary>
        /// Each sentence is a number line, "hh:mm:ss,mmm --&gt; hh:mm:ss,mmm", one text line and a blank line.
        /// </summary>
        public static List<Srt> parseSrt(string[] lines)
        {
            List<Srt> srts = new List<Srt>();
            for (int i = 0; i < lines.Length; i++)
            {
                // Only a line that "-->" splits into exactly two parts counts as a time line.
                // "00:00:01,500 --> 00:00:03,000" gives a start of 1.5 s and an end of 3 s. A part
                // in another format makes ParseExact throw FormatException, which is not caught
                // here.
                string[] times = lines[i].Split(new string[] { "-->" }, StringSplitOptions.None);
                if (times.Length == 2)
                {
                    srts.Add(new Srt()
                    {
                        sTime = TimeSpan.ParseExact(times[0].Trim(), @"hh\:mm\:ss\,fff", CultureInfo.InvariantCulture),
                        eTime = TimeSpan.ParseExact(times[1].Trim(), @"hh\:mm\:ss\,fff", CultureInfo.InvariantCulture),
                        text = i + 1 < lines.Length ? lines[i + 1] : ""
                    });
                }
            }
            return srts;
        }

        public void saveSrt(string fileName)
        {
            imagePanel1.save(fastColoredTextBox1, fileName);
        }

        /// <summary>
        /// The canvas is the base canvas scaled by the zoom, and the view's left edge keeps its time.
        /// </summary>
        public void setZoom(float zoom)
        {
            // The old zoom is kept to rescale the scroll position: a value of 400 at zoom 1
            // becomes 800 at zoom 2, capped at Maximum.
            float oldZoom = imagePanel1.Zoom;
            imagePanel1.Zoom = zoom;
            // The width truncates: 1001 peaks at zoom 0.5 give 500 pixels.
            imagePanel1.CanvasSize = new Size((int)(imagePanel1.baseCanvasSize.Width * imagePanel1.Zoom), imagePanel1.baseCanvasSize.Height);
            HScrollBar bar = imagePanel1.hScrollBar1;
            // When the whole canvas fits in the panel, the view goes back to the start.
            bar.Value = imagePanel1.CanvasSize.Width > imagePanel1.Width ? Math.Min((int)(bar.Value * imagePanel1.Zoom / oldZoom), bar.Maximum) : 0;
        }

        private List<string> getTextLines()
        {
            return fastColoredTextBox1.Lines.ToList();
        }

        private void setTextLines(List<string> lines)
        {
            // Replaces the whole text, so every line edit goes through a read, a change of the
            // list and this rewrite.
            fastColoredTextBox1.Text = string.Join("\n", lines);
        }

        /// <summary>
        /// Gives the text box one line per sentence, adding empty lines and keeping the text already there.
        /// </summary>
        public void addEmpty4AutoNode(int nodeCount)
        {
            List<string> lines = getTextLines();
            // There are two markers per sentence, so 7 markers give 3 lines by integer division;
            // lines beyond that count stay.
            while (lines.Count < nodeCount / 2)
            {
                lines.Add("");
            }
            setTextLines(lines);
        }

        public void insertLine(int iLine)
        {
            List<string> lines = getTextLines();
            // Pads first so that Insert is valid: with 3 lines and iLine 5, two blanks are added,
            // then one is inserted, giving 6 lines.
            while (lines.Count < iLine)
            {
                lines.Add("");
            }
            lines.Insert(iLine, "");
            setTextLines(lines);
        }

        public void removeLine(int iLine)
        {
            List<string> lines = getTextLines();
            // A line past the end is ignored and the text is left untouched.
            if (iLine < lines.Count)
            {
                lines.RemoveAt(iLine);
                setTextLines(lines);
            }
        }

        /// <summary>
        /// bPre joins line iLine onto line iLine - 1, else line iLine + 1 onto line iLine.
        /// </summary>
        public void mergeLine(int iLine, bool bPre)
        {
            List<string> lines = getTextLines();
            int first = bPre ? iLine - 1 : iLine;
            // Nothing happens without both lines: with bPre and iLine 0, first is -1. The Trim
            // drops the joining space when either line is empty.
            if (first >= 0 && first + 1 < lines.Count)
            {
                lines[first] = (lines[first] + " " + lines[first + 1]).Trim();
                lines.RemoveAt(first + 1);
                setTextLines(lines);
            }
        }

        public void showTextHighlight(int sentence)
        {
            // The sentence index is used directly as the line index.
            fastColoredTextBox1.Navigate(sentence);
        }

        /// <summary>
        /// Shows 播放 when bShow, else 暂停.
        /// </summary>
        public void showPlayButton(bool bShow)
        {
            playMenuItem.Text = bShow ? "播放" : "暂停";
        }

        private void openAudioClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog() { Filter = "音频文件|*.wav" })
            {
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    openAudio(dialog.FileName);
                }
            }
        }

        private void openSrtClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog() { Filter = "字幕文件|*.srt" })
            {
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    openSrt(dialog.FileName);
                }
            }
        }

        private void saveSrtClick(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog() { Filter = "字幕文件|*.srt" })
            {
                if (DialogResult.OK == dialog.ShowDialog(this))
                {
                    saveSrt(dialog.FileName);
                }
            }
        }

        private void genNodesClick(object sender, EventArgs e)
        {
            // The list overload reloads the thresholds from the settings, then falls back to detection.
            genNodes(null);
        }

        private void playClick(object sender, EventArgs e)
        {
            // While playing, the button pauses; otherwise it hands over to the panel's play
            // through the same path as the other play items.
            if (waveOut != null && waveOut.PlaybackState == PlaybackState.Playing)
            {
                waveOut.Pause();
                showPlayButton(true);
            }
            else
            {
                playSentence(imagePanel1.play);
            }
        }

        private void curPlayClick(object sender, EventArgs e)
        {
            playSentence(imagePanel1.curPlay);
        }

        private void lastPlayClick(object sender, EventArgs e)
        {
            playSentence(imagePanel1.lastPlay);
        }

        private void nextPlayClick(object sender, EventArgs e)
        {
            playSentence(imagePanel1.nextPlay);
        }

        private void playSentence(Action play)
        {
            // Needs a player and at least two markers, one start and one end.
            if (waveOut == null || imagePanel1._mNodes.Count < 2)
            {
                return;
            }
            play();
            // Shows 播放 again if the panel's call did not leave playback running.
            showPlayButton(waveOut.PlaybackState != PlaybackState.Playing);
            showTextHighlight(imagePanel1.PlaySentence);
        }

        private void textBoxDoubleClick(object sender, MouseEventArgs e)
        {
            int iLine = fastColoredTextBox1.YtoLineIndex(e.Y);
            // The && skips the panel call when no audio is loaded; playByLineNO's result decides
            // whether the button and the highlight change.
            if (waveOut != null && imagePanel1.playByLineNO(iLine))
            {
                showPlayButton(false);
                showTextHighlight(iLine);
            }
        }

        private void zoomInClick(object sender, EventArgs e)
        {
            // Each click doubles the zoom, 1 to 2 to 4; zoom out halves it the same way.
            setZoom(imagePanel1.Zoom * 2);
        }

        private void zoomOutClick(object sender, EventArgs e)
        {
            setZoom(imagePanel1.Zoom / 2);
        }

        private void settingClick(object sender, EventArgs e)
        {
            using (DialogSetting dialog = new DialogSetting(DarkDialogButton.OkCancel))
            {
                // The dialog receives this form before it is shown modally.
                dialog.init(this);
                dialog.ShowDialog(this);
            }
        }

        private void aboutClick(object sender, EventArgs e)
        {
            using (DialogAbout dialog = new DialogAbout())
            {
                dialog.ShowDialog(this);
            }
        }
    }
}
