/*
 * Lays out the borderless window: a title panel with the title label and right-anchored buttons
 * sits above a main panel holding the docked tab control. The logo is added to the form before the
 * content panel, which keeps it in front. The button, mouse and form events are wired here to
 * handlers in the other parts of the class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrowseUI.Properties;
using ExControls;
using ExControls.ButtonEx;
using ExControls.TabControlEx;

namespace BrowseUI
{
    /// <summary>
    /// 方法集合
    /// </summary>
    partial class IxriTro
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the tooltip and the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IxriTro));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.picScreenshot = new System.Windows.Forms.PictureBox();
            this.picColor = new System.Windows.Forms.PictureBox();
            this.picLine = new System.Windows.Forms.PictureBox();
            this.picClose = new ExControls.ButtonEx.ButtonEx();
            this.picMax = new ExControls.ButtonEx.ButtonEx();
            this.picMin = new ExControls.ButtonEx.ButtonEx();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tab = new ExControls.TabControlEx.TabControlEx();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.pnlContent.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picScreenshot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLine)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.Controls.Add(this.pnlTitle);
            this.pnlContent.Controls.Add(this.pnlMain);
            this.pnlContent.Location = new System.Drawing.Point(2, 2);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(596, 429);
            this.pnlContent.TabIndex = 1;
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(186)))), ((int)(((byte)(208)))));
            this.pnlTitle.Controls.Add(this.picScreenshot);
            this.pnlTitle.Controls.Add(this.picColor);
            this.pnlTitle.Controls.Add(this.picLine);
            this.pnlTitle.Controls.Add(this.picClose);
            this.pnlTitle.Controls.Add(this.picMax);
            this.pnlTitle.Controls.Add(this.picMin);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.ForeColor = System.Drawing.Color.Blue;
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(596, 33);
            this.pnlTitle.TabIndex = 1;
            this.pnlTitle.DoubleClick += new System.EventHandler(this.pnlTitle_DoubleClick);
            this.pnlTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTitle_MouseDown);
            // 
            // picScreenshot
            // 
            this.picScreenshot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picScreenshot.BackgroundImage = Resources.cut_H30;
            this.picScreenshot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picScreenshot.Location = new System.Drawing.Point(433, 4);
            this.picScreenshot.Name = "picScreenshot";
            this.picScreenshot.Size = new System.Drawing.Size(26, 24);
            this.picScreenshot.TabIndex = 9;
            this.picScreenshot.TabStop = false;
            this.picScreenshot.Click += new System.EventHandler(this.picScreenshot_Click);
            // 
            // picColor
            // 
            this.picColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picColor.BackgroundImage = Resources.Colours;
            this.picColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picColor.Location = new System.Drawing.Point(496, 3);
            this.picColor.Name = "picColor";
            this.picColor.Size = new System.Drawing.Size(26, 24);
            this.picColor.TabIndex = 8;
            this.picColor.TabStop = false;
            this.picColor.Click += new System.EventHandler(this.picColor_Click);
            // 
            // picLine
            // 
            this.picLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picLine.BackgroundImage = Resources.xh_01;
            this.picLine.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picLine.Location = new System.Drawing.Point(465, 3);
            this.picLine.Name = "picLine";
            this.picLine.Size = new System.Drawing.Size(26, 24);
            this.picLine.TabIndex = 7;
            this.picLine.TabStop = false;
            this.picLine.Click += new System.EventHandler(this.picLine_Click);
            // 
            // picClose
            // 
            this.picClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picClose.BackgroundImage = Resources.gb_zc;
            this.picClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picClose.HoverImage = Resources.gb_xf;
            this.picClose.Location = new System.Drawing.Point(568, 1);
            this.picClose.Name = "picClose";
            this.picClose.NormalImage = Resources.gb_zc;
            this.picClose.PressedImage = Resources.gb_zc;
            this.picClose.Size = new System.Drawing.Size(25, 27);
            this.picClose.TabIndex = 6;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            // 
            // picMax
            // 
            this.picMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picMax.BackgroundImage = Resources.ck_zc;
            this.picMax.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picMax.HoverImage = Resources.ck_xf;
            this.picMax.Location = new System.Drawing.Point(545, 1);
            this.picMax.Name = "picMax";
            this.picMax.NormalImage = Resources.ck_zc;
            this.picMax.PressedImage = Resources.ck_zc;
            this.picMax.Size = new System.Drawing.Size(25, 27);
            this.picMax.TabIndex = 5;
            this.picMax.Click += new System.EventHandler(this.picMax_Click);
            // 
            // picMin
            // 
            this.picMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picMin.BackgroundImage = Resources.min_zc;
            this.picMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picMin.HoverImage = Resources.min_xf;
            this.picMin.Location = new System.Drawing.Point(522, 2);
            this.picMin.Name = "picMin";
            this.picMin.NormalImage = Resources.min_zc;
            this.picMin.PressedImage = Resources.min_xf;
            this.picMin.Size = new System.Drawing.Size(25, 25);
            this.picMin.TabIndex = 4;
            this.picMin.Click += new System.EventHandler(this.picMin_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTitle.Enabled = false;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(63, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(0, 12);
            this.lblTitle.TabIndex = 1;
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.tab);
            this.pnlMain.Location = new System.Drawing.Point(0, 33);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(596, 397);
            this.pnlMain.TabIndex = 2;
            // 
            // tab
            // 
            this.tab.BackColor = System.Drawing.Color.Transparent;
            this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab.HomeUrl = "";
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Margin = new System.Windows.Forms.Padding(0);
            this.tab.Name = "tab";
            this.tab.SelectedPage = null;
            this.tab.Size = new System.Drawing.Size(596, 397);
            this.tab.TabIndex = 1;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 100;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.BackgroundImage = Resources.logo_20170719_l;
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picLogo.Enabled = false;
            this.picLogo.Location = new System.Drawing.Point(3, 3);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(56, 61);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // IxriTro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(140)))), ((int)(((byte)(176)))));
            this.ClientSize = new System.Drawing.Size(600, 433);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.pnlContent);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(600, 433);
            this.Name = "IxriTro";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.IxriTro_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IxriTro_FormClosing);
            this.Load += new System.EventHandler(this.IxriTro_Load);
            this.Shown += new System.EventHandler(this.IxriTro_Shown);
            this.Leave += new System.EventHandler(this.IxriTro_Leave);
            this.pnlContent.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picScreenshot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLine)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel pnlContent;
        private Panel pnlMain;
        private Panel pnlTitle;
        private Label lblTitle;
        private PictureBox picLogo;
        private TabControlEx tab;
        private ToolTip toolTip1;
        private ButtonEx picMin;
        private ButtonEx picClose;
        private ButtonEx picMax;
        private Timer timer1;
        private PictureBox picLine;
        private PictureBox picColor;
        private PictureBox picScreenshot;
    }
}
