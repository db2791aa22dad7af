/*
 * Checks GifUtils.ShowGif by playing images on a 32x32 panel and sampling the screen pixel at the
 * panel's centre on a 20 ms WinForms timer. Play shows the form, starts the timer and calls
 * ShowGif, then pumps messages until the tick callback has closed the form. Tests then assert on
 * the recorded colours, from which repeats of the previous colour are dropped. GIF_RUN is a static
 * flag shared with GifUtils. One test clears it to stop an animation, and Play sets it back to
 * true in finally, so that a stop in one test does not carry into the next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace FastSearch.Tests
{
    public class GifUtilsTests
    {
        /// <summary>
        /// 在窗口里 32x32 的面板上播放 gif。窗口开着时每 20 ms 记下面板中央的颜色（与上一个相同的不记），
        /// 再调用 tick；tick 关闭窗口后，动画结束时返回。
        /// </summary>
        static List<Color> Play(Bitmap gif, Action<Form, Timer, List<Color>> tick)
        {
            Form form = new Form();
            Panel panel = new Panel { Size = new Size(32, 32) };
            form.Controls.Add(panel);
            List<Color> seen = new List<Color>();
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                // Ticks can still arrive after the form closes. Sampling is skipped then, but tick
                // still runs, so the callback can stop the flag and the timer.
                if (!form.IsDisposed)
                {
                    using (Bitmap pixel = new Bitmap(1, 1))
                    {
                        using (Graphics g = Graphics.FromImage(pixel))
                        {
                            // CopyFromScreen reads what is actually drawn, so the panel must be on
                            // screen and not covered for the sample to match the frame.
                            g.CopyFromScreen(panel.PointToScreen(new Point(16, 16)), Point.Empty, new Size(1, 1));
                        }
                        Color color = pixel.GetPixel(0, 0);
                        if (seen.Count == 0 || seen[seen.Count - 1] != color)
                        {
                            seen.Add(color);
                        }
                    }
                }
                tick(form, timer, seen);
            };
            try
            {
                form.Show();
                timer.Start();
                GifUtils.ShowGif(panel, gif);
                // Pump gives up after five seconds, and then the next assert fails.
                FileContentViewFormTests.Pump(() => form.IsDisposed);
                Assert.True(form.IsDisposed);
                return seen;
            }
            finally
            {
                GifUtils.GIF_RUN = true;
                timer.Dispose();
            }
        }

        [Fact]
        public void PlaysEachFrameOnPanel()
        {
            // two-frames.gif：32x32，第一帧红色，第二帧蓝色
            List<Color> seen = Play(new Bitmap("two-frames.gif"), (form, timer, colors) =>
            {
                // After four recorded changes the callback stops the animation, the timer and the
                // form together.
                if (colors.Count >= 4)
                {
                    GifUtils.GIF_RUN = false;
                    timer.Stop();
                    form.Close();
                }
            });
            Assert.Contains(Color.FromArgb(255, 0, 0), seen);
            Assert.Contains(Color.FromArgb(0, 0, 255), seen);

            // 没有延迟属性的单帧图像也显示；关闭窗口后动画自己结束，不必清 GIF_RUN
            Bitmap still = new Bitmap(32, 32);
            using (Graphics g = Graphics.FromImage(still))
            {
                g.Clear(Color.Lime);
            }
            MemoryStream stream = new MemoryStream();
            still.Save(stream, ImageFormat.Gif);
            Bitmap gif = new Bitmap(stream);
            // The colour is read back from the decoded GIF because GIF encoding maps colours to a
            // palette, so it may differ from Lime.
            Color shown = gif.GetPixel(16, 16);
            Stopwatch watch = Stopwatch.StartNew();
            bool stillRunning = false;
            seen = Play(gif, (form, timer, colors) =>
            {
                // stillRunning is set, and GIF_RUN is cleared so that Play can return, when two
                // seconds pass before the frame is seen or after the form is closed.
                if (!form.IsDisposed && colors.Contains(shown))
                {
                    form.Close();
                    watch.Restart();
                }
                else if (watch.ElapsedMilliseconds > 2000)
                {
                    stillRunning = true;
                    GifUtils.GIF_RUN = false;
                    timer.Stop();
                }
            });
            Assert.Contains(shown, seen);
            Assert.False(stillRunning);
        }
    }
}
