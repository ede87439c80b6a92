/*
 * Wraps one OpenGL 2D texture id together with its pixel bounds and an affine transform between
 * image and world coordinates. A texture is made either empty with CreateTexture and filled later
 * through UpdateTexture, or made at once from a Bitmap through BindTexture2D, LoadFromFile,
 * SetTextureData or BindBitmapTexture. Bitmap pixels are locked as 32-bit ARGB and uploaded as
 * BGRA bytes, which is how GDI+ stores that format in memory. Each GL call needs a current OpenGL
 * context, and the id must be released with Delete or DeleteBitmapTexture. The coordinate helpers
 * chain: texture coordinates in 0..1 are scaled by Bounds to image pixels, and then mapped through
 * m_trans.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;
using PixelFormat = OpenTK.Graphics.OpenGL.PixelFormat;

namespace EVRALIX
{
    public class Texture
    {
        protected static int gl_max_size = 0;                            // max size of opengl texture allowed
        /// <summary>
        /// Holds six affine coefficients {a, b, c, d, e, f} with x = a*xi + b*yi + e and y = c*xi +
        /// d*yi + f; the default is identity.
        /// </summary>
        protected double[] m_trans = new double[] { 1, 0, 0, 1, 0, 0 };  // ImageToWorld transform
        protected Rectangle m_bounds;                                   // Bounds of the texture
        protected int m_id = 0;                                         // Texture ID

        public int ID
        {
            get { return m_id; }
        }

        public Rectangle Bounds
        {
            get { return m_bounds; }
        }

        public Texture()
        {           
        }

        /// <summary>
        /// Records the size and at once allocates an empty texture of that size, ready for
        /// UpdateTexture.
        /// </summary>
        public Texture(Rectangle rect)
        {      
            m_bounds = rect;
            CreateTexture();
        }

        public void Bind()
        {
            GL.BindTexture(TextureTarget.Texture2D, m_id);
        }

        public void Delete()
        {
            // Only positive ids are deleted; resetting to 0 afterwards makes a second Delete do
            // nothing.
            if (m_id > 0)
            {
                try
                {
                    GL.DeleteTextures(1, ref m_id);
                }
                catch
                {
                    // supress error on exit
                }
            }

            m_id = 0;
        }

        public void CreateTexture()
        {
            TextureTarget target = TextureTarget.Texture2D;

            m_id = GL.GenTexture();                                 // create a texture id
            GL.BindTexture(target, m_id);                           // bind the texture
            // Replace mode makes texels overwrite the fragment colour, and nearest filtering keeps
            // pixels sharp when scaled.
            GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (float)TextureEnvMode.Replace);
            GL.TexParameter(target, TextureParameterName.TextureMagFilter, (int)All.Nearest);
            GL.TexParameter(target, TextureParameterName.TextureMinFilter, (int)All.Nearest);
            try
            {
                // A null data pointer only reserves Width by Height RGBA storage, to be filled
                // later by TexSubImage2D.
                GL.TexImage2D(target, 0, PixelInternalFormat.Rgba, m_bounds.Width, m_bounds.Height,0, PixelFormat.Rgba, PixelType.UnsignedByte, IntPtr.Zero);
            }
            catch (Exception E)
            {
                System.Windows.Forms.MessageBox.Show("Error CreateTexture: " + E.Message);
            }
        }

        /// <summary>
        /// Expects a texture already allocated by CreateTexture at the current Bounds size; the
        /// sub-image upload writes into that storage at offset 0,0.
        /// </summary>
        public void UpdateTexture(Bitmap bitmap)
        {
            TextureTarget target = TextureTarget.Texture2D;
            GL.BindTexture(target, m_id);
 
            // Create Rectangle with dimensions of existing Bitmap.
            Rectangle bounds = new Rectangle(0, 0, m_bounds.Width, m_bounds.Height);

            // Copies the m_bounds region of the source into a bitmap exactly the texture's size.
            // The Bitmap(width, height) constructor gives 32bpp ARGB, whose bytes match the Bgra
            // upload.
            using (Bitmap bitmap2 = new Bitmap(m_bounds.Width, m_bounds.Height))
            {
                using (var g2 = Graphics.FromImage(bitmap2))
                {
                    g2.DrawImage(bitmap, bounds, m_bounds, GraphicsUnit.Pixel);
                }

                BitmapData imageData = bitmap2.LockBits(bounds, ImageLockMode.ReadOnly, bitmap2.PixelFormat);
                GL.TexSubImage2D(target, 0, 0, 0, imageData.Width, imageData.Height, PixelFormat.Bgra, PixelType.UnsignedByte, imageData.Scan0);
                bitmap2.UnlockBits(imageData);
            }
        }

        /// <summary>
        /// Draws a textured quad over Bounds in a y-up space whose height is given. For example,
        /// with height 600 and Bounds (10, 20, 100, 50), x spans 10 to 110 and y spans 580 down to
        /// 530, so texture row 0 (the bitmap's top) lands at the top.
        /// </summary>
        public void Draw(int height)
        {
            Rectangle r = m_bounds;
            float x0 = r.Left;
            float x1 = r.Right;
            float y0 = (float)height - r.Top;
            float y1 = (float)height - r.Bottom;

            Bind();
            GL.Begin(PrimitiveType.Quads);
            GL.TexCoord2(0.0f, 0.0f); GL.Vertex2(x0, y0);
            GL.TexCoord2(1.0f, 0.0f); GL.Vertex2(x1, y0);
            GL.TexCoord2(1.0f, 1.0f); GL.Vertex2(x1, y1);
            GL.TexCoord2(0.0f, 1.0f); GL.Vertex2(x0, y1);
            GL.End();
        }

        /// <summary>
        /// Queries the driver limit and also keeps it in the static field.
        /// </summary>
        public static int GetMaxTextureSize()
        {
            GL.GetInteger(GetPName.MaxTextureSize, out gl_max_size);
            return gl_max_size;
        }

        /// <summary>
        /// Bounds are set before the size check. A zero-sized bitmap returns false and leaves the
        /// old texture in place; otherwise the old id is deleted and true means a new id was made.
        /// </summary>
        public bool BindTexture2D(Bitmap bitmap)
        {
            m_bounds = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            if (bitmap.Width == 0 || bitmap.Height == 0) return false;
            DeleteBitmapTexture(m_id);
            m_id = BindBitmapTexture(bitmap);
            return m_id > 0;
        }

        public static void DeleteBitmapTexture(int id)
        {
            GL.Enable(EnableCap.Texture2D);
            GL.DeleteTextures(1, ref id);
            GL.Disable(EnableCap.Texture2D);
        }

        /// <summary>
        /// Takes ownership of bmp and disposes it in every case. Returns -1 for a null bitmap or
        /// when out of memory; other GL errors are only logged, and the id is still returned.
        /// </summary>
        public static int SetTextureData(Bitmap bmp)    // return id   
        {
            int id = -1;
            if (bmp == null) return id;  // in case the raster is missing

            try
            {
                TextureTarget target = TextureTarget.Texture2D;
                GL.Enable(EnableCap.Texture2D);

                id = GL.GenTexture();                                       // create a texture id
                GL.BindTexture(target, id);                                 // bind the texture
                GL.TexEnv(TextureEnvTarget.TextureEnv, TextureEnvParameter.TextureEnvMode, (float)TextureEnvMode.Replace);
                GL.TexParameter(target, TextureParameterName.TextureMagFilter, (float)All.Linear);
                // Linear filtering for both magnification and minification smooths the image when
                // it is scaled.
                GL.TexParameter(target, TextureParameterName.TextureMinFilter, (float)All.Linear);

                // Create Rectangle with dimensions of existing Bitmap.
                Rectangle bounds = new Rectangle(0, 0, bmp.Width, bmp.Height);
                BitmapData imageData = bmp.LockBits(bounds, ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                GL.TexImage2D(target, 0, PixelInternalFormat.Rgba, imageData.Width, imageData.Height, 0,
                    PixelFormat.Bgra, PixelType.UnsignedByte, imageData.Scan0);

                bmp.UnlockBits(imageData);

                GL.Disable(EnableCap.Texture2D);
                if (GL.GetError() != ErrorCode.NoError) Console.WriteLine(StringConstants.ErrorPrefix + "Tiff OpenGl texture problem");
            }
            catch (OutOfMemoryException ex)
            {
                Console.WriteLine(StringConstants.ErrorPrefix + ex.Message);
                // Releases a texture id that was already generated, so a failed upload leaves none
                // behind.
                if (id > 0) GL.DeleteTextures(1, ref id);
                id = -1;
                GL.Disable(EnableCap.Texture2D);
            }
            finally
            {
                bmp.Dispose();
            }

            return id;
        }

        /// <summary>
        /// Returns -1 for a zero-sized bitmap; the caller owns the returned id and the bitmap.
        /// </summary>
        public static int BindBitmapTexture(Bitmap bitmap)
        {
            int id = -1;
            if (bitmap.Width == 0 || bitmap.Height == 0) return id;

            id = GL.GenTexture();
            GL.BindTexture(TextureTarget.Texture2D, id);
 
            // A non-mipmap minification filter is needed because no mipmaps are uploaded; with the
            // default mipmap filter the texture would be incomplete.
            GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (float)All.Linear);
            GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, bitmap.Width, bitmap.Height, 0,
               PixelFormat.Rgba, PixelType.UnsignedByte, System.IntPtr.Zero);

            // Create Rectangle with dimensions of existing Bitmap.
            Rectangle bounds = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            // The bitmap is locked as 32bpp ARGB so GDI+ converts any source format to the four
            // BGRA bytes per pixel the upload reads.
            BitmapData imageData = bitmap.LockBits(bounds, ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            
            GL.BindTexture(TextureTarget.Texture2D, id);
            GL.TexSubImage2D(TextureTarget.Texture2D, 0, bounds.X, bounds.Y, bounds.Width, bounds.Height,
              PixelFormat.Bgra, PixelType.UnsignedByte, imageData.Scan0);

            bitmap.UnlockBits(imageData);

            return id;
        }

        public bool LoadFromFile(string FileName)
        {
            // The bitmap can be disposed right after binding, because the upload has already
            // copied its pixels into GL.
            using (Bitmap bmp = (Bitmap)Image.FromFile(FileName))
            {
                return BindTexture2D(bmp);
            }
        }

        public void ImageToWorld(float xi, float yi, out float x, out float y)
        {
            x = (float)(m_trans[0] * xi + m_trans[1] * yi + m_trans[4]);
            y = (float)(m_trans[2] * xi + m_trans[3] * yi + m_trans[5]);
        }

        /// <summary>
        /// Solves the affine map for image coordinates using the inverse determinant. With m_trans
        /// {2, 0, 0, 2, 10, 20}, image (3, 4) maps to world (16, 28), and world (16, 28) gives det
        /// 4 and returns (12/4, 16/4) = (3, 4). A zero determinant makes inv_det infinite.
        /// </summary>
        public void WorldToImage(float wx, float wy, out float x, out float y)
        {
            float inv_det = 1.0f / (float)(m_trans[0] * m_trans[3] - m_trans[1] * m_trans[2]);
            x = (float)( m_trans[3] * wx - m_trans[1] * wy - m_trans[4] * m_trans[3] + m_trans[1] * m_trans[5]) * inv_det;
            y = (float)( m_trans[0] * wy - m_trans[2] * wx - m_trans[0] * m_trans[5] + m_trans[4] * m_trans[2]) * inv_det;
        }

        /// <summary>
        /// Scales 0..1 texture coordinates to image pixels first; with a width of 200, tx 0.5
        /// becomes xi 100.
        /// </summary>
        public void TexToWorld(float tx, float ty, out float wx, out float wy)
        {
            ImageToWorld(tx * m_bounds.Width, ty * m_bounds.Height,out wx, out wy);
        }

        /// <summary>
        /// Divides by Bounds, so empty bounds give infinite or NaN results.
        /// </summary>
        public void WorldToTex(float wx, float wy, out float tx, out float ty)
        {
            WorldToImage(wx, wy, out var xi, out var yi);
            tx = xi / m_bounds.Width;
            ty = yi / m_bounds.Height;
        }
    }
}
