/*
 * Saves the form's current theme settings to disk in one of two forms. The first is a named theme
 * folder, holding a copy of the working folder plus a config1.dc settings file. The second is a
 * single .kzt export file with extra padding and image data appended. Both writers emit the same
 * long sequence of fields through a BinaryWriter, and BinaryWriter writes no field tags, so the
 * order of the Write calls is the file layout that any reader must follow exactly. Both paths
 * refuse to run while ucThemeLocal1.isLunbo is set. Set_M1_M6 fills the six ucXiTongXinXi1 int and
 * string slots, which reach disk only on the next save or export.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
namespace GalvoTec.GALDEVEL
{
	public partial class FormGALDEVEL : Form
	{
		/// <summary>
		/// Saves the theme into its own folder. It validates the name, picks an existing slot in
		/// themeArray or appends a new one, and releases the bitmaps the form holds. It then
		/// rebuilds the folder from the working GifDirectory, writes config1.dc and reloads the
		/// theme.
		/// </summary>
		private void buttonBCZT_Click(object sender, EventArgs e)
		{
			// While isLunbo is set the save is refused: only the LunBoTiShi message is shown, and
			// no slot, folder or file is touched.
			if (this.ucThemeLocal1.isLunbo)
			{
				MessageBox.Show(LunBoTiShi);
				return;
			}
			// The name becomes a folder under the theme folder: an empty name, or one with a
			// separator or of "." or "..", would put that folder elsewhere and is refused.
			if (!IsPlainFileName(this.textBoxCMM.Text))
			{
				// yuyan == 1 selects the Chinese message text; any other value selects the English
				// one.
				if (Form1.yuyan == 1)
				{
					MessageBox.Show("主题名称不能为空！");
				}
				else
				{
					MessageBox.Show("Please enter a name");
				}
				return;
			}
			// The value -1 means no slot was found. The loop takes the first entry equal to the
			// typed name, using a case-sensitive string comparison. A match among the first eight
			// entries is refused outright. Example: with 10 entries, a name equal to entry 9
			// reuses slot 9 and overwrites that theme's folder. A new name is appended as entry
			// 10, so Count becomes 11.
			this.myThemeT = -1;
			for (int i = 0; i < this.themeArray.Count; i++)
			{
				if (this.textBoxCMM.Text.Equals(this.themeArray[i]))
				{
					if (i < 8)
					{
						MessageBox.Show("用户主题名称不能与默认主题重复！");
						return;
					}
					this.myThemeT = i;
					break;
				}
			}
			if (this.myThemeT == -1)
			{
				this.themeArray.Add(this.textBoxCMM.Text);
				this.myThemeT = this.themeArray.Count - 1;
			}
			// The status label is set and shown before the long file work starts, because all of
			// that work runs on the UI thread.
			this.isToTimer = false;
			if (Form1.yuyan == 1)
			{
				this.labelZXCG.Text = "执行中";
			}
			else
			{
				this.labelZXCG.Text = "working";
			}
			this.labelZXCG.Show();
			// DoEvents lets the label paint now; without it, the label would not appear until the
			// handler returned and the label had already been hidden again.
			Application.DoEvents();
			// myTheme must point at the target slot before SetThemeFile(true) runs and before the
			// paths below are built from themeArray[myTheme].
			this.myTheme = this.myThemeT;
			this.SetThemeFile(true);
			// Every bitmap the form holds is released here: the background reference is dropped,
			// imagePicture and bitmapMB are disposed and nulled, and each imageArray entry is
			// disposed before the list is cleared. A Bitmap loaded from a file keeps that file
			// open until disposed, which would block the folder delete below.
			this.ucScreenImageBK1.ucScreenImage1.bitmapBGK = null;
			if (this.imagePicture != null)
			{
				this.imagePicture.Dispose();
			}
			this.imagePicture = null;
			if (this.ucScreenImageBK1.ucScreenImage1.bitmapMB != null)
			{
				this.ucScreenImageBK1.ucScreenImage1.bitmapMB.Dispose();
			}
			this.ucScreenImageBK1.ucScreenImage1.bitmapMB = null;
			for (int j = 0; j < this.imageArray.Count; j++)
			{
				// This cast requires every imageArray entry to be a Bitmap; any other type throws
				// InvalidCastException partway through the loop, leaving the remaining entries
				// undisposed.
				Bitmap value = (Bitmap)this.imageArray[j];
				value.Dispose();
			}
			this.imageArray.Clear();
			// The folder path is plain string concatenation, so any separator between the parts
			// must already be inside GifDirectory or ThemeML. An existing folder is deleted
			// recursively, so saving over a user theme replaces all of its files, not only
			// config1.dc.
			if (Directory.Exists(this.GifDirectory + this.ThemeML + (string)this.themeArray[this.myTheme]))
			{
				Directory.Delete(this.GifDirectory + this.ThemeML + (string)this.themeArray[this.myTheme], true);
			}
			Directory.CreateDirectory(this.GifDirectory + this.ThemeML + (string)this.themeArray[this.myTheme]);
			// The recreated folder is filled from the working GifDirectory, so the saved theme
			// carries whatever files are in the working folder at this moment.
			this.CopyDireToDire(this.GifDirectory, this.GifDirectory + this.ThemeML + (string)this.themeArray[this.myTheme]);
			// Writing starts at offset 0. Strings are written length-prefixed in UTF-8, Font.Size
			// as a 4-byte float, and each Color as four bytes in the order A, R, G, B.
			FileStream fileStream = new FileStream(this.GifDirectory + this.ThemeML + (string)this.themeArray[this.myTheme] + "/config1.dc", FileMode.OpenOrCreate);
			BinaryWriter binaryWriter = new BinaryWriter(fileStream);
			// The file begins with a single copy of the header marker, whereas the export writes
			// it four times.
			binaryWriter.Write(USB_PACKED_Head);
			binaryWriter.Write(this.myTextMode);
			binaryWriter.Write(this.myTextIndex);
			binaryWriter.Write(this.myText);
			binaryWriter.Write(this.myWzxs);
			binaryWriter.Write(this.myText1);
			binaryWriter.Write(this.myText2);
			binaryWriter.Write(this.myText3);
			binaryWriter.Write(this.myText4);
			binaryWriter.Write(this.myText5);
			binaryWriter.Write(this.myText6);
			binaryWriter.Write(this.myLunboTimer);
			// This same text box text is written again after the last coordinate pair, so the
			// layout holds two copies of it.
			binaryWriter.Write(this.ucThemeSetting1.ucDingYiWenBen1.textBox.Text);
			// Each font block has a fixed shape: the name, the float size, Style and Unit each
			// narrowed to a byte, then GdiCharSet. FontStyle flags (at most 15) and GraphicsUnit
			// values fit in a byte. Example: an "Arial" font with its color takes 1+5 bytes of
			// name, 4 of size, 3 single bytes and 4 color bytes, 17 bytes in all.
			binaryWriter.Write(this.myFont0.Name);
			binaryWriter.Write(this.myFont0.Size);
			binaryWriter.Write((byte)this.myFont0.Style);
			binaryWriter.Write((byte)this.myFont0.Unit);
			binaryWriter.Write(this.myFont0.GdiCharSet);
			binaryWriter.Write(this.myColor0.A);
			binaryWriter.Write(this.myColor0.R);
			binaryWriter.Write(this.myColor0.G);
			binaryWriter.Write(this.myColor0.B);
			binaryWriter.Write(this.myFont10.Name);
			binaryWriter.Write(this.myFont10.Size);
			binaryWriter.Write((byte)this.myFont10.Style);
			binaryWriter.Write((byte)this.myFont10.Unit);
			binaryWriter.Write(this.myFont10.GdiCharSet);
			binaryWriter.Write(this.myColor10.A);
			binaryWriter.Write(this.myColor10.R);
			binaryWriter.Write(this.myColor10.G);
			binaryWriter.Write(this.myColor10.B);
			binaryWriter.Write(this.myFont11.Name);
			binaryWriter.Write(this.myFont11.Size);
			binaryWriter.Write((byte)this.myFont11.Style);
			binaryWriter.Write((byte)this.myFont11.Unit);
			binaryWriter.Write(this.myFont11.GdiCharSet);
			binaryWriter.Write(this.myColor11.A);
			binaryWriter.Write(this.myColor11.R);
			binaryWriter.Write(this.myColor11.G);
			binaryWriter.Write(this.myColor11.B);
			binaryWriter.Write(this.myFont20.Name);
			binaryWriter.Write(this.myFont20.Size);
			binaryWriter.Write((byte)this.myFont20.Style);
			binaryWriter.Write((byte)this.myFont20.Unit);
			binaryWriter.Write(this.myFont20.GdiCharSet);
			binaryWriter.Write(this.myColor20.A);
			binaryWriter.Write(this.myColor20.R);
			binaryWriter.Write(this.myColor20.G);
			binaryWriter.Write(this.myColor20.B);
			binaryWriter.Write(this.myFont21.Name);
			binaryWriter.Write(this.myFont21.Size);
			binaryWriter.Write((byte)this.myFont21.Style);
			binaryWriter.Write((byte)this.myFont21.Unit);
			binaryWriter.Write(this.myFont21.GdiCharSet);
			binaryWriter.Write(this.myColor21.A);
			binaryWriter.Write(this.myColor21.R);
			binaryWriter.Write(this.myColor21.G);
			binaryWriter.Write(this.myColor21.B);
			binaryWriter.Write(this.myFont30.Name);
			binaryWriter.Write(this.myFont30.Size);
			binaryWriter.Write((byte)this.myFont30.Style);
			binaryWriter.Write((byte)this.myFont30.Unit);
			binaryWriter.Write(this.myFont30.GdiCharSet);
			binaryWriter.Write(this.myColor30.A);
			binaryWriter.Write(this.myColor30.R);
			binaryWriter.Write(this.myColor30.G);
			binaryWriter.Write(this.myColor30.B);
			binaryWriter.Write(this.myFont31.Name);
			binaryWriter.Write(this.myFont31.Size);
			binaryWriter.Write((byte)this.myFont31.Style);
			binaryWriter.Write((byte)this.myFont31.Unit);
			binaryWriter.Write(this.myFont31.GdiCharSet);
			binaryWriter.Write(this.myColor31.A);
			binaryWriter.Write(this.myColor31.R);
			binaryWriter.Write(this.myColor31.G);
			binaryWriter.Write(this.myColor31.B);
			binaryWriter.Write(this.myFont40.Name);
			binaryWriter.Write(this.myFont40.Size);
			binaryWriter.Write((byte)this.myFont40.Style);
			binaryWriter.Write((byte)this.myFont40.Unit);
			binaryWriter.Write(this.myFont40.GdiCharSet);
			binaryWriter.Write(this.myColor40.A);
			binaryWriter.Write(this.myColor40.R);
			binaryWriter.Write(this.myColor40.G);
			binaryWriter.Write(this.myColor40.B);
			binaryWriter.Write(this.myFont41.Name);
			binaryWriter.Write(this.myFont41.Size);
			binaryWriter.Write((byte)this.myFont41.Style);
			binaryWriter.Write((byte)this.myFont41.Unit);
			binaryWriter.Write(this.myFont41.GdiCharSet);
			binaryWriter.Write(this.myColor41.A);
			binaryWriter.Write(this.myColor41.R);
			binaryWriter.Write(this.myColor41.G);
			binaryWriter.Write(this.myColor41.B);
			binaryWriter.Write(this.myFont50.Name);
			binaryWriter.Write(this.myFont50.Size);
			binaryWriter.Write((byte)this.myFont50.Style);
			binaryWriter.Write((byte)this.myFont50.Unit);
			binaryWriter.Write(this.myFont50.GdiCharSet);
			binaryWriter.Write(this.myColor50.A);
			binaryWriter.Write(this.myColor50.R);
			binaryWriter.Write(this.myColor50.G);
			binaryWriter.Write(this.myColor50.B);
			binaryWriter.Write(this.myFont51.Name);
			binaryWriter.Write(this.myFont51.Size);
			binaryWriter.Write((byte)this.myFont51.Style);
			binaryWriter.Write((byte)this.myFont51.Unit);
			binaryWriter.Write(this.myFont51.GdiCharSet);
			binaryWriter.Write(this.myColor51.A);
			binaryWriter.Write(this.myColor51.R);
			binaryWriter.Write(this.myColor51.G);
			binaryWriter.Write(this.myColor51.B);
			binaryWriter.Write(this.myFont60.Name);
			binaryWriter.Write(this.myFont60.Size);
			binaryWriter.Write((byte)this.myFont60.Style);
			binaryWriter.Write((byte)this.myFont60.Unit);
			binaryWriter.Write(this.myFont60.GdiCharSet);
			binaryWriter.Write(this.myColor60.A);
			binaryWriter.Write(this.myColor60.R);
			binaryWriter.Write(this.myColor60.G);
			binaryWriter.Write(this.myColor60.B);
			binaryWriter.Write(this.myFont61.Name);
			binaryWriter.Write(this.myFont61.Size);
			binaryWriter.Write((byte)this.myFont61.Style);
			binaryWriter.Write((byte)this.myFont61.Unit);
			binaryWriter.Write(this.myFont61.GdiCharSet);
			binaryWriter.Write(this.myColor61.A);
			binaryWriter.Write(this.myColor61.R);
			binaryWriter.Write(this.myColor61.G);
			binaryWriter.Write(this.myColor61.B);
			binaryWriter.Write(this.myBjxs);
			binaryWriter.Write(this.myTpxs);
			binaryWriter.Write(this.directionB);
			binaryWriter.Write(this.myUIMode);
			// Thirteen X/Y pairs are written from ucScreenImage1: the unnumbered pair first, then
			// pairs 1 through 12, in ascending order.
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval1);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval1);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval2);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval2);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval3);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval3);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval4);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval4);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval5);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval5);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval6);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval6);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval7);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval7);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval8);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval8);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval9);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval9);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval10);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval10);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval11);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval11);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval12);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval12);
			binaryWriter.Write(this.ucThemeSetting1.ucDingYiWenBen1.textBox.Text);
			binaryWriter.Write(this.myDanWei);
			binaryWriter.Write(this.myMode);
			binaryWriter.Write(this.myYcbk);
			binaryWriter.Write(this.JpX);
			binaryWriter.Write(this.JpY);
			binaryWriter.Write(this.JpW);
			binaryWriter.Write(this.JpH);
			binaryWriter.Write(this.myMbxs);
			// The MB, NYR, SFM and XQ coordinate pairs are also read from ucScreenImage1. Each
			// pair sits between the flags and font blocks it is grouped with.
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.XvalMB);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.YvalMB);
			binaryWriter.Write(this.mySjxs);
			binaryWriter.Write(this.myTextNYR);
			binaryWriter.Write(this.myTextSFM);
			binaryWriter.Write(this.myNYRMode);
			binaryWriter.Write(this.mySFMMode);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.XvalNYR);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.YvalNYR);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.XvalSFM);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.YvalSFM);
			binaryWriter.Write(this.myFontNyr.Name);
			binaryWriter.Write(this.myFontNyr.Size);
			binaryWriter.Write((byte)this.myFontNyr.Style);
			binaryWriter.Write((byte)this.myFontNyr.Unit);
			binaryWriter.Write(this.myFontNyr.GdiCharSet);
			binaryWriter.Write(this.myColorNyr.A);
			binaryWriter.Write(this.myColorNyr.R);
			binaryWriter.Write(this.myColorNyr.G);
			binaryWriter.Write(this.myColorNyr.B);
			binaryWriter.Write(this.myFontSfm.Name);
			binaryWriter.Write(this.myFontSfm.Size);
			binaryWriter.Write((byte)this.myFontSfm.Style);
			binaryWriter.Write((byte)this.myFontSfm.Unit);
			binaryWriter.Write(this.myFontSfm.GdiCharSet);
			binaryWriter.Write(this.myColorSfm.A);
			binaryWriter.Write(this.myColorSfm.R);
			binaryWriter.Write(this.myColorSfm.G);
			binaryWriter.Write(this.myColorSfm.B);
			binaryWriter.Write(this.myTextXQ);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.XvalXQ);
			binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.YvalXQ);
			binaryWriter.Write(this.myFontXq.Name);
			binaryWriter.Write(this.myFontXq.Size);
			binaryWriter.Write((byte)this.myFontXq.Style);
			binaryWriter.Write((byte)this.myFontXq.Unit);
			binaryWriter.Write(this.myFontXq.GdiCharSet);
			binaryWriter.Write(this.myColorXq.A);
			binaryWriter.Write(this.myColorXq.R);
			binaryWriter.Write(this.myColorXq.G);
			binaryWriter.Write(this.myColorXq.B);
			// The tail holds six more texts, then the six counts, six names and six text box
			// values of ucXiTongXinXi1, in slot order 1 to 6. These are the slots Set_M1_M6 fills.
			// BinaryWriter throws ArgumentNullException on a null string, so every string written
			// here must be non-null.
			binaryWriter.Write(this.myText11);
			binaryWriter.Write(this.myText21);
			binaryWriter.Write(this.myText31);
			binaryWriter.Write(this.myText41);
			binaryWriter.Write(this.myText51);
			binaryWriter.Write(this.myText61);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mInt1);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mInt2);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mInt3);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mInt4);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mInt5);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mInt6);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mString1);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mString2);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mString3);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mString4);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mString5);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mString6);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.textBox1.Text);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.textBox2.Text);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.textBox3.Text);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.textBox4.Text);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.textBox5.Text);
			binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.textBox6.Text);
			// The writer is flushed and both objects are closed before the reload, so anything
			// LoadTheme reads from config1.dc sees complete data.
			binaryWriter.Flush();
			binaryWriter.Close();
			binaryWriter.Dispose();
			fileStream.Close();
			fileStream.Dispose();
			System.Threading.Thread.Sleep(100);
			// myTheme still points at the slot just written, so the reload follows the theme that
			// was saved.
			this.LoadTheme(false);
			this.labelZXCG.Hide();
			this.ucThemeLocal1.Reset_Button();
		}

		/// <summary>
		/// This is the single place that keeps myDanWei and the button image in step: the "A" image
		/// is shown for true and the plain image for false.
		/// </summary>
		private void buttonDWXS_Set(bool bl)
		{
			this.myDanWei = bl;
			if (bl)
			{
				this.buttonDWXS.BackgroundImage = Properties.Resources.P点选框A;
			}
			else
			{
				this.buttonDWXS.BackgroundImage = Properties.Resources.P点选框;
			}
		}

		/// <summary>
		/// Toggles the flag and then passes it to buttonDWXS_Set, which stores the same value again
		/// and swaps the image to match.
		/// </summary>
		private void buttonDWXS_Click(object sender, EventArgs e)
		{
			if (this.myDanWei)
			{
				this.myDanWei = false;
			}
			else
			{
				this.myDanWei = true;
			}
			this.buttonDWXS_Set(this.myDanWei);
		}

		/// <summary>
		/// The call takes effect only once per arming. isMyM1M6 is cleared first, then myM1M6 picks
		/// the slot. Example: with myM1M6 = 3, count 5 and name "x", the call sets mInt3 = 5 and
		/// mString3 = "x". A myM1M6 outside 1 to 6 still clears the flag but stores nothing. A
		/// second call made before isMyM1M6 is set again does nothing.
		/// </summary>
		public void Set_M1_M6(int count, string name)
		{
			if (this.isMyM1M6)
			{
				this.isMyM1M6 = false;
				switch (this.myM1M6)
				{
				case 1:
					this.ucThemeSetting1.ucXiTongXinXi1.mInt1 = count;
					this.ucThemeSetting1.ucXiTongXinXi1.mString1 = name;
					break;
				case 2:
					this.ucThemeSetting1.ucXiTongXinXi1.mInt2 = count;
					this.ucThemeSetting1.ucXiTongXinXi1.mString2 = name;
					break;
				case 3:
					this.ucThemeSetting1.ucXiTongXinXi1.mInt3 = count;
					this.ucThemeSetting1.ucXiTongXinXi1.mString3 = name;
					break;
				case 4:
					this.ucThemeSetting1.ucXiTongXinXi1.mInt4 = count;
					this.ucThemeSetting1.ucXiTongXinXi1.mString4 = name;
					break;
				case 5:
					this.ucThemeSetting1.ucXiTongXinXi1.mInt5 = count;
					this.ucThemeSetting1.ucXiTongXinXi1.mString5 = name;
					break;
				case 6:
					this.ucThemeSetting1.ucXiTongXinXi1.mInt6 = count;
					this.ucThemeSetting1.ucXiTongXinXi1.mString6 = name;
					break;
				}
			}
		}

		private void ucInfoImage1_DoubleClick(object sender, EventArgs e)
		{
		}

		private void ucInfoImage2_DoubleClick(object sender, EventArgs e)
		{
		}

		private void ucInfoImage3_DoubleClick(object sender, EventArgs e)
		{
		}

		private void ucInfoImage4_DoubleClick(object sender, EventArgs e)
		{
		}

		private void ucInfoImage5_DoubleClick(object sender, EventArgs e)
		{
		}

		private void ucInfoImage6_DoubleClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Exports the theme to a chosen .kzt file. The layout is four header markers, the same
		/// field sequence as config1.dc, 10240 filler bytes, and then two image sections. It does
		/// not touch themeArray or the theme folders.
		/// </summary>
		private void buttonDaoChu_Click(object sender, EventArgs e)
		{
			if (this.ucThemeLocal1.isLunbo)
			{
				MessageBox.Show(LunBoTiShi);
			}
			else
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Filter = "Theme files (*.kzt)|*.kzt";
				saveFileDialog.FilterIndex = 1;
				saveFileDialog.RestoreDirectory = true;
				// The dialog is pre-filled with the theme name box text. This path does not run
				// the name checks the folder save uses.
				saveFileDialog.FileName = this.textBoxCMM.Text;
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					// FileMode.Create truncates an existing file, so re-exporting to the same path
					// leaves none of the old content behind.
					FileStream fileStream = new FileStream(saveFileDialog.FileName, FileMode.Create);
					BinaryWriter binaryWriter = new BinaryWriter(fileStream);
					binaryWriter.Write(USB_PACKED_Head);
					binaryWriter.Write(USB_PACKED_Head);
					binaryWriter.Write(USB_PACKED_Head);
					binaryWriter.Write(USB_PACKED_Head);
					binaryWriter.Write(this.myTextMode);
					binaryWriter.Write(this.myTextIndex);
					binaryWriter.Write(this.myText);
					binaryWriter.Write(this.myWzxs);
					binaryWriter.Write(this.myText1);
					binaryWriter.Write(this.myText2);
					binaryWriter.Write(this.myText3);
					binaryWriter.Write(this.myText4);
					binaryWriter.Write(this.myText5);
					binaryWriter.Write(this.myText6);
					binaryWriter.Write(this.myLunboTimer);
					binaryWriter.Write(this.ucThemeSetting1.ucDingYiWenBen1.textBox.Text);
					binaryWriter.Write(this.myFont0.Name);
					binaryWriter.Write(this.myFont0.Size);
					binaryWriter.Write((byte)this.myFont0.Style);
					binaryWriter.Write((byte)this.myFont0.Unit);
					binaryWriter.Write(this.myFont0.GdiCharSet);
					binaryWriter.Write(this.myColor0.A);
					binaryWriter.Write(this.myColor0.R);
					binaryWriter.Write(this.myColor0.G);
					binaryWriter.Write(this.myColor0.B);
					binaryWriter.Write(this.myFont10.Name);
					binaryWriter.Write(this.myFont10.Size);
					binaryWriter.Write((byte)this.myFont10.Style);
					binaryWriter.Write((byte)this.myFont10.Unit);
					binaryWriter.Write(this.myFont10.GdiCharSet);
					binaryWriter.Write(this.myColor10.A);
					binaryWriter.Write(this.myColor10.R);
					binaryWriter.Write(this.myColor10.G);
					binaryWriter.Write(this.myColor10.B);
					binaryWriter.Write(this.myFont11.Name);
					binaryWriter.Write(this.myFont11.Size);
					binaryWriter.Write((byte)this.myFont11.Style);
					binaryWriter.Write((byte)this.myFont11.Unit);
					binaryWriter.Write(this.myFont11.GdiCharSet);
					binaryWriter.Write(this.myColor11.A);
					binaryWriter.Write(this.myColor11.R);
					binaryWriter.Write(this.myColor11.G);
					binaryWriter.Write(this.myColor11.B);
					binaryWriter.Write(this.myFont20.Name);
					binaryWriter.Write(this.myFont20.Size);
					binaryWriter.Write((byte)this.myFont20.Style);
					binaryWriter.Write((byte)this.myFont20.Unit);
					binaryWriter.Write(this.myFont20.GdiCharSet);
					binaryWriter.Write(this.myColor20.A);
					binaryWriter.Write(this.myColor20.R);
					binaryWriter.Write(this.myColor20.G);
					binaryWriter.Write(this.myColor20.B);
					binaryWriter.Write(this.myFont21.Name);
					binaryWriter.Write(this.myFont21.Size);
					binaryWriter.Write((byte)this.myFont21.Style);
					binaryWriter.Write((byte)this.myFont21.Unit);
					binaryWriter.Write(this.myFont21.GdiCharSet);
					binaryWriter.Write(this.myColor21.A);
					binaryWriter.Write(this.myColor21.R);
					binaryWriter.Write(this.myColor21.G);
					binaryWriter.Write(this.myColor21.B);
					binaryWriter.Write(this.myFont30.Name);
					binaryWriter.Write(this.myFont30.Size);
					binaryWriter.Write((byte)this.myFont30.Style);
					binaryWriter.Write((byte)this.myFont30.Unit);
					binaryWriter.Write(this.myFont30.GdiCharSet);
					binaryWriter.Write(this.myColor30.A);
					binaryWriter.Write(this.myColor30.R);
					binaryWriter.Write(this.myColor30.G);
					binaryWriter.Write(this.myColor30.B);
					binaryWriter.Write(this.myFont31.Name);
					binaryWriter.Write(this.myFont31.Size);
					binaryWriter.Write((byte)this.myFont31.Style);
					binaryWriter.Write((byte)this.myFont31.Unit);
					binaryWriter.Write(this.myFont31.GdiCharSet);
					binaryWriter.Write(this.myColor31.A);
					binaryWriter.Write(this.myColor31.R);
					binaryWriter.Write(this.myColor31.G);
					binaryWriter.Write(this.myColor31.B);
					binaryWriter.Write(this.myFont40.Name);
					binaryWriter.Write(this.myFont40.Size);
					binaryWriter.Write((byte)this.myFont40.Style);
					binaryWriter.Write((byte)this.myFont40.Unit);
					binaryWriter.Write(this.myFont40.GdiCharSet);
					binaryWriter.Write(this.myColor40.A);
					binaryWriter.Write(this.myColor40.R);
					binaryWriter.Write(this.myColor40.G);
					binaryWriter.Write(this.myColor40.B);
					binaryWriter.Write(this.myFont41.Name);
					binaryWriter.Write(this.myFont41.Size);
					binaryWriter.Write((byte)this.myFont41.Style);
					binaryWriter.Write((byte)this.myFont41.Unit);
					binaryWriter.Write(this.myFont41.GdiCharSet);
					binaryWriter.Write(this.myColor41.A);
					binaryWriter.Write(this.myColor41.R);
					binaryWriter.Write(this.myColor41.G);
					binaryWriter.Write(this.myColor41.B);
					binaryWriter.Write(this.myFont50.Name);
					binaryWriter.Write(this.myFont50.Size);
					binaryWriter.Write((byte)this.myFont50.Style);
					binaryWriter.Write((byte)this.myFont50.Unit);
					binaryWriter.Write(this.myFont50.GdiCharSet);
					binaryWriter.Write(this.myColor50.A);
					binaryWriter.Write(this.myColor50.R);
					binaryWriter.Write(this.myColor50.G);
					binaryWriter.Write(this.myColor50.B);
					binaryWriter.Write(this.myFont51.Name);
					binaryWriter.Write(this.myFont51.Size);
					binaryWriter.Write((byte)this.myFont51.Style);
					binaryWriter.Write((byte)this.myFont51.Unit);
					binaryWriter.Write(this.myFont51.GdiCharSet);
					binaryWriter.Write(this.myColor51.A);
					binaryWriter.Write(this.myColor51.R);
					binaryWriter.Write(this.myColor51.G);
					binaryWriter.Write(this.myColor51.B);
					binaryWriter.Write(this.myFont60.Name);
					binaryWriter.Write(this.myFont60.Size);
					binaryWriter.Write((byte)this.myFont60.Style);
					binaryWriter.Write((byte)this.myFont60.Unit);
					binaryWriter.Write(this.myFont60.GdiCharSet);
					binaryWriter.Write(this.myColor60.A);
					binaryWriter.Write(this.myColor60.R);
					binaryWriter.Write(this.myColor60.G);
					binaryWriter.Write(this.myColor60.B);
					binaryWriter.Write(this.myFont61.Name);
					binaryWriter.Write(this.myFont61.Size);
					binaryWriter.Write((byte)this.myFont61.Style);
					binaryWriter.Write((byte)this.myFont61.Unit);
					binaryWriter.Write(this.myFont61.GdiCharSet);
					binaryWriter.Write(this.myColor61.A);
					binaryWriter.Write(this.myColor61.R);
					binaryWriter.Write(this.myColor61.G);
					binaryWriter.Write(this.myColor61.B);
					binaryWriter.Write(this.myBjxs);
					binaryWriter.Write(this.myTpxs);
					binaryWriter.Write(this.directionB);
					binaryWriter.Write(this.myUIMode);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval1);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval1);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval2);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval2);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval3);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval3);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval4);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval4);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval5);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval5);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval6);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval6);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval7);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval7);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval8);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval8);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval9);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval9);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval10);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval10);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval11);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval11);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Xval12);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.Yval12);
					binaryWriter.Write(this.ucThemeSetting1.ucDingYiWenBen1.textBox.Text);
					binaryWriter.Write(this.myDanWei);
					binaryWriter.Write(this.myMode);
					binaryWriter.Write(this.myYcbk);
					binaryWriter.Write(this.JpX);
					binaryWriter.Write(this.JpY);
					binaryWriter.Write(this.JpW);
					binaryWriter.Write(this.JpH);
					binaryWriter.Write(this.myMbxs);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.XvalMB);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.YvalMB);
					binaryWriter.Write(this.mySjxs);
					binaryWriter.Write(this.myTextNYR);
					binaryWriter.Write(this.myTextSFM);
					binaryWriter.Write(this.myNYRMode);
					binaryWriter.Write(this.mySFMMode);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.XvalNYR);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.YvalNYR);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.XvalSFM);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.YvalSFM);
					binaryWriter.Write(this.myFontNyr.Name);
					binaryWriter.Write(this.myFontNyr.Size);
					binaryWriter.Write((byte)this.myFontNyr.Style);
					binaryWriter.Write((byte)this.myFontNyr.Unit);
					binaryWriter.Write(this.myFontNyr.GdiCharSet);
					binaryWriter.Write(this.myColorNyr.A);
					binaryWriter.Write(this.myColorNyr.R);
					binaryWriter.Write(this.myColorNyr.G);
					binaryWriter.Write(this.myColorNyr.B);
					binaryWriter.Write(this.myFontSfm.Name);
					binaryWriter.Write(this.myFontSfm.Size);
					binaryWriter.Write((byte)this.myFontSfm.Style);
					binaryWriter.Write((byte)this.myFontSfm.Unit);
					binaryWriter.Write(this.myFontSfm.GdiCharSet);
					binaryWriter.Write(this.myColorSfm.A);
					binaryWriter.Write(this.myColorSfm.R);
					binaryWriter.Write(this.myColorSfm.G);
					binaryWriter.Write(this.myColorSfm.B);
					binaryWriter.Write(this.myTextXQ);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.XvalXQ);
					binaryWriter.Write(this.ucScreenImageBK1.ucScreenImage1.YvalXQ);
					binaryWriter.Write(this.myFontXq.Name);
					binaryWriter.Write(this.myFontXq.Size);
					binaryWriter.Write((byte)this.myFontXq.Style);
					binaryWriter.Write((byte)this.myFontXq.Unit);
					binaryWriter.Write(this.myFontXq.GdiCharSet);
					binaryWriter.Write(this.myColorXq.A);
					binaryWriter.Write(this.myColorXq.R);
					binaryWriter.Write(this.myColorXq.G);
					binaryWriter.Write(this.myColorXq.B);
					binaryWriter.Write(this.myText11);
					binaryWriter.Write(this.myText21);
					binaryWriter.Write(this.myText31);
					binaryWriter.Write(this.myText41);
					binaryWriter.Write(this.myText51);
					binaryWriter.Write(this.myText61);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mInt1);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mInt2);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mInt3);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mInt4);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mInt5);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mInt6);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mString1);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mString2);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mString3);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mString4);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mString5);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.mString6);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.textBox1.Text);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.textBox2.Text);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.textBox3.Text);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.textBox4.Text);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.textBox5.Text);
					binaryWriter.Write(this.ucThemeSetting1.ucXiTongXinXi1.textBox6.Text);
					// A reader must skip exactly 10240 bytes of the constant value 220 here to
					// reach the image sections.
					for (int i = 0; i < 10240; i++)
					{
						binaryWriter.Write((byte)220);
					}
					// First image section: an Int32 length followed by the BitmapToByte output of
					// 01.png, or a lone Int32 0 when that file is absent. Example: a 3000-byte
					// encoding writes 3000 as four bytes, then the 3000 bytes.
					if (File.Exists(this.GifDirectory + "/01.png"))
					{
						Bitmap bitmap = new Bitmap(this.GifDirectory + "/01.png");
						byte[] value = this.BitmapToByte(bitmap);
						binaryWriter.Write(value.Length);
						binaryWriter.Write(value);
						bitmap.Dispose();
					}
					else
					{
						binaryWriter.Write(0);
					}
					// Second image section. When 00.png exists it writes Int32 0, then the length
					// and the bytes. Otherwise it copies frame data out of Theme.zt in the working
					// folder.
					if (File.Exists(this.GifDirectory + "/00.png"))
					{
						Bitmap bitmap2 = new Bitmap(this.GifDirectory + "/00.png");
						byte[] value2 = this.BitmapToByte(bitmap2);
						binaryWriter.Write(0);
						binaryWriter.Write(value2.Length);
						binaryWriter.Write(value2);
						bitmap2.Dispose();
					}
					else
					{
						// OpenOrCreate creates an empty Theme.zt if none exists. ReadByte on an
						// empty file throws EndOfStreamException, which the catch swallows, so
						// nothing is written for this section and the file ends after the first
						// section. The same happens when the header byte does not match.
						FileStream themeStream = new FileStream(this.GifDirectory + "/Theme.zt", FileMode.OpenOrCreate);
						BinaryReader binaryReader = new BinaryReader(themeStream);
						try
						{
							if (binaryReader.ReadByte() == USB_PACKED_Head)
							{
								// The copy follows Theme.zt's layout: a frame count, that many
								// Int32 values, and then that many length-prefixed blocks, all
								// passed through unchanged. Example: a count of 2 writes 2, two
								// ints, and two length-plus-bytes pairs. If Theme.zt ends early,
								// the bytes copied before the exception stay in the export.
								int frameCount = binaryReader.ReadInt32();
								binaryWriter.Write(frameCount);
								for (int j = 0; j < frameCount; j++)
								{
									binaryWriter.Write(binaryReader.ReadInt32());
								}
								for (int k = 0; k < frameCount; k++)
								{
									int length = binaryReader.ReadInt32();
									binaryWriter.Write(length);
									binaryWriter.Write(binaryReader.ReadBytes(length));
								}
							}
						}
						catch
						{
						}
						binaryReader.Close();
						binaryReader.Dispose();
						themeStream.Close();
						themeStream.Dispose();
					}
					binaryWriter.Flush();
					binaryWriter.Close();
					binaryWriter.Dispose();
					fileStream.Close();
					fileStream.Dispose();
				}
				// The dialog is disposed after both the OK and the cancel paths.
				saveFileDialog.Dispose();
			}
		}
	}
}
