/*
 * Turns animated GIFs, still images and packed frame files into frame sets for the device screen
 * and the form's preview, and fills six info readouts from system values. GifTo565 rotates each
 * GIF frame by directionB, packs it as RGB565 and sends it through delegateForm, and sends a delay
 * header after the last frame. buttonFXTB_Click drives it with a built-in animation picked by
 * screen size and direction. The Open and UpDate methods share imageArray, imagePicture, gifDelays
 * and the files in GifDirectory, and clear isToTimer while they rebuild frames. They then reset
 * ImageCount and gifCount before setting isToTimer true again.
 */
using GalvoTec.DCUserControl;
using GalvoTec.Properties;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace GalvoTec.GALDEVEL
{
  public partial class FormGALDEVEL : Form
  {
    /// <summary>
    /// Sends every frame of an animated image to delegateForm in three stages. A 4-byte opening
    /// packet goes first, then one RGB565 packet per frame, then a 153600-byte header holding the
    /// frame count and per-frame delays. Images with 250 or more frames are rejected with a message
    /// box and disposed, and nothing is sent. The frame count must fit the single count byte in the
    /// header.
    /// </summary>
    private void GifTo565(Image gif)
    {
      Bitmap bitmap = (Bitmap) gif;
      // The frame delays are in hundredths of a second (see GifFrameDelay).
      // This line throws if the image has no such property.
      bitmap.GetPropertyItem(PropertyTagFrameDelay);
      FrameDimension frameDimension = new FrameDimension(bitmap.FrameDimensionsList[0]);
      // The delay array is sized from the time dimension's count, and both the delay loop and the
      // frame loop run over this range.
      int frameCount = bitmap.GetFrameCount(FrameDimension.Time);
      int[] delays = new int[frameCount];
      if (frameCount >= 250)
      {
        Thread.Sleep(100);
        MessageBox.Show("图像格式有误，请重新选择!");
        bitmap.Dispose();
      }
      else
      {
        for (int index = 0; index < frameCount; ++index)
        {
          // A delay of 0 becomes 10 hundredths (100 ms), so every frame gets a non-zero display
          // time.
          delays[index] = GifFrameDelay(bitmap, index);
          if (delays[index] == 0)
            delays[index] = 10;
        }
        // Opening packet bytes are {0, 1, 0, 30}, sent with index 0 before any frame data.
        byte[] opening = new byte[4];
        opening[1] = 1;
        opening[3] = 30;
        this.delegateForm?.Invoke(0, 0, opening, 4);
        for (int frame = 0; frame < frameCount; ++frame)
        {
          bitmap.SelectActiveFrame(frameDimension, frame);
          Image img;
          // Picks the rotation from the stored screen direction, and any direction other than
          // 0/90/180/270 takes the 90-degree default. RotateImg returns a new image, and that
          // image is disposed once its pixels are copied. The GIF bitmap itself stays selectable
          // for the next frame.
          switch (this.directionB)
          {
            case 0:
              img = this.ucScreenImageBK1.ucScreenImage1.RotateImg(bitmap, 90.00002f);
              break;
            case 90:
              img = this.ucScreenImageBK1.ucScreenImage1.RotateImg(bitmap, 0.0f);
              break;
            case 180:
              img = this.ucScreenImageBK1.ucScreenImage1.RotateImg(bitmap, 270f);
              break;
            case 270:
              img = this.ucScreenImageBK1.ucScreenImage1.RotateImg(bitmap, 180.00002f);
              break;
            default:
              img = this.ucScreenImageBK1.ucScreenImage1.RotateImg(bitmap, 90f);
              break;
          }
          Bitmap rotated = (Bitmap) img;
          Rectangle rect = new Rectangle(0, 0, rotated.Width, rotated.Height);
          // The rotated bitmap is locked in its own pixel format, and the byte count read below
          // depends on the layout described next.
          BitmapData bitmapdata = rotated.LockBits(rect, ImageLockMode.ReadWrite, rotated.PixelFormat);
          // size565 is the RGB565 size at 2 bytes per pixel. length assumes the rotated bitmap is
          // packed 32 bits per pixel (B, G, R, A) with no row padding. For example, 320×240 gives
          // 153600 bytes out and 307200 bytes in.
          int size565 = rotated.Width * rotated.Height * 2;
          int length = rotated.Width * rotated.Height * 4;
          byte[] argb = new byte[length];
          Marshal.Copy(bitmapdata.Scan0, argb, 0, length);
          // After this copy the locked bitmap is released and disposed, and the conversion works
          // only on the managed argb array.
          rotated.UnlockBits(bitmapdata);
          rotated.Dispose();
          byte[] pixels = new byte[size565];
          int source = 0;
          // Each step consumes 4 source bytes and writes 2 target bytes, so source and target
          // advance at a 2:1 ratio and finish together.
          for (int target = 0; target < size565; target += 2)
          {
            // In memory the byte order is B, G, R.
            byte red = argb[source + 2];
            byte green = argb[source + 1];
            byte blue = argb[source];
            // Both branches build the same 16-bit RGB565 value, red in bits 11-15, green in 5-10
            // and blue in 0-4. They differ only in byte order. For 320×320 screens the high byte
            // comes first, otherwise the low byte comes first. Pure green (0, 255, 0) gives
            // 0x07E0, written as 07 E0 here and E0 07 in the other branch.
            if (this.is320x320)
            {
              // Masking with 224 keeps green bits 2-4 in the top three bits of the low byte. Blue
              // >> 3 fills bits 0-4, so the += never carries into the green bits.
              pixels[target + 1] = (byte) (green << 3 & 224);
              pixels[target + 1] += (byte) (blue >> 3);
              pixels[target] = (byte) (red & 248);
              pixels[target] += (byte) (green >> 5);
            }
            else
            {
              // The low byte comes first. Pure red (255, 0, 0) gives 0 here and 248 in the next
              // byte, which is 0xF800.
              pixels[target] = (byte) (green << 3 & 224);
              pixels[target] += (byte) (blue >> 3);
              pixels[target + 1] = (byte) (red & 248);
              pixels[target + 1] += (byte) (green >> 5);
            }
            source += 4;
          }
          // The packet index starts at 1 because 0 is used for the opening and header packets. On
          // 320×320 screens the indexes are odd (1, 3, 5…), elsewhere they run 1, 2, 3….
          this.delegateForm?.Invoke(0, (this.is320x320 ? 2 * frame : frame) + 1, pixels, size565);
        }
        bitmap.Dispose();
        // Sent last with index 0. Bytes 0, 2 and 3 are fixed at 1, byte 1 is the frame count, and
        // delays start at byte 4.
        byte[] header = new byte[153600];
        header[0] = 1;
        header[1] = (byte) frameCount;
        header[2] = 1;
        header[3] = 1;
        for (int index = 0; index < delays.Length; ++index)
        {
          // Each delay byte is hundredths × 10. Anything over 25 is clamped to 250 because 26 × 10
          // = 260 would wrap to 4 in a byte. A delay of 8 gives 80, and a delay of 30 gives 250.
          header[index + 4] = (byte) (delays[index] * 10);
          if (delays[index] > 25)
            header[index + 4] = 250;
        }
        this.delegateForm?.Invoke(0, 0, header, header.Length);
      }
    }

    /// <summary>
    /// Re-sends the built-in boot animation for the current screen. 320×320 uses its own square
    /// image, 480×480 returns at once with nothing changed, direction 0 or 180 uses the 320×240
    /// image, and any other direction uses 240×320. Device modes 1 and 3 go through GifTo565, mode
    /// 2 goes through GifToJPG, and any other mode sends nothing. The status label still blinks in
    /// every one of those mode cases.
    /// </summary>
    private void buttonFXTB_Click()
    {
      Image image;
      if (this.is320x320)
        image = Resources._320320;
      else if (this.is480x480)
        return;
      else if (this.directionB == 0 || this.directionB == 180)
        image = Resources._320240;
      else
        image = Resources._240320;
      this.labelZXCG.Text = "正在调整开机动画方向";
      this.labelZXCG.Show();
      Application.DoEvents();
      // The preview timer flag is cleared before the transfer and only set again after the blink
      // loop.
      this.isToTimer = false;
      Thread.Sleep(100);
      if (this.myDeviceMode == 1 || this.myDeviceMode == 3)
        this.GifTo565(image);
      else if (this.myDeviceMode == 2)
        this.GifToJPG(image);
      // 120 passes of 250 ms keep the label blinking for about 30 seconds. DoEvents on each pass
      // lets the form repaint while the UI thread sleeps.
      for (int index = 0; index < 120; ++index)
      {
        Thread.Sleep(250);
        if (index % 2 == 1)
          this.labelZXCG.Show();
        else
          this.labelZXCG.Hide();
        Application.DoEvents();
      }
      // Frame counters are reset so the preview restarts from the first frame once the timer flag
      // is back on.
      this.ImageCount = 0;
      this.gifCount = 0;
      this.isToTimer = true;
      this.labelZXCG.Hide();
      if (Form1.yuyan == 1)
        this.labelZXCG.Text = "执行中";
      else
        this.labelZXCG.Text = "working";
    }

    /// <summary>
    /// Uses the combo choice only for this one send. Mode 1-4 maps to 0, 90, 180 or 270 degrees
    /// (mode 3 gives 180), and the saved directionB is restored afterwards. For 480×480,
    /// buttonFXTB_Click returns early, and the isToTimer reset here is what turns the timer flag
    /// back on.
    /// </summary>
    private void UpDateUCComboBox2(int mode)
    {
      int directionB = this.directionB;
      this.directionB = (mode - 1) * 90;
      this.isToTimer = false;
      this.buttonFXTB_Click();
      this.directionB = directionB;
      this.isToTimer = true;
    }

    /// <summary>
    /// Writes the chosen mode into the system info control's myWendu and persists it through
    /// SetSettingFile.
    /// </summary>
    private void UpDateUCComboBox3(int mode)
    {
      Form1.formSystemInfo.ucSystemInfo1.myWendu = mode;
      this.SetSettingFile();
    }

    /// <summary>
    /// After the user picks an existing image file, the current background, the still picture and
    /// every cached frame are released, and the form switches to sub-mode 1. The image is then
    /// handed to ucImageCut1, framed to the current panel size. If the dialog is cancelled, or the
    /// file no longer exists, no state changes.
    /// </summary>
    private void ImageCut_Open()
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = "Image(*.JPG;*.JPEG;*.BMP;*.PNG)|*.JPG;*.JPEG;*.BMP;*.PNG";
      openFileDialog.Title = "Open";
      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        FileInfo fileInfo = new FileInfo(openFileDialog.FileName);
        if (fileInfo.Exists)
        {
          this.myUISubMode = 1;
          this.isGifMode = false;
          this.ucScreenImageBK1.ucScreenImage1.bitmapBGK = null;
          if (this.imagePicture != null)
            this.imagePicture.Dispose();
          this.imagePicture = null;
          // Each bitmap is disposed before Clear, because Clear only drops the references and
          // would leave the GDI+ images alive until finalization.
          for (int index = 0; index < this.imageArray.Count; ++index)
          {
            Bitmap bitmap = (Bitmap) this.imageArray[index];
            bitmap.Dispose();
          }
          this.imageArray.Clear();
          this.ucImageCut1.frameSize = this.PanelSize();
          this.ucImageCut1.SetImage(new Bitmap(openFileDialog.FileName));
          this.buttonMS_Mode();
        }
      }
      openFileDialog.Dispose();
    }

    /// <summary>
    /// Applies the result of an image cut. A null image restores the saved theme, but only when
    /// GifDirectory exists. A non-null image becomes the static background, saved as 00.png.
    /// Theme.zt is deleted so the still image replaces any saved animation. Sub-mode 0 is restored
    /// in both cases.
    /// </summary>
    private void UpDateUCImageCut(Image image)
    {
      this.myUISubMode = 0;
      this.buttonMS_Mode();
      if (image == null)
      {
        if (!Directory.Exists(this.GifDirectory))
          return;
        this.SetThemeFile(false);
        this.LoadTheme(false);
      }
      else
      {
        for (int index = 0; index < this.imageArray.Count; ++index)
        {
          Bitmap bitmap = (Bitmap) this.imageArray[index];
          bitmap.Dispose();
        }
        this.imageArray.Clear();
        // The save and the byte conversion below must happen before the image is disposed.
        image.Save(this.GifDirectory + "/00.png", ImageFormat.Png);
        // Any failure to delete the animation file is ignored, and the still image is applied
        // anyway.
        try
        {
          File.Delete(this.GifDirectory + "/Theme.zt");
        }
        catch
        {
        }
        // The caller's image is disposed once its bytes are taken. The bitmap rebuilt by
        // ByteToBitmap is then shared as both bitmapBGK and imagePicture, so disposing one
        // disposes the other.
        byte[] bytes = this.BitmapToByte((Bitmap) image);
        image.Dispose();
        image = this.ByteToBitmap(bytes);
        this.ucScreenImageBK1.ucScreenImage1.bitmapBGK = (Bitmap) image;
        this.imagePicture = (Bitmap) image;
        this.ImageCount = 100;
      }
    }

    /// <summary>
    /// Builds a new animation from a user-chosen GIF. The "working" label is shown as soon as the
    /// dialog returns OK and hidden whether or not the file still exists. Around the rebuild, gif
    /// mode and the timer flag are off, then both are turned on with the counters reset to the
    /// first frame.
    /// </summary>
    private void GifSelect_Open_Generate()
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = "GIF(*.GIF)|*.GIF";
      openFileDialog.Title = "Open";
      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        this.labelZXCG.Show();
        if (Form1.yuyan == 1)
          this.labelZXCG.Text = "执行中";
        else
          this.labelZXCG.Text = "working";
        Application.DoEvents();
        FileInfo fileInfo = new FileInfo(openFileDialog.FileName);
        if (fileInfo.Exists)
        {
          this.isToTimer = false;
          this.isGifMode = false;
          Thread.Sleep(100);
          this.ucScreenImageBK1.ucScreenImage1.bitmapBGK = null;
          if (this.imagePicture != null)
            this.imagePicture.Dispose();
          this.imagePicture = null;
          this.myUISubMode = 0;
          this.buttonMS_Mode();
          // Does the heavy work on the UI thread, so the label set above stays visible until it
          // returns.
          this.My_Gif_Generate_Event(openFileDialog.FileName);
          this.ImageCount = 0;
          this.gifCount = 0;
          this.isGifMode = true;
          this.isToTimer = true;
        }
        this.labelZXCG.Hide();
      }
      openFileDialog.Dispose();
    }

    /// <summary>
    /// Replaces the cached frames with letterboxed copies of every GIF frame, sized for the current
    /// screen. The delays and frames are then saved to GifDirectory/Theme.zt, and any earlier
    /// 00.png is deleted so the animation takes over from a still background.
    /// </summary>
    private void My_Gif_Generate_Event(string gifAddr)
    {
      for (int index = 0; index < this.imageArray.Count; ++index)
      {
        Bitmap bitmap = (Bitmap) this.imageArray[index];
        bitmap.Dispose();
      }
      this.imageArray.Clear();
      try
      {
        File.Delete(this.GifDirectory + "/00.png");
      }
      catch
      {
      }
      try
      {
        File.Delete(this.GifDirectory + "/Theme.zt");
      }
      catch
      {
      }
      using Bitmap gif = new Bitmap(gifAddr);
      FrameDimension frameDimension = new FrameDimension(gif.FrameDimensionsList[0]);
      // Frames past 20000 are ignored. The delay array and imageArray both follow this capped
      // count, so they stay the same length.
      int count = gif.GetFrameCount(frameDimension);
      if (count > 20000)
        count = 20000;
      int[] delays = new int[count];
      // Delays are converted from hundredths to milliseconds, and a zero delay becomes 100 ms. A
      // delay of 7 is stored as 70.
      for (int index = 0; index < count; ++index)
      {
        delays[index] = GifFrameDelay(gif, index) * 10;
        if (delays[index] == 0)
          delays[index] = 100;
      }
      // Every branch draws the frame onto a black canvas of the screen size, scaled to fit and
      // centred on the short axis. Each branch adds exactly one canvas per frame.
      for (int frame = 0; frame < count; ++frame)
      {
        gif.SelectActiveFrame(frameDimension, frame);
        if (this.is320x320)
        {
          Bitmap canvas = new Bitmap(320, 320);
          Graphics graphics = Graphics.FromImage(canvas);
          graphics.CompositingQuality = CompositingQuality.HighQuality;
          SolidBrush solidBrush = new SolidBrush(Color.Black);
          graphics.FillRectangle(solidBrush, 0, 0, canvas.Width, canvas.Height);
          int x = 0;
          int y = 0;
          int width;
          int height;
          // A 400×300 GIF on 320×320 gets width 320 and height 300 × 320 / 400 = 240, drawn at y =
          // (320 − 240) / 2 = 40.
          if (gif.Width > gif.Height)
          {
            width = 320;
            height = gif.Height * 320 / gif.Width;
            y += (320 - height) / 2;
          }
          else
          {
            height = 320;
            width = gif.Width * 320 / gif.Height;
            x += (320 - width) / 2;
          }
          graphics.DrawImage(gif, x, y, width, height);
          graphics.Dispose();
          solidBrush.Dispose();
          this.imageArray.Add(canvas);
        }
        else if (this.is480x480)
        {
          Bitmap canvas = new Bitmap(480, 480);
          Graphics graphics = Graphics.FromImage(canvas);
          graphics.CompositingQuality = CompositingQuality.HighQuality;
          SolidBrush solidBrush = new SolidBrush(Color.Black);
          graphics.FillRectangle(solidBrush, 0, 0, canvas.Width, canvas.Height);
          int x = 0;
          int y = 0;
          int width;
          int height;
          if (gif.Width > gif.Height)
          {
            width = 480;
            height = gif.Height * 480 / gif.Width;
            y += (480 - height) / 2;
          }
          else
          {
            height = 480;
            width = gif.Width * 480 / gif.Height;
            x += (480 - width) / 2;
          }
          graphics.DrawImage(gif, x, y, width, height);
          graphics.Dispose();
          solidBrush.Dispose();
          this.imageArray.Add(canvas);
        }
        else if (this.directionB == 0 || this.directionB == 180)
        {
          Bitmap canvas = new Bitmap(320, 240);
          Graphics graphics = Graphics.FromImage(canvas);
          graphics.CompositingQuality = CompositingQuality.HighQuality;
          SolidBrush solidBrush = new SolidBrush(Color.Black);
          graphics.FillRectangle(solidBrush, 0, 0, canvas.Width, canvas.Height);
          int x = 0;
          int y = 0;
          int width;
          int height;
          // The Width × 0.75 test checks whether the frame is wider than 4:3. A 640×360 frame
          // becomes 320×180 at y = 30. A 300×300 frame fails the test and becomes 240×240 at x =
          // 40.
          if (gif.Width * 0.75 > gif.Height)
          {
            width = 320;
            height = gif.Height * 320 / gif.Width;
            y += (240 - height) / 2;
          }
          else
          {
            height = 240;
            width = gif.Width * 240 / gif.Height;
            x += (320 - width) / 2;
          }
          graphics.DrawImage(gif, x, y, width, height);
          graphics.Dispose();
          solidBrush.Dispose();
          this.imageArray.Add(canvas);
        }
        else
        {
          Bitmap canvas = new Bitmap(240, 320);
          Graphics graphics = Graphics.FromImage(canvas);
          graphics.CompositingQuality = CompositingQuality.HighQuality;
          SolidBrush solidBrush = new SolidBrush(Color.Black);
          graphics.FillRectangle(solidBrush, 0, 0, canvas.Width, canvas.Height);
          int x = 0;
          int y = 0;
          int width;
          int height;
          // This is the portrait counterpart of the 4:3 test, checking whether the frame is taller
          // than 3:4. A tall frame fills the 320 height and is centred horizontally, otherwise it
          // fills the 240 width and is centred vertically.
          if (gif.Height * 0.75 > gif.Width)
          {
            height = 320;
            width = gif.Width * 320 / gif.Height;
            x += (240 - width) / 2;
          }
          else
          {
            width = 240;
            height = gif.Height * 240 / gif.Width;
            y += (320 - height) / 2;
          }
          graphics.DrawImage(gif, x, y, width, height);
          graphics.Dispose();
          solidBrush.Dispose();
          this.imageArray.Add(canvas);
        }
      }
      gif.Dispose();
      this.gifDelays = delays;
      // Converts the delays to running totals, so each entry is the time at which its frame ends.
      // [100, 50, 200] becomes [100, 150, 350].
      for (int index = 1; index < this.gifDelays.Length; ++index)
        this.gifDelays[index] += this.gifDelays[index - 1];
      // OpenOrCreate does not truncate, so the delete at the top of the method is what gives this
      // a fresh file.
      FileStream fileStream = new FileStream(this.GifDirectory + "/Theme.zt", FileMode.OpenOrCreate);
      BinaryWriter binaryWriter = new BinaryWriter(fileStream);
      // Theme.zt layout: the head value, an Int32 frame count, that many Int32 cumulative delays,
      // then each frame as an Int32 byte length followed by its bytes. My_Video_Generate_Event
      // reads the head back with ReadByte.
      binaryWriter.Write(USB_PACKED_Head);
      binaryWriter.Write(this.gifDelays.Length);
      for (int index = 0; index < this.gifDelays.Length; ++index)
        binaryWriter.Write(this.gifDelays[index]);
      for (int index = 0; index < this.imageArray.Count; ++index)
      {
        byte[] buffer = this.BitmapToByte((Bitmap) this.imageArray[index]);
        binaryWriter.Write(buffer.Length);
        binaryWriter.Write(buffer);
      }
      binaryWriter.Flush();
      binaryWriter.Close();
      binaryWriter.Dispose();
      fileStream.Close();
      fileStream.Dispose();
    }

    /// <summary>
    /// After the user picks an existing video or GIF, the current background and frames are
    /// released, sub-mode 2 is entered, and the path is handed to ucVideoCut1. Cancelling sets the
    /// timer flag back on. If the dialog returns OK but the file has vanished, the flag is left
    /// unchanged.
    /// </summary>
    private void VideoCut_Open()
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = "Video(*.MP4;*.AVI;*.MKV;*.MOV;*.GIF)|*.MP4;*.AVI;*.MKV;*.MOV;*.GIF";
      openFileDialog.Title = "Open";
      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        FileInfo fileInfo = new FileInfo(openFileDialog.FileName);
        if (fileInfo.Exists)
        {
          this.isToTimer = false;
          this.isGifMode = false;
          this.ucScreenImageBK1.ucScreenImage1.bitmapBGK = null;
          if (this.imagePicture != null)
            this.imagePicture.Dispose();
          this.imagePicture = null;
          for (int index = 0; index < this.imageArray.Count; ++index)
          {
            Bitmap bitmap = (Bitmap) this.imageArray[index];
            bitmap.Dispose();
          }
          this.imageArray.Clear();
          this.myUISubMode = 2;
          this.buttonMS_Mode();
          this.ucVideoCut1.frameSize = this.PanelSize();
          this.ucVideoCut1.SetImage(openFileDialog.FileName);
        }
      }
      else
        this.isToTimer = true;
      openFileDialog.Dispose();
    }

    /// <summary>
    /// Applies the result of a video cut. A null list returns to sub-mode 0 and reloads the saved
    /// theme when GifDirectory exists. Otherwise item 0 is taken as a file path and loaded as the
    /// new animation. Gif mode and the timer flag stay off during the load, then both come back on
    /// with the counters reset.
    /// </summary>
    private void UpDateUCVideoCut(ArrayList array)
    {
      if (array == null)
      {
        this.myUISubMode = 0;
        this.buttonMS_Mode();
        if (!Directory.Exists(this.GifDirectory))
          return;
        this.SetThemeFile(false);
        this.LoadTheme(false);
      }
      else
      {
        // Unlike the other label updates in this class, yuyan 2 gets its own text here.
        string clip = (string) array[0];
        if (Form1.yuyan == 1)
          this.labelZXCG.Text = "执行中";
        else if (Form1.yuyan == 2)
          this.labelZXCG.Text = "執行中";
        else
          this.labelZXCG.Text = "working";
        this.labelZXCG.Show();
        this.isToTimer = false;
        this.isGifMode = false;
        Thread.Sleep(100);
        this.ucScreenImageBK1.ucScreenImage1.bitmapBGK = null;
        if (this.imagePicture != null)
          this.imagePicture.Dispose();
        this.imagePicture = null;
        this.myUISubMode = 0;
        this.buttonMS_Mode();
        Application.DoEvents();
        this.My_Video_Generate_Event(clip);
        this.ImageCount = 0;
        this.gifCount = 0;
        this.isGifMode = true;
        this.isToTimer = true;
        this.labelZXCG.Hide();
      }
    }

    /// <summary>
    /// Takes over an already packed frame file by moving it into GifDirectory as Theme.zt, so it no
    /// longer exists at its old path. It then reads the delays and frames back in the layout
    /// written by My_Gif_Generate_Event. If the leading byte does not match USB_PACKED_Head,
    /// imageArray stays empty and gifDelays keeps its old value.
    /// </summary>
    private void My_Video_Generate_Event(string name)
    {
      for (int index = 0; index < this.imageArray.Count; ++index)
      {
        Bitmap bitmap = (Bitmap) this.imageArray[index];
        bitmap.Dispose();
      }
      this.imageArray.Clear();
      try
      {
        File.Delete(this.GifDirectory + "/00.png");
      }
      catch
      {
      }
      try
      {
        File.Delete(this.GifDirectory + "/Theme.zt");
      }
      catch
      {
      }
      // The deletes above clear the target path, because File.Move fails if Theme.zt already
      // exists. Nothing here catches a failing move.
      File.Move(name, this.GifDirectory + "/Theme.zt");
      FileStream fileStream = new FileStream(this.GifDirectory + "/Theme.zt", FileMode.OpenOrCreate);
      BinaryReader binaryReader = new BinaryReader(fileStream);
      // A read error stops loading silently. Frames read so far stay in imageArray, and any unread
      // entries in gifDelays stay 0.
      try
      {
        if (binaryReader.ReadByte() == USB_PACKED_Head)
        {
          int Length = binaryReader.ReadInt32();
          this.gifDelays = new int[Length];
          for (int index = 0; index < Length; ++index)
            this.gifDelays[index] = binaryReader.ReadInt32();
          // The frame count is read once and used for both loops, one length-prefixed image per
          // delay.
          for (int index = 0; index < Length; ++index)
          {
            int count = binaryReader.ReadInt32();
            this.imageArray.Add(this.ByteToBitmap(binaryReader.ReadBytes(count)));
          }
        }
      }
      catch
      {
      }
      binaryReader.Close();
      binaryReader.Dispose();
      fileStream.Close();
      fileStream.Dispose();
    }

    /// <summary>
    /// Refreshes six info readouts, one try block per slot, so a failure in one slot leaves that
    /// readout unchanged and the rest still update. Each slot fetches a value string for its
    /// configured source, picks a text mode from the first matching unit suffix, strips the suffix
    /// and passes the rounded number, the number text, the slot's label and the raw string to
    /// SetUCState. An empty string clears the readout.
    /// </summary>
    private void GetSystemInfoVal()
    {
      // val is shared by reference across all six queries and is not reset between them.
      string val = "";
      try
      {
        Form1.formSystemInfo.GetSystemInfoVal(this.ucThemeSetting1.ucXiTongXinXi1.mString1, this.ucThemeSetting1.ucXiTongXinXi1.mInt1, ref val);
        if (val.Length > 0)
        {
          string FHZXS = "";
          // Suffixes are tested in a fixed order, ℃, RPM, ℉, MHz, %, V, W, and the first match
          // wins. ℃ and % both use mode 1, RPM and MHz both use mode 2, ℉ uses mode 17, V uses
          // mode 3 and W uses mode 4. When no suffix matches, the text stays empty, the parse
          // below throws and the slot is skipped.
          if (val.Contains("℃"))
          {
            FHZXS = val.Replace("℃", "");
            this.ucInfoImage1.SetTextMode(1);
          }
          else if (val.Contains("RPM"))
          {
            FHZXS = val.Replace("RPM", "");
            this.ucInfoImage1.SetTextMode(2);
          }
          else if (val.Contains("℉"))
          {
            FHZXS = val.Replace("℉", "");
            this.ucInfoImage1.SetTextMode(17);
          }
          else if (val.Contains("MHz"))
          {
            FHZXS = val.Replace("MHz", "");
            this.ucInfoImage1.SetTextMode(2);
          }
          else if (val.Contains("%"))
          {
            FHZXS = val.Replace("%", "");
            this.ucInfoImage1.SetTextMode(1);
          }
          else if (val.Contains("V"))
          {
            FHZXS = val.Replace("V", "");
            this.ucInfoImage1.SetTextMode(3);
          }
          else if (val.Contains("W"))
          {
            FHZXS = val.Replace("W", "");
            this.ucInfoImage1.SetTextMode(4);
          }
          // The number is parsed with the current culture, then rounded to the nearest integer
          // with ties going to the even one. "45℃" gives 45, and "12.5%" gives 12.
          int SDValue = Convert.ToInt32(Convert.ToSingle(FHZXS));
          this.ucInfoImage1.SetUCState(SDValue, FHZXS, this.ucThemeSetting1.ucXiTongXinXi1.textBox1.Text, val);
        }
        else
          this.ucInfoImage1.SetUCState(0, "", this.ucThemeSetting1.ucXiTongXinXi1.textBox1.Text, "");
      }
      catch
      {
      }
      try
      {
        // Slots 2-6 repeat slot 1's steps with their own source, label and readout control.
        Form1.formSystemInfo.GetSystemInfoVal(this.ucThemeSetting1.ucXiTongXinXi1.mString2, this.ucThemeSetting1.ucXiTongXinXi1.mInt2, ref val);
        if (val.Length > 0)
        {
          string FHZXS = "";
          if (val.Contains("℃"))
          {
            FHZXS = val.Replace("℃", "");
            this.ucInfoImage2.SetTextMode(1);
          }
          else if (val.Contains("RPM"))
          {
            FHZXS = val.Replace("RPM", "");
            this.ucInfoImage2.SetTextMode(2);
          }
          else if (val.Contains("℉"))
          {
            FHZXS = val.Replace("℉", "");
            this.ucInfoImage2.SetTextMode(17);
          }
          else if (val.Contains("MHz"))
          {
            FHZXS = val.Replace("MHz", "");
            this.ucInfoImage2.SetTextMode(2);
          }
          else if (val.Contains("%"))
          {
            FHZXS = val.Replace("%", "");
            this.ucInfoImage2.SetTextMode(1);
          }
          else if (val.Contains("V"))
          {
            FHZXS = val.Replace("V", "");
            this.ucInfoImage2.SetTextMode(3);
          }
          else if (val.Contains("W"))
          {
            FHZXS = val.Replace("W", "");
            this.ucInfoImage2.SetTextMode(4);
          }
          int SDValue = Convert.ToInt32(Convert.ToSingle(FHZXS));
          this.ucInfoImage2.SetUCState(SDValue, FHZXS, this.ucThemeSetting1.ucXiTongXinXi1.textBox2.Text, val);
        }
        else
          this.ucInfoImage2.SetUCState(0, "", this.ucThemeSetting1.ucXiTongXinXi1.textBox2.Text, "");
      }
      catch
      {
      }
      try
      {
        Form1.formSystemInfo.GetSystemInfoVal(this.ucThemeSetting1.ucXiTongXinXi1.mString3, this.ucThemeSetting1.ucXiTongXinXi1.mInt3, ref val);
        if (val.Length > 0)
        {
          string FHZXS = "";
          if (val.Contains("℃"))
          {
            FHZXS = val.Replace("℃", "");
            this.ucInfoImage3.SetTextMode(1);
          }
          else if (val.Contains("RPM"))
          {
            FHZXS = val.Replace("RPM", "");
            this.ucInfoImage3.SetTextMode(2);
          }
          else if (val.Contains("℉"))
          {
            FHZXS = val.Replace("℉", "");
            this.ucInfoImage3.SetTextMode(17);
          }
          else if (val.Contains("MHz"))
          {
            FHZXS = val.Replace("MHz", "");
            this.ucInfoImage3.SetTextMode(2);
          }
          else if (val.Contains("%"))
          {
            FHZXS = val.Replace("%", "");
            this.ucInfoImage3.SetTextMode(1);
          }
          else if (val.Contains("V"))
          {
            FHZXS = val.Replace("V", "");
            this.ucInfoImage3.SetTextMode(3);
          }
          else if (val.Contains("W"))
          {
            FHZXS = val.Replace("W", "");
            this.ucInfoImage3.SetTextMode(4);
          }
          int SDValue = Convert.ToInt32(Convert.ToSingle(FHZXS));
          this.ucInfoImage3.SetUCState(SDValue, FHZXS, this.ucThemeSetting1.ucXiTongXinXi1.textBox3.Text, val);
        }
        else
          this.ucInfoImage3.SetUCState(0, "", this.ucThemeSetting1.ucXiTongXinXi1.textBox3.Text, "");
      }
      catch
      {
      }
      try
      {
        Form1.formSystemInfo.GetSystemInfoVal(this.ucThemeSetting1.ucXiTongXinXi1.mString4, this.ucThemeSetting1.ucXiTongXinXi1.mInt4, ref val);
        if (val.Length > 0)
        {
          string FHZXS = "";
          if (val.Contains("℃"))
          {
            FHZXS = val.Replace("℃", "");
            this.ucInfoImage4.SetTextMode(1);
          }
          else if (val.Contains("RPM"))
          {
            FHZXS = val.Replace("RPM", "");
            this.ucInfoImage4.SetTextMode(2);
          }
          else if (val.Contains("℉"))
          {
            FHZXS = val.Replace("℉", "");
            this.ucInfoImage4.SetTextMode(17);
          }
          else if (val.Contains("MHz"))
          {
            FHZXS = val.Replace("MHz", "");
            this.ucInfoImage4.SetTextMode(2);
          }
          else if (val.Contains("%"))
          {
            FHZXS = val.Replace("%", "");
            this.ucInfoImage4.SetTextMode(1);
          }
          else if (val.Contains("V"))
          {
            FHZXS = val.Replace("V", "");
            this.ucInfoImage4.SetTextMode(3);
          }
          else if (val.Contains("W"))
          {
            FHZXS = val.Replace("W", "");
            this.ucInfoImage4.SetTextMode(4);
          }
          int SDValue = Convert.ToInt32(Convert.ToSingle(FHZXS));
          this.ucInfoImage4.SetUCState(SDValue, FHZXS, this.ucThemeSetting1.ucXiTongXinXi1.textBox4.Text, val);
        }
        else
          this.ucInfoImage4.SetUCState(0, "", this.ucThemeSetting1.ucXiTongXinXi1.textBox4.Text, "");
      }
      catch
      {
      }
      try
      {
        Form1.formSystemInfo.GetSystemInfoVal(this.ucThemeSetting1.ucXiTongXinXi1.mString5, this.ucThemeSetting1.ucXiTongXinXi1.mInt5, ref val);
        if (val.Length > 0)
        {
          string FHZXS = "";
          if (val.Contains("℃"))
          {
            FHZXS = val.Replace("℃", "");
            this.ucInfoImage5.SetTextMode(1);
          }
          else if (val.Contains("RPM"))
          {
            FHZXS = val.Replace("RPM", "");
            this.ucInfoImage5.SetTextMode(2);
          }
          else if (val.Contains("℉"))
          {
            FHZXS = val.Replace("℉", "");
            this.ucInfoImage5.SetTextMode(17);
          }
          else if (val.Contains("MHz"))
          {
            FHZXS = val.Replace("MHz", "");
            this.ucInfoImage5.SetTextMode(2);
          }
          else if (val.Contains("%"))
          {
            FHZXS = val.Replace("%", "");
            this.ucInfoImage5.SetTextMode(1);
          }
          else if (val.Contains("V"))
          {
            FHZXS = val.Replace("V", "");
            this.ucInfoImage5.SetTextMode(3);
          }
          else if (val.Contains("W"))
          {
            FHZXS = val.Replace("W", "");
            this.ucInfoImage5.SetTextMode(4);
          }
          int SDValue = Convert.ToInt32(Convert.ToSingle(FHZXS));
          this.ucInfoImage5.SetUCState(SDValue, FHZXS, this.ucThemeSetting1.ucXiTongXinXi1.textBox5.Text, val);
        }
        else
          this.ucInfoImage5.SetUCState(0, "", this.ucThemeSetting1.ucXiTongXinXi1.textBox5.Text, "");
      }
      catch
      {
      }
      try
      {
        Form1.formSystemInfo.GetSystemInfoVal(this.ucThemeSetting1.ucXiTongXinXi1.mString6, this.ucThemeSetting1.ucXiTongXinXi1.mInt6, ref val);
        if (val.Length > 0)
        {
          string FHZXS = "";
          if (val.Contains("℃"))
          {
            FHZXS = val.Replace("℃", "");
            this.ucInfoImage6.SetTextMode(1);
          }
          else if (val.Contains("RPM"))
          {
            FHZXS = val.Replace("RPM", "");
            this.ucInfoImage6.SetTextMode(2);
          }
          else if (val.Contains("℉"))
          {
            FHZXS = val.Replace("℉", "");
            this.ucInfoImage6.SetTextMode(17);
          }
          else if (val.Contains("MHz"))
          {
            FHZXS = val.Replace("MHz", "");
            this.ucInfoImage6.SetTextMode(2);
          }
          else if (val.Contains("%"))
          {
            FHZXS = val.Replace("%", "");
            this.ucInfoImage6.SetTextMode(1);
          }
          else if (val.Contains("V"))
          {
            FHZXS = val.Replace("V", "");
            this.ucInfoImage6.SetTextMode(3);
          }
          else if (val.Contains("W"))
          {
            FHZXS = val.Replace("W", "");
            this.ucInfoImage6.SetTextMode(4);
          }
          int SDValue = Convert.ToInt32(Convert.ToSingle(FHZXS));
          this.ucInfoImage6.SetUCState(SDValue, FHZXS, this.ucThemeSetting1.ucXiTongXinXi1.textBox6.Text, val);
        }
        else
          this.ucInfoImage6.SetUCState(0, "", this.ucThemeSetting1.ucXiTongXinXi1.textBox6.Text, "");
      }
      catch
      {
      }
    }
  }
}
