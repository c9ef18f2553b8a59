/*
 * Drives the editor window through the Editor helper and checks playback against the three-tone
 * test audio. Its detected sentences span 0.5-1.3 s, 1.8-2.6 s and 3.1-3.9 s, drawn at peaks
 * 49-131, 179-261 and 309-391 at zoom 1, about 10 ms per peak. Each test builds and disposes its
 * own Editor, so the window, config file and temp folder start fresh. Positions are read from the
 * audio reader in milliseconds, and the asserted ranges leave room for playback that has run on
 * since the seek.
 */
using System.Windows.Forms;
using NAudio.Wave;
using Xunit;

namespace Tests
{
    public class PlaybackTests
    {
        private static double Now(Editor editor)
        {
            return editor.Form.audioFileReader.CurrentTime.TotalMilliseconds;
        }

        [Fact]
        public void ClickPlaysToTheEndOfTheSentenceAndHighlightsItsLine()
        {
            using (var editor = new Editor())
            {
                editor.OpenAndFind("a", "b", "c");
                // x = 200 falls in sentence 2 (179 to 261), so the first click starts playing and
                // the second pauses.
                editor.Mouse("OnMouseClick", MouseButtons.Left, 200, 10);
                Assert.Equal(PlaybackState.Playing, editor.Form.waveOut.PlaybackState);
                editor.Mouse("OnMouseClick", MouseButtons.Left, 200, 10);
                Assert.Equal(PlaybackState.Paused, editor.Form.waveOut.PlaybackState);
                // A third click plays from the time under the cursor: peak 200 at zoom 1 is 2.0 s.
                editor.Mouse("OnMouseClick", MouseButtons.Left, 200, 10);
                Assert.InRange(Now(editor), 2000, 2060);
                Assert.Equal(1, Editor.Get<int>(editor.TextBox, "highlightedLine"));
                // Playback pauses itself at the sentence end, 2.6 s, hence the range of 2610 to
                // 2700.
                Assert.True(editor.WaitFor(() => editor.Form.waveOut.PlaybackState == PlaybackState.Paused, 3000));
                Assert.InRange(Now(editor), 2610, 2700);
                // Finding the sentences again forgets the one playing, so playback pauses.
                editor.Mouse("OnMouseClick", MouseButtons.Left, 200, 10);
                editor.Menu("自动生成");
                Assert.True(editor.WaitFor(() => editor.Form.waveOut.PlaybackState == PlaybackState.Paused, 3000));
                Assert.InRange(Now(editor), 2000, 2200);
            }
        }

        [Fact]
        public void PlayButtonsChooseTheSentenceAndShowThePlayButtonAtTheEnd()
        {
            using (var editor = new Editor())
            {
                // Before any sentence is found there is nothing to play.
                editor.Form.openAudio(editor.MakeWav());
                editor.Panel.lastPlay();
                editor.Panel.nextPlay();
                Assert.Equal(PlaybackState.Stopped, editor.Form.waveOut.PlaybackState);
                editor.Menu("自动生成");
                editor.TextBox.Text = "a\nb\nc";
                // press clicks a menu item and reports which sentence the panel now plays; the
                // presses below step by one and hold at the first and last sentence.
                System.Func<string, int> press = text =>
                {
                    editor.Menu(text);
                    return editor.Panel.PlaySentence;
                };
                Assert.Equal(0, press("下一句"));
                Assert.Equal("暂停", editor.PlayButton);
                Assert.Equal(1, press("下一句"));
                Assert.Equal(2, press("下一句"));
                Assert.Equal(2, press("下一句"));
                Assert.Equal(1, press("上一句"));
                Assert.Equal(0, press("上一句"));
                Assert.Equal(0, press("上一句"));
                // Replaying the current sentence seeks to its start, 0.5 s.
                Assert.Equal(0, press("当前句"));
                Assert.InRange(Now(editor), 490, 560);
                Assert.Equal(0, Editor.Get<int>(editor.TextBox, "highlightedLine"));
                editor.Menu("暂停");
                Assert.Equal(PlaybackState.Paused, editor.Form.waveOut.PlaybackState);
                Assert.Equal("播放", editor.PlayButton);
                editor.Menu("播放");
                Assert.Equal("暂停", editor.PlayButton);
                // Sentence 1 ends at 1.3 s, where playback pauses and the button text switches
                // back.
                Assert.True(editor.WaitFor(() => editor.PlayButton == "播放", 3000));
                Assert.InRange(Now(editor), 1310, 1400);
            }
        }

        [Fact]
        public void DoubleClickOnALinePlaysItsSentence()
        {
            using (var editor = new Editor())
            {
                editor.OpenAndFind("a", "b", "c", "no sentence");
                int y = editor.TextBox.LineInfos[1].startY + 2;
                Editor.Call(editor.Form, "textBoxDoubleClick", editor.TextBox, new MouseEventArgs(MouseButtons.Left, 2, 5, y, 0));
                Assert.Equal(1, editor.Panel.PlaySentence);
                Assert.InRange(Now(editor), 1790, 1850);
                // The fourth line has no matching sentence, so nothing is played and false is
                // returned.
                Assert.False(editor.Panel.playByLineNO(3));
            }
        }

        [Fact]
        public void PlayingScrollsTheSentenceIntoViewWithinTheScrollbar()
        {
            using (var editor = new Editor())
            {
                editor.OpenAndFind("a", "b", "c");
                editor.Form.ClientSize = new System.Drawing.Size(400, 500);
                editor.Form.setZoom(2);
                HScrollBar bar = editor.Panel.hScrollBar1;
                // Zoom 2 doubles every peak position, so the sentence bounds below are the zoom 1
                // values times two.
                Assert.Equal(528, bar.Maximum);
                // Sentence 2 (358 to 522) starts left of the view and ends in it.
                bar.Value = 400;
                editor.Panel.playByLineNO(1);
                // The view scrolls so that the sentence start, 358, sits 10 pixels from the left
                // edge.
                Assert.Equal(348, bar.Value);
                Assert.True(editor.WaitFor(() => editor.Form.waveOut.PlaybackState == PlaybackState.Paused, 3000));
                // Playing sentence 3 (618 to 782) from 620 pages past the last view.
                bar.Value = 150;
                // Scroll 150 plus x 470 gives canvas position 620, inside sentence 3.
                editor.Mouse("OnMouseClick", MouseButtons.Left, 470, 10);
                Assert.True(editor.WaitFor(() => editor.Form.waveOut.PlaybackState == PlaybackState.Paused, 3000));
                // Following playback past the view stops at the bar's maximum, 528.
                Assert.Equal(528, bar.Value);
            }
        }

        [Fact]
        public void ZoomKeepsTheSavedTimesAndAClickPlaysFromTheTimeUnderTheCursor()
        {
            using (var editor = new Editor())
            {
                editor.OpenAndFind("a", "b", "c");
                // Saved at zoom 1 and compared after zooming in, which shows that the SRT times do
                // not depend on zoom.
                string atOne = editor.Save();
                editor.Menu("放大");
                editor.Panel.Refresh();
                Assert.Equal(880, editor.Panel.CanvasSize.Width);
                Assert.Equal(atOne, editor.Save());
                editor.Form.openSrt(editor.WriteSrt(atOne));
                // Nodes keep their zoom 1 positions while the canvas is drawn at zoom 2.
                Assert.Equal("[49 131] [179 261] [309 391]", editor.Nodes());
                // x 400 at zoom 2 is 200 at zoom 1, which is 2.0 s in sentence 2.
                editor.Mouse("OnMouseClick", MouseButtons.Left, 400, 10);
                Assert.InRange(Now(editor), 2000, 2060);
                Assert.Equal(1, editor.Panel.PlaySentence);
                editor.Form.configData.genNodeSetting.showTime = "N";
                editor.Mouse("OnMouseMove", MouseButtons.None, 340, 10);
                Assert.Equal("0", Editor.Get<string>(editor.Panel, "_mToolTipText_Time"));

                editor.Panel._mNodes.Clear();
                // At zoom 2, x 200 maps to node position 100, and the inserted pair spans 5 on
                // each side.
                editor.RightClick(200, "当前位置插入节点");
                Assert.Equal("[95 105]", editor.Nodes());

                editor.Menu("缩小");
                editor.Menu("缩小");
                editor.Panel.Refresh();
                // Each zoom out halves the width: 880 to 440 to 220.
                Assert.Equal(220, editor.Panel.CanvasSize.Width);
            }
        }
    }
}
