/*
 * Checks the rules the drawing depends on by calling them directly: MainForm's private GetColor
 * through reflection, the power and add operations of ComplexDouble, and the coordinate and
 * dispose checks of BitmapPlus.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Xunit;

namespace MandelbrotViwer.Tests
{
	/// <summary>
	/// The rules the drawing rests on: the colour bands, the complex powers and the locked bitmap.
	/// </summary>
	public class RulesTest
	{
		[Fact]
		public void GetColorIsBlackAtTheLimitAndBlendsFourBandsThatWrapEvery256()
		{
			using (MainForm form = new MainForm())
			{
				// The limit is set to 1000 so that a value of 1000 lands on it.
				typeof(MainForm).GetField("m_nRepeatMax", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, 1000);
				Type colorInfoType = typeof(MainForm).GetNestedType("ColorInfo", BindingFlags.NonPublic);
				object colorInfo = Activator.CreateInstance(colorInfoType);
				Color[] colors = { Color.FromArgb(0, 100, 200), Color.FromArgb(64, 200, 100), Color.FromArgb(128, 0, 255), Color.FromArgb(255, 255, 0) };
				for (int i = 0; i < 4; i++)
				{
					colorInfoType.GetField("Color" + (i + 1)).SetValue(colorInfo, colors[i]);
				}
				MethodInfo getColor = typeof(MainForm).GetMethod("GetColor", BindingFlags.NonPublic | BindingFlags.Instance);

				// Expected colours are a linear blend within 64-step bands, with the change cut
				// towards zero: 300 wraps to 44, 44 / 64 of the way from (0,100,200) to
				// (64,200,100) gives (44, 168, 132); 255 is 63 / 64 of the way from the fourth
				// colour back to the first.
				Color[] expected = colors.Concat(new[] { Color.FromArgb(32, 150, 150), Color.FromArgb(4, 103, 196), Color.FromArgb(44, 168, 132), Color.Black }).ToArray();
				Assert.Equal(expected.Select(color => color.ToArgb()), new[] { 0, 64, 128, 192, 32, 255, 300, 1000 }.Select(nValue => ((Color)getColor.Invoke(form, new[] { colorInfo, nValue })).ToArgb()));
			}
		}

		[Fact]
		public void ComplexDoublePowersAndAdd()
		{
			// The result is read from the same variable after the operation, so each operation is
			// expected to change the value it is called on.
			Func<Action<ComplexDouble>, string> result = operation =>
			{
				ComplexDouble complex = new ComplexDouble(1, 2);
				operation(complex);
				return complex.Real + " " + complex.Imaginary;
			};
			// (1+2i)² = -3+4i, times 1+2i gives -11-2i, and (-3+4i)² = -7-24i.
			Assert.Equal("-3 4", result(complex => complex.PowerOf2()));
			Assert.Equal("-11 -2", result(complex => complex.PowerOf3()));
			Assert.Equal("-7 -24", result(complex => complex.PowerOf4()));
			Assert.Equal("1.5 1", result(complex => complex.Add(new ComplexDouble(0.5, -1))));
			Assert.Equal(5.0, new ComplexDouble(1, 2).AbsSquare());
		}

		[Fact]
		public void BitmapPlusRefusesAccessOutsideTheImageAndAfterDispose()
		{
			using (Bitmap bitmap = new Bitmap(5, 3))
			{
				BitmapPlus bitmapPlus = new BitmapPlus(bitmap);
				bitmapPlus.SetPixel(4, 2, Color.FromArgb(1, 2, 3));	// on the last row, after two rows padded to 16 bytes
				Assert.Equal(Color.FromArgb(1, 2, 3), bitmapPlus.GetPixel(4, 2));
				foreach (var outside in new[] { (5, 0), (0, 3), (-1, 0), (0, -1) })
				{
					Assert.Equal("範囲外の座標のためアクセスできません。", Assert.Throws<Exception>(() => bitmapPlus.GetPixel(outside.Item1, outside.Item2)).Message);
				}

				bitmapPlus.Dispose();
				Assert.Equal("Disposeされているためアクセスできません。", Assert.Throws<Exception>(() => bitmapPlus.SetPixel(0, 0, Color.Red)).Message);
				// After Dispose the underlying Bitmap must still hold the pixel written through
				// BitmapPlus.
				Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), bitmap.GetPixel(4, 2).ToArgb());
			}
		}
	}
}
