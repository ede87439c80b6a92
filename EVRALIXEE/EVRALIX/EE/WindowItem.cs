/*
 * Builds a list entry for an open form, holding its handle, caption, bounds and a scaled thumbnail
 * taken when the entry is created. GetImage chooses the snapshot source by form type: the three
 * view forms supply their own bitmap, and any other form is captured through its window handle.
 * The snapshot is drawn into a new bitmap of reduced size and then disposed. ToString returns the
 * caption, so a list of entries shows form titles.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public class WindowItem
    {
        private IntPtr FHandle;
        private string FName;
        private Form FForm;
        private Bitmap FImage;
        Rectangle FRect;
        public IntPtr Handle
        {
            get { return FHandle; }
            set { FHandle = value; }
        }
        public string Name
        {
            get { return FName; }
            set { FName = value; }
        }
        public Form Form
        {
            get { return FForm; }
            set { FForm = value; }
        }
        public Bitmap Image
        {
            get { return FImage; }
            set { FImage = value; }
        }
        public Rectangle Rect
        {
            get { return FRect; }
            set { FRect = value; }
        }

        public WindowItem(Form form, int width)
        {
            Form = form;
            Name = form.Text;
            Rect = form.Bounds;
            Handle = form.Handle;
            // Integer math gives a 4:3 height, for example 200 gives 150 and 201 also gives 150.
            int height = width*3/4;
            GetImage(width, height);
        }
       
        public void GetImage(int width, int height)
        {
            width = (int)(0.9 * width);
            height = (int)(0.9 * height);
            Bitmap image;
            // The offset comes from the already reduced size, so width 200 and height 150 become
            // 180 by 135 with an offset of 4 and 3.
            Rectangle dRect = new Rectangle((int)(0.025 * width), (int)(0.025 * height), width, height);
            
            if (Form is frmView2D)
            {
                image = (Form as frmView2D).GetBitmap(true);
            }
            else if (Form is frmView3D)
            {
                image = (Form as frmView3D).GetBitmap(true);
            }
            else if (Form is frmCellMap)
            {
                image = (Form as frmCellMap).GetBitmap(true);
            }
            else
            {
                image = EVRALIX.WinCapture.PrintWindow(Handle, 0, 0); // get a snapshot of the form
            }

            Image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(Image))
            {
                g.DrawImage(image, dRect);
            }
            // The temporary snapshot is released here because Image holds its own redrawn copy.
            image.Dispose();
        }
        public override string ToString()
        {
            return Name;
        }
    }
}
