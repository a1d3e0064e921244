using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using GalvoTec.DCUserControl;
using GalvoTec.ValleTra;

namespace GalvoTec.GALDEVEL
{
    public partial class FormGALDEVEL : Form
    {
        /// <summary>
        /// Add order sets z-order: later-added controls sit behind earlier ones at the same spot.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormGALDEVEL));
            this.buttonPower = new Button();
            this.textBoxCMM = new TextBox();
            this.buttonBCZT = new Button();
            this.buttonDaoChu = new Button();
            this.buttonDaoRu = new Button();
            this.buttonBDZT = new Button();
            this.buttonYDZT = new Button();
            this.buttonZTSZ = new Button();
            this.labelZXCG = new Label();
            this.buttonDWXS = new Button();
            this.buttonHelp = new Button();
            this.buttonYDMB = new Button();
            this.ucImageCut1 = new UCImageCut();
            this.ucScreenImageBK1 = new UCScreenImageBK();
            this.ucInfoImage6 = new UCInfoImage();
            this.ucInfoImage5 = new UCInfoImage();
            this.ucInfoImage4 = new UCInfoImage();
            this.ucInfoImage3 = new UCInfoImage();
            this.ucInfoImage2 = new UCInfoImage();
            this.ucInfoImage1 = new UCInfoImage();
            this.ucComboBoxA1 = new UCComboBoxA();
            this.ucComboBoxA2 = new UCComboBoxA();
            this.ucComboBoxA3 = new UCComboBoxA();
            this.ucThemeSetting1 = new UCThemeSetting();
            this.ucThemeWeb1 = new UCThemeWeb();
            this.ucThemeLocal1 = new UCThemeLocal();
            this.ucThemeMask1 = new UCThemeMask();
            this.ucVideoCut1 = new UCVideoCut();
            this.SuspendLayout();
            // 
            // buttonPower
            // 
            this.buttonPower.BackColor = Color.Transparent;
            this.buttonPower.BackgroundImage = global::GalvoTec.Properties.Resources.Alogout默认;
            this.buttonPower.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonPower.FlatAppearance.BorderSize = 0;
            this.buttonPower.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonPower.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonPower.FlatStyle = FlatStyle.Flat;
            this.buttonPower.Location = new Point(1393, 15);
            this.buttonPower.Margin = new Padding(0);
            this.buttonPower.Name = "buttonPower";
            this.buttonPower.Size = new Size(40, 40);
            this.buttonPower.TabIndex = 137;
            this.buttonPower.UseVisualStyleBackColor = false;
            this.buttonPower.Visible = false;
            this.buttonPower.Click += new EventHandler(this.buttonPower_Click);
            this.buttonPower.MouseEnter += new EventHandler(this.buttonPower_MouseEnter);
            this.buttonPower.MouseLeave += new EventHandler(this.buttonPower_MouseLeave);
            // 
            // textBoxCMM
            // 
            this.textBoxCMM.BackColor = Color.Black;
            this.textBoxCMM.BorderStyle = BorderStyle.None;
            this.textBoxCMM.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.textBoxCMM.ForeColor = Color.White;
            this.textBoxCMM.ImeMode = ImeMode.NoControl;
            this.textBoxCMM.Location = new Point(607, 468);
            this.textBoxCMM.MaxLength = 10;
            this.textBoxCMM.Name = "textBoxCMM";
            this.textBoxCMM.Size = new Size(100, 16);
            this.textBoxCMM.TabIndex = 669;
            this.textBoxCMM.TextAlign = HorizontalAlignment.Center;
            // 
            // buttonBCZT
            // 
            this.buttonBCZT.BackColor = Color.Transparent;
            this.buttonBCZT.BackgroundImage = global::GalvoTec.Properties.Resources.P保存主题;
            this.buttonBCZT.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonBCZT.FlatAppearance.BorderSize = 0;
            this.buttonBCZT.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonBCZT.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonBCZT.FlatStyle = FlatStyle.Flat;
            this.buttonBCZT.Location = new Point(681, 498);
            this.buttonBCZT.Margin = new Padding(0);
            this.buttonBCZT.Name = "buttonBCZT";
            this.buttonBCZT.Text = "Save";
            this.buttonBCZT.Size = new Size(32, 18);
            this.buttonBCZT.TabIndex = 670;
            this.buttonBCZT.UseVisualStyleBackColor = false;
            this.buttonBCZT.Click += new EventHandler(this.buttonBCZT_Click);
            // 
            // buttonDaoChu
            // 
            this.buttonDaoChu.BackColor = Color.Transparent;
            this.buttonDaoChu.BackgroundImage = global::GalvoTec.Properties.Resources.P导出;
            this.buttonDaoChu.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonDaoChu.FlatAppearance.BorderSize = 0;
            this.buttonDaoChu.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonDaoChu.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonDaoChu.FlatStyle = FlatStyle.Flat;
            this.buttonDaoChu.Location = new Point(681, 638);
            this.buttonDaoChu.Margin = new Padding(0);
            this.buttonDaoChu.Name = "buttonDaoChu";
            this.buttonDaoChu.Text = "Exp";
            this.buttonDaoChu.Size = new Size(32, 18);
            this.buttonDaoChu.TabIndex = 671;
            this.buttonDaoChu.UseVisualStyleBackColor = false;
            this.buttonDaoChu.Click += new EventHandler(this.buttonDaoChu_Click);
            // 
            // buttonDaoRu
            // 
            this.buttonDaoRu.BackColor = Color.Transparent;
            this.buttonDaoRu.BackgroundImage = global::GalvoTec.Properties.Resources.P导入;
            this.buttonDaoRu.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonDaoRu.FlatAppearance.BorderSize = 0;
            this.buttonDaoRu.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonDaoRu.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonDaoRu.FlatStyle = FlatStyle.Flat;
            this.buttonDaoRu.Location = new Point(681, 598);
            this.buttonDaoRu.Margin = new Padding(0);
            this.buttonDaoRu.Name = "buttonDaoRu";
            this.buttonDaoRu.Text = "Imp";
            this.buttonDaoRu.Size = new Size(32, 18);
            this.buttonDaoRu.TabIndex = 672;
            this.buttonDaoRu.UseVisualStyleBackColor = false;
            this.buttonDaoRu.Click += new EventHandler(this.buttonDaoRu_Click);
            // 
            // buttonBDZT
            // 
            this.buttonBDZT.BackColor = Color.Transparent;
            this.buttonBDZT.BackgroundImage = global::GalvoTec.Properties.Resources.P本地主题a;
            this.buttonBDZT.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonBDZT.Enabled = false;
            this.buttonBDZT.FlatAppearance.BorderSize = 0;
            this.buttonBDZT.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonBDZT.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonBDZT.FlatStyle = FlatStyle.Flat;
            this.buttonBDZT.Location = new Point(24, 301);
            this.buttonBDZT.Margin = new Padding(0);
            this.buttonBDZT.Name = "buttonBDZT";
            this.buttonBDZT.Text = "Local";
            this.buttonBDZT.Size = new Size(62, 118);
            this.buttonBDZT.TabIndex = 673;
            this.buttonBDZT.UseVisualStyleBackColor = false;
            this.buttonBDZT.Visible = false;
            this.buttonBDZT.Click += new EventHandler(this.buttonBDZT_Click);
            // 
            // buttonYDZT
            // 
            this.buttonYDZT.BackColor = Color.Transparent;
            this.buttonYDZT.BackgroundImage = global::GalvoTec.Properties.Resources.p云端主题;
            this.buttonYDZT.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonYDZT.Enabled = false;
            this.buttonYDZT.FlatAppearance.BorderSize = 0;
            this.buttonYDZT.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonYDZT.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonYDZT.FlatStyle = FlatStyle.Flat;
            this.buttonYDZT.Location = new Point(1075, 23);
            this.buttonYDZT.Margin = new Padding(0);
            this.buttonYDZT.Name = "buttonYDZT";
            this.buttonYDZT.Text = "Cloud themes";
            this.buttonYDZT.Size = new Size(120, 24);
            this.buttonYDZT.TabIndex = 674;
            this.buttonYDZT.UseVisualStyleBackColor = false;
            this.buttonYDZT.Visible = false;
            this.buttonYDZT.Click += new EventHandler(this.buttonYDZT_Click);
            // 
            // buttonZTSZ
            // 
            this.buttonZTSZ.BackColor = Color.Transparent;
            this.buttonZTSZ.BackgroundImage = global::GalvoTec.Properties.Resources.P主题设置;
            this.buttonZTSZ.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonZTSZ.Enabled = false;
            this.buttonZTSZ.FlatAppearance.BorderSize = 0;
            this.buttonZTSZ.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonZTSZ.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonZTSZ.FlatStyle = FlatStyle.Flat;
            this.buttonZTSZ.Location = new Point(24, 122);
            this.buttonZTSZ.Margin = new Padding(0);
            this.buttonZTSZ.Name = "buttonZTSZ";
            this.buttonZTSZ.Text = "Settings";
            this.buttonZTSZ.Size = new Size(62, 118);
            this.buttonZTSZ.TabIndex = 675;
            this.buttonZTSZ.UseVisualStyleBackColor = false;
            this.buttonZTSZ.Visible = false;
            this.buttonZTSZ.Click += new EventHandler(this.buttonZTSZ_Click);
            // 
            // labelZXCG
            // 
            this.labelZXCG.BackColor = Color.Transparent;
            this.labelZXCG.FlatStyle = FlatStyle.Flat;
            this.labelZXCG.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.labelZXCG.ForeColor = Color.White;
            this.labelZXCG.Location = new Point(470, 9);
            this.labelZXCG.Margin = new Padding(0);
            this.labelZXCG.Name = "labelZXCG";
            this.labelZXCG.Size = new Size(374, 27);
            this.labelZXCG.TabIndex = 685;
            this.labelZXCG.Text = "执行中";
            this.labelZXCG.TextAlign = ContentAlignment.MiddleCenter;
            this.labelZXCG.Visible = false;
            // 
            // buttonDWXS
            // 
            this.buttonDWXS.BackColor = Color.Transparent;
            this.buttonDWXS.BackgroundImage = global::GalvoTec.Properties.Resources.P点选框;
            this.buttonDWXS.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonDWXS.FlatAppearance.BorderSize = 0;
            this.buttonDWXS.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonDWXS.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonDWXS.FlatStyle = FlatStyle.Flat;
            this.buttonDWXS.Location = new Point(20, 961);
            this.buttonDWXS.Margin = new Padding(0);
            this.buttonDWXS.Name = "buttonDWXS";
            this.buttonDWXS.Size = new Size(14, 14);
            this.buttonDWXS.TabIndex = 686;
            this.buttonDWXS.UseVisualStyleBackColor = false;
            this.buttonDWXS.Click += new EventHandler(this.buttonDWXS_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.BackColor = Color.Transparent;
            this.buttonHelp.BackgroundImage = global::GalvoTec.Properties.Resources.P帮助;
            this.buttonHelp.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonHelp.FlatAppearance.BorderSize = 0;
            this.buttonHelp.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonHelp.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonHelp.FlatStyle = FlatStyle.Flat;
            this.buttonHelp.Location = new Point(1333, 15);
            this.buttonHelp.Margin = new Padding(0);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(40, 40);
            this.buttonHelp.TabIndex = 689;
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.Visible = false;
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            // 
            // buttonYDMB
            // 
            this.buttonYDMB.BackColor = Color.Transparent;
            this.buttonYDMB.BackgroundImage = global::GalvoTec.Properties.Resources.P云端蒙板;
            this.buttonYDMB.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonYDMB.Enabled = false;
            this.buttonYDMB.FlatAppearance.BorderSize = 0;
            this.buttonYDMB.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonYDMB.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.buttonYDMB.FlatStyle = FlatStyle.Flat;
            this.buttonYDMB.Location = new Point(1196, 23);
            this.buttonYDMB.Margin = new Padding(0);
            this.buttonYDMB.Name = "buttonYDMB";
            this.buttonYDMB.Text = "Cloud masks";
            this.buttonYDMB.Size = new Size(120, 24);
            this.buttonYDMB.TabIndex = 690;
            this.buttonYDMB.UseVisualStyleBackColor = false;
            this.buttonYDMB.Visible = false;
            this.buttonYDMB.Click += new EventHandler(this.buttonYDMB_Click);
            // 
            // ucImageCut1
            // 
            this.ucImageCut1.BackColor = Color.Transparent;
            this.ucImageCut1.BackgroundImage = global::GalvoTec.Properties.Resources.P0图片裁减320320;
            this.ucImageCut1.BackgroundImageLayout = ImageLayout.Stretch;
            this.ucImageCut1.Location = new Point(487, 50);
            this.ucImageCut1.Margin = new Padding(0);
            this.ucImageCut1.Name = "ucImageCut1";
            this.ucImageCut1.Size = new Size(340, 454);
            this.ucImageCut1.TabIndex = 684;
            this.ucImageCut1.Visible = false;
            // 
            // ucScreenImageBK1
            // 
            this.ucScreenImageBK1.BackColor = Color.Transparent;
            this.ucScreenImageBK1.BackgroundImage = global::GalvoTec.Properties.Resources.P预览320X240;
            this.ucScreenImageBK1.BackgroundImageLayout = ImageLayout.Stretch;
            this.ucScreenImageBK1.Location = new Point(487, 50);
            this.ucScreenImageBK1.Margin = new Padding(0);
            this.ucScreenImageBK1.Name = "ucScreenImageBK1";
            this.ucScreenImageBK1.Size = new Size(340, 340);
            this.ucScreenImageBK1.TabIndex = 683;
            // 
            // ucInfoImage6
            // 
            this.ucInfoImage6.BackColor = Color.Transparent;
            this.ucInfoImage6.BackgroundImage = global::GalvoTec.Properties.Resources.P0M6;
            this.ucInfoImage6.Location = new Point(987, 270);
            this.ucInfoImage6.Margin = new Padding(0);
            this.ucInfoImage6.Name = "ucInfoImage6";
            this.ucInfoImage6.Size = new Size(210, 60);
            this.ucInfoImage6.TabIndex = 682;
            this.ucInfoImage6.DoubleClick += new EventHandler(this.ucInfoImage6_DoubleClick);
            // 
            // ucInfoImage5
            // 
            this.ucInfoImage5.BackColor = Color.Transparent;
            this.ucInfoImage5.BackgroundImage = global::GalvoTec.Properties.Resources.P0M5;
            this.ucInfoImage5.Location = new Point(987, 190);
            this.ucInfoImage5.Margin = new Padding(0);
            this.ucInfoImage5.Name = "ucInfoImage5";
            this.ucInfoImage5.Size = new Size(210, 60);
            this.ucInfoImage5.TabIndex = 681;
            this.ucInfoImage5.DoubleClick += new EventHandler(this.ucInfoImage5_DoubleClick);
            // 
            // ucInfoImage4
            // 
            this.ucInfoImage4.BackColor = Color.Transparent;
            this.ucInfoImage4.BackgroundImage = global::GalvoTec.Properties.Resources.P0M4;
            this.ucInfoImage4.Location = new Point(987, 110);
            this.ucInfoImage4.Margin = new Padding(0);
            this.ucInfoImage4.Name = "ucInfoImage4";
            this.ucInfoImage4.Size = new Size(210, 60);
            this.ucInfoImage4.TabIndex = 680;
            this.ucInfoImage4.DoubleClick += new EventHandler(this.ucInfoImage4_DoubleClick);
            // 
            // ucInfoImage3
            // 
            this.ucInfoImage3.BackColor = Color.Transparent;
            this.ucInfoImage3.BackgroundImage = global::GalvoTec.Properties.Resources.P0M3;
            this.ucInfoImage3.Location = new Point(117, 270);
            this.ucInfoImage3.Margin = new Padding(0);
            this.ucInfoImage3.Name = "ucInfoImage3";
            this.ucInfoImage3.Size = new Size(210, 60);
            this.ucInfoImage3.TabIndex = 679;
            this.ucInfoImage3.DoubleClick += new EventHandler(this.ucInfoImage3_DoubleClick);
            // 
            // ucInfoImage2
            // 
            this.ucInfoImage2.BackColor = Color.Transparent;
            this.ucInfoImage2.BackgroundImage = global::GalvoTec.Properties.Resources.P0M2;
            this.ucInfoImage2.Location = new Point(117, 190);
            this.ucInfoImage2.Margin = new Padding(0);
            this.ucInfoImage2.Name = "ucInfoImage2";
            this.ucInfoImage2.Size = new Size(210, 60);
            this.ucInfoImage2.TabIndex = 678;
            this.ucInfoImage2.DoubleClick += new EventHandler(this.ucInfoImage2_DoubleClick);
            // 
            // ucInfoImage1
            // 
            this.ucInfoImage1.BackColor = Color.Transparent;
            this.ucInfoImage1.BackgroundImage = global::GalvoTec.Properties.Resources.P0M1;
            this.ucInfoImage1.Location = new Point(117, 110);
            this.ucInfoImage1.Margin = new Padding(0);
            this.ucInfoImage1.Name = "ucInfoImage1";
            this.ucInfoImage1.Size = new Size(210, 60);
            this.ucInfoImage1.TabIndex = 677;
            this.ucInfoImage1.DoubleClick += new EventHandler(this.ucInfoImage1_DoubleClick);
            // 
            // ucComboBoxA1
            // 
            this.ucComboBoxA1.BackColor = Color.Transparent;
            this.ucComboBoxA1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ucComboBoxA1.Location = new Point(309, 1000);
            this.ucComboBoxA1.Margin = new Padding(0);
            this.ucComboBoxA1.Name = "ucComboBoxA1";
            this.ucComboBoxA1.Size = new Size(108, 24);
            this.ucComboBoxA1.TabIndex = 666;
            // 
            // ucComboBoxA2
            // 
            this.ucComboBoxA2.BackColor = Color.Transparent;
            this.ucComboBoxA2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ucComboBoxA2.Location = new Point(10, 1000);
            this.ucComboBoxA2.Margin = new Padding(0);
            this.ucComboBoxA2.Name = "ucComboBoxA2";
            this.ucComboBoxA2.Size = new Size(108, 24);
            this.ucComboBoxA2.TabIndex = 667;
            this.ucComboBoxA2.Visible = false;
            // 
            // ucComboBoxA3
            // 
            this.ucComboBoxA3.BackColor = Color.Transparent;
            this.ucComboBoxA3.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.ucComboBoxA3.Location = new Point(155, 1000);
            this.ucComboBoxA3.Margin = new Padding(0);
            this.ucComboBoxA3.Name = "ucComboBoxA3";
            this.ucComboBoxA3.Size = new Size(108, 24);
            this.ucComboBoxA3.TabIndex = 668;
            // 
            // ucThemeSetting1
            // 
            this.ucThemeSetting1.BackColor = Color.Transparent;
            this.ucThemeSetting1.BackgroundImage = global::GalvoTec.Properties.Resources.P0主题设置;
            this.ucThemeSetting1.BackgroundImageLayout = ImageLayout.None;
            this.ucThemeSetting1.Location = new Point(748, 450);
            this.ucThemeSetting1.Margin = new Padding(0);
            this.ucThemeSetting1.Name = "ucThemeSetting1";
            this.ucThemeSetting1.Size = new Size(556, 340);
            this.ucThemeSetting1.TabIndex = 676;
            // 
            // ucThemeWeb1
            // 
            this.ucThemeWeb1.BackColor = Color.Transparent;
            this.ucThemeWeb1.BackgroundImage = global::GalvoTec.Properties.Resources.p0云端主题;
            this.ucThemeWeb1.BackgroundImageLayout = ImageLayout.Zoom;
            this.ucThemeWeb1.Location = new Point(96, 140);
            this.ucThemeWeb1.Margin = new Padding(0);
            this.ucThemeWeb1.Name = "ucThemeWeb1";
            this.ucThemeWeb1.Size = new Size(718, 650);
            this.ucThemeWeb1.TabIndex = 688;
            this.ucThemeWeb1.Visible = false;
            // 
            // ucThemeLocal1
            // 
            this.ucThemeLocal1.BackColor = Color.Transparent;
            this.ucThemeLocal1.BackgroundImage = global::GalvoTec.Properties.Resources.P0本地主题;
            this.ucThemeLocal1.BackgroundImageLayout = ImageLayout.Zoom;
            this.ucThemeLocal1.Location = new Point(10, 450);
            this.ucThemeLocal1.Margin = new Padding(0);
            this.ucThemeLocal1.Name = "ucThemeLocal1";
            this.ucThemeLocal1.Size = new Size(556, 340);
            this.ucThemeLocal1.TabIndex = 687;
            // 
            // ucThemeMask1
            // 
            this.ucThemeMask1.BackColor = Color.Transparent;
            this.ucThemeMask1.BackgroundImage = global::GalvoTec.Properties.Resources.P0云端蒙板;
            this.ucThemeMask1.Location = new Point(96, 140);
            this.ucThemeMask1.Margin = new Padding(0);
            this.ucThemeMask1.Name = "ucThemeMask1";
            this.ucThemeMask1.Size = new Size(718, 650);
            this.ucThemeMask1.TabIndex = 691;
            this.ucThemeMask1.Visible = false;
            // 
            // ucVideoCut1
            // 
            this.ucVideoCut1.BackColor = Color.Transparent;
            this.ucVideoCut1.BackgroundImage = ((Image)(resources.GetObject("ucVideoCut1.BackgroundImage")));
            this.ucVideoCut1.BackgroundImageLayout = ImageLayout.None;
            this.ucVideoCut1.Location = new Point(407, 50);
            this.ucVideoCut1.Margin = new Padding(0);
            this.ucVideoCut1.Name = "ucVideoCut1";
            this.ucVideoCut1.Size = new Size(500, 702);
            this.ucVideoCut1.TabIndex = 692;
            this.ucVideoCut1.Visible = false;
            // 
            // FormGALDEVEL
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.White;
            this.BackgroundImage = global::GalvoTec.Properties.Resources.P0GALDEVEL;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(1314, 800);
            this.Controls.Add(this.ucVideoCut1);
            this.Controls.Add(this.ucImageCut1);
            this.Controls.Add(this.buttonYDMB);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.labelZXCG);
            this.Controls.Add(this.ucInfoImage6);
            this.Controls.Add(this.ucInfoImage5);
            this.Controls.Add(this.ucInfoImage4);
            this.Controls.Add(this.ucInfoImage3);
            this.Controls.Add(this.ucInfoImage2);
            this.Controls.Add(this.ucInfoImage1);
            this.Controls.Add(this.buttonZTSZ);
            this.Controls.Add(this.buttonYDZT);
            this.Controls.Add(this.buttonBDZT);
            this.Controls.Add(this.buttonDaoRu);
            this.Controls.Add(this.buttonDaoChu);
            this.Controls.Add(this.buttonBCZT);
            this.Controls.Add(this.textBoxCMM);
            this.Controls.Add(this.ucComboBoxA1);
            this.Controls.Add(this.ucComboBoxA2);
            this.Controls.Add(this.ucComboBoxA3);
            this.Controls.Add(this.buttonPower);
            this.Controls.Add(this.buttonDWXS);
            this.Controls.Add(this.ucThemeSetting1);
            this.Controls.Add(this.ucThemeWeb1);
            this.Controls.Add(this.ucThemeLocal1);
            this.Controls.Add(this.ucThemeMask1);
            this.Controls.Add(this.ucScreenImageBK1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Location = new Point(140, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGALDEVEL";
            this.Text = "FormTV";
            this.MouseDown += new MouseEventHandler(this.FormGALDEVEL_MouseDown);
            this.MouseMove += new MouseEventHandler(this.FormGALDEVEL_MouseMove);
            this.MouseUp += new MouseEventHandler(this.FormGALDEVEL_MouseUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public static string LunBoTiShi = "轮播模式下，不支持此操作！";

        /// <summary>
        /// GetDeviceCaps indices; values must match the Win32 GDI constants, so never renumber.
        /// </summary>
        private enum DeviceCap : int
        {
            VERTRES = 10,
            PHYSICALWIDTH = 110,
            SCALINGFACTORX = 114,
            DESKTOPVERTRES = 117,
        }

        public delegate void delegateFormGALDEVEL(int cmd, object info = null, object data = null, object data1 = null);
    }
}
