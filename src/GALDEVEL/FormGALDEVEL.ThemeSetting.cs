/*
 * Routes theme-panel commands into form state and the preview control. ThemeSetting switches on a
 * numeric command code. It casts the loosely typed info, data and data1 arguments to the type that
 * code expects, stores the value in a form field, and then passes it to
 * ucScreenImageBK1.ucScreenImage1 or to labels on ucThemeSetting1. Font and color choices for the
 * six system-information rows go through GetMyFont, SetMyFont and SetMyColor. These map a group (0
 * or any other value) and a row (1 to 6) onto separate fields, and UC_XiTongXinXi_Setting and
 * UC_XiTongXinXi_ScreenImage_Setting(false) are called afterwards. The file also copies directory
 * trees, writes the theme list to a binary Theme.dc file chosen by screen size, and fills the row
 * labels from the stored fonts and colors.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalvoTec.GALDEVEL
{
    public partial class FormGALDEVEL : Form
    {
        /// <summary>
        /// cmd selects the action, and info carries its main value. info must hold the exact boxed
        /// type the case casts to (bool, int or string); otherwise the unboxing cast throws
        /// InvalidCastException. data and data1 are read only by cases 34 and 40. A code that
        /// matches no case changes nothing except toggling isToTimer.
        /// </summary>
        private void ThemeSetting(int cmd, object info, object data, object data1)
        {
            // isToTimer stays false while the switch runs and is set back to true after it. There
            // is no finally block, so if a case throws (a bad cast, or Convert.ToInt32 failing),
            // the flag is left false.
            isToTimer = false;
            switch (cmd)
            {
                //第一行 背景+主题切换
                case 1://背景切换
                    {
                        // Cases 1 and 2 set opposite modes. Each sets myUIMode, a myMode value and
                        // its own flag from info, and clears the other flag, so myBjxs and myTpxs
                        // are never both true after either case. Both then call buttonMS_Mode and
                        // BackgroundSwitches_Set in that order, after the fields are assigned.
                        myUIMode = MyUIMode_BeiJing;
                        myMode = 0;
                        myBjxs = (bool)info;
                        myTpxs = false;
                        buttonMS_Mode();
                        BackgroundSwitches_Set();
                    }
                    break;
                case 2://主题切换
                    {
                        // myMode becomes 16 here versus 0 in case 1, and info is unboxed as bool
                        // into myTpxs.
                        myUIMode = MyUIMode_TouPing;
                        myMode = 16;
                        myTpxs = (bool)info;
                        myBjxs = false;
                        buttonMS_Mode();
                        BackgroundSwitches_Set();
                    }
                    break;

                //主题下接受的切换指令
                case 16://文本显示和隐藏
                    // The flag is kept in myText on the form as well as being passed to the
                    // preview control.
                    myText = (bool)info;
                    ucScreenImageBK1.ucScreenImage1.SetDrawTextSelf(myText);
                    break;
                case 17://文本内容
                    // info must be a string; a null reference passes the cast and is forwarded
                    // unchanged.
                    ucScreenImageBK1.ucScreenImage1.SetSelfText((string)info);
                    break;
                case 18://文本参照字体
                    // The dialog opens on the current myFont0. Only on OK is the chosen font
                    // stored and copied to the name label, the rounded size label and the
                    // preview's fontName. Cancel leaves all of them unchanged, and the dialog is
                    // disposed on both paths.
                    FontDialog fdr = new FontDialog();
                    fdr.Font = myFont0;
                    DialogResult drr = fdr.ShowDialog();
                    if (drr == DialogResult.OK)
                    {
                        myFont0 = fdr.Font;
                        ucThemeSetting1.ucDingYiWenBen1.labelFont.Text = myFont0.Name;
                        // The size is rounded to whole points with Math.Round's default
                        // round-half-to-even rule, so 10.5 shows as 10 and 11.5 as 12.
                        ucThemeSetting1.ucDingYiWenBen1.labelSize.Text = Math.Round(myFont0.Size, 0).ToString();
                        ucScreenImageBK1.ucScreenImage1.fontName = myFont0;
                    }
                    fdr.Dispose();
                    break;
                case 19://文本参照颜色
                    // Unlike the font dialog, this color dialog is not seeded with myColor0, so it
                    // opens on its own default. On OK the color goes to myColor0, the swatch
                    // label's BackColor and the preview brush.
                    ColorDialog cdr = new ColorDialog();
                    DialogResult drrc = cdr.ShowDialog();
                    if (drrc == DialogResult.OK)
                    {
                        myColor0 = cdr.Color;
                        ucThemeSetting1.ucDingYiWenBen1.labelColor.BackColor = myColor0;
                        // The existing brush object is recoloured in place rather than replaced,
                        // so anything holding a reference to fontNameBrush sees the new color.
                        ucScreenImageBK1.ucScreenImage1.fontNameBrush.Color = myColor0;
                    }
                    cdr.Dispose();
                    break;
                //背景可以
                case 32://系统信息文字的显示和隐藏
                    // Only the show flag changes here; UC_XiTongXinXi_ScreenImage_Setting(false)
                    // then passes it to the preview.
                    myWzxs = (bool)info;
                    UC_XiTongXinXi_ScreenImage_Setting(false);
                    break;
                case 33://系统信息文字
                    // myTextIndex chooses which of the six rows cases 36 to 39 later edit, so it
                    // must be set before those commands. Cases 43 to 46 set it themselves from
                    // info.
                    myTextIndex = (int)info;
                    UC_XiTongXinXi_Setting();
                    break;
                case 34://系统信息的显示内容切换
                    // info names the row (1 to 6) whose flag is set from data1, while data
                    // separately sets myTextMode. For example, info 3, data 2 and data1 true set
                    // myText3 to true and myTextMode to 2. A row outside 1 to 6 changes no flag,
                    // but myTextMode is still updated and the preview call still runs.
                    switch ((int)info)
                    {
                        case 1: myText1 = (bool)data1; break;
                        case 2: myText2 = (bool)data1; break;
                        case 3: myText3 = (bool)data1; break;
                        case 4: myText4 = (bool)data1; break;
                        case 5: myText5 = (bool)data1; break;
                        case 6: myText6 = (bool)data1; break;
                    }
                    myTextMode = (int)data;
                    UC_XiTongXinXi_ScreenImage_Setting(false);
                    break;
                case 35://图片轮播时间
                    // info must be a numeric string. Convert.ToInt32 returns 0 for null and throws
                    // FormatException on non-numeric text, or OverflowException beyond the int
                    // range. No range is applied, so "0" or "-5" is stored as given.
                    myLunboTimer = Convert.ToInt32((string)info);
                    break;
                case 36://系统信息字体
                    // Cases 36 and 37 differ only in the group passed to GetMyFont and SetMyFont
                    // (0, then 1), and both use the stored myTextIndex. If myTextIndex is outside
                    // 1 to 6, GetMyFont returns null and SetMyFont stores nothing.
                    FontDialog fd = new FontDialog();
                    fd.Font = GetMyFont(0, myTextIndex);
                    DialogResult dr = fd.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        // On OK the font is stored first, and only then are the two refresh calls
                        // made, so they read the new field.
                        SetMyFont(0, myTextIndex, fd.Font);
                        UC_XiTongXinXi_Setting();
                        UC_XiTongXinXi_ScreenImage_Setting(false);
                    }
                    fd.Dispose();
                    break;
                case 37://系统信息文字字体
                    FontDialog fdt = new FontDialog();
                    fdt.Font = GetMyFont(1, myTextIndex);
                    DialogResult drt = fdt.ShowDialog();
                    if (drt == DialogResult.OK)
                    {
                        SetMyFont(1, myTextIndex, fdt.Font);
                        UC_XiTongXinXi_Setting();
                        UC_XiTongXinXi_ScreenImage_Setting(false);
                    }
                    fdt.Dispose();
                    break;
                case 38://系统信息文字颜色
                    // Cases 38 and 39 mirror cases 36 and 37 for colors: group 0, then group 1,
                    // for row myTextIndex, applied only on OK. The dialog is not seeded with the
                    // current row color.
                    ColorDialog cnd = new ColorDialog();
                    DialogResult drcn = cnd.ShowDialog();
                    if (drcn == DialogResult.OK)
                    {
                        SetMyColor(0, myTextIndex, cnd.Color);
                        UC_XiTongXinXi_Setting();
                        UC_XiTongXinXi_ScreenImage_Setting(false);
                    }
                    cnd.Dispose();
                    break;
                case 39://系统信息文字颜色
                    ColorDialog cndt = new ColorDialog();
                    DialogResult drcnt = cndt.ShowDialog();
                    if (drcnt == DialogResult.OK)
                    {
                        SetMyColor(1, myTextIndex, cndt.Color);
                        UC_XiTongXinXi_Setting();
                        UC_XiTongXinXi_ScreenImage_Setting(false);
                    }
                    cndt.Dispose();
                    break;
                case 40://自定义信息的显示内容切换
                    // Unlike case 34, the flag comes from data, not data1, and goes into the
                    // myText11 to myText61 set. myTextMode is left unchanged.
                    switch ((int)info)
                    {
                        case 1: myText11 = (bool)data; break;
                        case 2: myText21 = (bool)data; break;
                        case 3: myText31 = (bool)data; break;
                        case 4: myText41 = (bool)data; break;
                        case 5: myText51 = (bool)data; break;
                        case 6: myText61 = (bool)data; break;
                    }
                    UC_XiTongXinXi_ScreenImage_Setting(false);
                    break;
                case 41:

                    //显示信息界面
                    isMyM1M6 = true;
                    // isMyM1M6 is raised and the row number saved in myM1M6 before formSystemInfo
                    // is shown. ButtonClick then receives that row's mIntN and mStringN from
                    // ucXiTongXinXi1. A row outside 1 to 6 still shows the form but makes no
                    // ButtonClick call.
                    myM1M6 = (int)info;
                    Form1.formSystemInfo.Show();
                    switch (myM1M6)
                    {
                        case 1:
                            // The pair sent here is the one last written by case 42, or by
                            // whatever else assigns these ucXiTongXinXi1 members.
                            Form1.formSystemInfo.ButtonClick(ucThemeSetting1.ucXiTongXinXi1.mInt1, ucThemeSetting1.ucXiTongXinXi1.mString1);
                            break;
                        case 2:
                            Form1.formSystemInfo.ButtonClick(ucThemeSetting1.ucXiTongXinXi1.mInt2, ucThemeSetting1.ucXiTongXinXi1.mString2);
                            break;
                        case 3:
                            Form1.formSystemInfo.ButtonClick(ucThemeSetting1.ucXiTongXinXi1.mInt3, ucThemeSetting1.ucXiTongXinXi1.mString3);
                            break;
                        case 4:
                            Form1.formSystemInfo.ButtonClick(ucThemeSetting1.ucXiTongXinXi1.mInt4, ucThemeSetting1.ucXiTongXinXi1.mString4);
                            break;
                        case 5:
                            Form1.formSystemInfo.ButtonClick(ucThemeSetting1.ucXiTongXinXi1.mInt5, ucThemeSetting1.ucXiTongXinXi1.mString5);
                            break;
                        case 6:
                            Form1.formSystemInfo.ButtonClick(ucThemeSetting1.ucXiTongXinXi1.mInt6, ucThemeSetting1.ucXiTongXinXi1.mString6);
                            break;
                    }
                    break;
                case 42://可选信息切换
                    // info 0 resets all six rows at once to fixed labels and asks formSystemInfo
                    // for items 1 to 6. Values 1 to 6 reset only that row and pass info itself to
                    // GetSystemInfo, so row n always maps to item n. Every reset also zeroes that
                    // row's mIntN, which case 41 forwards to ButtonClick.
                    switch ((int)info)
                    {
                        case 0:
                            ucThemeSetting1.ucXiTongXinXi1.textBox1.Text = "CPUTemp";
                            ucThemeSetting1.ucXiTongXinXi1.mString1 = Form1.formSystemInfo.GetSystemInfo(1);
                            ucThemeSetting1.ucXiTongXinXi1.mInt1 = 0;
                            ucThemeSetting1.ucXiTongXinXi1.textBox2.Text = "CPUUsage";
                            ucThemeSetting1.ucXiTongXinXi1.mString2 = Form1.formSystemInfo.GetSystemInfo(2);
                            ucThemeSetting1.ucXiTongXinXi1.mInt2 = 0;
                            ucThemeSetting1.ucXiTongXinXi1.textBox3.Text = "CPUClock";
                            ucThemeSetting1.ucXiTongXinXi1.mString3 = Form1.formSystemInfo.GetSystemInfo(3);
                            ucThemeSetting1.ucXiTongXinXi1.mInt3 = 0;
                            ucThemeSetting1.ucXiTongXinXi1.textBox4.Text = "GPUTemp";
                            ucThemeSetting1.ucXiTongXinXi1.mString4 = Form1.formSystemInfo.GetSystemInfo(4);
                            ucThemeSetting1.ucXiTongXinXi1.mInt4 = 0;
                            ucThemeSetting1.ucXiTongXinXi1.textBox5.Text = "GPUUsage";
                            ucThemeSetting1.ucXiTongXinXi1.mString5 = Form1.formSystemInfo.GetSystemInfo(5);
                            ucThemeSetting1.ucXiTongXinXi1.mInt5 = 0;
                            ucThemeSetting1.ucXiTongXinXi1.textBox6.Text = "GPUClock";
                            ucThemeSetting1.ucXiTongXinXi1.mString6 = Form1.formSystemInfo.GetSystemInfo(6);
                            ucThemeSetting1.ucXiTongXinXi1.mInt6 = 0;
                            break;
                        case 1:
                            ucThemeSetting1.ucXiTongXinXi1.textBox1.Text = "CPUTemp";
                            // Here (int)info is always 1, matching the literal used for row 1 in
                            // case 0; the same holds for rows 2 to 6 below.
                            ucThemeSetting1.ucXiTongXinXi1.mString1 = Form1.formSystemInfo.GetSystemInfo((int)info);
                            ucThemeSetting1.ucXiTongXinXi1.mInt1 = 0;
                            break;
                        case 2:
                            ucThemeSetting1.ucXiTongXinXi1.textBox2.Text = "CPUUsage";
                            ucThemeSetting1.ucXiTongXinXi1.mString2 = Form1.formSystemInfo.GetSystemInfo((int)info);
                            ucThemeSetting1.ucXiTongXinXi1.mInt2 = 0;
                            break;
                        case 3:
                            ucThemeSetting1.ucXiTongXinXi1.textBox3.Text = "CPUClock";
                            ucThemeSetting1.ucXiTongXinXi1.mString3 = Form1.formSystemInfo.GetSystemInfo((int)info);
                            ucThemeSetting1.ucXiTongXinXi1.mInt3 = 0;
                            break;
                        case 4:
                            ucThemeSetting1.ucXiTongXinXi1.textBox4.Text = "GPUTemp";
                            ucThemeSetting1.ucXiTongXinXi1.mString4 = Form1.formSystemInfo.GetSystemInfo((int)info);
                            ucThemeSetting1.ucXiTongXinXi1.mInt4 = 0;
                            break;
                        case 5:
                            ucThemeSetting1.ucXiTongXinXi1.textBox5.Text = "GPUUsage";
                            ucThemeSetting1.ucXiTongXinXi1.mString5 = Form1.formSystemInfo.GetSystemInfo((int)info);
                            ucThemeSetting1.ucXiTongXinXi1.mInt5 = 0;
                            break;
                        case 6:
                            ucThemeSetting1.ucXiTongXinXi1.textBox6.Text = "GPUClock";
                            ucThemeSetting1.ucXiTongXinXi1.mString6 = Form1.formSystemInfo.GetSystemInfo((int)info);
                            ucThemeSetting1.ucXiTongXinXi1.mInt6 = 0;
                            break;
                    }
                    break;

                case 43://文本字体
                    // Cases 43 to 46 take the row from info and store it in myTextIndex before
                    // opening the dialog, so a later 36 to 39 command acts on the same row. Case
                    // 43 edits the group 1 font and case 45 the group 0 font; cases 44 and 46 do
                    // the same for colors.
                    FontDialog fddf = new FontDialog();
                    myTextIndex = (int)info;
                    fddf.Font = GetMyFont(1, myTextIndex);
                    DialogResult drdf = fddf.ShowDialog();
                    if (drdf == DialogResult.OK)
                    {
                        SetMyFont(1, myTextIndex, fddf.Font);
                        UC_XiTongXinXi_Setting();
                        UC_XiTongXinXi_ScreenImage_Setting(false);
                    }
                    fddf.Dispose();
                    break;
                case 44://文本颜色
                    {
                        myTextIndex = (int)info;
                        ColorDialog clc = new ColorDialog();
                        DialogResult relc = clc.ShowDialog();
                        if (relc == DialogResult.OK)
                        {
                            // The color reaches the group 1 field through SetMyColor, and the two
                            // refresh calls follow only on OK.
                            SetMyColor(1, myTextIndex, clc.Color);
                            UC_XiTongXinXi_Setting();
                            UC_XiTongXinXi_ScreenImage_Setting(false);
                        }
                        clc.Dispose();
                        break;
                    }
                case 45:
                    {
                        FontDialog fddf0 = new FontDialog();
                        myTextIndex = (int)info;
                        fddf0.Font = GetMyFont(0, myTextIndex);
                        DialogResult drdf0 = fddf0.ShowDialog();
                        if (drdf0 == DialogResult.OK)
                        {
                            SetMyFont(0, myTextIndex, fddf0.Font);
                            UC_XiTongXinXi_Setting();
                            UC_XiTongXinXi_ScreenImage_Setting(false);
                        }
                        fddf0.Dispose();
                        break;
                    }
                case 46:
                    {
                        myTextIndex = (int)info;
                        ColorDialog clc = new ColorDialog();
                        DialogResult relc = clc.ShowDialog();
                        if (relc == DialogResult.OK)
                        {
                            SetMyColor(0, myTextIndex, clc.Color);
                            UC_XiTongXinXi_Setting();
                            UC_XiTongXinXi_ScreenImage_Setting(false);
                        }
                        clc.Dispose();
                        break;
                    }
                case 47://回归主题显示
                    {
                        break;
                    }
                case 49://截图片改变 有图片 无图片?
                    // Cases 49 to 52 hand off to other methods. Case 51 calls the click handler
                    // directly with null sender and event arguments, so that handler runs without
                    // either.
                    ImageCut_Open();
                    break;
                case 50://gif生成选择 改变
                    GifSelect_Open_Generate();
                    break;
                case 51://动图资源读写
                    buttonYDZT_Click(null, null);
                    break;
                case 52://视频裁剪读取 改变
                    VideoCut_Open();
                    break;
                case 65:
                    // Cases 65 to 68 store the crop rectangle values and move the capture window
                    // onto them. No range or sign check is made.
                    JpX = (int)info;
                    buttonSelectBackgroundImage();
                    break;

                case 66:
                    JpY = (int)info;
                    buttonSelectBackgroundImage();
                    break;
                case 67:
                    JpW = (int)info;
                    buttonSelectBackgroundImage();
                    break;
                case 68:
                    JpH = (int)info;
                    buttonSelectBackgroundImage();
                    break;
                case 69:
                    // When myYcbk is true, the formJP window is hidden. When it is false,
                    // buttonSelectBackgroundImage runs, as it does after each crop value in cases
                    // 65 to 68.
                    myYcbk = (bool)info;
                    if (myYcbk)
                    {
                        formJP.Hide();
                    }
                    else
                    {
                        buttonSelectBackgroundImage();
                    }
                    break;

                case 80://时间显示
                    // Cases 80, 83, 84 and 89 store their flag and then call
                    // UC_ShiJianXianShi_ScreenImage_Setting, which combines each part's flag with
                    // the master mySjxs.
                    mySjxs = (bool)info;
                    UC_ShiJianXianShi_ScreenImage_Setting();
                    break;
                case 81://年月日显示改变
                    // Cases 81 and 82 only store the mode value; unlike the neighbouring cases,
                    // they make no preview call.
                    myNYRMode = (int)info;

                    break;
                case 82://时分秒显示改变
                    mySFMMode = (int)info;
                    break;
                case 83://年月日显示切换
                    myTextNYR = (bool)info;
                    UC_ShiJianXianShi_ScreenImage_Setting();
                    break;
                case 84://时分秒显示切换

                    myTextSFM = (bool)info;
                    UC_ShiJianXianShi_ScreenImage_Setting();
                    break;
                case 85://年月日字体
                    // Cases 85, 87 and 90 follow the same pattern for the year-month-day,
                    // hour-minute-second and weekday parts. The dialog opens on the current font,
                    // and on OK the field, the name and rounded-size labels, and the matching
                    // preview font are all updated.
                    FontDialog fdNyr = new FontDialog();
                    fdNyr.Font = myFontNyr;
                    DialogResult drNyr = fdNyr.ShowDialog();
                    if (drNyr == DialogResult.OK)
                    {
                        myFontNyr = fdNyr.Font;
                        ucThemeSetting1.ucShiJianXianShi1.labelNFont.Text = myFontNyr.Name;
                        ucThemeSetting1.ucShiJianXianShi1.labelNSize.Text = Math.Round(myFontNyr.Size, 0).ToString();
                        ucScreenImageBK1.ucScreenImage1.fontNumberNYR = myFontNyr;
                    }
                    fdNyr.Dispose();
                    break;
                case 86://年月日颜色
                    // Cases 86, 88 and 91 recolour the existing preview brush in place and set the
                    // swatch label's BackColor. The dialog is not seeded with the current color.
                    ColorDialog cdNyr = new ColorDialog();
                    DialogResult drcNyr = cdNyr.ShowDialog();
                    if (drcNyr == DialogResult.OK)
                    {
                        myColorNyr = cdNyr.Color;
                        ucThemeSetting1.ucShiJianXianShi1.labelNColor.BackColor = myColorNyr;
                        ucScreenImageBK1.ucScreenImage1.fontNumberBrushNYR.Color = myColorNyr;
                    }
                    cdNyr.Dispose();
                    break;
                case 87://时分秒字体
                    FontDialog fdSfm = new FontDialog();
                    fdSfm.Font = myFontSfm;
                    DialogResult drSfm = fdSfm.ShowDialog();
                    if (drSfm == DialogResult.OK)
                    {
                        myFontSfm = fdSfm.Font;
                        ucThemeSetting1.ucShiJianXianShi1.labelXFont.Text = myFontSfm.Name;
                        ucThemeSetting1.ucShiJianXianShi1.labelXSize.Text = Math.Round(myFontSfm.Size, 0).ToString();
                        ucScreenImageBK1.ucScreenImage1.fontNumberSFM = myFontSfm;
                    }
                    fdSfm.Dispose();
                    break;
                case 88://时分秒颜色
                    ColorDialog cdSfm = new ColorDialog();
                    DialogResult drcSfm = cdSfm.ShowDialog();
                    if (drcSfm == DialogResult.OK)
                    {
                        myColorSfm = cdSfm.Color;
                        ucThemeSetting1.ucShiJianXianShi1.labelXColor.BackColor = myColorSfm;
                        ucScreenImageBK1.ucScreenImage1.fontNumberBrushSFM.Color = myColorSfm;
                    }
                    cdSfm.Dispose();
                    break;
                case 89://星期显示
                    myTextXQ = (bool)info;
                    UC_ShiJianXianShi_ScreenImage_Setting();
                    break;
                case 90://星期字体
                    FontDialog fdXq = new FontDialog();
                    fdXq.Font = myFontXq;
                    DialogResult drXq = fdXq.ShowDialog();
                    if (drXq == DialogResult.OK)
                    {
                        myFontXq = fdXq.Font;
                        ucThemeSetting1.ucShiJianXianShi1.labelXQFont.Text = myFontXq.Name;
                        ucThemeSetting1.ucShiJianXianShi1.labelXQSize.Text = Math.Round(myFontXq.Size, 0).ToString();
                        ucScreenImageBK1.ucScreenImage1.fontNumberXQ = myFontXq;
                    }
                    fdXq.Dispose();
                    break;
                case 91://星期颜色
                    ColorDialog cdXq = new ColorDialog();
                    DialogResult drcXq = cdXq.ShowDialog();
                    if (drcXq == DialogResult.OK)
                    {
                        myColorXq = cdXq.Color;
                        ucThemeSetting1.ucShiJianXianShi1.labelXQColor.BackColor = myColorXq;
                        ucScreenImageBK1.ucScreenImage1.fontNumberBrushXQ.Color = myColorXq;
                    }
                    cdXq.Dispose();
                    break;
                //目标显示
                case 96:
                    // The flag is stored in myMbxs and passed to SetDrawMengBan in the same step.
                    myMbxs = (bool)info;
                    ucScreenImageBK1.ucScreenImage1.SetDrawMengBan(myMbxs);
                    break;
                case 97:
                    MengBanSelect_Open();
                    break;
                case 99://下载主题
                    buttonYDMB_Click(null, null);
                    break;

                //底部
                case 112://底部按钮
                    // Cases 112 to 114 pass info straight through as bool or int, with no check
                    // made here.
                    buttonDWXS_Set((bool)info);
                    break;
                case 113://底部切换
                    UpDateUCComboBox3((int)info);
                    break;
                case 114://切换背景效果
                    UpDateUCComboBox1((int)info);
                    break;
                case 128:
                    SetSettingFile();
                    break;
                case 129:

                    // The filter lists only GIF files. When the chosen file exists, isToTimerJP is
                    // cleared and the thread sleeps 100 ms. bitmapBGK is then set to null and
                    // QuhuaDQZT_Write runs with the path, after which the flag is raised again.
                    // The sleep holds the calling thread, the same one that showed the dialog.
                    OpenFileDialog open = new OpenFileDialog(); //选择文件
                    open.Filter = "GIF(*.GIF)|*.GIF";
                    open.Title = "Open";
                    if (open.ShowDialog() == DialogResult.OK)
                    {
                        FileInfo fi = new FileInfo(open.FileName);
                        // The existence check runs on a fresh FileInfo, so a path chosen in the
                        // dialog but gone by now skips the write and leaves isToTimerJP unchanged.
                        if (fi.Exists)
                        {
                            isToTimerJP = false;
                            System.Threading.Thread.Sleep(100);
                            ucScreenImageBK1.ucScreenImage1.bitmapBGK = null;
                            QuhuaDQZT_Write(open.FileName);
                            isToTimerJP = true;
                        }

                    }
                    open.Dispose();

                    // These four assignments match case 130 exactly and run whether or not a file
                    // was chosen, so a cancelled dialog still sets them.
                    quHuaIsYulan = true;
                    quHuaYuLanCount = 16;
                    quHuaYuLanTimer = QuHuaYunLanTimerVal;
                    jianPanDelayCount0 = 20000;

                    break;

                case 130:
                    quHuaIsYulan = true;
                    quHuaYuLanCount = 16;
                    quHuaYuLanTimer = QuHuaYunLanTimerVal;
                    jianPanDelayCount0 = 20000;
                    break;
                case 131:

                    break;
            }
            // This is reached after every case that returns normally, including codes with no
            // matching case.
            isToTimer = true;

        }

        /// <summary>
        /// mySjxs acts as a master switch. When it is false, all three parts are turned off
        /// regardless of their own flags, which keep their values. For example, with myTextNYR true
        /// and mySjxs false, no date is drawn; setting mySjxs to true and calling this again draws
        /// it.
        /// </summary>
        private void UC_ShiJianXianShi_ScreenImage_Setting()
        {
            if (mySjxs)
            {
                ucScreenImageBK1.ucScreenImage1.SetDrawTextSj(myTextSFM);
                ucScreenImageBK1.ucScreenImage1.SetDrawTextRq(myTextNYR);//年月日
                ucScreenImageBK1.ucScreenImage1.SetDrawTextXq(myTextXQ);
            }
            else
            {
                ucScreenImageBK1.ucScreenImage1.SetDrawTextSj(false);
                ucScreenImageBK1.ucScreenImage1.SetDrawTextRq(false);//年月日
                ucScreenImageBK1.ucScreenImage1.SetDrawTextXq(false);
            }
        }

        /// <summary>
        /// 目录拷贝
        /// </summary>
        /// <param name="sourceDir">源目录</param>
        /// <param name="destDir">目的目录</param>
        public void CopyDireToDire(string sourceDir, string destDir)
        {
            // Gathers every file and subdirectory below sourceDir recursively. It then creates the
            // directories before copying any file, so each target folder exists by the time a file
            // is copied into it. Target paths come from replacing the sourceDir text in each full
            // path. sourceDir must therefore match the spelling DirectoryInfo gives in FullName,
            // including case and trailing separators. destDir is not created directly, so if the
            // source has files but no subfolders, destDir must already exist.
            DirectoryInfo dir = new DirectoryInfo(sourceDir);
            List<FileInfo> fileList = new List<FileInfo>();
            GetFileList(dir, fileList);
            List<DirectoryInfo> dirList = new List<DirectoryInfo>();
            GetDirList(dir, dirList);
            //创建目录结构
            foreach (DirectoryInfo item in dirList)
            {
                string path = item.FullName;
                // For example, with sourceDir C:\A and destDir C:\Dest, the folder C:\A\B\C maps
                // to C:\Dest\B\C.
                string newpath = path.Replace(sourceDir, destDir);
                if (!Directory.Exists(newpath))
                {
                    Directory.CreateDirectory(newpath);
                }
            }
            //复制文件
            foreach (FileInfo finfo in fileList)
            {
                string path = finfo.FullName;
                string newpath = path.Replace(sourceDir, destDir);
                // The true argument overwrites an existing target file instead of throwing
                // IOException.
                File.Copy(path, newpath, true);
            }
        }

        /// <summary>
        /// Depth-first: each folder's own files are added before those of its subfolders, so
        /// fileList ends up with every file at any depth.
        /// </summary>
        private void GetFileList(DirectoryInfo dir, List<FileInfo> fileList)
        {
            fileList.AddRange(dir.GetFiles());

            foreach (DirectoryInfo d in dir.GetDirectories()) GetFileList(d, fileList);
        }
        /// <summary>
        /// Each level's subdirectories are added before recursing into them, so parents always come
        /// before their children in dirList. Directory.CreateDirectory also creates any missing
        /// parents.
        /// </summary>
        private void GetDirList(DirectoryInfo dir, List<DirectoryInfo> dirList)
        {
            dirList.AddRange(dir.GetDirectories());

            foreach (DirectoryInfo d in dir.GetDirectories()) GetDirList(d, dirList);
        }
        /// <summary>
        /// Does nothing unless bl is true. The binary layout is USB_PACKED_Head, then the theme
        /// count as a 4-byte int, then myTheme, then each themeArray entry as a length-prefixed
        /// string. A reader must follow the same order. Each entry must be a non-null string, or
        /// the cast or BinaryWriter.Write throws.
        /// </summary>
        private void SetThemeFile(bool bl)
        {
            if (!bl) return;

            FileStream fs;

            // is320x320 is tested first, then is480x480, with the 240x320 folder as the fallback.
            // OpenOrCreate creates the file but not missing folders, so Data/USBLCD and its Theme
            // folder must already exist under the startup path, or DirectoryNotFoundException is
            // thrown.
            if (is320x320)
                fs = new FileStream(Application.StartupPath + "/Data/USBLCD/Theme320320/Theme.dc", FileMode.OpenOrCreate);
            else if (is480x480)
                fs = new FileStream(Application.StartupPath + "/Data/USBLCD/Theme480480/Theme.dc", FileMode.OpenOrCreate);
            else
                fs = new FileStream(Application.StartupPath + "/Data/USBLCD/Theme240320/Theme.dc", FileMode.OpenOrCreate);
            BinaryWriter sw = new BinaryWriter(fs);

            sw.Write(USB_PACKED_Head);//头
            // The count is written before the entries, so a reader knows how many strings follow
            // the theme index.
            sw.Write(themeArray.Count);//总数
            sw.Write(myTheme);//主题序号
            for (int i = 0; i < themeArray.Count; i++)
            {
                sw.Write((string)themeArray[i]);
            }
            sw.Flush();
            // With this constructor, closing the writer also closes fs, and the later fs calls act
            // on a stream that is already closed.
            sw.Close();
            sw.Dispose();
            fs.Close();
            fs.Dispose();

        }


        /// <summary>
        /// Group m 0 reads myColor10 to myColor60, and any other m reads myColor11 to myColor61; n
        /// picks the row. For example, (1, 3) returns myColor31 and (0, 6) returns myColor60. Any n
        /// outside 1 to 6 returns White, whatever m is.
        /// </summary>
        private Color GetMyColor(int m, int n)//0为文本 1为文本配置
        {
            Color r = Color.White;
            if (m == 0)
            {
                switch (n)
                {
                    case 1:
                        r = myColor10;
                        break;
                    case 2:
                        r = myColor20;
                        break;
                    case 3:
                        r = myColor30;
                        break;
                    case 4:
                        r = myColor40;
                        break;
                    case 5:
                        r = myColor50;
                        break;
                    case 6:
                        r = myColor60;
                        break;
                }
            }
            else
            {
                switch (n)
                {
                    case 1:
                        r = myColor11;
                        break;
                    case 2:
                        r = myColor21;
                        break;
                    case 3:
                        r = myColor31;
                        break;
                    case 4:
                        r = myColor41;
                        break;
                    case 5:
                        r = myColor51;
                        break;
                    case 6:
                        r = myColor61;
                        break;
                }
            }
            return r;
        }
        /// <summary>
        /// Uses the same mapping as GetMyColor, but for fonts, and returns null when n is outside 1
        /// to 6. In this file the result goes straight into FontDialog.Font before the dialog is
        /// shown. For example, (0, 2) returns myFont20.
        /// </summary>
        private Font GetMyFont(int m, int n)//0为文本 1为文本配置
        {
            Font r = null;
            if (m == 0)
            {
                switch (n)
                {
                    case 1:
                        r = myFont10;
                        break;
                    case 2:
                        r = myFont20;
                        break;
                    case 3:
                        r = myFont30;
                        break;
                    case 4:
                        r = myFont40;
                        break;
                    case 5:
                        r = myFont50;
                        break;
                    case 6:
                        r = myFont60;
                        break;
                }
            }
            else
            {
                switch (n)
                {
                    case 1:
                        r = myFont11;
                        break;
                    case 2:
                        r = myFont21;
                        break;
                    case 3:
                        r = myFont31;
                        break;
                    case 4:
                        r = myFont41;
                        break;
                    case 5:
                        r = myFont51;
                        break;
                    case 6:
                        r = myFont61;
                        break;
                }
            }
            return r;
        }
        /// <summary>
        /// Reverses GetMyFont: group 0 writes myFont10 to myFont60, any other m writes myFont11 to
        /// myFont61, and an n outside 1 to 6 is ignored. The Font reference is assigned as given,
        /// so the field holds the same object the dialog returned.
        /// </summary>
        private void SetMyFont(int m, int n, Font font)
        {
            if (m == 0)
            {
                switch (n)
                {
                    case 1:
                        myFont10 = font;
                        break;
                    case 2:
                        myFont20 = font;
                        break;
                    case 3:
                        myFont30 = font;
                        break;
                    case 4:
                        myFont40 = font;
                        break;
                    case 5:
                        myFont50 = font;
                        break;
                    case 6:
                        myFont60 = font;
                        break;
                }
            }
            else
            {
                switch (n)
                {
                    case 1:
                        myFont11 = font;
                        break;
                    case 2:
                        myFont21 = font;
                        break;
                    case 3:
                        myFont31 = font;
                        break;
                    case 4:
                        myFont41 = font;
                        break;
                    case 5:
                        myFont51 = font;
                        break;
                    case 6:
                        myFont61 = font;
                        break;
                }
            }
        }
        /// <summary>
        /// Matches SetMyFont for colors: m 0 targets myColor10 to myColor60, other values target
        /// myColor11 to myColor61, and an n outside 1 to 6 writes nothing. Color is a value type,
        /// so the field gets its own copy.
        /// </summary>
        private void SetMyColor(int m, int n, Color color)
        {
            if (m == 0)
            {
                switch (n)
                {
                    case 1:
                        myColor10 = color;
                        break;
                    case 2:
                        myColor20 = color;
                        break;
                    case 3:
                        myColor30 = color;
                        break;
                    case 4:
                        myColor40 = color;
                        break;
                    case 5:
                        myColor50 = color;
                        break;
                    case 6:
                        myColor60 = color;
                        break;
                }
            }
            else
            {
                switch (n)
                {
                    case 1:
                        myColor11 = color;
                        break;
                    case 2:
                        myColor21 = color;
                        break;
                    case 3:
                        myColor31 = color;
                        break;
                    case 4:
                        myColor41 = color;
                        break;
                    case 5:
                        myColor51 = color;
                        break;
                    case 6:
                        myColor61 = color;
                        break;
                }
            }
        }

        /// <summary>
        /// Copies all twelve font and color slots to the labels. For each row N, the labelN set
        /// shows group 0 and the labelT set shows group 1, with sizes rounded half-to-even as
        /// elsewhere in this file. Every myFont field from myFont10 to myFont61 must be non-null,
        /// because reading Name or Size on a null field throws NullReferenceException.
        /// </summary>
        private void UC_XiTongXinXi_Setting1()
        {
            ucThemeSetting1.ucXiTongXinXi1.labelNFont1.Text = myFont10.Name;
            ucThemeSetting1.ucXiTongXinXi1.labelNSize1.Text = Math.Round(myFont10.Size, 0).ToString();
            ucThemeSetting1.ucXiTongXinXi1.labelNColor1.BackColor = myColor10;
            ucThemeSetting1.ucXiTongXinXi1.labelTFont1.Text = myFont11.Name;
            ucThemeSetting1.ucXiTongXinXi1.labelTSize1.Text = Math.Round(myFont11.Size, 0).ToString();
            ucThemeSetting1.ucXiTongXinXi1.labelTColor1.BackColor = myColor11;

            ucThemeSetting1.ucXiTongXinXi1.labelNFont2.Text = myFont20.Name;
            ucThemeSetting1.ucXiTongXinXi1.labelNSize2.Text = Math.Round(myFont20.Size, 0).ToString();
            ucThemeSetting1.ucXiTongXinXi1.labelNColor2.BackColor = myColor20;
            ucThemeSetting1.ucXiTongXinXi1.labelTFont2.Text = myFont21.Name;
            ucThemeSetting1.ucXiTongXinXi1.labelTSize2.Text = Math.Round(myFont21.Size, 0).ToString();
            ucThemeSetting1.ucXiTongXinXi1.labelTColor2.BackColor = myColor21;

            ucThemeSetting1.ucXiTongXinXi1.labelNFont3.Text = myFont30.Name;
            ucThemeSetting1.ucXiTongXinXi1.labelNSize3.Text = Math.Round(myFont30.Size, 0).ToString();
            ucThemeSetting1.ucXiTongXinXi1.labelNColor3.BackColor = myColor30;
            ucThemeSetting1.ucXiTongXinXi1.labelTFont3.Text = myFont31.Name;
            ucThemeSetting1.ucXiTongXinXi1.labelTSize3.Text = Math.Round(myFont31.Size, 0).ToString();
            ucThemeSetting1.ucXiTongXinXi1.labelTColor3.BackColor = myColor31;

            ucThemeSetting1.ucXiTongXinXi1.labelNFont4.Text = myFont40.Name;
            ucThemeSetting1.ucXiTongXinXi1.labelNSize4.Text = Math.Round(myFont40.Size, 0).ToString();
            ucThemeSetting1.ucXiTongXinXi1.labelNColor4.BackColor = myColor40;
            ucThemeSetting1.ucXiTongXinXi1.labelTFont4.Text = myFont41.Name;
            ucThemeSetting1.ucXiTongXinXi1.labelTSize4.Text = Math.Round(myFont41.Size, 0).ToString();
            ucThemeSetting1.ucXiTongXinXi1.labelTColor4.BackColor = myColor41;

            ucThemeSetting1.ucXiTongXinXi1.labelNFont5.Text = myFont50.Name;
            ucThemeSetting1.ucXiTongXinXi1.labelNSize5.Text = Math.Round(myFont50.Size, 0).ToString();
            ucThemeSetting1.ucXiTongXinXi1.labelNColor5.BackColor = myColor50;
            ucThemeSetting1.ucXiTongXinXi1.labelTFont5.Text = myFont51.Name;
            ucThemeSetting1.ucXiTongXinXi1.labelTSize5.Text = Math.Round(myFont51.Size, 0).ToString();
            ucThemeSetting1.ucXiTongXinXi1.labelTColor5.BackColor = myColor51;

            ucThemeSetting1.ucXiTongXinXi1.labelNFont6.Text = myFont60.Name;
            ucThemeSetting1.ucXiTongXinXi1.labelNSize6.Text = Math.Round(myFont60.Size, 0).ToString();
            ucThemeSetting1.ucXiTongXinXi1.labelNColor6.BackColor = myColor60;
            ucThemeSetting1.ucXiTongXinXi1.labelTFont6.Text = myFont61.Name;
            ucThemeSetting1.ucXiTongXinXi1.labelTSize6.Text = Math.Round(myFont61.Size, 0).ToString();
            ucThemeSetting1.ucXiTongXinXi1.labelTColor6.BackColor = myColor61;
        }
    }
}
