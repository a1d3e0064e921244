namespace GalvoTec.ValleTra
{
    partial class UCThemeSetting
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.ucDanweiFangxiang1 = new ValleTra.UCDanweiFangxiang();
            this.ucBeiJingXianShi1 = new ValleTra.UCBeiJingXianShi();
            this.ucXiTongXinXi1 = new ValleTra.UCXiTongXinXi();
            this.ucDingYiWenBen1 = new ValleTra.UCDingYiWenBen();
            this.ucTouPingXianShi1 = new ValleTra.UCTouPingXianShi();
            this.ucShiJianXianShi1 = new ValleTra.UCShiJianXianShi();
            this.ucMengBanXianShi1 = new ValleTra.UCMengBanXianShi();
            this.ucJianPanLianDongA1 = new ValleTra.UCJianPanLianDongA();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择0;
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(22, 10);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Text = "Units";
            this.button1.Size = new System.Drawing.Size(86, 27);
            this.button1.TabIndex = 674;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.Transparent;
            this.button2.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择;
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(166, 10);
            this.button2.Margin = new System.Windows.Forms.Padding(0);
            this.button2.Name = "button2";
            this.button2.Text = "Text";
            this.button2.Size = new System.Drawing.Size(86, 27);
            this.button2.TabIndex = 675;
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.Transparent;
            this.button3.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择;
            this.button3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(302, 10);
            this.button3.Margin = new System.Windows.Forms.Padding(0);
            this.button3.Name = "button3";
            this.button3.Text = "Info";
            this.button3.Size = new System.Drawing.Size(86, 27);
            this.button3.TabIndex = 676;
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.Transparent;
            this.button4.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择;
            this.button4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button4.FlatAppearance.BorderSize = 0;
            this.button4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.Location = new System.Drawing.Point(446, 10);
            this.button4.Margin = new System.Windows.Forms.Padding(0);
            this.button4.Name = "button4";
            this.button4.Text = "Background";
            this.button4.Size = new System.Drawing.Size(86, 27);
            this.button4.TabIndex = 677;
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.BackColor = System.Drawing.Color.Transparent;
            this.button5.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择;
            this.button5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button5.FlatAppearance.BorderSize = 0;
            this.button5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.Location = new System.Drawing.Point(562, 10);
            this.button5.Margin = new System.Windows.Forms.Padding(0);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(86, 27);
            this.button5.TabIndex = 678;
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Visible = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // ucDanweiFangxiang1
            // 
            this.ucDanweiFangxiang1.BackColor = System.Drawing.Color.Transparent;
            this.ucDanweiFangxiang1.BackgroundImage = global::GalvoTec.Properties.Resources.X01单位方向;
            this.ucDanweiFangxiang1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucDanweiFangxiang1.Location = new System.Drawing.Point(0, 40);
            this.ucDanweiFangxiang1.Margin = new System.Windows.Forms.Padding(0);
            this.ucDanweiFangxiang1.Name = "ucDanweiFangxiang1";
            this.ucDanweiFangxiang1.Size = new System.Drawing.Size(556, 80);
            this.ucDanweiFangxiang1.TabIndex = 10;
            // 
            // ucBeiJingXianShi1
            // 
            this.ucBeiJingXianShi1.BackColor = System.Drawing.Color.Transparent;
            this.ucBeiJingXianShi1.BackgroundImage = global::GalvoTec.Properties.Resources.X01背景显示;
            this.ucBeiJingXianShi1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucBeiJingXianShi1.Location = new System.Drawing.Point(0, 40);
            this.ucBeiJingXianShi1.Margin = new System.Windows.Forms.Padding(0);
            this.ucBeiJingXianShi1.Name = "ucBeiJingXianShi1";
            this.ucBeiJingXianShi1.Size = new System.Drawing.Size(556, 80);
            this.ucBeiJingXianShi1.TabIndex = 2;
            this.ucBeiJingXianShi1.Visible = false;
            // 
            // ucXiTongXinXi1
            // 
            this.ucXiTongXinXi1.BackColor = System.Drawing.Color.Transparent;
            this.ucXiTongXinXi1.BackgroundImage = global::GalvoTec.Properties.Resources.X01系统信息;
            this.ucXiTongXinXi1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucXiTongXinXi1.Location = new System.Drawing.Point(0, 40);
            this.ucXiTongXinXi1.Margin = new System.Windows.Forms.Padding(0);
            this.ucXiTongXinXi1.Name = "ucXiTongXinXi1";
            this.ucXiTongXinXi1.Size = new System.Drawing.Size(556, 290);
            this.ucXiTongXinXi1.TabIndex = 1;
            this.ucXiTongXinXi1.Visible = false;
            // 
            // ucDingYiWenBen1
            // 
            this.ucDingYiWenBen1.BackColor = System.Drawing.Color.Transparent;
            this.ucDingYiWenBen1.BackgroundImage = global::GalvoTec.Properties.Resources.X01自定文字;
            this.ucDingYiWenBen1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ucDingYiWenBen1.Location = new System.Drawing.Point(0, 40);
            this.ucDingYiWenBen1.Margin = new System.Windows.Forms.Padding(0);
            this.ucDingYiWenBen1.Name = "ucDingYiWenBen1";
            this.ucDingYiWenBen1.Size = new System.Drawing.Size(556, 80);
            this.ucDingYiWenBen1.TabIndex = 0;
            this.ucDingYiWenBen1.Visible = false;
            // 
            // ucTouPingXianShi1
            // 
            this.ucTouPingXianShi1.Location = new System.Drawing.Point(0, 120);
            this.ucTouPingXianShi1.Name = "ucTouPingXianShi1";
            this.ucTouPingXianShi1.Visible = false;
            // 
            // ucMengBanXianShi1
            // 
            this.ucMengBanXianShi1.Location = new System.Drawing.Point(0, 215);
            this.ucMengBanXianShi1.Name = "ucMengBanXianShi1";
            this.ucMengBanXianShi1.Visible = false;
            // 
            // ucShiJianXianShi1
            // 
            this.ucShiJianXianShi1.Location = new System.Drawing.Point(0, 120);
            this.ucShiJianXianShi1.Name = "ucShiJianXianShi1";
            this.ucShiJianXianShi1.Visible = false;
            // 
            // ucJianPanLianDongA1
            // 
            this.ucJianPanLianDongA1.Location = new System.Drawing.Point(0, 120);
            this.ucJianPanLianDongA1.Name = "ucJianPanLianDongA1";
            // 
            // UCThemeSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::GalvoTec.Properties.Resources.X0主题设置;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.ucDanweiFangxiang1);
            this.Controls.Add(this.ucBeiJingXianShi1);
            this.Controls.Add(this.ucXiTongXinXi1);
            this.Controls.Add(this.ucDingYiWenBen1);
            this.Controls.Add(this.ucTouPingXianShi1);
            this.Controls.Add(this.ucMengBanXianShi1);
            this.Controls.Add(this.ucShiJianXianShi1);
            this.Controls.Add(this.ucJianPanLianDongA1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCThemeSetting";
            this.Size = new System.Drawing.Size(556, 340);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// 自定义文本
        /// </summary>
        public UCDingYiWenBen ucDingYiWenBen1;
        /// <summary>
        /// 系统信息
        /// </summary>
        public UCXiTongXinXi ucXiTongXinXi1;
        /// <summary>
        /// 背景显示
        /// </summary>
        public UCBeiJingXianShi ucBeiJingXianShi1;
        /// <summary>
        /// 单位方向
        /// </summary>
        public UCDanweiFangxiang ucDanweiFangxiang1;
        /// <summary>
        /// 透屏显示
        /// </summary>
        public UCTouPingXianShi ucTouPingXianShi1;
        /// <summary>
        /// 时间显示
        /// </summary>
        public UCShiJianXianShi ucShiJianXianShi1;
        /// <summary>
        /// 蒙版显示
        /// </summary>
        public UCMengBanXianShi ucMengBanXianShi1;
        /// <summary>
        /// 键盘联动
        /// </summary>
        public UCJianPanLianDongA ucJianPanLianDongA1;

        /// <summary>
        /// Tab页面控制
        /// </summary>
        private System.Windows.Forms.Button button5;
        /// <summary>
        /// Tab页面控制
        /// </summary>
        public System.Windows.Forms.Button button1;
        /// <summary>
        /// Tab页面控制
        /// </summary>
        public System.Windows.Forms.Button button2;
        /// <summary>
        /// Tab页面控制
        /// </summary>
        public System.Windows.Forms.Button button3;
        /// <summary>
        /// Tab页面控制
        /// </summary>
        public System.Windows.Forms.Button button4;

        public int myMode = 0;
    }
}
