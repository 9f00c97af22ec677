/*
 * Stand-in for the camera library AForge.NET (AForge.Video, AForge.Video.DirectShow, AForge.Controls),
 * which is not served here. It offers one virtual camera whose frames it draws itself (a grey
 * picture with the time on it), and only the members that FM_MsgChecked and its designer use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace AForge.Video
{
    /// <summary>
    /// Handlers get the frame Bitmap itself in this stub, unlike AForge.NET, whose handler receives
    /// a NewFrameEventArgs holding the frame.
    /// </summary>
    public delegate void NewFrameEventHandler(object sender, Bitmap frame);

    /// <summary>
    /// 视频源
    /// </summary>
    public interface IVideoSource
    {
        event NewFrameEventHandler NewFrame;
        void Start();
        void SignalToStop();
        void WaitForStop();
    }
}

namespace AForge.Video.DirectShow
{
    using AForge.Video;

    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public string Name { get; set; }
        public string MonikerString { get; set; }
    }

    /// <summary>
    /// 设备列表：视频输入设备只有一台虚拟摄像头
    /// </summary>
    public class FilterInfoCollection : List<FilterInfo>
    {
        /// <summary>
        /// Only the video input category yields a device, and then just the one virtual camera,
        /// unlike AForge.NET, which lists the DirectShow devices installed in the given category.
        /// </summary>
        public FilterInfoCollection(Guid category)
        {
            if (category == FilterCategory.VideoInputDevice)
                Add(new FilterInfo { Name = "Virtual Camera", MonikerString = "@device:sw:virtual-camera" });
        }
    }

    public class VideoCapabilities
    {
        public Size FrameSize { get; set; }
        public int AverageFrameRate { get; set; }
    }

    /// <summary>
    /// 虚拟摄像头：一种视频规格，无拍照规格；运行时每100毫秒画一帧
    /// </summary>
    public class VideoCaptureDevice : IVideoSource
    {
        private Thread thread;
        private volatile bool stopping;

        public VideoCaptureDevice(string deviceMoniker)
        {
            if (deviceMoniker != "@device:sw:virtual-camera")
                throw new ArgumentException("No such video device: " + deviceMoniker);
        }

        public event NewFrameEventHandler NewFrame;

        public VideoCapabilities[] VideoCapabilities { get; } = { new VideoCapabilities { FrameSize = new Size(640, 480), AverageFrameRate = 10 } };
        public VideoCapabilities[] SnapshotCapabilities { get; } = new VideoCapabilities[0];
        public VideoCapabilities VideoResolution { get; set; }
        public VideoCapabilities SnapshotResolution { get; set; }

        /// <summary>
        /// 无拍照规格的设备不响应触发
        /// </summary>
        public void SimulateTrigger()
        {
        }

        public void Start()
        {
            if (thread != null) return;
            stopping = false;
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        public void SignalToStop()
        {
            stopping = true;
        }

        public void WaitForStop()
        {
            stopping = true;
            thread?.Join();
            thread = null;
        }

        private void Run()
        {
            var size = (VideoResolution ?? VideoCapabilities[0]).FrameSize;
            using (var font = new Font(FontFamily.GenericSansSerif, 28))
                while (!stopping)
                {
                    using (var frame = new Bitmap(size.Width, size.Height))
                    {
                        using (var g = Graphics.FromImage(frame))
                        {
                            g.Clear(Color.DimGray);
                            g.DrawString(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.f"), font, Brushes.White, 20, size.Height / 2 - 20);
                        }
                        NewFrame?.Invoke(this, frame);
                    }
                    Thread.Sleep(100);
                }
        }
    }
}

namespace AForge.Controls
{
    using AForge.Video;

    /// <summary>
    /// 显示视频源的最新一帧
    /// </summary>
    public class VideoSourcePlayer : Control
    {
        private IVideoSource videoSource;
        private Bitmap currentFrame;

        public VideoSourcePlayer()
        {
            DoubleBuffered = true;
            BackColor = Color.Black;
        }

        /// <summary>
        /// AutoSizeControl is only stored in this stub and has no effect, unlike AForge.NET, where
        /// it sizes the control to the video frame.
        /// </summary>
        public bool AutoSizeControl { get; set; }
        public bool KeepAspectRatio { get; set; }

        public IVideoSource VideoSource
        {
            get { return videoSource; }
            set
            {
                if (videoSource != null) videoSource.NewFrame -= OnNewFrame;
                videoSource = value;
                if (videoSource != null) videoSource.NewFrame += OnNewFrame;
            }
        }

        public void Start()
        {
            videoSource?.Start();
        }

        public void SignalToStop()
        {
            videoSource?.SignalToStop();
        }

        public void WaitForStop()
        {
            videoSource?.WaitForStop();
        }

        /// <summary>
        /// 最新一帧的副本，尚无帧时为null
        /// </summary>
        public Bitmap GetCurrentVideoFrame()
        {
            lock (this)
                return currentFrame == null ? null : (Bitmap)currentFrame.Clone();
        }

        private void OnNewFrame(object sender, Bitmap frame)
        {
            lock (this)
            {
                currentFrame?.Dispose();
                currentFrame = (Bitmap)frame.Clone();
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            lock (this)
            {
                if (currentFrame == null) return;
                var rect = ClientRectangle;
                if (KeepAspectRatio)
                {
                    float scale = Math.Min((float)rect.Width / currentFrame.Width, (float)rect.Height / currentFrame.Height);
                    var size = new Size((int)(currentFrame.Width * scale), (int)(currentFrame.Height * scale));
                    rect = new Rectangle((rect.Width - size.Width) / 2, (rect.Height - size.Height) / 2, size.Width, size.Height);
                }
                e.Graphics.DrawImage(currentFrame, rect);
            }
        }
    }
}
