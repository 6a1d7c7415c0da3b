using System;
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

    /// <summary>Scans a folder for thumbnail images on a worker thread.</summary>
    public class ThumbnailController
    {
        public bool CancelScanning;
        public event ThumbnailControllerEventHandler OnStart;
        public event ThumbnailControllerEventHandler OnAdd;
        public event ThumbnailControllerEventHandler OnEnd;

        public void AddFolder(string folderPath) { }
        public void callAbortWorkingThread() { }
    }

    public class ThumbnailFlowLayoutPanel : FlowLayoutPanel
    {
    }

    /// <summary>One theme thumbnail with its display name.</summary>
    public class ImageViewer : UserControl
    {
        public string ImageDisplayName;
        public string ImageOpenThemePath;
        public string ImageType;
        public bool IsThumbnail;
        public bool IsActive;

        public void LoadImage(string imageFilename, int width, int height) { }
        public void ImageSizeChanged(object sender, ThumbnailImageEventArgs e) { }
    }
}
