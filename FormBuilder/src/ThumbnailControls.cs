/*
 * Finds theme thumbnails and draws them. ThumbnailController walks a folder tree on a background
 * thread and raises OnStart, then OnAdd for each .png path in sorted order, then OnEnd; the start
 * and end events carry the folder path. ImageViewer loads one file into a scaled bitmap and paints
 * it with its name, and ThumbnailFlowLayoutPanel holds the viewers. The controller runs one scan
 * at a time.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace FormBuilder
{
    public class ThumbnailControllerEventArgs : EventArgs
    {
        public string ImageFilename;

        public ThumbnailControllerEventArgs(string imageFilename)
        {
            ImageFilename = imageFilename;
        }
    }

    /// <summary>
    /// Scans a folder and its subfolders for thumbnail images (.png) on a worker thread. The events
    /// are raised on the thread that called AddFolder when it has a synchronization context (the
    /// window's thread), otherwise on the worker thread.
    /// </summary>
    public class ThumbnailController
    {
        /// <summary>
        /// Read by the worker before each file; setting it stops the scan, but OnEnd is still
        /// raised.
        /// </summary>
        public bool CancelScanning;
        public event ThumbnailControllerEventHandler OnStart;
        public event ThumbnailControllerEventHandler OnAdd;
        public event ThumbnailControllerEventHandler OnEnd;

        private Thread m_Thread;
        private SynchronizationContext m_Context;

        /// <summary>Starts a scan of the folder; ignored while another scan runs.</summary>
        public void AddFolder(string folderPath)
        {
            if (m_Thread != null && m_Thread.IsAlive)
                return;
            CancelScanning = false;
            // Captured before the thread starts, so raise can send events back to the caller's
            // thread.
            m_Context = SynchronizationContext.Current;
            // Raised before m_Thread is replaced, so it runs directly on the calling thread.
            raise(OnStart, folderPath);
            m_Thread = new Thread(() => scan(folderPath));
            m_Thread.IsBackground = true;
            m_Thread.Start();
        }

        public void callAbortWorkingThread()
        {
            CancelScanning = true;
            if (m_Thread != null && m_Thread.IsAlive)
                m_Thread.Abort();
        }

        private void scan(string folderPath)
        {
            try
            {
                // A missing folder gives an empty list, so only OnEnd is raised. A listing error
                // goes to the general catch, and OnEnd is skipped.
                string[] files = Directory.Exists(folderPath)
                    ? Directory.GetFiles(folderPath, "*.png", SearchOption.AllDirectories) : new string[0];
                // The case-insensitive ordinal sort gives a fixed order, for example A.png, b.png,
                // C.png, whatever order the listing returns.
                Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                foreach (string file in files)
                {
                    if (CancelScanning)
                        break;
                    raise(OnAdd, file);
                }
                raise(OnEnd, folderPath);
            }
            catch (ThreadAbortException)
            {
                // An abort ends the scan without OnEnd; resetting it lets the thread leave the
                // catch and finish normally.
                Thread.ResetAbort();
            }
            catch (Exception ex)
            {
                Console.WriteLine("ThumbnailController scan failed: " + ex.Message);
            }
        }

        private void raise(ThumbnailControllerEventHandler handler, string file)
        {
            if (handler == null)
                return;
            ThumbnailControllerEventArgs e = new ThumbnailControllerEventArgs(file);
            // Only calls from the worker are marshalled. Send blocks the worker until the handler
            // returns, so events arrive one at a time and in order.
            if (m_Context != null && Thread.CurrentThread == m_Thread)
                m_Context.Send(state => handler(this, e), null);
            else
                handler(this, e);
        }
    }

    /// <summary>The scrolling panel the theme thumbnails sit in.</summary>
    public class ThumbnailFlowLayoutPanel : FlowLayoutPanel
    {
        public ThumbnailFlowLayoutPanel()
        {
            AutoScroll = true;
            DoubleBuffered = true;
        }
    }

    /// <summary>One theme thumbnail with its display name; a border marks it when active.</summary>
    public class ImageViewer : UserControl
    {
        private Image m_Image;
        private string m_DisplayName = "";
        private bool m_IsActive;

        public string ImageOpenThemePath;
        public string ImageType;
        public bool IsThumbnail;

        public ImageViewer()
        {
            DoubleBuffered = true;
            BackColor = Color.FromArgb(40, 40, 40);
            ForeColor = Color.WhiteSmoke;
            Cursor = Cursors.Hand;
            Margin = new Padding(8, 0, 0, 0);
        }

        public string ImageDisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value ?? ""; Invalidate(); }
        }

        public bool IsActive
        {
            get { return m_IsActive; }
            set { m_IsActive = value; Invalidate(); }
        }

        /// <summary>Loads the image, scaled down to fit width x height; a missing or bad file shows nothing.</summary>
        public void LoadImage(string imageFilename, int width, int height)
        {
            Image old = m_Image;
            m_Image = null;
            try
            {
                // Reading all bytes first keeps the file from being held open. Copying into a new
                // Bitmap lets the stream be disposed, which an image from Image.FromStream would
                // otherwise need kept alive.
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(imageFilename)))
                using (Image source = Image.FromStream(ms))
                {
                    // The scale is capped at 1, so images only shrink. A 400x200 file into 100x100
                    // gives min(1, 0.25, 0.5) = 0.25 and a 100x50 bitmap; Math.Max keeps each side
                    // at least 1 pixel.
                    float scale = Math.Min(1f, Math.Min((float)width / source.Width, (float)height / source.Height));
                    m_Image = new Bitmap(source, Math.Max(1, (int)(source.Width * scale)), Math.Max(1, (int)(source.Height * scale)));
                }
            }
            catch (Exception)
            {
            }
            // The old image is freed only after the swap, and m_Image stays null if loading
            // failed.
            if (old != null)
                old.Dispose();
            Invalidate();
        }

        public void ImageSizeChanged(object sender, ThumbnailImageEventArgs e)
        {
            Size = new Size(e.Size, e.Size);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int nameHeight = Font.Height + 6;
            // The image gets a 6-pixel inset above a strip for the name. With a 120x120 control
            // and a 13-pixel font, nameHeight is 19 and the area is 108x89 at (6,6).
            Rectangle area = new Rectangle(6, 6, Width - 12, Height - 12 - nameHeight);
            if (m_Image != null && area.Width > 0 && area.Height > 0)
            {
                // Unlike in LoadImage, this scale may enlarge, fitting the bitmap to the area and
                // centring it.
                float scale = Math.Min((float)area.Width / m_Image.Width, (float)area.Height / m_Image.Height);
                int w = (int)(m_Image.Width * scale), h = (int)(m_Image.Height * scale);
                e.Graphics.DrawImage(m_Image, area.X + (area.Width - w) / 2, area.Y + (area.Height - h) / 2, w, h);
            }
            Rectangle nameArea = new Rectangle(0, Height - nameHeight - 3, Width, nameHeight);
            TextRenderer.DrawText(e.Graphics, m_DisplayName, Font, nameArea, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (m_IsActive)
            {
                using (Pen pen = new Pen(Color.Orange, 3))
                    e.Graphics.DrawRectangle(pen, 1, 1, Width - 3, Height - 3);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Image != null)
            {
                m_Image.Dispose();
                m_Image = null;
            }
            base.Dispose(disposing);
        }
    }
}
