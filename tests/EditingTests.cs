/*
 * Drives the SubtitleFactory main form through the Editor helper: opening a generated WAV and .srt
 * files, detecting sentences, dragging, inserting, deleting and merging markers, and the settings
 * and about dialogs. Each test builds its own Editor in a using block and reads the markers as a
 * string of [start end] pairs from Nodes() and the text box lines from Lines(). Until setZoom is
 * called, one peak is one pixel and 10 ms, so a marker at 49 stands for 0.49 s. Dialog tests
 * register a handler with Editor.OnDialog before the action that opens the modal dialog, so the
 * handler can act on it and close it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DarkUI.Forms;
using NAudioTest;
using SubtitleFactory;
using Xunit;

namespace Tests
{
    public class EditingTests
    {
        [Fact]
        public void StartsWithItsMenuAndTheConfigAppliedToTheTextBox()
        {
            using (var editor = new Editor())
            {
                // Twelve top-level menu items, and the text box's background, text and line-number
                // colours and 13-point font, must match what the form sets up from its config.
                Assert.Equal(12, editor.Form.MainMenuStrip.Items.Count);
                Assert.Equal(Color.FromArgb(2, 18, 34).ToArgb(), editor.TextBox.BackColor.ToArgb());
                Assert.Equal(Color.White.ToArgb(), editor.TextBox.ForeColor.ToArgb());
                Assert.Equal(Color.Gold.ToArgb(), editor.TextBox.LineNumberColor.ToArgb());
                Assert.Equal(13f, editor.TextBox.Font.Size);
            }
        }

        [Fact]
        public void OpenAudioDrawsItsPeaksAndTipsTheTimeOrPeakUnderTheCursor()
        {
            using (var editor = new Editor())
            {
                editor.Form.openAudio(editor.MakeWav());
                editor.Panel.Refresh();
                // One peak per pixel for the generated WAV; at x 150 the tip reads 1.5 s, which
                // puts each peak at 10 ms.
                Assert.Equal(440, editor.Panel.PeakInfos.Count);
                Assert.Equal(440, editor.Panel.CanvasSize.Width);
                Assert.Equal("three.wav", editor.Form.Text);
                editor.Mouse("OnMouseMove", MouseButtons.None, 150, 10);
                Assert.Equal("0:00:01.500", Editor.Get<string>(editor.Panel, "_mToolTipText_Time"));
                // With showTime set to N the tip shows the peak level instead of a time; at x 100
                // that level lies between 0.4 and 0.5.
                editor.Form.configData.genNodeSetting.showTime = "N";
                editor.Mouse("OnMouseMove", MouseButtons.None, 100, 10);
                Assert.InRange(float.Parse(Editor.Get<string>(editor.Panel, "_mToolTipText_Time")), 0.4f, 0.5f);
                // Right of the waveform the tip shows the last peak.
                editor.Mouse("OnMouseMove", MouseButtons.None, 600, 10);
                Assert.Equal("0", Editor.Get<string>(editor.Panel, "_mToolTipText_Time"));
            }
        }

        [Fact]
        public void FindSentencesUsesTheSettingsAndKeepsTheTextLines()
        {
            using (var editor = new Editor())
            {
                editor.Form.openAudio(editor.MakeWav());
                editor.TextBox.Text = "kept";
                editor.Menu("自动生成");
                // 49 to 131 is 0.49 s to 1.31 s. Detection keeps the typed "kept" as the first
                // line and adds empty lines up to one per sentence.
                Assert.Equal("[49 131] [179 261] [309 391]", editor.Nodes());
                Assert.Equal(new[] { "kept", "", "" }, editor.Lines());
                // With sFilter raised to 0.6 the same audio yields no sentence at all.
                editor.Form.configData.genNodeSetting.sFilter = 0.6f;
                editor.Menu("自动生成");
                Assert.Equal("", editor.Nodes());
            }
        }

        [Fact]
        public void DetectionStartsAndEndsAtTheThresholdsAndDropsATrailingStart()
        {
            using (var editor = new Editor())
            {
                editor.Form.openAudio(editor.MakeWav());
                // Replaces the peaks with symmetric ones of the given levels, one per index, and
                // runs detection directly on them.
                Func<float[], string> detect = levels =>
                {
                    editor.Panel.PeakInfos = levels.Select(l => new PeakInfo(-l, l)).ToList();
                    editor.Panel.GenNodes();
                    return editor.Nodes();
                };
                Func<int, float, float[]> run = (length, level) => Enumerable.Repeat(level, length).ToArray();
                // In the first case indexes 0-4 are silence, 5 holds 0.008, 6 holds 0.01, 7-25
                // hold 0.3 and 26 on hold 0: only 0.01 reaches the start threshold, so the start
                // is 5, and the fall at 26 gives the end 27.
                float[] silence = new float[5];
                // In the second case the sound runs 5-24, pauses 25-29 and runs again 30-44, so
                // the end lands one after 45, at 46, with the start at 4. In the last case the
                // sentence at 5-24 gives [4 26], and the one at 45-64 runs into the last peak and
                // is dropped.
                float[] sentence = run(20, 0.3f);
                // Starts one peak before the first that reaches sFilter; ends one peak after the level falls
                // below eFilter.
                Assert.Equal("[5 27]", detect(silence.Concat(new[] { 0.008f, 0.01f }).Concat(run(19, 0.3f)).Concat(run(30, 0f)).ToArray()));
                // A silence shorter than ENDGAP does not end the sentence.
                Assert.Equal("[4 46]", detect(silence.Concat(sentence).Concat(silence).Concat(run(15, 0.3f)).Concat(run(30, 0f)).ToArray()));
                // Without a peak above `peak` no end is found, so the start is dropped.
                Assert.Equal("", detect(silence.Concat(run(20, 0.02f)).Concat(run(30, 0f)).ToArray()));
                // A sentence that runs to the end of the audio is dropped.
                Assert.Equal("[4 26]", detect(silence.Concat(sentence).Concat(run(20, 0f)).Concat(sentence).ToArray()));
            }
        }

        [Fact]
        public void OpenSubtitlesPlacesTheMarkersAtTheirTimesOrFallsBackToDetection()
        {
            using (var editor = new Editor())
            {
                editor.Form.openAudio(editor.MakeWav());
                // 0.5 s and 1.3 s land on 50 and 130, and 1.837 s on 183.7, so markers keep times
                // between peaks; the cue texts become the text box lines.
                editor.Form.openSrt(editor.WriteSrt("1\n00:00:00,500 --> 00:00:01,300\nHello\n\n2\n00:00:01,837 --> 00:00:02,600\n第二句\n\n"));
                Assert.Equal("[50 130] [183.7 260]", editor.Nodes());
                Assert.Equal(new[] { "Hello", "第二句" }, editor.Lines());
                // An empty .srt gives no cues, so the markers come from detection, the same three
                // sentences as in FindSentences.
                editor.Form.openSrt(editor.WriteSrt(""));
                Assert.Equal("[49 131] [179 261] [309 391]", editor.Nodes());
            }
        }

        [Fact]
        public void SavedSubtitlesOpenAgainToTheSameSentencesTimesAndTexts()
        {
            using (var editor = new Editor())
            {
                // Saving turns each peak index into milliseconds: 49 becomes 00:00:00,490 and 131
                // becomes 00:00:01,310, followed by the text and a blank line.
                editor.OpenAndFind("one", "two", "three");
                string saved = editor.Save();
                Assert.Equal(new[] { "1", "00:00:00,490 --> 00:00:01,310", "one", "", "2" }, saved.Split('\n').Take(5).Select(l => l.TrimEnd('\r')));
                editor.TextBox.Text = "";
                // Reopening the saved text must give back the same markers and save to identical
                // text.
                editor.Form.openSrt(editor.WriteSrt(saved));
                Assert.Equal("[49 131] [179 261] [309 391]", editor.Nodes());
                Assert.Equal(saved, editor.Save());
                // Times off the 10 ms grid come back to the millisecond.
                string odd = "1\n00:00:01,837 --> 00:00:03,903\nx\n\n".Replace("\n", Environment.NewLine);
                // 1.837 s and 3.903 s fall between peaks, at 183.7 and 390.3, and must still save
                // back to the same milliseconds.
                editor.Form.openSrt(editor.WriteSrt(odd));
                Assert.Equal(odd, editor.Save());
            }
        }

        [Fact]
        public void DraggingAMarkerMovesItWithinItsNeighbours()
        {
            using (var editor = new Editor())
            {
                editor.OpenAndFind();
                editor.Panel.Refresh();
                // Index 2 is the start of the second sentence, at 179; the press lands 2 pixels
                // inside its handle rectangle, at its vertical middle.
                Node start = editor.Panel._mNodes[2];
                int y = (int)(start.Rectangle2.Top + start.Rectangle2.Bottom) / 2;
                editor.Mouse("OnMouseDown", MouseButtons.Left, (int)start.Rectangle2.Left + 2, y);
                editor.Mouse("OnMouseMove", MouseButtons.Left, 200, y);
                Assert.Equal(200, start.X);
                // A move to 255, near its own end at 261, and one to 132, just past the previous
                // end at 131, both leave it at 200; 140 is taken, and saving then shows 1.400 s to
                // the unchanged end, 2.610 s.
                editor.Mouse("OnMouseMove", MouseButtons.Left, 255, y);
                editor.Mouse("OnMouseMove", MouseButtons.Left, 132, y);
                Assert.Equal(200, start.X);
                editor.Mouse("OnMouseMove", MouseButtons.Left, 140, y);
                editor.Mouse("OnMouseUp", MouseButtons.Left, 140, y);
                Assert.Contains("00:00:01,400 --> 00:00:02,610", editor.Save());

                // At zoom 0.5 a marker right of the middle of the view still moves.
                editor.Form.ClientSize = new Size(400, 500);
                // At zoom 0.5, index 5 is the third sentence's end, at 391, and the screen x 205
                // becomes X 410, that is 205 / 0.5.
                editor.Form.setZoom(0.5f);
                editor.Panel.Refresh();
                Node end = editor.Panel._mNodes[5];
                y = (int)(end.Rectangle2.Top + end.Rectangle2.Bottom) / 2;
                editor.Mouse("OnMouseDown", MouseButtons.Left, (int)end.Rectangle2.Left + 2, y);
                editor.Mouse("OnMouseMove", MouseButtons.Left, 205, y);
                Assert.Equal(410, end.X);
            }
        }

        [Fact]
        public void InsertAddsASentenceInAGapOrSplitsOneWithAnEmptyTextLine()
        {
            using (var editor = new Editor())
            {
                editor.OpenAndFind("a", "b", "c");
                // A click at 155, in the gap between 131 and 179, adds the sentence 145 to 165,
                // ten peaks either side, and an empty text line at its place, index 1.
                editor.RightClick(155, "当前位置插入节点");
                Assert.Equal("[49 131] [145 165] [179 261] [309 391]", editor.Nodes());
                Assert.Equal(new[] { "a", "", "b", "c" }, editor.Lines());
                // A click at 220 inside [179 261] splits it into [179 219] and [221 261], one peak
                // either side of the click, and adds an empty line after "b".
                editor.RightClick(220, "当前位置插入节点");
                Assert.Equal("[49 131] [145 165] [179 219] [221 261] [309 391]", editor.Nodes());
                Assert.Equal(new[] { "a", "", "b", "", "c" }, editor.Lines());
            }
        }

        [Fact]
        public void DeleteRemovesTheSentenceUnderTheCursorWithItsTextLine()
        {
            using (var editor = new Editor())
            {
                editor.OpenAndFind("a", "b", "c");
                // Makes the second sentence the playing one before the click at 200, inside [179
                // 261], deletes it.
                editor.Panel.playByLineNO(1);
                editor.RightClick(200, "删除当前位置所在句子");
                Assert.Equal("[49 131] [309 391]", editor.Nodes());
                Assert.Equal(new[] { "a", "c" }, editor.Lines());
                // The deleted sentence was playing, so 上一句 starts again from the first.
                editor.Menu("上一句");
                Assert.Equal(0, editor.Panel.PlaySentence);
            }
        }

        [Fact]
        public void MergeJoinsTheSentencesAndTheirTextLines()
        {
            using (var editor = new Editor())
            {
                editor.OpenAndFind("a", "b", "c");
                // The last sentence has no next one to take.
                editor.Panel.mergeLine(2, false);
                Assert.Equal("[49 131] [179 261] [309 391]", editor.Nodes());
                // Merging at 200 with the previous sentence spans [49 261] and joins the texts
                // with a space; merging at 100 with the next then covers all three.
                editor.RightClick(200, "当前句子与上一句合并");
                Assert.Equal("[49 261] [309 391]", editor.Nodes());
                Assert.Equal(new[] { "a b", "c" }, editor.Lines());
                editor.RightClick(100, "当前句子与下一句合并");
                Assert.Equal("[49 391]", editor.Nodes());
                Assert.Equal(new[] { "a b c" }, editor.Lines());
            }
        }

        [Fact]
        public void MergeFromAGapJoinsTheSentencesAroundItAndBeforeOrAfterThemDoesNothing()
        {
            using (var editor = new Editor())
            {
                editor.OpenAndFind("a", "b", "c");
                // Clicks at 20, before the first sentence, and at 420, after the last, have no
                // pair to merge and change nothing; a click at 155 in the gap merges the sentences
                // on either side of it.
                editor.RightClick(20, "当前句子与下一句合并");
                editor.RightClick(420, "当前句子与上一句合并");
                Assert.Equal("[49 131] [179 261] [309 391]", editor.Nodes());
                editor.RightClick(155, "当前句子与下一句合并");
                Assert.Equal("[49 261] [309 391]", editor.Nodes());
                Assert.Equal(new[] { "a b", "c" }, editor.Lines());
            }
        }

        [Fact]
        public void SettingsOkSavesAndAppliesTheValuesAndCancelKeepsTheFile()
        {
            using (var editor = new Editor())
            {
                string wav = editor.MakeWav();
                editor.Form.openAudio(wav);
                string before = File.ReadAllText(Editor.ConfigPath);
                // Cancel must leave the config file unchanged even though the height box was
                // edited.
                Editor.OnDialog<DialogSetting>(dialog =>
                {
                    Editor.Get<TextBox>(dialog, "darkTextBoxHeight").Text = "0.7";
                    Editor.Get<Button>(dialog, "btnCancel").PerformClick();
                });
                editor.Menu("设置");
                Assert.Equal(before, File.ReadAllText(Editor.ConfigPath));

                Editor.OnDialog<DialogSetting>(dialog =>
                {
                    // Defaults first, then height 0.5 and OK: the file then holds 0.5 and
                    // bShowPath true, and the title becomes the full WAV path where it was
                    // "three.wav".
                    Editor.Get<Button>(dialog, "darkButtonDefault").PerformClick();
                    Editor.Get<TextBox>(dialog, "darkTextBoxHeight").Text = "0.5";
                    Editor.Get<Button>(dialog, "btnOk").PerformClick();
                });
                editor.Menu("设置");
                ConfigData saved = Editor.ConfigPath.CreateFromJsonFile<ConfigData>();
                Assert.Equal(0.5f, saved.genNodeSetting.height);
                Assert.True(saved.generalSetting.bShowPath);
                Assert.Equal(wav, editor.Form.Text);
            }
        }

        [Fact]
        public void OkWritesTheBoxesInTheUsersCultureAndRefusesAnEmptyNumberWritingNothing()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so "0,2" must be read as 0.2.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var editor = new Editor())
                using (var dialog = new DialogSetting(DarkDialogButton.OkCancel))
                {
                    dialog.init(editor.Form);
                    Editor.Call(dialog, "DefaultClick", dialog, EventArgs.Empty);
                    Editor.Get<TextBox>(dialog, "darkTextBoxPeak").Text = "0,2";
                    Editor.Get<RadioButton>(dialog, "darkRadioButtonPeak").Checked = true;
                    // After the defaults and OK, sFilter is 0.009, the box gives peak 0.2 and the
                    // checked peak radio stores showTime as N.
                    Editor.Call(dialog, "btnOk_Click", dialog, EventArgs.Empty);
                    Assert.Equal(0.009f, editor.Form.configData.genNodeSetting.sFilter);
                    Assert.Equal(0.2f, editor.Form.configData.genNodeSetting.peak);
                    Assert.Equal("N", editor.Form.configData.genNodeSetting.showTime);

                    string saved = File.ReadAllText(Editor.ConfigPath);
                    Editor.Get<TextBox>(dialog, "darkTextBoxHeight").Text = "0,5";
                    Editor.Get<TextBox>(dialog, "darkTextBoxPeak").Text = "";
                    Editor.Get<RadioButton>(dialog, "darkRadioButtonFileName").Checked = true;
                    // With the peak box emptied, OK must show a modal box, caught as any modal
                    // form other than the dialog, and apply nothing: height stays 1 though "0,5"
                    // was typed, bShowPath stays true though the file-name radio is checked, and
                    // the file is unchanged.
                    bool told = false;
                    Editor.OnDialog<Form>(box =>
                    {
                        told = true;
                        box.Close();
                    }, box => box.Modal && box != dialog);
                    Editor.Call(dialog, "btnOk_Click", dialog, EventArgs.Empty);
                    Assert.True(told);
                    Assert.Equal(1f, editor.Form.configData.genNodeSetting.height);
                    Assert.True(editor.Form.configData.generalSetting.bShowPath);
                    Assert.Equal(saved, File.ReadAllText(Editor.ConfigPath));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AboutOpensTheAboutDialog()
        {
            using (var editor = new Editor())
            {
                string shown = null;
                // The handler records the title and closes the modal about dialog so the menu call
                // can finish.
                Editor.OnDialog<DialogAbout>(dialog =>
                {
                    shown = dialog.Text;
                    dialog.Close();
                });
                editor.Menu("关于");
                Assert.Equal("关于", shown);
            }
        }
    }
}
