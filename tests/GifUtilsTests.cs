using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace FastSearch.Tests
{
    public class GifUtilsTests
    {
        [Fact]
        public void PlaysEachFrameOnPanel()
        {
            // two-frames.gif：32x32，第一帧红色，第二帧蓝色
            Form form = new Form();
            Panel panel = new Panel { Size = new Size(32, 32) };
            form.Controls.Add(panel);
            List<Color> seen = new List<Color>();
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                using (Bitmap pixel = new Bitmap(1, 1))
                {
                    using (Graphics g = Graphics.FromImage(pixel))
                    {
                        g.CopyFromScreen(panel.PointToScreen(new Point(16, 16)), Point.Empty, new Size(1, 1));
                    }
                    Color color = pixel.GetPixel(0, 0);
                    if (seen.Count == 0 || seen[seen.Count - 1] != color)
                    {
                        seen.Add(color);
                    }
                }
                if (seen.Count >= 4)
                {
                    GifUtils.GIF_RUN = false;
                    timer.Stop();
                    form.Close();
                }
            };
            try
            {
                form.Show();
                timer.Start();
                GifUtils.ShowGif(panel, new Bitmap("two-frames.gif"));
                FileContentViewFormTests.Pump(() => form.IsDisposed);
                Assert.True(form.IsDisposed);
                Assert.Contains(Color.FromArgb(255, 0, 0), seen);
                Assert.Contains(Color.FromArgb(0, 0, 255), seen);
            }
            finally
            {
                GifUtils.GIF_RUN = true;
                timer.Dispose();
            }
        }
    }
}
