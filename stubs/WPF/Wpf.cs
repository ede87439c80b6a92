// Stand-in for the WPF members the program calls (Mono has no WPF and no registry serves it):
// BitmapFrame, to read an image's pixel size, and System.Windows.MessageBox, shown as a Windows Forms
// message box.
using System.Drawing;
using System.IO;

namespace System.Windows.Media.Imaging
{
    public enum BitmapCreateOptions
    {
        DelayCreation = 2
    }

    public enum BitmapCacheOption
    {
        None = 2
    }

    public class BitmapFrame
    {
        BitmapFrame(int width, int height)
        {
            PixelWidth = width;
            PixelHeight = height;
        }

        public int PixelWidth { get; }
        public int PixelHeight { get; }

        public static BitmapFrame Create(Stream bitmapStream, BitmapCreateOptions createOptions, BitmapCacheOption cacheOption)
        {
            using (var image = Image.FromStream(bitmapStream, false, false))
                return new BitmapFrame(image.Width, image.Height);
        }
    }
}

namespace System.Windows
{
    public static class MessageBox
    {
        public static void Show(string messageBoxText)
        {
            System.Windows.Forms.MessageBox.Show(messageBoxText);
        }
    }
}
