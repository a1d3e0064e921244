namespace GalvoTec.ValleTra
{
    partial class UCScreenImageBK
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
            this.ucScreenImage1 = new ValleTra.UCScreenImage();
            this.SuspendLayout();
            // 
            // ucScreenImage1
            // 
            this.ucScreenImage1.BackColor = System.Drawing.Color.Black;
            this.ucScreenImage1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ucScreenImage1.Location = new System.Drawing.Point(479, 10);
            this.ucScreenImage1.Margin = new System.Windows.Forms.Padding(0);
            this.ucScreenImage1.Name = "ucScreenImage1";
            this.ucScreenImage1.Size = new System.Drawing.Size(320, 320);
            this.ucScreenImage1.TabIndex = 0;
            // 
            // UCScreenImageBK
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::GalvoTec.Properties.Resources.X预览1616;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.ucScreenImage1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UCScreenImageBK";
            this.Size = new System.Drawing.Size(1279, 340);
            this.ResumeLayout(false);

        }

        #endregion

        public UCScreenImage ucScreenImage1;
    }
}
