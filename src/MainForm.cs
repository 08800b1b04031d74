/*
 * Draws escape-time images of Mandelbrot and Julia sets of exponent 2, 3 or 4 into a 640x640
 * picture box. Each pixel's iteration count becomes a color that cycles through four user-chosen
 * stops. SetPlotCondition parses the text boxes into the range, iteration cap and Julia constant
 * fields. Draw then reads those fields through Compute and ConvertPos for every pixel, and the
 * same fields feed the Base64 settings string. Clicks on the picture rewrite the range text boxes
 * and redraw, and redraws started from buttons run inside FormDisabler because Draw pumps
 * messages. The current image can be saved, cropped to one of three widths.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MandelbrotViwer
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// The int values are written into the Base64 string and used as keys of m_juliaInputDict,
		/// so renumbering members changes what existing strings and saved inputs mean. None has no
		/// ShapeTypeInfo entry, and Compute throws for it.
		/// </summary>
		private enum ShapeType
		{
			None = 0,
			Mandelbrot2 = 1,
			Mandelbrot3 = 2,
			Mandelbrot4 = 3,
			Julia2 = 11,
			Julia3 = 12,
			Julia4 = 13
		}

		/// <summary>
		/// Plain pair of plane coordinates returned by ConvertPos.
		/// </summary>
		private class PointD
		{
			public double X;
			public double Y;

			public PointD(double dX, double dY)
			{
				this.X = dX;
				this.Y = dY;
			}
		}

		/// <summary>
		/// Disables each visible, enabled direct child of the form while a using block runs, and
		/// re-enables exactly those on Dispose, so controls that were hidden or already disabled
		/// stay as they were.
		/// </summary>
		private class FormDisabler : IDisposable
		{
			private List<Control> listControl;

			public FormDisabler(Form form)
			{
				this.listControl = new List<Control>();
				foreach (Control control in form.Controls)
				{
					if (control.Visible && control.Enabled)
					{
						control.Enabled = false;
						this.listControl.Add(control);
					}
				}
			}

			public void Dispose()
			{
				// Pending messages are pumped while the controls are still disabled, so input
				// queued during the work is handled before they come back on.
				System.Windows.Forms.Application.DoEvents();
				foreach (Control control in this.listControl)
				{
					control.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Combo box item pairing a ShapeType with its display text; ToString supplies the text the
		/// combo box shows.
		/// </summary>
		private class ShapeTypeInfo
		{
			private ShapeType m_shapeType;
			private string m_strValue;

			private ShapeTypeInfo()
			{
			}

			private ShapeTypeInfo(ShapeType shapeType, string strValue)
			{
				this.m_shapeType = shapeType;
				this.m_strValue = strValue;
			}

			/// <summary>
			/// Builds a new list on each call. Its order fixes the combo box indices, so index 0,
			/// which InitializeConfig selects, is the exponent-2 Mandelbrot entry.
			/// </summary>
			public static List<ShapeTypeInfo> GetList()
			{
				List<ShapeTypeInfo> listRetValue = new List<ShapeTypeInfo>()
				{
					new ShapeTypeInfo(ShapeType.Mandelbrot2, "マンデルブロ集合(指数2)"),
					new ShapeTypeInfo(ShapeType.Mandelbrot3, "マンデルブロ集合(指数3)"),
					new ShapeTypeInfo(ShapeType.Mandelbrot4, "マンデルブロ集合(指数4)"),
					new ShapeTypeInfo(ShapeType.Julia2, "ジュリア集合(指数2)"),
					new ShapeTypeInfo(ShapeType.Julia3, "ジュリア集合(指数3)"),
					new ShapeTypeInfo(ShapeType.Julia4, "ジュリア集合(指数4)")
				};

				return listRetValue;
			}

			public override string ToString()
			{
				return m_strValue;
			}

			public ShapeType GetShapeType()
			{
				return this.m_shapeType;
			}

			/// <summary>
			/// The static form lets FromBase64 test a decoded id that may match no list entry.
			/// </summary>
			public static bool IsJulia(ShapeType shapeType)
			{
				return (shapeType == ShapeType.Julia2 || shapeType == ShapeType.Julia3 || shapeType == ShapeType.Julia4);
			}

			public bool IsJulia()
			{
				return IsJulia(this.m_shapeType);
			}
		}

		/// <summary>
		/// The display strings also act as keys: buttonSaveImg_Click switches on these same
		/// constants to choose the crop rectangle, so a changed text still matches there.
		/// </summary>
		private class OutputImageSize
		{
			public const string SIZE_640x640 = "640x640(全体)";
			public const string SIZE_480x640 = "480x640(縦4:3)";
			public const string SIZE_360x640 = "360x640(縦16:3)";

			public static string[] ToArray()
			{
				return new string[] {
					SIZE_640x640,
					SIZE_480x640,
					SIZE_360x640 };
			}
		}

		/// <summary>
		/// Four palette stops. GetColor blends 1→2→3→4→1 across each block of 256 iteration counts.
		/// </summary>
		private struct ColorInfo
		{
			public System.Drawing.Color Color1;
			public System.Drawing.Color Color2;
			public System.Drawing.Color Color3;
			public System.Drawing.Color Color4;
		}

		/// <summary>
		/// Plot range in the plane. Only SetPlotCondition writes these fields, and it rejects a
		/// start that is not below its end.
		/// </summary>
		private double m_dXStart;
		private double m_dXEnd;
		private double m_dYStart;
		private double m_dYEnd;
		/// <summary>
		/// Iteration cap; counts that reach it are painted black.
		/// </summary>
		private int m_nRepeatMax;
		/// <summary>
		/// Caption without the progress or timing suffix that Draw appends.
		/// </summary>
		private string m_strFormText;
		/// <summary>
		/// Julia constant a + bi. SetPlotCondition sets it to zero for Mandelbrot types, so the
		/// Base64 string then carries zeros.
		/// </summary>
		private double m_dJuliaDefaultA;
		private double m_dJuliaDefaultB;
		/// <summary>
		/// Designer colors captured at construction so InitializeConfig can restore them.
		/// </summary>
		private ColorInfo m_defaultColorInfo;
		/// <summary>
		/// Set by a /DEBUG command-line argument; when true, Draw leaves the elapsed time in the
		/// caption.
		/// </summary>
		private bool m_isDebug;

		/// <summary>
		/// Keyed by the int value of a Julia ShapeType. It holds the last a and b texts that passed
		/// SetPlotCondition for that type, and they are restored when the user switches back to it.
		/// </summary>
		private Dictionary<int, string[]> m_juliaInputDict = new Dictionary<int, string[]>();

		public MainForm()
		{
			InitializeComponent();

			// Fixes the window size, and keeps the picture box at its designed 640x640 when the
			// form is scaled for a larger font, since the crop rectangles in buttonSaveImg_Click
			// depend on it.
			this.MaximumSize = this.Size;
			this.MinimumSize = this.Size;
			this.MaximizeBox = false;
			this.pictureBox.Size = new Size(640, 640);

			this.m_strFormText = this.Text;

			foreach (ShapeTypeInfo shapeTypeInfo in ShapeTypeInfo.GetList())
			{
				this.comboBoxShapeType.Items.Add(shapeTypeInfo);
			}

			// 初期設定初期化
			this.m_defaultColorInfo.Color1 = this.buttonColor1.BackColor;
			this.m_defaultColorInfo.Color2 = this.buttonColor2.BackColor;
			this.m_defaultColorInfo.Color3 = this.buttonColor3.BackColor;
			this.m_defaultColorInfo.Color4 = this.buttonColor4.BackColor;

			// Must run after the items are added and the default colors captured: it selects index
			// 0, which raises SelectedIndexChanged, and that handler needs a selected
			// ShapeTypeInfo; it also writes m_defaultColorInfo back to the buttons.
			InitializeConfig();

			this.comboBoxOutputImgSize.Items.AddRange(OutputImageSize.ToArray());
			this.comboBoxOutputImgSize.SelectedIndex = 0;

			// ToUpper makes the match case-insensitive, so /debug also counts.
			this.m_isDebug = Environment.GetCommandLineArgs().Any(arg => arg.ToUpper() == "/DEBUG");
		}

		/// <summary>
		/// 初期設定初期化
		/// </summary>
		private void InitializeConfig()
		{
			this.textBoxXStart.Text = "-2.0";
			this.textBoxXEnd.Text = "2.0";
			this.textBoxYStart.Text = "-2.0";
			this.textBoxYEnd.Text = "2.0";
			this.textBoxRepeatMax.Text = "256";
			// Clearing saved Julia inputs makes a later switch to a Julia type fall back to its
			// built-in defaults.
			this.m_juliaInputDict.Clear();

			this.comboBoxShapeType.SelectedIndex = 0;

			this.buttonColor1.BackColor = this.m_defaultColorInfo.Color1;
			this.buttonColor2.BackColor = this.m_defaultColorInfo.Color2;
			this.buttonColor3.BackColor = this.m_defaultColorInfo.Color3;
			this.buttonColor4.BackColor = this.m_defaultColorInfo.Color4;
		}

		/// <summary>
		/// 描画処理
		/// </summary>
		private void Draw()
		{
			// The palette is read once from the color buttons, so every pixel in one pass uses the
			// same four stops.
			ColorInfo colorInfo;
			colorInfo.Color1 = this.buttonColor1.BackColor;
			colorInfo.Color2 = this.buttonColor2.BackColor;
			colorInfo.Color3 = this.buttonColor3.BackColor;
			colorInfo.Color4 = this.buttonColor4.BackColor;

			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			try
			{
				this.Text = this.m_strFormText + " 描画中... 0%";

				// 設定情報取得
				this.SetPlotCondition();

				// A bitmap already shown is drawn over in place. Only the first draw creates one,
				// sized to the picture box.
				var bitmap = (Bitmap)this.pictureBox.Image;
				if (bitmap == null)
				{
					bitmap = new Bitmap(this.pictureBox.Width, this.pictureBox.Height);
				}

				ShapeType shapeType = ((ShapeTypeInfo)this.comboBoxShapeType.SelectedItem).GetShapeType();

				// BitmapPlus wraps the bitmap for pixel writes and is disposed before the bitmap
				// is assigned back to the picture box.
				using (BitmapPlus bitmapPlus = new BitmapPlus(bitmap))
				{
					int nWidth = bitmap.Width;
					int nHeight = bitmap.Height;

					// Columns form the outer loop so progress can be reported per column.
					for (int nX = 0; nX < nWidth; nX++)
					{
						for (int nY = 0; nY < nHeight; nY++)
						{
							int nValue = this.Compute(nX, nY, shapeType);

							bitmapPlus.SetPixel(nX, nY, this.GetColor(colorInfo, nValue));
						}
						// Runs when nX is a multiple of 32. For example, at nX = 320 of 640 the
						// caption shows 321 * 100 / 640 = 50%, and the message pump keeps the
						// window responsive.
						if ((nX & 0x1F) == 0)
						{
							this.Text = this.m_strFormText + " 描画中... " + ((nX + 1) * 100 / nWidth) + "%";
							System.Windows.Forms.Application.DoEvents();
						}
					}
				}

				this.pictureBox.Image = bitmap;
			}
			catch (ApplicationException ex)
			{
				this.MsgBoxErr(ex.Message);
			}
			catch (Exception ex)
			{
				this.MsgBoxException(ex);
			}
			finally
			{
				if (this.m_isDebug)
				{
					// The whole elapsed time in seconds with milliseconds, also past a minute.
					this.Text = this.m_strFormText + " " + stopwatch.Elapsed.TotalSeconds.ToString("0.000") + "s";
				}
				else
				{
					// Restores the bare caption after the progress text.
					this.Text = this.m_strFormText;
				}
			}
		}

		/// <summary>
		/// 情報メッセージダイアログ表示
		/// </summary>
		/// <param name="strMsg">表示メッセージ</param>
		private void MsgBoxInfo(string strMsg)
		{
			MessageBox.Show(this, strMsg, this.Text);
		}

		/// <summary>
		/// 警告派メッセージボックスを表示する（OKをクリックすると、メッセージボックスを閉じる）
		/// </summary>
		/// <param name="strMsg">表示するメッセージ</param>
		private void MsgBoxWarn(string strMsg)
		{
			MessageBox.Show(this, strMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// エラーメッセージボックスを表示する（OKをクリックすると、メッセージボックスを閉じる）
		/// </summary>
		/// <param name="strMsg">表示するメッセージ</param>
		private void MsgBoxErr(string strMsg)
		{
			MessageBox.Show(this, strMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// 例外派メッセージボックスを表示する（OKをクリックすると、メッセージボックスを閉じる）
		/// </summary>
		/// <param name="exception">View対象の例外</param>
		private void MsgBoxException(Exception exception)
		{
			string strMessage = "[例外発生]" + exception.Message + "(" + exception.GetType().FullName + ")" + Environment.NewLine + exception.StackTrace;

			MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// 設定情報取得
		/// </summary>
		private void SetPlotCondition()
		{
			// Fields are assigned one by one. The first text that fails to parse throws an
			// ApplicationException naming that input, and fields parsed before it keep their new
			// values. m_nRepeatMax has no range check: with 0 or less, Compute returns 0 at once
			// and GetColor paints every pixel black.
			ShapeTypeInfo shapeTypeInfo = (this.comboBoxShapeType.SelectedItem as ShapeTypeInfo);
			var isJulia = shapeTypeInfo.IsJulia();

			// Always throws, so the return that follows it in each converter only runs after a
			// successful parse.
			Action<string> throwInvalidNum = itemName => { throw new ApplicationException(itemName + "が有効な数値ではありません。"); };
			Func<string, string, double> convertDouble = (textValue, itemName) =>
			{
				double dRetValue = 0.0;
				// double.TryParse uses the current culture, the same one FromBase64's ToString
				// writes in.
				if (!double.TryParse(textValue, out dRetValue))
				{
					throwInvalidNum(itemName);
				}
				return dRetValue;
			};
			Func<string, string, int> convertInt = (textValue, itemName) =>
			{
				int nRetValue = 0;
				if (!int.TryParse(textValue, out nRetValue))
				{
					throwInvalidNum(itemName);
				}
				return nRetValue;
			};

			this.m_dXStart = convertDouble(this.textBoxXStart.Text, "X範囲(開始)");
			this.m_dXEnd = convertDouble(this.textBoxXEnd.Text, "X範囲(終了)");
			this.m_dYStart = convertDouble(this.textBoxYStart.Text, "Y範囲(開始)");
			this.m_dYEnd = convertDouble(this.textBoxYEnd.Text, "Y範囲(終了)");
			this.m_nRepeatMax = convertInt(this.textBoxRepeatMax.Text, "最大反復回数");
			// a and b are parsed only for Julia types; hidden boxes with bad text cause no error
			// for Mandelbrot types.
			if (isJulia)
			{
				this.m_dJuliaDefaultA = convertDouble(this.textBoxJuliaDefaultA.Text, "初期値(a)");
				this.m_dJuliaDefaultB = convertDouble(this.textBoxJuliaDefaultB.Text, "初期値(b)");
			}
			else
			{
				this.m_dJuliaDefaultA = 0.0;
				this.m_dJuliaDefaultB = 0.0;
			}

			// Equal bounds are rejected too, which keeps the span that ConvertPos scales by
			// nonzero. Both checks run only after every text has parsed.
			if (this.m_dXStart >= this.m_dXEnd) { throw new ApplicationException("X範囲の大小関係が不正です。"); }
			if (this.m_dYStart >= this.m_dYEnd) { throw new ApplicationException("Y範囲の大小関係が不正です。"); }

			// Base64の設定情報を再設定（widthとheightは通していないのでButtonRedrawした時と結果が異なることがある）
			this.textBoxBase64Out.Text = this.ToBase64();

			// ジュリア集合系の各二次方程式の設定情報保存
			if (isJulia)
			{
				// Reached only when every check above has passed, so only valid inputs are
				// remembered.
				this.m_juliaInputDict[(int)shapeTypeInfo.GetShapeType()] = new string[] { this.textBoxJuliaDefaultA.Text, this.textBoxJuliaDefaultB.Text };
			}
		}

		/// <summary>
		/// Packs the selected shape and the parsed fields, not the raw text boxes, with
		/// BitConverter. The 72 bytes encode to 96 Base64 characters with no padding.
		/// </summary>
		private string ToBase64()
		{
			// Layout: shape int, four range doubles, repeat int, two Julia doubles, four ARGB
			// ints, 72 bytes in all. FromBase64 must read the same order, and BitConverter uses
			// the machine's byte order.
			List<byte> bytes = new List<byte>();
			Action<int> convertInt = numValue => { bytes.AddRange(BitConverter.GetBytes(numValue)); };
			Action<double> convertDouble = numValue => { bytes.AddRange(BitConverter.GetBytes(numValue)); };

			// Colors come straight from the buttons, and ToArgb keeps the alpha byte.
			convertInt((int)(this.comboBoxShapeType.SelectedItem as ShapeTypeInfo).GetShapeType());

			convertDouble(this.m_dXStart);
			convertDouble(this.m_dXEnd);
			convertDouble(this.m_dYStart);
			convertDouble(this.m_dYEnd);
			convertInt(this.m_nRepeatMax);

			convertDouble(this.m_dJuliaDefaultA);
			convertDouble(this.m_dJuliaDefaultB);

			convertInt(this.buttonColor1.BackColor.ToArgb());
			convertInt(this.buttonColor2.BackColor.ToArgb());
			convertInt(this.buttonColor3.BackColor.ToArgb());
			convertInt(this.buttonColor4.BackColor.ToArgb());

			return Convert.ToBase64String(bytes.ToArray());
		}

		private void FromBase64(string base64)
		{
			// Input that is not valid Base64 throws FormatException here, and
			// buttonBase64Imp_Click reports it with its general message. Bytes past the first 72
			// are never read.
			byte[] bytes = Convert.FromBase64String(base64);
			int bytesIdx = 0;
			Func<int> convertInt = () =>
			{
				// A string shorter than 72 bytes throws here. buttonBase64Imp_Click reports this
				// as a general failure.
				int ret = BitConverter.ToInt32(bytes, bytesIdx);
				bytesIdx += 4;
				return ret;
			};
			Func<double> convertDouble = () =>
			{
				double ret = BitConverter.ToDouble(bytes, bytesIdx);
				bytesIdx += 8;
				return ret;
			};

			// Cast without a check; an id with no list entry just selects nothing below.
			ShapeType shapeType = (ShapeType)convertInt();
			// Values go back into the text boxes as culture-formatted strings, and the redraw that
			// follows parses them again through SetPlotCondition.
			this.textBoxXStart.Text = convertDouble().ToString();
			this.textBoxXEnd.Text = convertDouble().ToString();
			this.textBoxYStart.Text = convertDouble().ToString();
			this.textBoxYEnd.Text = convertDouble().ToString();
			this.textBoxRepeatMax.Text = convertInt().ToString();

			// a and b are held until the shape has been selected, because selecting it overwrites
			// the text boxes.
			var strJuliaDefaultA = convertDouble().ToString();
			var strJuliaDefaultB = convertDouble().ToString();

			// FromArgb(int) also restores the alpha byte written by ToArgb.
			this.buttonColor1.BackColor = System.Drawing.Color.FromArgb(convertInt());
			this.buttonColor2.BackColor = System.Drawing.Color.FromArgb(convertInt());
			this.buttonColor3.BackColor = System.Drawing.Color.FromArgb(convertInt());
			this.buttonColor4.BackColor = System.Drawing.Color.FromArgb(convertInt());
			// Selecting the shape fires SelectedIndexChanged, which fills a and b with the values
			// saved for that type in m_juliaInputDict or with its defaults, so the string's a and b
			// are written after it. If no item matches the shape id, the selection is left unchanged.
			int index = 0;
			foreach (ShapeTypeInfo shapeTypeInfo in this.comboBoxShapeType.Items)
			{
				if (shapeTypeInfo.GetShapeType() == shapeType)
				{
					this.comboBoxShapeType.SelectedIndex = index;
					break;
				}
				index++;
			}
			// For Mandelbrot ids the decoded a and b, which ToBase64 writes as zeros, are
			// discarded.
			if (ShapeTypeInfo.IsJulia(shapeType))
			{
				this.textBoxJuliaDefaultA.Text = strJuliaDefaultA;
				this.textBoxJuliaDefaultB.Text = strJuliaDefaultB;
			}
		}

		/// <summary>
		/// 収束回数から色取得
		/// </summary>
		/// <param name="nValue">収束回数</param>
		/// <returns>色</returns>
		private System.Drawing.Color GetColor(ColorInfo colorInfo, int nValue)
		{
			// For counts below the cap, the low 8 bits pick a position in a 256-step cycle, and
			// nMod >> 6 (0 to 3) picks one of four 64-step segments. For example, 300 gives 44 in
			// segment 0, blending Color1 toward Color2 at 44/64. A count of 200 gives segment 3
			// with rate 8, blending Color4 toward Color1.
			if (nValue >= this.m_nRepeatMax)
			{
				return Color.Black;
			}

			int nMod = nValue & 0x000000FF;
			switch (nMod >> 6)
			{
				case 0x00: return MixColor(colorInfo.Color1, colorInfo.Color2, nMod);
				case 0x01: return MixColor(colorInfo.Color2, colorInfo.Color3, nMod-0x40);
				case 0x02: return MixColor(colorInfo.Color3, colorInfo.Color4, nMod-0x80);
				case 0x03: return MixColor(colorInfo.Color4, colorInfo.Color1, nMod-0xC0);
				default:   throw new Exception("収束回数不正");
			}
		}

		/// <summary>
		/// ２色の内分色取得
		/// </summary>
		/// <param name="color1">色１</param>
		/// <param name="color2">色２</param>
		/// <param name="rate">割合(0～64)</param>
		/// <returns></returns>
		private Color MixColor(Color color1, Color color2, int rate)
		{
			// Alpha is not carried over; the result is always opaque.
			int nR = this.MixColorElement(color1.R, color2.R, rate);
			int nG = this.MixColorElement(color1.G, color2.G, rate);
			int nB = this.MixColorElement(color1.B, color2.B, rate);

			return Color.FromArgb(nR, nG, nB);
		}

		/// <summary>
		/// ２色の内分色要素取得
		/// </summary>
		/// <param name="val1">色値１</param>
		/// <param name="val2">色値２</param>
		/// <param name="rate">割合(0～64)</param>
		private int MixColorElement(int val1, int val2, int rate)
		{
			// Moves from val1 toward val2 by diff * rate / 64, with the shift rounding toward
			// val1. For example, 0 to 255 at rate 32 gives 127. GetColor passes at most 63, so a
			// segment stops just short of its end color, and the next segment starts exactly on
			// it.
			int nValue = 0;

			if (val1 <= val2)
			{
				int diff = val2 - val1;
				nValue = val1 + ((diff * rate) >> 6) ;
			}
			else
			{
				int diff = val1 - val2;
				nValue = val1 - ((diff * rate) >> 6);
			}

			return nValue;
		}

		/// <summary>
		/// 収束回数計算
		/// </summary>
		/// <param name="nX">横位置(ピクセル)</param>
		/// <param name="nY">縦位置(ピクセル)</param>
		/// <returns>収束回数</returns>
		private int Compute(int nX, int nY, ShapeType shapeType)
		{
			// Mandelbrot cases start from a zero ComplexDouble with c taken from the pixel. Julia
			// cases start from the pixel with c = (a, b). Each step applies PowerOfN and then adds
			// c. The escape test runs before each step, so the result counts completed steps: 0 if
			// the start already fails AbsSquare() <= 4.0, and m_nRepeatMax if it never escapes.
			int nRetValue = 0;
			switch (shapeType)
			{
				case ShapeType.Mandelbrot2:
					{
						ComplexDouble complexZ = new ComplexDouble();
						PointD pointD = this.ConvertPos(nX, nY, this.m_dXStart, this.m_dXEnd, this.m_dYStart, this.m_dYEnd);
						ComplexDouble complexC = new ComplexDouble(pointD.X, pointD.Y);
						while (nRetValue < this.m_nRepeatMax)
						{
							// 発散したか判定
							if (complexZ.AbsSquare() > 4.0)
							{
								break;
							}

							// 計算
							complexZ.PowerOf2();
							complexZ.Add(complexC);

							nRetValue++;
						}
					}
					break;
				case ShapeType.Mandelbrot3:
					{
						ComplexDouble complexZ = new ComplexDouble();
						PointD pointD = this.ConvertPos(nX, nY, this.m_dXStart, this.m_dXEnd, this.m_dYStart, this.m_dYEnd);
						ComplexDouble complexC = new ComplexDouble(pointD.X, pointD.Y);
						while (nRetValue < this.m_nRepeatMax)
						{
							// 発散したか判定
							if (complexZ.AbsSquare() > 4.0)
							{
								break;
							}

							// 計算
							complexZ.PowerOf3();
							complexZ.Add(complexC);

							nRetValue++;
						}
					}
					break;
				case ShapeType.Mandelbrot4:
					{
						ComplexDouble complexZ = new ComplexDouble();
						PointD pointD = this.ConvertPos(nX, nY, this.m_dXStart, this.m_dXEnd, this.m_dYStart, this.m_dYEnd);
						ComplexDouble complexC = new ComplexDouble(pointD.X, pointD.Y);
						while (nRetValue < this.m_nRepeatMax)
						{
							// 発散したか判定
							if (complexZ.AbsSquare() > 4.0)
							{
								break;
							}

							// 計算
							complexZ.PowerOf4();
							complexZ.Add(complexC);

							nRetValue++;
						}
					}
					break;
				case ShapeType.Julia2:
					{
						PointD pointD = this.ConvertPos(nX, nY, this.m_dXStart, this.m_dXEnd, this.m_dYStart, this.m_dYEnd);
						ComplexDouble complexZ = new ComplexDouble(pointD.X, pointD.Y);
						ComplexDouble complexC = new ComplexDouble(this.m_dJuliaDefaultA, this.m_dJuliaDefaultB);
						while (nRetValue < this.m_nRepeatMax)
						{
							// 発散したか判定
							if (complexZ.AbsSquare() > 4.0)
							{
								break;
							}

							// 計算
							complexZ.PowerOf2();
							complexZ.Add(complexC);

							nRetValue++;
						}
					}
					break;
				case ShapeType.Julia3:
					{
						PointD pointD = this.ConvertPos(nX, nY, this.m_dXStart, this.m_dXEnd, this.m_dYStart, this.m_dYEnd);
						ComplexDouble complexZ = new ComplexDouble(pointD.X, pointD.Y);
						ComplexDouble complexC = new ComplexDouble(this.m_dJuliaDefaultA, this.m_dJuliaDefaultB);
						while (nRetValue < this.m_nRepeatMax)
						{
							// 発散したか判定
							if (complexZ.AbsSquare() > 4.0)
							{
								break;
							}

							// 計算
							complexZ.PowerOf3();
							complexZ.Add(complexC);

							nRetValue++;
						}
					}
					break;
				case ShapeType.Julia4:
					{
						PointD pointD = this.ConvertPos(nX, nY, this.m_dXStart, this.m_dXEnd, this.m_dYStart, this.m_dYEnd);
						ComplexDouble complexZ = new ComplexDouble(pointD.X, pointD.Y);
						ComplexDouble complexC = new ComplexDouble(this.m_dJuliaDefaultA, this.m_dJuliaDefaultB);
						while (nRetValue < this.m_nRepeatMax)
						{
							// 発散したか判定
							if (complexZ.AbsSquare() > 4.0)
							{
								break;
							}

							// 計算
							complexZ.PowerOf4();
							complexZ.Add(complexC);

							nRetValue++;
						}
					}
					break;
				// None or an unknown value throws a plain Exception, which Draw reports with type
				// and stack trace.
				default:
					throw new System.Exception("ShapeType不正");
			}

			return nRetValue;
		}

		/// <summary>
		/// 座標変換（ピクセル座標から複素座標に変換）
		/// </summary>
		/// <param name="nX">横位置（ピクセル座標）</param>
		/// <param name="nY">縦位置（ピクセル座標）</param>
		/// <param name="dXStart">X位置（開始複素座標）</param>
		/// <param name="dXEnd">X位置（終了複素座標）</param>
		/// <param name="dYStart">Y位置（開始複素座標）</param>
		/// <param name="dYEnd">Y位置（終了複素座標）</param>
		/// <returns>複素座標</returns>
		private PointD ConvertPos(int nX, int nY, double dXStart, double dXEnd, double dYStart, double dYEnd)
		{
			// Pixel 0 maps to the start value, and the last pixel maps one step short of the end.
			// For example, with the range -2 to 2 and a width of 640, nX = 320 gives 0. Y grows
			// downward on screen, so the start value is the top row.
			double dX = dXStart + (dXEnd - dXStart) * nX / this.pictureBox.Width;
			double dY = dYStart + (dYEnd - dYStart) * nY / this.pictureBox.Height;

			return new PointD(dX, dY);
		}

		/// <summary>
		/// 初期表示時イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainForm_Load(object sender, EventArgs e)
		{
			// The first draw runs at load without FormDisabler.
			Draw();
		}

		/// <summary>
		/// 再描画ボタン押下時イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonRedraw_Click(object sender, EventArgs e)
		{
			using (new FormDisabler(this))
			{
				this.Draw();
			}
		}

		/// <summary>
		/// 設定初期化ボタン押下時イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonInit_Click(object sender, EventArgs e)
		{
			using (new FormDisabler(this))
			{
				// The default button is No. Returning inside the using block still re-enables the
				// controls through Dispose.
				if (MessageBox.Show("設定を初期化します。よろしいですか？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
				{
					return;
				}

				this.InitializeConfig();
				this.Draw();
			}
		}

		/// <summary>
		/// 描画クリック時イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pictureBox_MouseClick(object sender, MouseEventArgs mouseEventArgs)
		{
			try
			{
				if (!this.pictureBox.Enabled) { return; }	// 保存中は無効

				using (new FormDisabler(this))
				{
					// 左クリックで拡大
					if (mouseEventArgs.Button == System.Windows.Forms.MouseButtons.Left)
					{
						// 現在の表示範囲情報取得
						this.SetPlotCondition();

						// 指定部分(※クリック位置)が画像の中心に来るように調整
						double dXDiff = m_dXEnd - m_dXStart;
						double dYDiff = m_dYEnd - m_dYStart;
						// A left click centers the view on the clicked point with half the span,
						// which zooms in by 2. For example, with X from -2 to 2, pixel 480 maps to
						// 1 and the new X range is 0 to 2. The new values go only into the text
						// boxes, and Draw parses them again.
						PointD pointD = this.ConvertPos(mouseEventArgs.X, mouseEventArgs.Y, this.m_dXStart, this.m_dXEnd, this.m_dYStart, this.m_dYEnd);
						this.textBoxXStart.Text = (pointD.X - dXDiff / 4.0).ToString();
						this.textBoxXEnd.Text = (pointD.X + dXDiff / 4.0).ToString();
						this.textBoxYStart.Text = (pointD.Y - dYDiff / 4.0).ToString();
						this.textBoxYEnd.Text = (pointD.Y + dYDiff / 4.0).ToString();

						this.Draw();
					}
					// 右クリックで縮小
					else if (mouseEventArgs.Button == System.Windows.Forms.MouseButtons.Right)
					{
						// 現在の表示範囲情報取得
						this.SetPlotCondition();

						// 倍に広げる
						double dXDiff = m_dXEnd - m_dXStart;
						double dYDiff = m_dYEnd - m_dYStart;
						// A right click keeps the center and doubles the span; for example, -2 to
						// 2 becomes -4 to 4.
						this.textBoxXStart.Text = (this.m_dXStart - dXDiff / 2.0).ToString();
						this.textBoxXEnd.Text = (this.m_dXEnd + dXDiff / 2.0).ToString();
						this.textBoxYStart.Text = (this.m_dYStart - dYDiff / 2.0).ToString();
						this.textBoxYEnd.Text = (this.m_dYEnd + dYDiff / 2.0).ToString();

						this.Draw();
					}
				}
			}
			catch (ApplicationException ex)
			{
				this.MsgBoxErr(ex.Message);
			}
			catch (Exception ex)
			{
				this.MsgBoxException(ex);
			}
		}

		/// <summary>
		/// 色選択ボタン押下時イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonColor_Click(object sender, EventArgs e)
		{
			// Shared by all four color buttons through sender. A new color takes effect at the
			// next draw.
			Button buttonColor = (Button)sender;
			using (ColorDialog dialog = new ColorDialog() { FullOpen = true, Color = buttonColor.BackColor })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					buttonColor.BackColor = dialog.Color;
				}
			}
		}

		/// <summary>
		/// 「+256」ボタンクリック時イベント（反復数 +256）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCalcPlus_Click(object sender, EventArgs e)
		{
			int nRepeatMax = 0;
			if (int.TryParse(this.textBoxRepeatMax.Text, out nRepeatMax))
			{
				// Text that does not parse is left unchanged.
				nRepeatMax += 256;
				this.textBoxRepeatMax.Text = nRepeatMax.ToString();
			}
		}

		/// <summary>
		/// 「-256」ボタンクリック時イベント（反復数 -256）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCalcMinus_Click(object sender, EventArgs e)
		{
			int nRepeatMax = 0;
			if (int.TryParse(this.textBoxRepeatMax.Text, out nRepeatMax))
			{
				// Values below 256 are left unchanged. For example, 300 becomes 44, while 100
				// stays 100.
				if (nRepeatMax < 256)
				{
					return;
				}
				nRepeatMax -= 256;
				this.textBoxRepeatMax.Text = nRepeatMax.ToString();
			}
		}

		/// <summary>
		/// 図形選択コンボボックスの選択値変更時イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxShapeType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Also fires from InitializeConfig and FromBase64 when they change the selection.
			// Julia-only inputs are shown or hidden to match the type.
			ShapeTypeInfo shapeTypeInfo = (this.comboBoxShapeType.SelectedItem as ShapeTypeInfo);
			bool isJulia = shapeTypeInfo.IsJulia();

			this.labelJuliaDefault.Visible = isJulia;
			this.labelJuliaDefaultA.Visible = isJulia;
			this.labelJuliaDefaultB.Visible = isJulia;
			this.textBoxJuliaDefaultA.Visible = isJulia;
			this.textBoxJuliaDefaultB.Visible = isJulia;
			if (isJulia)
			{
				// 今回のジュリア集合系の設定情報が保存済みであれば、その値を設定
				int nShapeId = (int)shapeTypeInfo.GetShapeType();
				// Saved inputs take priority over the built-in defaults. They exist only after a
				// draw succeeded with that Julia type.
				if (this.m_juliaInputDict.ContainsKey(nShapeId))
				{
					this.textBoxJuliaDefaultA.Text = this.m_juliaInputDict[nShapeId][0];
					this.textBoxJuliaDefaultB.Text = this.m_juliaInputDict[nShapeId][1];
					return;
				}

				// 各二次方程式に合う初期値を設定
				switch (shapeTypeInfo.GetShapeType())
				{
					case ShapeType.Julia2:
						this.textBoxJuliaDefaultA.Text = "-0.3";
						this.textBoxJuliaDefaultB.Text = "-0.63";
						break;
					case ShapeType.Julia3:
						this.textBoxJuliaDefaultA.Text = "-0.3";
						this.textBoxJuliaDefaultB.Text = "-0.69";
						break;
					case ShapeType.Julia4:
						this.textBoxJuliaDefaultA.Text = "-0.3";
						this.textBoxJuliaDefaultB.Text = "-0.455";
						break;
				}
			}
		}

		/// <summary>
		/// 「コピー」ボタン押下時イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonBase64Copy_Click(object sender, EventArgs e)
		{
			// Copies the string written by the last SetPlotCondition that reached ToBase64, which
			// may differ from the current text boxes.
			Clipboard.SetText(this.textBoxBase64Out.Text);
		}

		/// <summary>
		/// 「適用」ボタン押下時イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonBase64Imp_Click(object sender, EventArgs e)
		{
			try
			{
				// An empty input gets its own message rather than the general decoding failure.
				if (string.IsNullOrEmpty(this.textBoxBase64In.Text))
				{
					throw new ApplicationException("設定値が未入力です。");
				}

				this.FromBase64(this.textBoxBase64In.Text);
				// Goes through the redraw handler so FormDisabler applies. Draw then validates the
				// imported values again and rewrites textBoxBase64Out.
				buttonRedraw_Click(this.buttonRedraw, null);
			}
			catch (ApplicationException ex)
			{
				this.MsgBoxErr(ex.Message);
			}
			catch (Exception)
			{
				this.MsgBoxErr("情報が取得できませんでした。");
			}
		}

		/// <summary>
		/// 「保存」ボタン押下時イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonSaveImg_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				// 保存先の選択ダイアログ表示
				dialog.Filter = "BMPファイル(*.bmp)|*.bmp|PNGファイル(*.png)|*.png|JPEGファイル(*.jpg;*.jpeg)|*.jpg;*.jpeg";
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					// キャンセル時は何もしない
					return;
				}

				// 画像の切抜矩形算出
				Rectangle trimmingRect = Rectangle.Empty;
				// The narrower crops are centered horizontally in the 640-pixel image: (640 - 480)
				// / 2 = 80 and (640 - 360) / 2 = 140.
				var selOutputImgSizeVal = this.comboBoxOutputImgSize.SelectedItem.ToString();
				switch (selOutputImgSizeVal)
				{
					case OutputImageSize.SIZE_640x640:
						trimmingRect = new Rectangle(0, 0, 640, 640);
						break;
					case OutputImageSize.SIZE_480x640:
						trimmingRect = new Rectangle(80, 0, 480, 640);
						break;
					case OutputImageSize.SIZE_360x640:
						trimmingRect = new Rectangle(140, 0, 360, 640);
						break;
				}

				// 保存実行
				var srcBitmap = (System.Drawing.Bitmap)this.pictureBox.Image;
				// Copies the crop in the picture's own pixel format, so the displayed bitmap is
				// left untouched.
				var destBitmap = srcBitmap.Clone(trimmingRect, srcBitmap.PixelFormat);
				var saveFilePath = dialog.FileName;
				ImageFormat imageFormat = ImageFormat.Png;
				// The format follows the typed extension. Any other extension, or none, is saved
				// as PNG.
				switch ((Path.GetExtension(saveFilePath) ?? string.Empty).ToLower())
				{
					case ".bmp":
						imageFormat = ImageFormat.Bmp;
						break;
					case ".jpg":
					case ".jpeg":
						imageFormat = ImageFormat.Jpeg;
						break;
				}
				destBitmap.Save(saveFilePath, imageFormat);
				destBitmap.Dispose();
			}
		}
	}
}
