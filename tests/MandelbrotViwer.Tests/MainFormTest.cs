using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MandelbrotViwer.Tests
{
	/// <summary>
	/// Drives a MainForm created and shown as Program does, through its controls, under Xvfb.
	/// </summary>
	public class MainFormTest : IDisposable
	{
		private readonly MainForm form = new MainForm();

		public MainFormTest()
		{
			this.form.Show();
		}

		public void Dispose()
		{
			this.form.Close();
			this.form.Dispose();
		}

		private Color Pixel(int nX, int nY)
		{
			return ((Bitmap)((PictureBox)this.form.Controls["pictureBox"]).Image).GetPixel(nX, nY);
		}

		[Fact]
		public void StartDrawsTheDefaultMandelbrotSet()
		{
			Assert.Equal("-2.0 2.0 -2.0 2.0 256", string.Join(" ", new[] { "textBoxXStart", "textBoxXEnd", "textBoxYStart", "textBoxYEnd", "textBoxRepeatMax" }.Select(name => this.form.Controls[name].Text)));
			Assert.Equal(Color.Black.ToArgb(), this.Pixel(280, 320).ToArgb());	// -0.25+0i
			Assert.Equal(Color.FromArgb(3, 255, 0), this.Pixel(0, 0));	// -2-2i escapes at once
		}
	}
}
