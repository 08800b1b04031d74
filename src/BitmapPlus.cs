/*
 * Wraps a Bitmap so its pixels can be read and written through a raw pointer instead of the slower
 * Bitmap.GetPixel and SetPixel. The constructor locks the whole image as 24-bit RGB for reading
 * and writing, and Dispose unlocks it. GetPixel and SetPixel work only between these two calls and
 * throw once the lock is released. Dispose only unlocks, so the caller still owns the Bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace MandelbrotViwer
{
    class BitmapPlus : IDisposable
    {
        private Bitmap m_bitmap;
        private BitmapData m_bitmapData;

        /// <summary>
        /// The lock is taken here, so the instance can be used at once, and the bitmap stays locked
        /// until Dispose is called.
        /// </summary>
        public BitmapPlus(Bitmap original)
        {
            this.m_bitmap = original;
            this.BeginFastMode();
        }

        public void Dispose()
        {
            this.EndFastMode();
        }

        // 「判っていて安全性を無視するコード」(いわゆる「unsafe なコード」)を使って高速化
        private void BeginFastMode()
        {
            // データをロックすることで「判っていて安全性を無視するコード」でのアクセス可能に。
            m_bitmapData = m_bitmap.LockBits(
                new Rectangle(0, 0, m_bitmap.Width, m_bitmap.Height),
                ImageLockMode.ReadWrite,
                PixelFormat.Format24bppRgb
            );
        }

        private void EndFastMode()
        {
            // ロック解除
            if (m_bitmapData != null)
            {
                m_bitmap.UnlockBits(m_bitmapData);
                // Clearing the field makes a second Dispose do nothing and makes GetPixel and
                // SetPixel throw instead of using a released pointer.
                m_bitmapData = null;
            }
        }

        public Color GetPixel(int x, int y)
        {
            unsafe
            {
                if (m_bitmapData == null) { throw new Exception("Disposeされているためアクセスできません。"); }
                if (x < 0 || x >= m_bitmap.Width || y < 0 || y >= m_bitmap.Height) { throw new Exception("範囲外の座標のためアクセスできません。"); }

                byte* fastPtr = (byte*)m_bitmapData.Scan0;
                // Each pixel takes 3 bytes, and rows are Stride bytes apart, which can include
                // padding. For example, x=2, y=1 with Stride 12 gives 6+12=18.
                int beginPos = x * 3 + m_bitmapData.Stride * y;

                // Format24bppRgb stores each pixel as blue, green, red, so the bytes are read in
                // that order, and the returned colour is fully opaque.
                byte colB = fastPtr[beginPos + 0];
                byte colG = fastPtr[beginPos + 1];
                byte colR = fastPtr[beginPos + 2];
                return Color.FromArgb(colR, colG, colB);
            }
        }

        public void SetPixel(int x, int y, Color col)
        {
            unsafe
            {
                if (m_bitmapData == null) { throw new Exception("Disposeされているためアクセスできません。"); }
                if (x < 0 || x >= m_bitmap.Width || y < 0 || y >= m_bitmap.Height) { throw new Exception("範囲外の座標のためアクセスできません。"); }

                byte* fastPtr = (byte*)m_bitmapData.Scan0;
                int beginPos = x * 3 + m_bitmapData.Stride * y;

                // Only the RGB channels are written, so the alpha in col is dropped.
                fastPtr[beginPos + 0] = col.B;
                fastPtr[beginPos + 1] = col.G;
                fastPtr[beginPos + 2] = col.R;
            }
        }
    }
}
