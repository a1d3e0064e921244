/*
 * Fills three theme panels and applies what the user picks in them. The local panel gets names
 * from themeArray; selecting or deleting a theme keeps the myTheme index on the same theme, and
 * carousel settings are written to Theme1.dc. The web and mask panels list an FTP directory,
 * refresh a matching local cache folder when its version marker file is missing, and hand each
 * control a list of PNG thumbnails with a list of names kept beside them. A web pick downloads a
 * GIF and restarts animation playback with it; a mask pick, or a PNG the user opens, becomes the
 * mask bitmap of the screen image control. Each of these picks its FTP directory and cache folder
 * from is320x320, then is480x480, then directionB, always tested in that order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GalvoTec.DCUserControl;

namespace GalvoTec.GALDEVEL
{
	public partial class FormGALDEVEL : Form
	{
		/// <summary>
		/// Handles local-theme commands by number. 0, 1 and 2 send theme names to the panel, 16
		/// selects a theme, 32 deletes one and 48 saves the carousel settings. For 16 and 32 the
		/// theme index is info + data * 10, so info 3 with data 1 means themeArray entry 13.
		/// </summary>
		private void ThemeLocal(int cmd, object info, object data, object data1)
		{
			ArrayList names = new ArrayList();
			switch (cmd)
			{
				// Sends every theme name, so the panel gets the whole list.
				case 0:
					for (int i = 0; i < this.themeArray.Count; i++)
					{
						names.Add(this.themeArray[i]);
					}
					this.ucThemeLocal1.SetThemeLocal(names, this.GifDirectory + this.ThemeML, "Theme.zt", USB_PACKED_Head);
					names.Clear();
					break;
				// Sends only entries 0 to 7. Case 2 sends the rest from index 8 on, so the two
				// commands split the list at index 8.
				case 1:
					for (int i = 0; i < 8; i++)
					{
						names.Add(this.themeArray[i]);
					}
					this.ucThemeLocal1.SetThemeLocal(names, this.GifDirectory + this.ThemeML, "Theme.zt", USB_PACKED_Head);
					names.Clear();
					break;
				case 2:
					for (int i = 8; i < this.themeArray.Count; i++)
					{
						names.Add(this.themeArray[i]);
					}
					this.ucThemeLocal1.SetThemeLocal(names, this.GifDirectory + this.ThemeML, "Theme.zt", USB_PACKED_Head);
					names.Clear();
					break;
				case 16:
					// The index is stored before SetThemeFile and LoadTheme run, so both of them
					// work on the newly chosen theme.
					this.myTheme = (int)info + (int)data * 10;
					this.SetThemeFile(true);
					this.LoadTheme(true);
					break;
				case 32:
					{
						DialogResult dialogResult;
						if (Form1.yuyan == 1)
						{
							dialogResult = MessageBox.Show("是<删除>，否<取消>", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
						}
						else
						{
							dialogResult = MessageBox.Show("Yes<Delete>,No<Cancel>", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
						}
						// The default button is No, so just pressing Enter cancels and leaves the
						// list and folders untouched.
						if (dialogResult == DialogResult.No)
						{
							break;
						}
						int i = (int)info + (int)data * 10;
						// When the theme being deleted is the one in use, the one before it is
						// loaded first, and only then are the folder and list entry removed.
						if (this.myTheme == i)
						{
							this.myTheme = i - 1;
							this.LoadTheme(true);
							if (Directory.Exists(this.GifDirectory + this.ThemeML + (string)this.themeArray[i]))
							{
								Directory.Delete(this.GifDirectory + this.ThemeML + (string)this.themeArray[i], true);
							}
							this.themeArray.RemoveAt(i);
							// Called after RemoveAt, so it sees the shortened list.
							this.SetThemeFile(true);
						}
						else if (this.myTheme < i)
						{
							// A theme after the current one is being deleted. Entries below i keep
							// their positions, so myTheme still points at the same theme.
							if (Directory.Exists(this.GifDirectory + this.ThemeML + (string)this.themeArray[i]))
							{
								Directory.Delete(this.GifDirectory + this.ThemeML + (string)this.themeArray[i], true);
							}
							this.themeArray.RemoveAt(i);
							this.SetThemeFile(true);
						}
						else
						{
							// A theme before the current one is being deleted. RemoveAt moves
							// every later entry down by one, so myTheme is lowered to match: with
							// myTheme 5, deleting entry 2 leaves the same theme at index 4.
							if (Directory.Exists(this.GifDirectory + this.ThemeML + (string)this.themeArray[i]))
							{
								Directory.Delete(this.GifDirectory + this.ThemeML + (string)this.themeArray[i], true);
							}
							this.themeArray.RemoveAt(i);
							this.myTheme--;
							this.SetThemeFile(true);
						}
						this.ucThemeLocal1.Reset_Button();
						break;
					}
				case 48:
					// Writes a fixed sequence to Theme1.dc: the header, isLunbo, myLunBoTimer,
					// lunBoCount, then lunBoArray entries 0 to 5. Each value's width follows its
					// field type through the BinaryWriter overload, so anything reading the file
					// must use the same order and types.
					if (this.is0x30)
					{
						string path = this.GifDirectory + this.ThemeML + "Theme1.dc";
						FileStream fileStream = new FileStream(path, FileMode.OpenOrCreate);
						BinaryWriter binaryWriter = new BinaryWriter(fileStream);
						binaryWriter.Write(USB_PACKED_Head);
						binaryWriter.Write(this.ucThemeLocal1.isLunbo);
						binaryWriter.Write(this.ucThemeLocal1.myLunBoTimer);
						binaryWriter.Write(this.ucThemeLocal1.lunBoCount);
						binaryWriter.Write(this.ucThemeLocal1.lunBoArray[0]);
						binaryWriter.Write(this.ucThemeLocal1.lunBoArray[1]);
						binaryWriter.Write(this.ucThemeLocal1.lunBoArray[2]);
						binaryWriter.Write(this.ucThemeLocal1.lunBoArray[3]);
						binaryWriter.Write(this.ucThemeLocal1.lunBoArray[4]);
						binaryWriter.Write(this.ucThemeLocal1.lunBoArray[5]);
						binaryWriter.Flush();
						binaryWriter.Close();
						binaryWriter.Dispose();
						fileStream.Close();
						fileStream.Dispose();
					}
					break;
			}
		}

		/// <summary>
		/// Returns the names in the web-theme FTP directory, or null on any failure. The lines are
		/// joined with '\n', the last '\n' is removed, and the result is split again: "a1.png",
		/// "update3" gives a two-element array. An empty listing makes LastIndexOf return -1 and
		/// Remove throw, which the catch also turns into null.
		/// </summary>
		private string[] GetFileList()
		{
			try
			{
				StringBuilder stringBuilder = new StringBuilder();
				FtpWebRequest ftpWebRequest;
				if (this.is320x320)
				{
					ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(this.GifFtpDir320320));
				}
				else if (this.is480x480)
				{
					ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(this.GifFtpDir480480));
				}
				else if (this.directionB == 0 || this.directionB == 180)
				{
					ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(this.GifFtpDir320240));
				}
				else
				{
					ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(this.GifFtpDir240320));
				}
				ftpWebRequest.Credentials = new NetworkCredential("<ftp-user>", "<ftp-password>");
				// NLST returns bare names, one per line, with no sizes or dates.
				ftpWebRequest.Method = "NLST";
				ftpWebRequest.UseBinary = true;
				using WebResponse response = ftpWebRequest.GetResponse();
				using StreamReader streamReader = new StreamReader(response.GetResponseStream());
				for (string text = streamReader.ReadLine(); text != null; text = streamReader.ReadLine())
				{
					stringBuilder.Append(text);
					stringBuilder.Append("\n");
				}
				stringBuilder.Remove(stringBuilder.ToString().LastIndexOf('\n'), 1);
				streamReader.Close();
				response.Close();
				return stringBuilder.ToString().Split('\n');
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// A name passes only when it is non-empty, is not "." or "..", and has no character that
		/// is invalid in a file name. Directory separators are among those characters, so a name
		/// that passes stays inside the folder it is appended to.
		/// </summary>
		private static bool IsPlainFileName(string name)
		{
			return !string.IsNullOrEmpty(name) && name != "." && name != ".." && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
		}

		/// <summary>
		/// Copies one FTP file into dir + name. A name that fails IsPlainFileName is skipped
		/// silently. Any error from the request or the copy is not caught here and goes to the
		/// caller.
		/// </summary>
		private void DownLoadFile(string ftpDir, string dir, string name)
		{
			if (!IsPlainFileName(name))
			{
				return;
			}
			FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(ftpDir + name));
			ftpWebRequest.Credentials = new NetworkCredential("<ftp-user>", "<ftp-password>");
			ftpWebRequest.Method = "RETR";
			ftpWebRequest.UseBinary = true;
			FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();
			FileStream fileStream = new FileStream(dir + name, FileMode.OpenOrCreate);
			Stream responseStream = ftpWebResponse.GetResponseStream();
			// Reads in 1 MiB chunks until Read returns 0, which marks the end of the response
			// stream.
			byte[] buffer = new byte[1048576];
			this.labelZXCG.Text = "正在从云端下载";
			this.labelZXCG.Show();
			// Lets the form paint the status label before the copy loop blocks the UI thread.
			Application.DoEvents();
			for (int i = responseStream.Read(buffer, 0, buffer.Length); i > 0; i = responseStream.Read(buffer, 0, buffer.Length))
			{
				fileStream.Write(buffer, 0, i);
			}
			responseStream.Close();
			fileStream.Close();
			ftpWebResponse.Close();
			responseStream.Dispose();
			fileStream.Dispose();
			ftpWebResponse.Dispose();
			this.labelZXCG.Hide();
			Application.DoEvents();
			// Sets the label's text back for its next use: yuyan 1 gets the first text, and any
			// other value gets "working". The early return stops the second assignment from
			// overwriting the first.
			if (Form1.yuyan == 1)
			{
				this.labelZXCG.Text = "执行中";
				return;
			}
			this.labelZXCG.Text = "working";
		}

		/// <summary>
		/// Fills nameArray and imageArray for the web panel and returns false only when the FTP
		/// listing fails. A listed name containing "update" sets banbenhao to the rest of the name
		/// ("update7" gives "7"); if several do, the last one wins. A name containing ".png" is
		/// kept without its extension, and any other name is ignored.
		/// </summary>
		private bool CheckWebFile(int mode, ArrayList imageArray, ArrayList nameArray)
		{
			string[] fileList = this.GetFileList();
			if (fileList == null)
			{
				return false;
			}
			for (int i = 0; i < fileList.Length; i++)
			{
				if (!IsPlainFileName(fileList[i]))
				{
					continue;
				}
				if (fileList[i].Contains("update"))
				{
					this.banbenhao = fileList[i].Replace("update", "");
				}
				else if (fileList[i].Contains(".png"))
				{
					nameArray.Add(fileList[i].Replace(".png", ""));
				}
			}
			if (this.is320x320)
			{
				// The cache counts as current only while an empty marker file named by banbenhao
				// exists in the folder. Otherwise the folder is wiped and recreated, ignoring a
				// delete failure such as a missing folder, and every listed PNG is fetched again.
				// The marker is created after the downloads, so a download that throws leaves no
				// marker and the next call fetches everything again.
				if (!File.Exists(Application.StartupPath + "/Data/USBLCD/Web/320320/" + this.banbenhao))
				{
					try
					{
						Directory.Delete(Application.StartupPath + "/Data/USBLCD/Web/320320/", true);
					}
					catch
					{
					}
					Directory.CreateDirectory(Application.StartupPath + "/Data/USBLCD/Web/320320/");
					for (int i = 0; i < nameArray.Count; i++)
					{
						this.DownLoadFile(this.GifFtpDir320320, Application.StartupPath + "/Data/USBLCD/Web/320320/", (string)nameArray[i] + ".png");
					}
					FileStream fileStream = File.Create(Application.StartupPath + "/Data/USBLCD/Web/320320/" + this.banbenhao);
					fileStream.Close();
					fileStream.Dispose();
				}
				// Filters after caching, so every PNG is on disk whatever the mode. Modes 1 to 6
				// keep names containing a, b, c, d, e or y; mode 0 keeps everything. The loop runs
				// backwards so RemoveAt does not shift entries that are still unchecked: with
				// names a1 and b2 and mode 2, only b2 is left.
				for (int i = nameArray.Count - 1; i >= 0; i--)
				{
					switch (mode)
					{
						case 1:
							if (!((string)nameArray[i]).Contains("a"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 2:
							if (!((string)nameArray[i]).Contains("b"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 3:
							if (!((string)nameArray[i]).Contains("c"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 4:
							if (!((string)nameArray[i]).Contains("d"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 5:
							if (!((string)nameArray[i]).Contains("e"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 6:
							if (!((string)nameArray[i]).Contains("y"))
							{
								nameArray.RemoveAt(i);
							}
							break;
					}
				}
				// Each image added is rebuilt from the bytes BitmapToByte returns, and the Bitmap
				// opened on the file is disposed right after.
				for (int i = 0; i < nameArray.Count; i++)
				{
					try
					{
						Bitmap bitmap = new Bitmap(Application.StartupPath + "/Data/USBLCD/Web/320320/" + (string)nameArray[i] + ".png");
						byte[] bytes = this.BitmapToByte(bitmap);
						bitmap.Dispose();
						imageArray.Add(this.ByteToBitmap(bytes));
					}
					catch
					{
						// A thumbnail that does not load takes its name out too, so the names
						// stay beside their pictures.
						nameArray.RemoveAt(i--);
					}
				}
			}
			else if (this.is480x480)
			{
				// Same cache check, download, filter and load steps as the 320x320 branch, using
				// the 480480 folder and FTP directory.
				if (!File.Exists(Application.StartupPath + "/Data/USBLCD/Web/480480/" + this.banbenhao))
				{
					try
					{
						Directory.Delete(Application.StartupPath + "/Data/USBLCD/Web/480480/", true);
					}
					catch
					{
					}
					Directory.CreateDirectory(Application.StartupPath + "/Data/USBLCD/Web/480480/");
					for (int i = 0; i < nameArray.Count; i++)
					{
						this.DownLoadFile(this.GifFtpDir480480, Application.StartupPath + "/Data/USBLCD/Web/480480/", (string)nameArray[i] + ".png");
					}
					FileStream fileStream = File.Create(Application.StartupPath + "/Data/USBLCD/Web/480480/" + this.banbenhao);
					fileStream.Close();
					fileStream.Dispose();
				}
				for (int i = nameArray.Count - 1; i >= 0; i--)
				{
					switch (mode)
					{
						case 1:
							if (!((string)nameArray[i]).Contains("a"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 2:
							if (!((string)nameArray[i]).Contains("b"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 3:
							if (!((string)nameArray[i]).Contains("c"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 4:
							if (!((string)nameArray[i]).Contains("d"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 5:
							if (!((string)nameArray[i]).Contains("e"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 6:
							if (!((string)nameArray[i]).Contains("y"))
							{
								nameArray.RemoveAt(i);
							}
							break;
					}
				}
				for (int i = 0; i < nameArray.Count; i++)
				{
					try
					{
						Bitmap bitmap = new Bitmap(Application.StartupPath + "/Data/USBLCD/Web/480480/" + (string)nameArray[i] + ".png");
						byte[] bytes = this.BitmapToByte(bitmap);
						bitmap.Dispose();
						imageArray.Add(this.ByteToBitmap(bytes));
					}
					catch
					{
						// After RemoveAt, i is stepped back so that the loop's i++ lands on the
						// same index again, which now holds the next name.
						nameArray.RemoveAt(i--);
					}
				}
			}
			else if (this.directionB == 0 || this.directionB == 180)
			{
				// A landscape direction (0 or 180) uses the 320240 folder. The final branch, for
				// any other direction, uses 240320.
				if (!File.Exists(Application.StartupPath + "/Data/USBLCD/Web/320240/" + this.banbenhao))
				{
					try
					{
						Directory.Delete(Application.StartupPath + "/Data/USBLCD/Web/320240/", true);
					}
					catch
					{
					}
					Directory.CreateDirectory(Application.StartupPath + "/Data/USBLCD/Web/320240/");
					for (int i = 0; i < nameArray.Count; i++)
					{
						this.DownLoadFile(this.GifFtpDir320240, Application.StartupPath + "/Data/USBLCD/Web/320240/", (string)nameArray[i] + ".png");
					}
					FileStream fileStream = File.Create(Application.StartupPath + "/Data/USBLCD/Web/320240/" + this.banbenhao);
					fileStream.Close();
					fileStream.Dispose();
				}
				for (int i = nameArray.Count - 1; i >= 0; i--)
				{
					switch (mode)
					{
						case 1:
							if (!((string)nameArray[i]).Contains("a"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 2:
							if (!((string)nameArray[i]).Contains("b"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 3:
							if (!((string)nameArray[i]).Contains("c"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 4:
							if (!((string)nameArray[i]).Contains("d"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 5:
							if (!((string)nameArray[i]).Contains("e"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 6:
							if (!((string)nameArray[i]).Contains("y"))
							{
								nameArray.RemoveAt(i);
							}
							break;
					}
				}
				for (int i = 0; i < nameArray.Count; i++)
				{
					try
					{
						Bitmap bitmap = new Bitmap(Application.StartupPath + "/Data/USBLCD/Web/320240/" + (string)nameArray[i] + ".png");
						byte[] bytes = this.BitmapToByte(bitmap);
						bitmap.Dispose();
						imageArray.Add(this.ByteToBitmap(bytes));
					}
					catch
					{
						nameArray.RemoveAt(i--);
					}
				}
			}
			else
			{
				if (!File.Exists(Application.StartupPath + "/Data/USBLCD/Web/240320/" + this.banbenhao))
				{
					try
					{
						Directory.Delete(Application.StartupPath + "/Data/USBLCD/Web/240320/", true);
					}
					catch
					{
					}
					Directory.CreateDirectory(Application.StartupPath + "/Data/USBLCD/Web/240320/");
					for (int i = 0; i < nameArray.Count; i++)
					{
						this.DownLoadFile(this.GifFtpDir240320, Application.StartupPath + "/Data/USBLCD/Web/240320/", (string)nameArray[i] + ".png");
					}
					FileStream fileStream = File.Create(Application.StartupPath + "/Data/USBLCD/Web/240320/" + this.banbenhao);
					fileStream.Close();
					fileStream.Dispose();
				}
				for (int i = nameArray.Count - 1; i >= 0; i--)
				{
					switch (mode)
					{
						case 1:
							if (!((string)nameArray[i]).Contains("a"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 2:
							if (!((string)nameArray[i]).Contains("b"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 3:
							if (!((string)nameArray[i]).Contains("c"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 4:
							if (!((string)nameArray[i]).Contains("d"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 5:
							if (!((string)nameArray[i]).Contains("e"))
							{
								nameArray.RemoveAt(i);
							}
							break;
						case 6:
							if (!((string)nameArray[i]).Contains("y"))
							{
								nameArray.RemoveAt(i);
							}
							break;
					}
				}
				for (int i = 0; i < nameArray.Count; i++)
				{
					try
					{
						Bitmap bitmap = new Bitmap(Application.StartupPath + "/Data/USBLCD/Web/240320/" + (string)nameArray[i] + ".png");
						byte[] bytes = this.BitmapToByte(bitmap);
						bitmap.Dispose();
						imageArray.Add(this.ByteToBitmap(bytes));
					}
					catch
					{
						nameArray.RemoveAt(i--);
					}
				}
			}
			// Returns true even when no names are left, so the panel can receive empty lists.
			return true;
		}

		/// <summary>
		/// For cmd 0 to 6 it fills the web panel, with cmd used directly as the letter-filter mode
		/// of CheckWebFile. For cmd 16 it downloads the GIF named by info and plays it. The panel
		/// is updated only when the listing succeeded.
		/// </summary>
		private void ThemeWeb(int cmd, object info, object data, object data1)
		{
			ArrayList images = new ArrayList();
			ArrayList names = new ArrayList();
			if (cmd >= 0 && cmd <= 6)
			{
				if (this.CheckWebFile(cmd, images, names))
				{
					this.ucThemeWeb1.SetThemeWeb(images, names);
				}
				images.Clear();
				names.Clear();
			}
			else if (cmd == 16)
			{
				string gifName = (string)info + ".gif";
				string gifPath;
				if (this.is320x320)
				{
					this.DownLoadFile(this.GifFtpDir320320, Application.StartupPath + "/Data/USBLCD/Web/320320/", gifName);
					gifPath = Application.StartupPath + "/Data/USBLCD/Web/320320/0.gif";
					if (File.Exists(gifPath))
					{
						File.Delete(gifPath);
					}
					// File.Move fails when the target already exists, so any earlier 0.gif is
					// deleted first. Every download therefore ends up under the one name 0.gif.
					File.Move(Application.StartupPath + "/Data/USBLCD/Web/320320/" + gifName, gifPath);
				}
				else if (this.is480x480)
				{
					this.DownLoadFile(this.GifFtpDir480480, Application.StartupPath + "/Data/USBLCD/Web/480480/", gifName);
					gifPath = Application.StartupPath + "/Data/USBLCD/Web/480480/0.gif";
					if (File.Exists(gifPath))
					{
						File.Delete(gifPath);
					}
					File.Move(Application.StartupPath + "/Data/USBLCD/Web/480480/" + gifName, gifPath);
				}
				else if (this.directionB == 0 || this.directionB == 180)
				{
					this.DownLoadFile(this.GifFtpDir320240, Application.StartupPath + "/Data/USBLCD/Web/320240/", gifName);
					gifPath = Application.StartupPath + "/Data/USBLCD/Web/320240/0.gif";
					if (File.Exists(gifPath))
					{
						File.Delete(gifPath);
					}
					File.Move(Application.StartupPath + "/Data/USBLCD/Web/320240/" + gifName, gifPath);
				}
				else
				{
					this.DownLoadFile(this.GifFtpDir240320, Application.StartupPath + "/Data/USBLCD/Web/240320/", gifName);
					gifPath = Application.StartupPath + "/Data/USBLCD/Web/240320/0.gif";
					if (File.Exists(gifPath))
					{
						File.Delete(gifPath);
					}
					File.Move(Application.StartupPath + "/Data/USBLCD/Web/240320/" + gifName, gifPath);
				}
				this.labelZXCG.Text = "正在载入动画";
				this.labelZXCG.Show();
				Application.DoEvents();
				// Playback flags are cleared before the background and picture images are
				// released. They are set again only after My_Gif_Generate_Event has loaded the new
				// file and both frame counters are back at 0.
				this.isToTimer = false;
				this.isGifMode = false;
				Thread.Sleep(100);
				this.ucScreenImageBK1.ucScreenImage1.bitmapBGK = null;
				if (this.imagePicture != null)
				{
					this.imagePicture.Dispose();
				}
				this.imagePicture = null;
				this.myUISubMode = 0;
				this.buttonMS_Mode();
				this.My_Gif_Generate_Event(gifPath);
				this.ImageCount = 0;
				this.gifCount = 0;
				this.isGifMode = true;
				this.isToTimer = true;
				this.labelZXCG.Hide();
				Application.DoEvents();
				if (Form1.yuyan == 1)
				{
					this.labelZXCG.Text = "执行中";
				}
				else
				{
					this.labelZXCG.Text = "working";
				}
			}
		}

		/// <summary>
		/// Lets the user load a PNG as the mask. An image wider or taller than the screen image
		/// control is refused with a message, and nothing changes. An accepted image is also saved
		/// as 01.png in GifDirectory.
		/// </summary>
		private void MengBanSelect_Open()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "Image(*.PNG)|*.PNG";
			openFileDialog.Title = "Open";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				FileInfo fileInfo = new FileInfo(openFileDialog.FileName);
				if (fileInfo.Exists)
				{
					Bitmap bitmap = new Bitmap(openFileDialog.FileName);
					if (bitmap.Width > this.ucScreenImageBK1.ucScreenImage1.Width || bitmap.Height > this.ucScreenImageBK1.ucScreenImage1.Height)
					{
						bitmap.Dispose();
						openFileDialog.Dispose();
						MessageBox.Show("分辨率过大");
						return;
					}
					bitmap.Save(this.GifDirectory + "/01.png");
					byte[] info = this.BitmapToByte(bitmap);
					bitmap.Dispose();
					bitmap = this.ByteToBitmap(info);
					// The old mask is kept aside and disposed only after the new one and its size
					// are set, so the control never holds a disposed bitmap. The position is set
					// to half the size: a 200x100 image gets X 100 and Y 50.
					Bitmap bitmapMB = this.ucScreenImageBK1.ucScreenImage1.bitmapMB;
					this.ucScreenImageBK1.ucScreenImage1.bitmapMB = bitmap;
					this.ucScreenImageBK1.ucScreenImage1.WvalMB = bitmap.Width;
					this.ucScreenImageBK1.ucScreenImage1.HvalMB = bitmap.Height;
					this.ucScreenImageBK1.ucScreenImage1.XvalMB = bitmap.Width / 2;
					this.ucScreenImageBK1.ucScreenImage1.YvalMB = bitmap.Height / 2;
					if (bitmapMB != null)
					{
						bitmapMB.Dispose();
					}
				}
			}
			openFileDialog.Dispose();
		}

		/// <summary>
		/// Same listing as GetFileList, including null on any failure or an empty listing, but from
		/// the mask FTP directories.
		/// </summary>
		private string[] GetFileListMB()
		{
			try
			{
				StringBuilder stringBuilder = new StringBuilder();
				FtpWebRequest ftpWebRequest;
				if (this.is320x320)
				{
					ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(this.GifFtpMBDir320320));
				}
				else if (this.is480x480)
				{
					ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(this.GifFtpMBDir480480));
				}
				else if (this.directionB == 0 || this.directionB == 180)
				{
					ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(this.GifFtpMBDir320240));
				}
				else
				{
					ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(this.GifFtpMBDir240320));
				}
				ftpWebRequest.Credentials = new NetworkCredential("<ftp-user>", "<ftp-password>");
				ftpWebRequest.Method = "NLST";
				ftpWebRequest.UseBinary = true;
				using WebResponse response = ftpWebRequest.GetResponse();
				using StreamReader streamReader = new StreamReader(response.GetResponseStream());
				for (string text = streamReader.ReadLine(); text != null; text = streamReader.ReadLine())
				{
					stringBuilder.Append(text);
					stringBuilder.Append("\n");
				}
				stringBuilder.Remove(stringBuilder.ToString().LastIndexOf('\n'), 1);
				streamReader.Close();
				response.Close();
				return stringBuilder.ToString().Split('\n');
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Same version-marker cache and thumbnail loading as CheckWebFile, in the MB folders, with
		/// no filtering by letter. It writes the same banbenhao field, but each folder checks its
		/// own marker file.
		/// </summary>
		private bool CheckMaskFile(int mode, ArrayList imageArray, ArrayList nameArray)
		{
			string[] fileListMB = this.GetFileListMB();
			if (fileListMB == null)
			{
				return false;
			}
			for (int i = 0; i < fileListMB.Length; i++)
			{
				if (!IsPlainFileName(fileListMB[i]))
				{
					continue;
				}
				if (fileListMB[i].Contains("update"))
				{
					this.banbenhao = fileListMB[i].Replace("update", "");
				}
				else if (fileListMB[i].Contains(".png"))
				{
					nameArray.Add(fileListMB[i].Replace(".png", ""));
				}
			}
			if (this.is320x320)
			{
				// A missing marker means the MB320320 folder is wiped, every listed PNG is fetched
				// again, and the marker is created only after all downloads finish.
				if (!File.Exists(Application.StartupPath + "/Data/USBLCD/Web/MB320320/" + this.banbenhao))
				{
					try
					{
						Directory.Delete(Application.StartupPath + "/Data/USBLCD/Web/MB320320/", true);
					}
					catch
					{
					}
					Directory.CreateDirectory(Application.StartupPath + "/Data/USBLCD/Web/MB320320/");
					for (int i = 0; i < nameArray.Count; i++)
					{
						this.DownLoadFile(this.GifFtpMBDir320320, Application.StartupPath + "/Data/USBLCD/Web/MB320320/", (string)nameArray[i] + ".png");
					}
					FileStream fileStream = File.Create(Application.StartupPath + "/Data/USBLCD/Web/MB320320/" + this.banbenhao);
					fileStream.Close();
					fileStream.Dispose();
				}
				for (int i = 0; i < nameArray.Count; i++)
				{
					try
					{
						Bitmap bitmap = new Bitmap(Application.StartupPath + "/Data/USBLCD/Web/MB320320/" + (string)nameArray[i] + ".png");
						byte[] bytes = this.BitmapToByte(bitmap);
						bitmap.Dispose();
						imageArray.Add(this.ByteToBitmap(bytes));
					}
					catch
					{
						// A thumbnail that does not load takes its name out too, so the names
						// stay beside their pictures.
						nameArray.RemoveAt(i--);
					}
				}
			}
			else if (this.is480x480)
			{
				if (!File.Exists(Application.StartupPath + "/Data/USBLCD/Web/MB480480/" + this.banbenhao))
				{
					try
					{
						Directory.Delete(Application.StartupPath + "/Data/USBLCD/Web/MB480480/", true);
					}
					catch
					{
					}
					Directory.CreateDirectory(Application.StartupPath + "/Data/USBLCD/Web/MB480480/");
					for (int i = 0; i < nameArray.Count; i++)
					{
						this.DownLoadFile(this.GifFtpMBDir480480, Application.StartupPath + "/Data/USBLCD/Web/MB480480/", (string)nameArray[i] + ".png");
					}
					FileStream fileStream = File.Create(Application.StartupPath + "/Data/USBLCD/Web/MB480480/" + this.banbenhao);
					fileStream.Close();
					fileStream.Dispose();
				}
				for (int i = 0; i < nameArray.Count; i++)
				{
					try
					{
						Bitmap bitmap = new Bitmap(Application.StartupPath + "/Data/USBLCD/Web/MB480480/" + (string)nameArray[i] + ".png");
						byte[] bytes = this.BitmapToByte(bitmap);
						bitmap.Dispose();
						imageArray.Add(this.ByteToBitmap(bytes));
					}
					catch
					{
						// Stepping i back after RemoveAt makes the next pass read the name that
						// moved into this index.
						nameArray.RemoveAt(i--);
					}
				}
			}
			else if (this.directionB == 0 || this.directionB == 180)
			{
				if (!File.Exists(Application.StartupPath + "/Data/USBLCD/Web/MB320240/" + this.banbenhao))
				{
					try
					{
						Directory.Delete(Application.StartupPath + "/Data/USBLCD/Web/MB320240/", true);
					}
					catch
					{
					}
					Directory.CreateDirectory(Application.StartupPath + "/Data/USBLCD/Web/MB320240/");
					for (int i = 0; i < nameArray.Count; i++)
					{
						this.DownLoadFile(this.GifFtpMBDir320240, Application.StartupPath + "/Data/USBLCD/Web/MB320240/", (string)nameArray[i] + ".png");
					}
					FileStream fileStream = File.Create(Application.StartupPath + "/Data/USBLCD/Web/MB320240/" + this.banbenhao);
					fileStream.Close();
					fileStream.Dispose();
				}
				for (int i = 0; i < nameArray.Count; i++)
				{
					try
					{
						Bitmap bitmap = new Bitmap(Application.StartupPath + "/Data/USBLCD/Web/MB320240/" + (string)nameArray[i] + ".png");
						byte[] bytes = this.BitmapToByte(bitmap);
						bitmap.Dispose();
						imageArray.Add(this.ByteToBitmap(bytes));
					}
					catch
					{
						nameArray.RemoveAt(i--);
					}
				}
			}
			else
			{
				if (!File.Exists(Application.StartupPath + "/Data/USBLCD/Web/MB240320/" + this.banbenhao))
				{
					try
					{
						Directory.Delete(Application.StartupPath + "/Data/USBLCD/Web/MB240320/", true);
					}
					catch
					{
					}
					Directory.CreateDirectory(Application.StartupPath + "/Data/USBLCD/Web/MB240320/");
					for (int i = 0; i < nameArray.Count; i++)
					{
						this.DownLoadFile(this.GifFtpMBDir240320, Application.StartupPath + "/Data/USBLCD/Web/MB240320/", (string)nameArray[i] + ".png");
					}
					FileStream fileStream = File.Create(Application.StartupPath + "/Data/USBLCD/Web/MB240320/" + this.banbenhao);
					fileStream.Close();
					fileStream.Dispose();
				}
				for (int i = 0; i < nameArray.Count; i++)
				{
					try
					{
						Bitmap bitmap = new Bitmap(Application.StartupPath + "/Data/USBLCD/Web/MB240320/" + (string)nameArray[i] + ".png");
						byte[] bytes = this.BitmapToByte(bitmap);
						bitmap.Dispose();
						imageArray.Add(this.ByteToBitmap(bytes));
					}
					catch
					{
						nameArray.RemoveAt(i--);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Command 0 fills the mask panel from the cache. Command 16 installs the cached PNG named
		/// by info as the mask bitmap.
		/// </summary>
		private void ThemeMask(int cmd, object info, object data, object data1)
		{
			ArrayList images = new ArrayList();
			ArrayList names = new ArrayList();
			switch (cmd)
			{
				case 0:
					if (this.CheckMaskFile(cmd, images, names))
					{
						this.ucThemeMask1.SetThemeMask(images, names);
					}
					images.Clear();
					names.Clear();
					break;
				case 16:
					{
						// Reads from the cache folder filled by CheckMaskFile, so command 0 has to
						// run before command 16 can find the file.
						string pngName = (string)info + ".png";
						Bitmap bitmap;
						if (this.is320x320)
						{
							bitmap = new Bitmap(Application.StartupPath + "/Data/USBLCD/Web/MB320320/" + pngName);
						}
						else if (this.is480x480)
						{
							bitmap = new Bitmap(Application.StartupPath + "/Data/USBLCD/Web/MB480480/" + pngName);
						}
						else if (this.directionB == 0 || this.directionB == 180)
						{
							bitmap = new Bitmap(Application.StartupPath + "/Data/USBLCD/Web/MB320240/" + pngName);
						}
						else
						{
							bitmap = new Bitmap(Application.StartupPath + "/Data/USBLCD/Web/MB240320/" + pngName);
						}
						// Saves the copy to 01.png, then swaps in the new mask the same way
						// MengBanSelect_Open does: the new bitmap is set first, the position is
						// half its size, and the old bitmap is disposed last.
						bitmap.Save(this.GifDirectory + "/01.png");
						byte[] bytes = this.BitmapToByte(bitmap);
						bitmap.Dispose();
						bitmap = this.ByteToBitmap(bytes);
						Bitmap bitmapMB = this.ucScreenImageBK1.ucScreenImage1.bitmapMB;
						this.ucScreenImageBK1.ucScreenImage1.bitmapMB = bitmap;
						this.ucScreenImageBK1.ucScreenImage1.WvalMB = bitmap.Width;
						this.ucScreenImageBK1.ucScreenImage1.HvalMB = bitmap.Height;
						this.ucScreenImageBK1.ucScreenImage1.XvalMB = bitmap.Width / 2;
						this.ucScreenImageBK1.ucScreenImage1.YvalMB = bitmap.Height / 2;
						if (bitmapMB != null)
						{
							bitmapMB.Dispose();
						}
						break;
					}
			}
		}
	}
}
