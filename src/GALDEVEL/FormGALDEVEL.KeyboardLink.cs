/*
 * Plays a keyboard-triggered animation on an LCD screen preview. JianPanLianDongSet reads the
 * first three boxed ints of an incoming list, switches the form into or out of keyboard mode, and
 * picks a delay tier while the mode lasts. QuhuaDQZT_Write splits a GIF into frames fitted to the
 * current screen shape and turns the per-frame delays into running totals. It saves both to a
 * binary Theme.zt file in a folder chosen by screen size and orientation, and QuhuaDQZT_Read loads
 * that file back into jianpanArray0 and jianpanDelays. The two methods share that list and array,
 * and the reader expects the writer's layout: a 0xdc marker, a count, that many delays, then
 * length-prefixed image blobs.
 */
using GalvoTec.DCUserControl;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace GalvoTec.GALDEVEL
{
    public partial class FormGALDEVEL : Form
    {
        //加载键盘动画用设置
        public void JianPanLianDongSet(ArrayList array)
        {
            // Nothing happens unless the linkage toggle in the theme settings is on. Elements are
            // unboxed with (int), so each element read must be a boxed int or the cast throws.
            if (this.ucThemeSetting1.ucJianPanLianDongA1.buttonOn)
            {
                if (IsJianPanMode == false)
                {
                    // Only array[0] is checked to enter. Entering clears the background bitmap and
                    // resets jianPanDelayCount, and isToTimerJP is held false while these fields
                    // change.
                    if ((int)array[0] >= keyboardVal1)//第一个按键按下为特征进入键盘模式
                    {
                        isToTimerJP = false;
                        IsJianPanMode = true;
                        jianPanDelayCount = 0;

                        ucScreenImageBK1.ucScreenImage1.bitmapBGK = null;

                        isToTimerJP = true;
                    }
                }
                else//已进入键盘模式
                {
                    // Tiers are tested from keyboardVal3 down and the first match wins, so a value
                    // at or above several thresholds gets the delay of the first one tested.
                    if ((int)array[0] >= keyboardVal3)
                    {
                        jianPanDelayVal = quHuaDelayVal3;
                    }
                    else
                        if ((int)array[0] >= keyboardVal2)
                    {
                        jianPanDelayVal = quHuaDelayVal2;
                    }
                    else
                        if ((int)array[0] >= keyboardVal1)
                    {
                        jianPanDelayVal = quHuaDelayVal1;
                    }
                    else
                        if ((int)array[0] < keyboardVal1 && (int)array[1] < keyboardVal1 && (int)array[2] < keyboardVal1)//全弹起退出键盘模式
                    {
                        isToTimerJP = false;
                        // On exit, myMode 0 puts imagePicture back as the background, and any
                        // other mode leaves it null.
                        if (myMode == 0)
                            ucScreenImageBK1.ucScreenImage1.bitmapBGK = imagePicture;
                        else
                            ucScreenImageBK1.ucScreenImage1.bitmapBGK = null;//最后时刻要关闭图片
                        IsJianPanMode = false;
                        isToTimerJP = true;
                    }
                    else
                    {
                        // Here array[0] is low but array[1] or array[2] is still at or above
                        // keyboardVal1, so the mode stays on and the lowest delay tier is used.
                        jianPanDelayVal = quHuaDelayVal1;
                    }
                }
            }
        }

        #region //键盘动画显示完整GIF操作
        private void QuhuaDQZT_Read()
        {
            // Frames from the last load are disposed before the list is cleared, because each
            // Bitmap holds GDI+ resources.
            foreach (Bitmap qubit in jianpanArray0)
            {
                qubit.Dispose();
            }
            jianpanArray0.Clear();

            string dirZTVKey;

            // The same four-way path choice appears in QuhuaDQZT_Write. A change must be made in
            // both places so the reader opens the file the writer produced.
            if(is480x480 == true)//480*480屏幕的尺寸
            {
                dirZTVKey = Application.StartupPath + "/Data/USBLCD/ThemeKey/480480/Theme.zt";
            }
            else if (is320x320 == true)//320*320屏幕的尺寸
            {
                dirZTVKey = Application.StartupPath + "/Data/USBLCD/ThemeKey/320320/Theme.zt";
            }
            else if (directionB == 0 || directionB == 180)//320*240屏幕的尺寸
            {
                dirZTVKey = Application.StartupPath + "/Data/USBLCD/ThemeKey/320240/Theme.zt";
            }
            else//横屏服务器，320*240，进行了旋转处理，再转回来的大小
            {
                dirZTVKey = Application.StartupPath + "/Data/USBLCD/ThemeKey/240320/Theme.zt";
            }

            Directory.CreateDirectory(Path.GetDirectoryName(dirZTVKey));
            // OpenOrCreate creates an empty file when none exists. ReadByte then throws, the catch
            // swallows it, jianpanArray0 stays empty, and jianpanDelays keeps its previous value.
            FileStream fileStream = new FileStream(dirZTVKey, FileMode.OpenOrCreate);
            BinaryReader binaryReader = new BinaryReader(fileStream);
            try
            {
                byte aFirst = binaryReader.ReadByte();
                // A file that does not start with 0xdc is ignored and the frame list stays empty.
                if (aFirst == 0xdc)
                {
                    // After the marker come aCount delays and then aCount records. Each record is
                    // an Int32 length followed by that many bytes, which are decoded by
                    // ByteToBitmap.
                    int aCount = binaryReader.ReadInt32();

                    jianpanDelays = new int[aCount];
                    for (int i = 0; i < aCount; i++)
                    {
                        jianpanDelays[i] = binaryReader.ReadInt32();
                    }
                    for (int i = 0; i < aCount; i++)
                    {
                        int btlength = binaryReader.ReadInt32();
                        jianpanArray0.Add(ByteToBitmap(binaryReader.ReadBytes(btlength)));
                    }

                }
            }
            catch
            { }
            // Any read error is swallowed, so frames decoded before the error remain in
            // jianpanArray0.
            binaryReader.Close();
            binaryReader = null;
            fileStream.Close();
            fileStream = null;

        }
        private void QuhuaDQZT_Write(string gifAddr)
        {
            foreach (Bitmap qubit in jianpanArray0)
            {
                qubit.Dispose();
            }
            jianpanArray0.Clear();

            Int32 j = 0;
            using Bitmap gifImage = new Bitmap(gifAddr);
            // The frame count is taken along the GIF's first frame dimension, which
            // SelectActiveFrame below steps through.
            FrameDimension dimension = new FrameDimension(gifImage.FrameDimensionsList[0]);
            int frameCount = gifImage.GetFrameCount(dimension);
            // GIFs with more than 20000 frames keep only the first 20000.
            if (frameCount >= 20000)
                frameCount = 20000;
            int[] delays = new int[frameCount];
            for (j = 0; j < frameCount; j++)
            {
                // Each delay entry is a 4-byte integer scaled by 10, so an entry of 5 becomes 50.
                delays[j] = GifFrameDelay(gifImage, j) * 10;
                // A frame with no delay gets 100, so the running totals below still grow on every
                // frame.
                if (delays[j] == 0)
                    delays[j] = 100;
            }
            for (j = 0; j < frameCount; j++)
            {
                // The active frame must be selected before DrawImage, because DrawImage renders
                // whichever frame is active.
                gifImage.SelectActiveFrame(dimension, j);
                

                // Each branch fills a canvas of the target size with black and draws the frame at
                // its aspect ratio. The list then owns the bitmap until the next read or write
                // disposes it.
                if (is320x320 == true)//对于320*320单独算尺寸
                {
                    Bitmap bitmapBK = new System.Drawing.Bitmap(320, 320);
                    Graphics graphicsBK = System.Drawing.Graphics.FromImage(bitmapBK);
                    graphicsBK.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    System.Drawing.SolidBrush myBrush = new SolidBrush(System.Drawing.Color.Black);
                    graphicsBK.FillRectangle(myBrush, 0, 0, bitmapBK.Width, bitmapBK.Height);
                    int aw = 0;
                    int ah = 0;
                    int w, h;
                    // The frame is scaled to fit the square and centered on black. For example,
                    // with a 600x300 GIF on the 320 screen, w=320, h=160 and ah=(320-160)/2=80.
                    if (gifImage.Width > gifImage.Height)
                    {
                        w = 320;
                        h = (gifImage.Height * 320) / gifImage.Width;
                        ah = ah + (320 - h) / 2;
                    }
                    else
                    {
                        h = 320;
                        w = (gifImage.Width * 320) / gifImage.Height;
                        aw = aw + (320 - w) / 2;
                    }
                    graphicsBK.DrawImage(gifImage, aw, ah, w, h);
                    graphicsBK.Dispose();
                    myBrush.Dispose();
                    jianpanArray0.Add(bitmapBK);
                }
                else if (is480x480 == true)//对于480*480单独算尺寸
                { 
                    Bitmap bitmapBK = new Bitmap(480, 480);
                    Graphics graphicsBK = Graphics.FromImage(bitmapBK);
                    graphicsBK.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    SolidBrush myBrush = new SolidBrush(System.Drawing.Color.Black);
                    graphicsBK.FillRectangle(myBrush, 0, 0, bitmapBK.Width, bitmapBK.Height);
                    int aw = 0;
                    int ah = 0;
                    int w, h;
                    // For example, a 300x600 GIF takes the else branch: h=480, w=300*480/600=240,
                    // aw=(480-240)/2=120.
                    if (gifImage.Width > gifImage.Height)
                    {
                        w = 480;
                        h = (gifImage.Height * 480) / gifImage.Width;
                        ah = ah + (480 - h) / 2;
                    }
                    else
                    {
                        h = 480;
                        w = (gifImage.Width * 480) / gifImage.Height;
                        aw = aw + (480  - w) / 2;
                    }
                    graphicsBK.DrawImage(gifImage, aw, ah, w, h);
                    graphicsBK.Dispose();
                    myBrush.Dispose();
                    jianpanArray0.Add(bitmapBK);
                }
                else if (directionB == 0 || directionB == 180)//320*240屏幕的尺寸
                {
                    Bitmap bitmapBK = new Bitmap(320, 240);
                    Graphics graphicsBK = Graphics.FromImage(bitmapBK);
                    graphicsBK.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    SolidBrush myBrush = new SolidBrush(System.Drawing.Color.Black);
                    graphicsBK.FillRectangle(myBrush, 0, 0, bitmapBK.Width, bitmapBK.Height);
                    int aw = 0;
                    int ah = 0;
                    int w, h;
                    // Width*0.75 > Height means the GIF is wider than 4:3, so it fits to width and
                    // is centered vertically in 240. For example, a 200x300 GIF takes the else
                    // branch: h=240, w=160, aw=(320-160)/2.
                    if (gifImage.Width * 0.75 > gifImage.Height)
                    {
                        w = 320;
                        h = (gifImage.Height * 320) / gifImage.Width;
                        ah = ah + (240 - h) / 2;
                    }
                    else
                    {
                        h = 240;
                        w = (gifImage.Width * 240) / gifImage.Height;
                        aw = aw + (320 - w) / 2;
                    }
                    graphicsBK.DrawImage(gifImage, aw, ah, w, h);
                    graphicsBK.Dispose();
                    myBrush.Dispose();
                    jianpanArray0.Add(bitmapBK);
                }
                else//横屏服务器，320*240，进行了旋转处理，再转回来的大小
                {
                    // The portrait 240x320 canvas is used for every orientation other than 0 or
                    // 180.
                    Bitmap bitmapBK = new Bitmap(240, 320);
                    Graphics graphicsBK = Graphics.FromImage(bitmapBK);
                    graphicsBK.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    SolidBrush myBrush = new SolidBrush(System.Drawing.Color.Black);
                    graphicsBK.FillRectangle(myBrush, 0, 0, bitmapBK.Width, bitmapBK.Height);
                    int aw = 0;
                    int ah = 0;
                    int w, h;
                    // Height*0.75 > Width means the GIF is taller than 3:4, so it is fitted to
                    // height. For example, 100x200 gives h=320, w=160, aw=40. A 300x300 GIF fails
                    // the test and gives w=240, h=240, ah=40.
                    if (gifImage.Height * 0.75 > gifImage.Width)
                    {
                        h = 320;
                        w = (gifImage.Width * 320) / gifImage.Height;
                        aw = aw + (240 - w) / 2;
                    }
                    else
                    {
                        w = 240;
                        h = (gifImage.Height * 240) / gifImage.Width;
                        ah = ah + (320 - h) / 2;
                    }
                    graphicsBK.DrawImage(gifImage, aw, ah, w, h);
                    graphicsBK.Dispose();

                    myBrush.Dispose();
                    jianpanArray0.Add(bitmapBK);
                }
            }
            gifImage.Dispose();
            jianpanDelays = delays;
            // The delays become running totals: 100, 50, 200 turn into 100, 150, 350. Each entry
            // is the sum of its own delay and all earlier ones.
            for (j = 1; j < jianpanDelays.Length; j++)
            {
                jianpanDelays[j] += jianpanDelays[j - 1];
            }

            string dirZTVKey;
            
            if (is480x480 == true)//480*480屏幕的尺寸
            {
                dirZTVKey = Application.StartupPath + "/Data/USBLCD/ThemeKey/480480/Theme.zt";
            }
            else if (is320x320 == true)//320*320屏幕的尺寸
            {
                dirZTVKey = Application.StartupPath + "/Data/USBLCD/ThemeKey/320320/Theme.zt";
            }
            else if (directionB == 0 || directionB == 180)//320*240屏幕的尺寸
            {
                dirZTVKey = Application.StartupPath + "/Data/USBLCD/ThemeKey/320240/Theme.zt";
            }
            else//横屏服务器，320*240，进行了旋转处理，再转回来的大小
            {
                dirZTVKey = Application.StartupPath + "/Data/USBLCD/ThemeKey/240320/Theme.zt";
            }

            Directory.CreateDirectory(Path.GetDirectoryName(dirZTVKey));
            FileStream fileStream = new FileStream(dirZTVKey, FileMode.OpenOrCreate);
            BinaryWriter binaryWriter = new BinaryWriter(fileStream);
            // The file is written in the layout QuhuaDQZT_Read expects. OpenOrCreate does not
            // truncate, but the reader stops after count records, so leftover bytes from an older,
            // longer file are never reached.
            binaryWriter.Write((byte)0xdc);

            // The delay count also serves as the frame count, which holds because both loops above
            // run frameCount times.
            binaryWriter.Write(jianpanDelays.Length);
            for (j = 0; j < jianpanDelays.Length; j++)
            {
                binaryWriter.Write(jianpanDelays[j]);
            }
            for (j = 0; j < jianpanArray0.Count; j++)
            {
                byte[] imgbyte;
                // Each blob is prefixed with its byte length so the reader knows how much to pass
                // to ByteToBitmap.
                imgbyte = BitmapToByte((Bitmap)jianpanArray0[j]);
                binaryWriter.Write(imgbyte.Length);
                binaryWriter.Write(imgbyte);
            }
            // Buffered bytes are flushed before the writer and stream are closed.
            binaryWriter.Flush();
            binaryWriter.Close();
            binaryWriter = null;
            fileStream.Close();
            fileStream = null;

        }
        #endregion

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds designer-created components and may be null when the
            // designer added none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
