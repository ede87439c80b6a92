/*
 * Saves drawings as image files, choosing the format from the lowercased file extension.
 * SaveBitmap writes an existing bitmap. ExportBitMap asks for a path, has the caller's
 * DrawFunction paint a bitmap the size of the control's client area, and saves it. ExportEMF
 * records the drawing into a metafile file that uses the control's device context as reference.
 * Export2 records into an in-memory metafile, then writes it as EMF or rasterises it to PNG or
 * BMP. Each dialog-based export stores the chosen folder through FolderSettings and shows errors
 * in a message box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using HiddenStrings;
using Size = System.Drawing.Size;

namespace EVRALIX.FileFormats
{
	public class ImageLib
	{
		public ImageLib()
		{
			CoreRuntime.Initialize();
		}

		public static void SaveBitmap(Bitmap bmp, string filename)
		{
			// Lowercasing lets ".PNG" match; a missing or unmatched extension writes nothing and
			// raises no error.
			string extension = Path.GetExtension(filename).ToLower();
			if (extension == CoreStrings.Get(-1750658569 ^ 627969585 ^ -1295500940))
				bmp.Save(filename, ImageFormat.Bmp);
			else if (extension == CoreStrings.Get(968233399 ^ 968321913))
				bmp.Save(filename, ImageFormat.Gif);
			else if (extension == CoreStrings.Get(841039941 ^ 840984263))
				bmp.Save(filename, ImageFormat.Png);
            else if (extension == CoreStrings.Get(-1372840115 << 1 ^ 1549354048))
                bmp.Save(filename, ImageFormat.Tiff);
            else if (extension == CoreStrings.Get(~1582417295 ^ -1582359526)|| extension == CoreStrings.Get(902842452 ^ 902902460))
                bmp.Save(filename, ImageFormat.Jpeg);
        }

        /// Export a graph as some image formats
        public static void ExportBitMap(System.Windows.Forms.Control ctl, string path, DrawFunction Draw)
		{
			// The size is read before the dialog opens, and drawing starts at the origin.
			int w = ctl.ClientSize.Width;
			int h = ctl.ClientSize.Height;
			try
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Filter = CoreStrings.Get(968233399 ^ 968321857);
				dlg.Title = CoreStrings.Get(-276598196 >> 3 ^ -34532855);
				dlg.InitialDirectory = FolderSettings.GetWorkingFolder(path);
				if (dlg.ShowDialog() == DialogResult.OK && dlg.FileName != "")
				{
					FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
					Rectangle rect = new Rectangle(0, 0, w, h);
					// A zero width or height, as in a minimized control, makes the Bitmap
					// constructor throw ArgumentException, which the catch shows.
					using (Bitmap bmp = new Bitmap(w, h))
					{
					// Draw to the bmp graphics
					using (Graphics bg = Graphics.FromImage(bmp))
						Draw(bg, rect);
					string extension = Path.GetExtension(dlg.FileName).ToLower();
					// The Graphics was disposed above, so the drawing is complete before saving;
					// unlike SaveBitmap, an unmatched extension still writes a file through Save
					// without a format.
					if (extension == CoreStrings.Get(1451493529 ^ 1451568667))
						bmp.Save(dlg.FileName, ImageFormat.Png);
					else if (extension == CoreStrings.Get(-656249745 ^ -656192803))
						bmp.Save(dlg.FileName, ImageFormat.Bmp);
                    else if (extension == CoreStrings.Get(unchecked(-(-1128854551)) ^ 1128894169))
						bmp.Save(dlg.FileName, ImageFormat.Gif);
					else if (extension == CoreStrings.Get(unchecked(-(36108237)) ^ -36146469))
						bmp.Save(dlg.FileName, ImageFormat.Jpeg);
					else if (extension == CoreStrings.Get(~1418312919 ^ -1418249742))
						bmp.Save(dlg.FileName, ImageFormat.Tiff);
					else
						bmp.Save(dlg.FileName);
					}
                }
            }
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message, CoreStrings.Get(993408909 ^ 993423899), MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

        public static void ExportEMF(System.Windows.Forms.Control ctl, string path, DrawFunction Draw)
		{
			int w = ctl.ClientSize.Width;
			int h = ctl.ClientSize.Height;
			try
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Filter = CoreStrings.Get(1260025738 ^ 1260063726);
				dlg.Title = CoreStrings.Get(140242155 ^ 140152871);
				dlg.InitialDirectory = FolderSettings.GetWorkingFolder(path);
				if (dlg.ShowDialog() == DialogResult.OK && dlg.FileName != "")
				{
					FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
					// The control's screen Graphics only supplies the reference device context for
					// the metafile.
					Graphics g = ctl.CreateGraphics();
					System.IntPtr ip = System.IntPtr.Zero;
					System.Drawing.Imaging.Metafile metaFile = null;
					Graphics newg = null;
					try
					{
						ip = g.GetHdc();
						metaFile = new System.Drawing.Imaging.Metafile(dlg.FileName, ip);
						newg = Graphics.FromImage(metaFile);
						newg.SmoothingMode = SmoothingMode.HighQuality;
						Rectangle rect = new Rectangle(0, 0, w, h);
						Draw(newg, rect);
					}
					finally
					{
						// Releases in reverse order: the recording Graphics first, so the metafile
						// is complete when it is disposed, and the HDC only if it was obtained.
						if (newg != null)
							newg.Dispose();
						if (metaFile != null)
							metaFile.Dispose();
						if (ip != System.IntPtr.Zero)
							g.ReleaseHdc(ip);
						g.Dispose();
					}
				}
            }
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message, CoreStrings.Get(-1750658569 ^ 627969585 ^ -1295426992), MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

        public static void Export2(System.Windows.Forms.Control ctl, string path, string filter, DrawFunction Draw)
		{
			int w = ctl.ClientSize.Width;
			int h = ctl.ClientSize.Height;
			try
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Filter = filter;
				dlg.Title = CoreStrings.Get(1396931732 ^ 1396834400);
				dlg.InitialDirectory = FolderSettings.GetWorkingFolder(path);
				if (dlg.ShowDialog() == DialogResult.OK && dlg.FileName != "")
				{
					FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
					Graphics g = ctl.CreateGraphics();
					using (MemoryStream ms = new MemoryStream())
					{
					System.IntPtr ip = g.GetHdc();
					// The HDC serves only as reference when the metafile is created, so it is
					// released and the screen Graphics disposed at once, and g then draws into the
					// metafile.
					using (Metafile metaFile = new Metafile(ms, ip))
					{
					g.ReleaseHdc(ip);
					g.Dispose();
					g = Graphics.FromImage(metaFile);
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.PixelOffsetMode = PixelOffsetMode.HighQuality;
					g.CompositingQuality = CompositingQuality.HighQuality;
					MetafileHeader header = metaFile.GetMetafileHeader();
					// Maps drawing units to the metafile's resolution; for example, header DpiX 96
					// over a Graphics DpiX of 120 scales x by 0.8.
					g.ScaleTransform(header.DpiX / g.DpiX, header.DpiY / g.DpiY);
					g.PageUnit = GraphicsUnit.Pixel;
					// Clipping to w by h and clearing to white gives the output an opaque white
					// background of the control's size.
					g.SetClip(new System.Drawing.RectangleF(0.0f, 0.0f, w, h));
					g.Clear(Color.White);
					Rectangle rect = new Rectangle(0, 0, w, h);
					Draw(g, rect);
					// Disposing ends the recording, so the metafile is complete before it is
					// saved.
					g.Dispose();
					string extension = Path.GetExtension(dlg.FileName).ToLower();
					// For EMF the handle is copied to the file and then deleted; after
					// GetHenhmetafile the Metafile object is no longer usable. Extensions other
					// than these three write nothing.
					if (extension == CoreStrings.Get(unchecked(1525325642 - -914271059) ^ -1855441013))
					{
						IntPtr henhmetafile = metaFile.GetHenhmetafile();
						MetaFileImage.CopyEnhMetaFile(henhmetafile, dlg.FileName);
						MetaFileImage.DeleteEnhMetaFile(henhmetafile);
					}
					else if (extension == CoreStrings.Get(~204069436 ^ -204012735))
						metaFile.Save(dlg.FileName, ImageFormat.Png);
					else if (extension == CoreStrings.Get(841039941 ^ 840984311))
						metaFile.Save(dlg.FileName, ImageFormat.Bmp);
					}
					}
				}
            }
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message, CoreStrings.Get(-124136686 ^ -124152188), MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}
	}
}
