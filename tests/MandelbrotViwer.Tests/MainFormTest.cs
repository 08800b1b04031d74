/*
 * Checks MainForm end to end by finding its controls by name, typing into them, clicking its
 * buttons and reading pixels of the drawn picture. Modal dialogs are answered by ClickAnswering,
 * whose timer ticks inside the dialog's own message loop, and ClickAnsweringMessage also reads
 * back the message box's text. Pictures are compared as strings of sampled pixels and colours as
 * ARGB integers. xUnit builds a new instance for each test, so each test gets its own shown form,
 * closed in Dispose; the last test starts a second process of the program and reads its window
 * title with xdotool.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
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
		/// <summary>
		/// Share string typed into the Base64 input box; what it holds is known here only through
		/// the assertions that follow each import of it.
		/// </summary>
		private const string JuliaSettings = "CwAAAAAAAAAAAPi/AAAAAAAA+D8AAAAAAAD4vwAAAAAAAPg/LAEAAJqZmZmZmem/K4cW2c73wz//AAD/AAD//wD///8A/wD/";

		private readonly MainForm form = new MainForm();

		public MainFormTest()
		{
			// Show raises the form's Load, and the tests read a drawn picture straight after
			// construction, so the first drawing is done by the time Show returns.
			this.form.Show();
		}

		public void Dispose()
		{
			this.form.Close();
			this.form.Dispose();
		}

		private Control Find(string name)
		{
			// The string indexer searches only the form's direct child controls by Name and gives
			// null when none matches, so a wrong name fails in the caller.
			return this.form.Controls[name];
		}

		private string TextsOf(params string[] names)
		{
			// Texts are joined with single spaces, so each expected string lists the values in the
			// order the names are given.
			return string.Join(" ", names.Select(name => this.Find(name).Text));
		}

		private void Type(string name, string text)
		{
			// Setting Text directly raises TextChanged but no key events.
			this.Find(name).Text = text;
		}

		private void Click(string name)
		{
			((Button)this.Find(name)).PerformClick();
		}

		private void SelectShape(int index)
		{
			((ComboBox)this.Find("comboBoxShapeType")).SelectedIndex = index;
		}

		private Bitmap Picture
		{
			get { return (Bitmap)((PictureBox)this.Find("pictureBox")).Image; }
		}

		private int Pixel(int nX, int nY)
		{
			// Colours are compared as ARGB integers because Color equality also compares how a
			// colour was named, so Color.Black would not equal the same drawn value.
			return this.Picture.GetPixel(nX, nY).ToArgb();
		}

		/// <summary>
		/// Every 8th pixel of the columns from left on, as a string to compare pictures by.
		/// </summary>
		private static string Sample(Bitmap bitmap, int left, int width)
		{
			// With width 640 there are 80 samples per row and 80 rows: i = 81 reads x = left + 8,
			// y = 8, so the string covers x from left to left + 632 and y from 0 to 632.
			return string.Join(",", Enumerable.Range(0, width / 8 * 80).Select(i => bitmap.GetPixel(left + i % (width / 8) * 8, i / (width / 8) * 8).ToArgb()));
		}

		/// <summary>
		/// Raises a protected On... event method as the window system would.
		/// </summary>
		private static void Raise(Control control, string method, EventArgs args)
		{
			// The On... methods are protected, so they are looked up on Control and invoked by
			// reflection.
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
		}

		/// <summary>
		/// Clicks the button and lets answer handle the modal dialog it opens, from a timer that
		/// ticks in the dialog's message loop. Returns the dialog, or null when none opened.
		/// </summary>
		private Form ClickAnswering(string name, Action<Form> answer)
		{
			// PerformClick does not return until a modal dialog closes, so the dialog must be
			// found and answered from inside its message loop.
			Form dialog = null;
			Exception failure = null;
			// A Windows Forms timer ticks on the UI thread through whichever message loop is
			// running, including the modal one.
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 50 })
			{
				timer.Tick += (sender, e) =>
				{
					// The first visible open form other than the main form is taken as the dialog.
					dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(openForm => openForm != this.form && openForm.Visible);
					if (dialog != null)
					{
						// Stopped before answering, so a later tick cannot answer the same dialog
						// twice.
						timer.Stop();
						try { answer(dialog); }
						catch (Exception ex) { failure = ex; dialog.Close(); }
					}
				};
				timer.Start();
				this.Click(name);
			}
			// An exception thrown inside the dialog's message loop is held and rethrown here,
			// after the dialog was closed so that Click could return.
			if (failure != null) { throw new Exception("The dialog could not be answered.", failure); }
			return dialog;
		}

		private static void Press(Form dialog, string buttonText)
		{
			dialog.Controls.OfType<Button>().Single(button => button.Text == buttonText).PerformClick();
		}

		/// <summary>
		/// Clicks the button, answers the message box it opens and returns its message.
		/// </summary>
		private string ClickAnsweringMessage(string name, string buttonText)
		{
			Form dialog = this.ClickAnswering(name, messageBox => Press(messageBox, buttonText));
			// The message is read from the dialog's non-public msgbox_text field; if the dialog's
			// type has no such field, GetField returns null and this line throws.
			return dialog == null ? null : (string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
		}

		[Fact]
		public void StartDrawsTheDefaultMandelbrotSet()
		{
			Assert.Equal("マンデルブロ集合(指数2) -2.0 2.0 -2.0 2.0 256", this.TextsOf("comboBoxShapeType", "textBoxXStart", "textBoxXEnd", "textBoxYStart", "textBoxYEnd", "textBoxRepeatMax"));
			Assert.Equal(new Size(640, 640), this.Picture.Size);
			// 640 pixels span 4 units, 0.00625 each, so column 280 is -2 + 280 × 0.00625 = -0.25.
			Assert.Equal(Color.Black.ToArgb(), this.Pixel(280, 320));	// -0.25+0i
			Assert.Equal(Color.FromArgb(3, 255, 0).ToArgb(), this.Pixel(0, 0));	// -2-2i escapes at once
			// Without /DEBUG the title must carry neither the drawing notice nor a seconds suffix.
			Assert.DoesNotMatch(@"描画中|\ds$", this.form.Text);
		}

		[Fact]
		public void EachShapeDrawsItsOwnPictureAndJuliaKeepsItsAAndB()
		{
			string[] pictures = new string[6];
			for (int index = 0; index < 6; index++)
			{
				this.SelectShape(index);
				// Only shapes 3 to 5 show the Julia a and b boxes, each shape with its own
				// defaults.
				Assert.Equal(index >= 3, this.Find("textBoxJuliaDefaultA").Visible);
				if (index >= 3)
				{
					Assert.Equal(new[] { "-0.3 -0.63", "-0.3 -0.69", "-0.3 -0.455" }[index - 3], this.TextsOf("textBoxJuliaDefaultA", "textBoxJuliaDefaultB"));
				}
				this.Click("buttonRedraw");
				pictures[index] = Sample(this.Picture, 0, 640);
			}
			// Every shape must give a picture that differs from the other five.
			Assert.Equal(6, pictures.Distinct().Count());

			// a and b typed for shape 3 and drawn are kept for that shape across switching away
			// and back, while shape 4 still shows its own defaults.
			this.SelectShape(3);
			this.Type("textBoxJuliaDefaultA", "-0.8");
			this.Type("textBoxJuliaDefaultB", "0.156");
			this.Click("buttonRedraw");
			this.SelectShape(0);
			this.SelectShape(3);
			Assert.Equal("-0.8 0.156", this.TextsOf("textBoxJuliaDefaultA", "textBoxJuliaDefaultB"));
			this.SelectShape(4);
			Assert.Equal("-0.3 -0.69", this.TextsOf("textBoxJuliaDefaultA", "textBoxJuliaDefaultB"));
		}

		[Fact]
		public void RedrawUsesTheTypedRangeAndIterations()
		{
			this.Type("textBoxXStart", "-1");
			this.Type("textBoxXEnd", "1");
			this.Type("textBoxYStart", "-1");
			this.Type("textBoxYEnd", "1");
			this.Type("textBoxRepeatMax", "3");
			this.Click("buttonRedraw");
			Assert.Equal(Color.Black.ToArgb(), this.Pixel(0, 0));	// -1-1i escapes after 3, at the limit
			// Over -1 to 1 each pixel is 2 / 640 = 0.003125 wide, so column 639 is -1 + 639 ×
			// 0.003125 = 0.996875.
			Assert.Equal(Color.FromArgb(7, 255, 0).ToArgb(), this.Pixel(639, 0));	// 0.997-1i escapes after 2
		}

		[Fact]
		public void RedrawRefusesBadInputAndKeepsThePicture()
		{
			string before = Sample(this.Picture, 0, 640);
			this.Type("textBoxRepeatMax", "abc");
			Assert.Equal("最大反復回数が有効な数値ではありません。", this.ClickAnsweringMessage("buttonRedraw", "OK"));
			this.Type("textBoxRepeatMax", "256");
			// With YStart equal to YEnd (both 2) the range is refused, so equal bounds count as
			// out of order as well.
			this.Type("textBoxYStart", "2");
			Assert.Equal("Y範囲の大小関係が不正です。", this.ClickAnsweringMessage("buttonRedraw", "OK"));
			// Neither refused redraw may touch the picture.
			Assert.Equal(before, Sample(this.Picture, 0, 640));
		}

		[Fact]
		public void LeftClickZoomsInOnThePointAndRightClickZoomsOut()
		{
			PictureBox pictureBox = (PictureBox)this.Find("pictureBox");
			// Column 480 is -2 + 480 × 0.00625 = 1; zooming in centres on that point and halves
			// both ranges, from 4 wide to 2.
			Raise(pictureBox, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 480, 320, 0));	// 1+0i
			Assert.Equal("0 2 -1 1", this.TextsOf("textBoxXStart", "textBoxXEnd", "textBoxYStart", "textBoxYEnd"));
			Assert.Equal(Color.FromArgb(11, 255, 0).ToArgb(), this.Pixel(320, 320));	// 1+0i escapes after 3
			Assert.Equal(Color.FromArgb(19, 255, 0).ToArgb(), this.Pixel(160, 320));	// 0.5+0i escapes after 5

			// Clicked at the corner, the zoom out still keeps the centre 1+0i and doubles both
			// ranges, so the click position does not move the view here.
			Raise(pictureBox, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
			Assert.Equal("-1 3 -2 2", this.TextsOf("textBoxXStart", "textBoxXEnd", "textBoxYStart", "textBoxYEnd"));
			// Over -1 to 3, column 160 is -1 + 160 × 4 / 640 = 0.
			Assert.Equal(Color.Black.ToArgb(), this.Pixel(160, 320));	// 0+0i
		}

		[Fact]
		public void PlusAndMinusChangeTheIterationsBy256ButNotBelow256()
		{
			this.Click("buttonCalcPlus");
			Assert.Equal("512", this.TextsOf("textBoxRepeatMax"));
			this.Click("buttonCalcMinus");
			this.Click("buttonCalcMinus");
			// 512 minus 256 twice gives 0, so 256 itself still drops; only a value under 256 is
			// left as it is, keeping the count from going negative.
			Assert.Equal("0", this.TextsOf("textBoxRepeatMax"));
			this.Type("textBoxRepeatMax", "255");
			this.Click("buttonCalcMinus");
			Assert.Equal("255", this.TextsOf("textBoxRepeatMax"));
		}

		[Fact]
		public void PickedColourIsTheButtonsColourAndDrawsNext()
		{
			this.ClickAnswering("buttonColor1", dialog =>
			{
				// Typed into the dialog's Red, Green and Blue boxes, the last three text boxes.
				TextBox[] boxes = dialog.Controls.OfType<TextBox>().ToArray();
				foreach (var typed in new[] { (3, "64"), (4, "0"), (5, "128") })
				{
					// A key press of the first character is raised before the text is set, as
					// typing in the box would.
					Raise(boxes[typed.Item1], "OnKeyPress", new KeyPressEventArgs(typed.Item2[0]));
					boxes[typed.Item1].Text = typed.Item2;
				}
				Press(dialog, "OK");
			});
			Assert.Equal(Color.FromArgb(64, 0, 128).ToArgb(), this.Find("buttonColor1").BackColor.ToArgb());
			this.Click("buttonRedraw");
			// One step of 64 from (64, 0, 128) towards yellow (255, 255, 0): 64 + 191 / 64 = 66, 0
			// + 255 / 64 = 3, 128 - 128 / 64 = 126, fractions dropped.
			Assert.Equal(Color.FromArgb(66, 3, 126).ToArgb(), this.Pixel(0, 0));	// 1 step from it towards yellow
		}

		[Fact]
		public void InitializeAsksAndOnYesRestoresTheDefaultsAndRedraws()
		{
			this.Type("textBoxRepeatMax", "1");
			this.Click("buttonRedraw");
			Assert.Equal("設定を初期化します。よろしいですか？", this.ClickAnsweringMessage("buttonInit", "No"));
			Assert.Equal("1", this.TextsOf("textBoxRepeatMax"));
			// With a limit of 1 every point reaches the limit, so the corner is black; answering
			// No must leave both the setting and the picture alone.
			Assert.Equal(Color.Black.ToArgb(), this.Pixel(0, 0));

			this.ClickAnsweringMessage("buttonInit", "Yes");
			Assert.Equal("256", this.TextsOf("textBoxRepeatMax"));
			Assert.Equal(Color.FromArgb(3, 255, 0).ToArgb(), this.Pixel(0, 0));
		}

		[Fact]
		public void ShareStringEncodesTheDrawnSettingsAndCopiesToTheClipboard()
		{
			byte[] bytes = Convert.FromBase64String(this.TextsOf("textBoxBase64Out"));
			// 72 bytes: an int at 0, four doubles at 4 to 28, an int at 36, two doubles at 40 and
			// 48, and four ARGB ints at 56 to 68; BitConverter reads them in the machine's byte
			// order.
			Assert.Equal(72, bytes.Length);
			Assert.Equal(new[] { 1, 256 }, new[] { 0, 36 }.Select(offset => BitConverter.ToInt32(bytes, offset)));
			Assert.Equal(new[] { -2.0, 2.0, -2.0, 2.0, 0.0, 0.0 }, new[] { 4, 12, 20, 28, 40, 48 }.Select(offset => BitConverter.ToDouble(bytes, offset)));
			Assert.Equal(new[] { Color.Lime, Color.Yellow, Color.Red, Color.Blue }.Select(color => color.ToArgb()), new[] { 56, 60, 64, 68 }.Select(offset => BitConverter.ToInt32(bytes, offset)));

			this.Click("buttonBase64Copy");
			Assert.Equal(this.TextsOf("textBoxBase64Out"), Clipboard.GetText());
		}

		[Fact]
		public void ApplyRestoresSharedSettingsAndRedraws()
		{
			string mandelbrot = this.TextsOf("textBoxBase64Out");
			this.Type("textBoxBase64In", JuliaSettings);
			this.Click("buttonBase64Imp");
			Assert.Equal("ジュリア集合(指数2) -1.5 1.5 -1.5 1.5 300 -0.8 0.156", this.TextsOf("comboBoxShapeType", "textBoxXStart", "textBoxXEnd", "textBoxYStart", "textBoxYEnd", "textBoxRepeatMax", "textBoxJuliaDefaultA", "textBoxJuliaDefaultB"));
			Assert.Equal(new[] { Color.Blue, Color.Red, Color.Yellow, Color.Lime }.Select(color => color.ToArgb()), new[] { "buttonColor1", "buttonColor2", "buttonColor3", "buttonColor4" }.Select(name => this.Find(name).BackColor.ToArgb()));
			// Reencoding the imported settings must give back exactly the same string.
			Assert.Equal(JuliaSettings, this.TextsOf("textBoxBase64Out"));
			Assert.Equal(Color.Blue.ToArgb(), this.Pixel(0, 0));	// -1.5-1.5i escapes at once

			this.Type("textBoxBase64In", mandelbrot);
			this.Click("buttonBase64Imp");
			// Importing the Mandelbrot string leaves the Julia boxes showing the values from the
			// earlier import.
			Assert.Equal("マンデルブロ集合(指数2) -0.8 0.156", this.TextsOf("comboBoxShapeType", "textBoxJuliaDefaultA", "textBoxJuliaDefaultB"));

			// Other a and b drawn for Julia 2 before do not replace the string's.
			this.SelectShape(3);
			this.Type("textBoxJuliaDefaultA", "0.1");
			this.Click("buttonRedraw");
			this.SelectShape(0);
			this.Type("textBoxBase64In", JuliaSettings);
			this.Click("buttonBase64Imp");
			Assert.Equal("-0.8 0.156", this.TextsOf("textBoxJuliaDefaultA", "textBoxJuliaDefaultB"));

			this.Type("textBoxBase64In", "");
			// Empty input and input that holds no settings are each refused with their own
			// message.
			Assert.Equal("設定値が未入力です。", this.ClickAnsweringMessage("buttonBase64Imp", "OK"));
			this.Type("textBoxBase64In", "AQAAAA==");
			Assert.Equal("情報が取得できませんでした。", this.ClickAnsweringMessage("buttonBase64Imp", "OK"));
		}

		[Fact]
		public void SaveWritesTheChosenSizeInTheFormatOfTheExtension()
		{
			string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(directory);
			// Each entry gives the size choice, file name, expected width and leading bytes: BMP
			// starts with 42-4D, PNG with 89-50-4E-47 and JPEG with FF-D8, so a .gif name is
			// written as PNG.
			foreach (var save in new[] { (0, "whole.bmp", 640, "42-4D"), (1, "tall.png", 480, "89-50-4E-47"), (2, "narrow.jpg", 360, "FF-D8"), (0, "other.gif", 640, "89-50-4E-47") })
			{
				((ComboBox)this.Find("comboBoxOutputImgSize")).SelectedIndex = save.Item1;
				string path = Path.Combine(directory, save.Item2);
				this.ClickAnswering("buttonSaveImg", dialog =>
				{
					// The save dialog's file name box is taken to be its one plain ComboBox,
					// matched by exact type, with the DropDown style.
					dialog.Controls.OfType<ComboBox>().Single(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
					Press(dialog, "Save");
				});
				Assert.StartsWith(save.Item4, BitConverter.ToString(File.ReadAllBytes(path)));
				using (Bitmap saved = new Bitmap(path))
				{
					Assert.Equal(new Size(save.Item3, 640), saved.Size);
					// JPEG is lossy, so its pixels are not compared.
					if (!path.EndsWith(".jpg"))
					{
						// The whole picture, or its horizontally centred part.
						Assert.Equal(Sample(this.Picture, (this.Picture.Width - save.Item3) / 2, save.Item3), Sample(saved, 0, save.Item3));
					}
				}
			}
			Directory.Delete(directory, true);
		}

		[Fact]
		public void DebugSwitchShowsTheDrawTimeInTheTitle()
		{
			// The program runs in a separate mono process started with the /DEBUG argument, and
			// its title is read from outside through xdotool.
			using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(MainForm).Assembly.Location + "\" /DEBUG") { UseShellExecute = false }))
			{
				string title = "";
				// Polls every 300 ms, up to 100 times, for a window whose name ends in a space,
				// digits, a dot, three digits and "s".
				for (int tries = 0; tries < 100 && title == ""; tries++)
				{
					Thread.Sleep(300);
					using (Process xdotool = Process.Start(new ProcessStartInfo("xdotool", "search --name \" [0-9]+\\.[0-9]{3}s$\" getwindowname %@") { UseShellExecute = false, RedirectStandardOutput = true }))
					{
						title = xdotool.StandardOutput.ReadToEnd().Trim();
						xdotool.WaitForExit();
					}
				}
				program.Kill();
				// The title must be this form's normal title followed by the draw time in seconds
				// to three decimals.
				Assert.Matches("^" + Regex.Escape(this.form.Text) + @" \d+\.\d{3}s$", title);
			}
		}
	}
}
