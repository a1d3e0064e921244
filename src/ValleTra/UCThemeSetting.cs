/*
 * Tabbed theme settings panel that relays events from its child pages to one host callback. The
 * constructor points each child page's delegate at a private relay method. Each relay turns the
 * child's local cmd into a code from its own range (16, 0x20, 0x30, 0x40, 0x50, 0x60, 0x70, 0x80,
 * plus the single codes 1 and 2) and forwards it through delegateUCSetting. The tab buttons store
 * myMode and call Button_Set, which hides every page and then shows the pages of the chosen tab.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;



namespace GalvoTec.ValleTra
{
    public partial class UCThemeSetting : UserControl
    {
        /// <summary>
        /// Signature the host receives: cmd is the translated code, and info, data and data1 carry
        /// the child's payload or null where a case forwards none, so the host must tell those
        /// cases apart by code alone.
        /// </summary>
        public delegate void delegateUCThemeSetting(int cmd, object info = null, object data = null, object data1 = null);
        /// <summary>
        /// Stays null until the host assigns it; every relay uses ?.Invoke, so anything a page
        /// raises before then is silently dropped.
        /// </summary>
        public delegateUCThemeSetting delegateUCSetting;//委托
        public UCThemeSetting()
        {
            InitializeComponent();
            // The wiring must follow InitializeComponent, because the child page fields are null
            // until it runs and assigning their delegates earlier would throw.
            this.ucBeiJingXianShi1.delegateUCBeiJing = BeiJingXianShi;
            this.ucDingYiWenBen1.delegateUCWenBen = DingYiWenBen;
            this.ucXiTongXinXi1.delegateUCXinxi = XiTongXinxi;
            this.ucDanweiFangxiang1.delegateUCDanwei = DanWeiFangXiang;
            this.ucTouPingXianShi1.delegateUCTouPing = TouPingXianShi;
            this.ucShiJianXianShi1.delegateUCShiJian = ShiJianXianShi;
            this.ucMengBanXianShi1.delegateUCMengBan = MengBanXianShi;
            this.ucJianPanLianDongA1.delegateUCJianPan = JianPanLianDong1;
        }
        /// <summary>
        /// 键盘联动
        /// </summary>
        private void JianPanLianDong1(int cmd, object info = null, object data = null, object data1 = null)
        {
            // Keyboard link page: cmd 0 forwards info as 0x80 (128), and cmd 1 to 3 become 0x81 to
            // 0x83 with no payload; for example, cmd 2 reaches the host as 130, and any other cmd
            // is ignored.
            if (cmd == 0)
            {
                delegateUCSetting?.Invoke(0x80, info, null, null);
            }
            else if (cmd == 1)
            {
                delegateUCSetting?.Invoke(0x80 + 1, null, null, null);
            }
            else if (cmd == 2)
            {
                delegateUCSetting?.Invoke(0x80 + 2, null, null, null);
            }
            else if (cmd == 3)
            {
                delegateUCSetting?.Invoke(0x80 + 3, null, null, null);
            }
        }
        /// <summary>
        /// 单位方向
        /// </summary>
        private void DanWeiFangXiang(int cmd, object info = null, object data = null, object data1 = null)
        {
            // Units and direction page: cmd 0 to 2 become 0x70 to 0x72 (112 to 114), and each of
            // them carries info.
            if (cmd == 0)
            {
                delegateUCSetting?.Invoke(0x70, info, null, null);
            }
            else if (cmd == 1)
            {
                delegateUCSetting?.Invoke(0x70 + 1, info, null, null);
            }
            else if (cmd == 2)
            {
                delegateUCSetting?.Invoke(0x70 + 2, info, null, null);
            }
        }
        /// <summary>
        /// 时间显示
        /// </summary>
        private void ShiJianXianShi(int cmd, object info = null, object data = null, object data1 = null)
        {
            // Time page: cmd n becomes 0x50 + n, so cmd 9 (font) arrives as 89 with info, while
            // the colour picks 5 to 8 and bold and italic (10, 11) arrive with no payload; cmd
            // values above 11 produce nothing.
            if (cmd == 0)//是否显示
            {
                delegateUCSetting?.Invoke(0x50, info, null, null);
            }
            else if (cmd == 1)//时间样式
            {
                delegateUCSetting?.Invoke(0x50 + 1, info, null, null);
            }
            else if (cmd == 2)//显示位置
            {
                delegateUCSetting?.Invoke(0x50 + 2, info, null, null);
            }
            else if (cmd == 3)//单位方向
            {
                delegateUCSetting?.Invoke(0x50 + 3, info, null, null);
            }
            else if (cmd == 4)//色度
            {
                delegateUCSetting?.Invoke(0x50 + 4, info, null, null);
            }
            else if (cmd == 5)//红色
            {
                delegateUCSetting?.Invoke(0x50 + 5, null, null, null);
            }
            else if (cmd == 6)//蓝色
            {
                delegateUCSetting?.Invoke(0x50 + 6, null, null, null);
            }
            else if (cmd == 7)//绿色
            {
                delegateUCSetting?.Invoke(0x50 + 7, null, null, null);
            }
            else if (cmd == 8)//黄色
            {
                delegateUCSetting?.Invoke(0x50 + 8, null, null, null);
            }
            else if (cmd == 9)//字体
            {
                delegateUCSetting?.Invoke(0x50 + 9, info, null, null);
            }
            else if (cmd == 10)//粗体
            {
                delegateUCSetting?.Invoke(0x50 + 10, null, null, null);
            }
            else if (cmd == 11)//斜体
            {
                delegateUCSetting?.Invoke(0x50 + 11, null, null, null);
            }
        }

        /// <summary>
        /// 蒙版显示
        /// </summary>
        private void MengBanXianShi(int cmd, object info = null, object data = null, object data1 = null)
        {
            // Mask page: only cmd 0, 1 and 3 are relayed, as 0x60, 0x61 and 0x63, and only cmd 0
            // carries info; any other value, including 2, sends nothing.
            if (cmd == 0)//是否显示
            {
                delegateUCSetting?.Invoke(0x60, info, null, null);
            }
            else if (cmd == 1)//颜色设置
            {
                delegateUCSetting?.Invoke(0x60 + 1, null, null, null);
            }
            else if (cmd == 3)//恢复
            {
                delegateUCSetting?.Invoke(0x60 + 3, null, null, null);
            }
        }
        /// <summary>
        /// 系统信息
        /// </summary>
        private void XiTongXinxi(int cmd, object info = null, object data = null, object data1 = null)
        {
            // System info page: cmd n becomes 0x20 + n, and the highest, cmd 15, gives 0x2F (47),
            // which stays below the 0x31 codes of the background page. Cmd 2 forwards all three
            // payloads, cmd 8 and 15 forward info and data, cmd 4 to 7 forward none, and the rest
            // forward info only.
            if (cmd == 0)//软件大小
            {
                delegateUCSetting?.Invoke(0x20, info, null, null);
            }
            else if (cmd == 1)//屏段大小
            {
                delegateUCSetting?.Invoke(0x20 + 1, info, null, null);
            }
            else if (cmd == 2)//区域大小
            {
                delegateUCSetting?.Invoke(0x20 + 2, info, data, data1);
            }
            else if (cmd == 3)//厂商信息
            {
                delegateUCSetting?.Invoke(0x20 + 3, info, null, null);
            }
            else if (cmd == 4)//LSZH
            {
                delegateUCSetting?.Invoke(0x20 + 4, null, null, null);
            }
            else if (cmd == 5)//LST
            {
                delegateUCSetting?.Invoke(0x20 + 5, null, null, null);
            }
            else if (cmd == 6)//NS2008
            {
                delegateUCSetting?.Invoke(0x20 + 6, null, null, null);
            }
            else if (cmd == 7)//LS20A
            {
                delegateUCSetting?.Invoke(0x20 + 7, null, null, null);
            }
            else if (cmd == 8)//区域大小 + 局部同步
            {
                delegateUCSetting?.Invoke(0x20 + 8, info, data, null);
            }
            else if (cmd == 9)//控制卡亮度
            {
                delegateUCSetting?.Invoke(0x20 + 9, info, null, null);
            }
            else if (cmd == 10)//控制卡暗度
            {
                delegateUCSetting?.Invoke(0x20 + 10, info, null, null);
            }
            else if (cmd == 11)//控制卡亮度（大）（开机程序）
            {
                delegateUCSetting?.Invoke(0x20 + 11, info, null, null);
            }
            else if (cmd == 12)//控制卡暗度(开机程序)
            {
                delegateUCSetting?.Invoke(0x20 + 12, info, null, null);
            }
            else if (cmd == 13)//载入(开机时间到自动载入程序)
            {
                delegateUCSetting?.Invoke(0x20 + 13, info, null, null);
            }
            else if (cmd == 14)//关联程序内容
            {
                delegateUCSetting?.Invoke(0x20 + 14, info, null, null);
            }
            else if (cmd == 15)//开机工作模式
            {
                delegateUCSetting?.Invoke(0x20 + 15, info, data, null);
            }
        }
        /// <summary>
        /// 自定义文本
        /// </summary>
        private void DingYiWenBen(int cmd, object info = null, object data = null, object data1 = null)
        {
            // Custom text page: its range starts at decimal 16 (0x10), so cmd 0 to 3 become 16 to
            // 19, and only cmd 0 and 1 carry info.
            if (cmd == 0)
            {
                delegateUCSetting?.Invoke(16, info, null, null);


            }
            else if (cmd == 1)
            {
                delegateUCSetting?.Invoke(16 + 1, info, null, null);

            }
            else if (cmd == 2)
            {
                delegateUCSetting?.Invoke(16 + 2, null, null, null);

            }
            else if (cmd == 3)
            {
                delegateUCSetting?.Invoke(16 + 3, null, null, null);

            }
        }
        /// <summary>
        /// 背景显示
        /// </summary>
        private void BeiJingXianShi(int cmd, object info = null, object data = null, object data1 = null)
        {

            // Background page: cmd 0 is sent as the single code 1 with info, not inside the 0x30
            // range, and cmd 1 to 4 become 0x31 to 0x34 (49 to 52) with no payload, so 0x30 itself
            // is never sent.
            if (cmd == 0)
            {
                delegateUCSetting?.Invoke(1, info, null, null);
            }
            else if (cmd == 1)
            {
                delegateUCSetting?.Invoke(0x30 + 1, null, null, null);
            }
            else if (cmd == 2)
            {
                delegateUCSetting?.Invoke(0x30 + 2, null, null, null);
            }
            else if (cmd == 3)
            {
                delegateUCSetting?.Invoke(0x30 + 3, null, null, null);
            }
            else if (cmd == 4)
            {
                delegateUCSetting?.Invoke(0x30 + 4, null, null, null);
            }
        }
        /// <summary>
        /// 透屏显示
        /// </summary>
        private void TouPingXianShi(int cmd, object info = null, object data = null, object data1 = null)
        {
            // Transparent screen page: for cmd 0, the background page's on/off button is set off
            // before the host hears code 2 with info, so the host sees the page state already
            // updated. Cmd 1 to 5 become 0x41 to 0x45 with info.
            if (cmd == 0)
            {
                ucBeiJingXianShi1.buttonOnOff_Set(false);
                delegateUCSetting?.Invoke(2, info, null, null);
            }
            else if (cmd == 1)
            {
                delegateUCSetting?.Invoke(0x40 + 1, info, null, null);
            }
            else if (cmd == 2)
            {
                delegateUCSetting?.Invoke(0x40 + 2, info, null, null);
            }
            else if (cmd == 3)
            {
                delegateUCSetting?.Invoke(0x40 + 3, info, null, null);
            }
            else if (cmd == 4)
            {
                delegateUCSetting?.Invoke(0x40 + 4, info, null, null);
            }
            else if (cmd == 5)
            {
                delegateUCSetting?.Invoke(0x40 + 5, info, null, null);
            }
        }
        //防止闪烁
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The getter runs when the window handle is created, so the extended style applies
                // to the control and its children from the start, adding to DoubleBuffered to cut
                // flicker while overlapping transparent pages are shown and hidden.
                cp.ExStyle |= 0x02000000; // 启用 WS_EX_COMPOSITED
                return cp;
            }
        }
        public void Button_Set(int mode)
        {
            // Button_Set is public and writes myMode itself, so a host that selects a tab directly
            // keeps myMode in step with what is shown.
            myMode = mode;

            // Every button is reset to the unselected picture first, so after the switch at most
            // one button shows the selected picture.
            button1.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择;
            button2.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择;
            button3.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择;
            button4.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择;
            button5.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择;

            // The pages overlap: four of them sit at (0, 40) and three at (0, 120), so any page
            // left visible would show through the newly chosen tab.
            ucDanweiFangxiang1.Hide();
            ucDingYiWenBen1.Hide();
            ucXiTongXinXi1.Hide();
            ucBeiJingXianShi1.Hide();
            ucTouPingXianShi1.Hide();
            ucMengBanXianShi1.Hide();
            ucShiJianXianShi1.Hide();
            ucJianPanLianDongA1.Hide();

            // Modes 1..4 highlight a button and show the pages of its tab (two or three each); mode
            // 5 only highlights the hidden button5 and shows no page, and any other value leaves
            // everything hidden.
            switch (mode)
            {

                case 1:
                    button1.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择0;
                    ucDanweiFangxiang1.Show();
                    ucJianPanLianDongA1.Show();
                    break;
                case 2:
                    button2.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择0;
                    ucDingYiWenBen1.Show();
                    ucShiJianXianShi1.Show();
                    break;
                case 3:
                    button3.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择0;
                    // The Info tab shows one page only; at 290 high it fills, from y 40, the space
                    // the other tabs split among two or three pages.
                    ucXiTongXinXi1.Show();
                    break;
                case 4:
                    button4.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择0;
                    ucBeiJingXianShi1.Show();
                    // Stacked under the background page at y 40: the transparent screen page at y
                    // 120 and the mask page at y 215.
                    ucTouPingXianShi1.Show();
                    ucMengBanXianShi1.Show();
                    break;
                case 5:
                    button5.BackgroundImage = global::GalvoTec.Properties.Resources.P主题分类选择0;
                    break;
            }
        }
        /// <summary>
        /// 单位方向
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Each tab click stores its mode and rebuilds the whole view through Button_Set rather
            // than toggling single pages.
            myMode = 1;
            Button_Set(myMode);
        }
        /// <summary>
        /// 自定义文本
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            myMode = 2;
            Button_Set(myMode);
        }
        /// <summary>
        /// 系统信息
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            myMode = 3;
            Button_Set(myMode);
        }
        /// <summary>
        /// 背景显示
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            myMode = 4;
            Button_Set(myMode);
        }

        /// <summary>
        /// The designer leaves button5 hidden and without text, so this handler runs only once that
        /// button is made visible, and mode 5 then highlights it and shows no page.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            myMode = 5;
            Button_Set(myMode);
        }
    }
}
