using System;
using System.Windows.Forms;
using System.Threading;
using Microsoft.VisualBasic;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FastSearch
{
    public class GifUtils
    {
        /// <summary>
        /// Shared by every running animation. Setting it false stops all of them.
        /// </summary>
        public static bool GIF_RUN = true;
        public static void ShowGif(Panel panel, Bitmap gif)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(a =>
            {
                panel.BeginInvoke((MethodInvoker)(() =>
                {
                    Graphics graphics = panel.CreateGraphics();

                    // 创建一个包含PropertyItem属性的字节数组
                    int PropertyTagFrameDelay = 0x5100;
                    // 静止图像可能没有延迟属性（也可能没有时间维度）：只有一帧，延迟按 0 计
                    bool still = Array.IndexOf(gif.PropertyIdList, PropertyTagFrameDelay) == -1;
                    byte[] arr = still ? new byte[4] : gif.GetPropertyItem(PropertyTagFrameDelay).Value;           //包含延迟值的字节数组  
                    // 帧动画
                    FrameDimension fd = new FrameDimension(gif.FrameDimensionsList[0]);
                    int count = gif.GetFrameCount(fd);
                    int[] Ts = new int[count + 1];
                    // 把每一帧的延迟值存储在整数数组中
                    // GDI+ on Windows gives every frame's delay in one item, 4 bytes each, so frame i
                    // starts at byte i*4. libgdiplus gives only the selected frame's 4 bytes.
                    bool perFrame = arr.Length < count * 4;
                    for (int i = 0; i <= count - 1; i++)
                    {
                        if (perFrame)
                        {
                            gif.SelectActiveFrame(fd, i);
                            arr = gif.GetPropertyItem(PropertyTagFrameDelay).Value;
                        }
                        Ts[i] = BitConverter.ToInt32(arr, perFrame ? 0 : i * 4);
                    }
                    // This loop runs on the UI thread, because BeginInvoke marshals it there. Only
                    // the DoEvents call lets a handler set GIF_RUN to false and end it; it also
                    // ends once the panel is disposed.
                    while (GIF_RUN && !panel.IsDisposed)
                    {
                        // Any exception while drawing is swallowed, and the loop starts over from
                        // frame 0.
                        try
                        {
                            // The stored delay is in hundredths of a second. For example, a value
                            // of 10 gives 100 ms.
                            for (int i = 0; i <= gif.GetFrameCount(fd) - 1; i++)
                            {
                                // 选择活跃帧
                                gif.SelectActiveFrame(fd, i);
                                // 画出图像
                                graphics.DrawImage(gif, new Point(0, 0));
                                // 允许系统处理其它事件
                                Application.DoEvents();
                                // 延时
                                Thread.Sleep(Ts[i] * 10);
                            }
                        }
                        catch
                        {

                        }
                    }
                    graphics.Dispose();
                }));
            }));
        }
    }
}
