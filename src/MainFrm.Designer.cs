using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using KQ6ArtPlayer.Properties;

namespace KQ6ArtPlayer
{
    /// <summary>
    /// Displays artwork.
    /// </summary>
    public partial class MainFrm : Form
    {
        #region Class specific GUI variables

        /// <summary>
        /// Owns the slideshow timer and both context menus, so disposing it also releases them.
        /// </summary>
        private IContainer components;
        private PictureBox picBox;
        internal Button startBtn;
        internal Button lastBtn;
        /// <summary>
        /// Its Text, "4" or ";", is the play state PlayBtn_Click checks; changing these glyphs
        /// breaks the toggle.
        /// </summary>
        internal Button playBtn;
        internal Button previousBtn;
        private LinkLabel saveImgLbl;
        private LinkLabel imgAsWallpaperLbl;
        private RadioButton tileRB;
        private RadioButton centerRB;
        private RadioButton stretchRB;
        private ContextMenuStrip cntxtMenu;
        private ToolStripMenuItem cntxtMenuClearSettings;
        internal Button nextBtn;
        private Timer slideshowTimer;
        /// <summary>
        /// Each step adds 300 ms to the slide interval, so the default 5 gives 1500 ms; zero gives
        /// 150 ms.
        /// </summary>
        private TrackBar speedTrkBar;
        private Label watermarkLbl;
        private Label speedLbl;
        private ContextMenuStrip picBoxCntxtMenu;
        private ToolStripMenuItem picBoxCntxtMenuSaveImg;
        private ToolStripMenuItem picBoxCntxtMenuSetAsTiledWallpaper;
        private ToolStripMenuItem picBoxCntxtMenuSetAsCenteredWallpaper;
        private ToolStripMenuItem picBoxCntxtMenuSetAsStretchedWallpaper;

        #endregion

        #region Dispose

        /// <summary>
        /// GUI Dispose method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, not from the finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// GUI InitializeComponent method.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            this.startBtn = new System.Windows.Forms.Button();
            this.lastBtn = new System.Windows.Forms.Button();
            this.playBtn = new System.Windows.Forms.Button();
            this.previousBtn = new System.Windows.Forms.Button();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.saveImgLbl = new System.Windows.Forms.LinkLabel();
            this.imgAsWallpaperLbl = new System.Windows.Forms.LinkLabel();
            this.tileRB = new System.Windows.Forms.RadioButton();
            this.centerRB = new System.Windows.Forms.RadioButton();
            this.stretchRB = new System.Windows.Forms.RadioButton();
            this.cntxtMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxtMenuClearSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.nextBtn = new System.Windows.Forms.Button();
            this.slideshowTimer = new System.Windows.Forms.Timer(this.components);
            this.speedTrkBar = new System.Windows.Forms.TrackBar();
            this.watermarkLbl = new System.Windows.Forms.Label();
            this.speedLbl = new System.Windows.Forms.Label();
            this.picBoxCntxtMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.picBoxCntxtMenuSaveImg = new System.Windows.Forms.ToolStripMenuItem();
            this.picBoxCntxtMenuSetAsTiledWallpaper = new System.Windows.Forms.ToolStripMenuItem();
            this.picBoxCntxtMenuSetAsCenteredWallpaper = new System.Windows.Forms.ToolStripMenuItem();
            this.picBoxCntxtMenuSetAsStretchedWallpaper = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.cntxtMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedTrkBar)).BeginInit();
            this.picBoxCntxtMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // startBtn
            // 
            this.startBtn.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.startBtn.ForeColor = System.Drawing.Color.ForestGreen;
            this.startBtn.Location = new System.Drawing.Point(187, 371);
            this.startBtn.Name = "startBtn";
            this.startBtn.Size = new System.Drawing.Size(23, 23);
            this.startBtn.TabIndex = 19;
            this.startBtn.Text = "9";
            this.startBtn.UseVisualStyleBackColor = true;
            this.startBtn.Click += new System.EventHandler(this.StartBtn_Click);
            // 
            // lastBtn
            // 
            this.lastBtn.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lastBtn.ForeColor = System.Drawing.Color.ForestGreen;
            this.lastBtn.Location = new System.Drawing.Point(303, 371);
            this.lastBtn.Name = "lastBtn";
            this.lastBtn.Size = new System.Drawing.Size(23, 23);
            this.lastBtn.TabIndex = 20;
            this.lastBtn.Text = ":";
            this.lastBtn.UseVisualStyleBackColor = true;
            this.lastBtn.Click += new System.EventHandler(this.LastBtn_Click);
            // 
            // playBtn
            // 
            this.playBtn.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.playBtn.ForeColor = System.Drawing.Color.ForestGreen;
            this.playBtn.Location = new System.Drawing.Point(245, 371);
            this.playBtn.Name = "playBtn";
            this.playBtn.Size = new System.Drawing.Size(23, 23);
            this.playBtn.TabIndex = 21;
            this.playBtn.Text = "4";
            this.playBtn.UseVisualStyleBackColor = true;
            this.playBtn.Click += new System.EventHandler(this.PlayBtn_Click);
            // 
            // previousBtn
            // 
            this.previousBtn.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.previousBtn.ForeColor = System.Drawing.Color.ForestGreen;
            this.previousBtn.Location = new System.Drawing.Point(216, 371);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(23, 23);
            this.previousBtn.TabIndex = 22;
            this.previousBtn.Text = "7";
            this.previousBtn.UseVisualStyleBackColor = true;
            this.previousBtn.Click += new System.EventHandler(this.PreviousBtn_Click);
            // 
            // picBox
            // 
            this.picBox.Image = global::KQ6ArtPlayer.Properties.Resources.Pic00;
            this.picBox.ContextMenuStrip = this.picBoxCntxtMenu;
            this.picBox.Location = new System.Drawing.Point(0, 0);
            this.picBox.MaximumSize = new System.Drawing.Size(512, 365);
            this.picBox.MinimumSize = new System.Drawing.Size(512, 365);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(512, 365);
            this.picBox.TabIndex = 0;
            this.picBox.TabStop = false;
            // 
            // saveImgLbl
            // 
            this.saveImgLbl.AutoSize = true;
            this.saveImgLbl.Location = new System.Drawing.Point(436, 368);
            this.saveImgLbl.Name = "saveImgLbl";
            this.saveImgLbl.Size = new System.Drawing.Size(64, 13);
            this.saveImgLbl.TabIndex = 23;
            this.saveImgLbl.TabStop = true;
            this.saveImgLbl.Text = "Save Image";
            this.saveImgLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SaveImgLbl_LinkClicked);
            // 
            // imgAsWallpaperLbl
            // 
            this.imgAsWallpaperLbl.AutoSize = true;
            this.imgAsWallpaperLbl.Location = new System.Drawing.Point(9, 368);
            this.imgAsWallpaperLbl.Name = "imgAsWallpaperLbl";
            this.imgAsWallpaperLbl.Size = new System.Drawing.Size(89, 13);
            this.imgAsWallpaperLbl.TabIndex = 24;
            this.imgAsWallpaperLbl.TabStop = true;
            this.imgAsWallpaperLbl.Text = "Set As Wallpaper";
            this.imgAsWallpaperLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ImgAsWallpaperLbl_LinkClicked);
            // 
            // tileRB
            // 
            this.tileRB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tileRB.AutoSize = true;
            this.tileRB.Location = new System.Drawing.Point(27, 385);
            this.tileRB.Name = "tileRB";
            this.tileRB.Size = new System.Drawing.Size(48, 17);
            this.tileRB.TabIndex = 25;
            this.tileRB.Text = "Tiled";
            this.tileRB.UseVisualStyleBackColor = true;
            // 
            // centerRB
            // 
            this.centerRB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.centerRB.AutoSize = true;
            this.centerRB.Checked = true;
            this.centerRB.Location = new System.Drawing.Point(27, 403);
            this.centerRB.Name = "centerRB";
            this.centerRB.Size = new System.Drawing.Size(68, 17);
            this.centerRB.TabIndex = 26;
            this.centerRB.TabStop = true;
            this.centerRB.Text = "Centered";
            this.centerRB.UseVisualStyleBackColor = true;
            // 
            // stretchRB
            // 
            this.stretchRB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.stretchRB.AutoSize = true;
            this.stretchRB.Location = new System.Drawing.Point(27, 421);
            this.stretchRB.Name = "stretchRB";
            this.stretchRB.Size = new System.Drawing.Size(71, 17);
            this.stretchRB.TabIndex = 27;
            this.stretchRB.Text = "Stretched";
            this.stretchRB.UseVisualStyleBackColor = true;
            // 
            // cntxtMenu
            // 
            this.cntxtMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxtMenuClearSettings});
            this.cntxtMenu.Name = "cntxtMenu";
            this.cntxtMenu.Size = new System.Drawing.Size(147, 26);
            // 
            // cntxtMenuClearSettings
            // 
            this.cntxtMenuClearSettings.Name = "cntxtMenuClearSettings";
            this.cntxtMenuClearSettings.Size = new System.Drawing.Size(146, 22);
            this.cntxtMenuClearSettings.Text = "Clear Settings";
            this.cntxtMenuClearSettings.Click += new System.EventHandler(this.CntxtMenuClearSettings_Click);
            // 
            // nextBtn
            // 
            this.nextBtn.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.nextBtn.ForeColor = System.Drawing.Color.ForestGreen;
            this.nextBtn.Location = new System.Drawing.Point(274, 371);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(23, 23);
            this.nextBtn.TabIndex = 29;
            this.nextBtn.Text = "8";
            this.nextBtn.UseVisualStyleBackColor = true;
            this.nextBtn.Click += new System.EventHandler(this.NextBtn_Click);
            // 
            // slideshowTimer
            // 
            this.slideshowTimer.Interval = 5;
            this.slideshowTimer.Tick += new System.EventHandler(this.SlideshowTimer_Tick);
            // 
            // speedTrkBar
            // 
            this.speedTrkBar.Location = new System.Drawing.Point(187, 400);
            this.speedTrkBar.Name = "speedTrkBar";
            this.speedTrkBar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.speedTrkBar.Size = new System.Drawing.Size(139, 45);
            this.speedTrkBar.TabIndex = 30;
            this.speedTrkBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.speedTrkBar.Value = 5;
            this.speedTrkBar.Scroll += new System.EventHandler(this.SpeedTrkBar_Scroll);
            // 
            // watermarkLbl
            // 
            this.watermarkLbl.AutoSize = true;
            this.watermarkLbl.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.watermarkLbl.Location = new System.Drawing.Point(386, 423);
            this.watermarkLbl.Name = "watermarkLbl";
            this.watermarkLbl.Size = new System.Drawing.Size(114, 13);
            this.watermarkLbl.TabIndex = 31;
            this.watermarkLbl.Text = "Retro Adventure Archive";
            // 
            // speedLbl
            // 
            this.speedLbl.AutoSize = true;
            this.speedLbl.Location = new System.Drawing.Point(140, 407);
            this.speedLbl.Name = "speedLbl";
            this.speedLbl.Size = new System.Drawing.Size(41, 13);
            this.speedLbl.TabIndex = 32;
            this.speedLbl.Text = "Speed:";
            // 
            // picBoxCntxtMenu
            // 
            this.picBoxCntxtMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.picBoxCntxtMenuSaveImg,
            this.picBoxCntxtMenuSetAsTiledWallpaper,
            this.picBoxCntxtMenuSetAsCenteredWallpaper,
            this.picBoxCntxtMenuSetAsStretchedWallpaper});
            this.picBoxCntxtMenu.Name = "picBoxCntxtMenu";
            this.picBoxCntxtMenu.Size = new System.Drawing.Size(216, 114);
            // 
            // picBoxCntxtMenuSaveImg
            // 
            this.picBoxCntxtMenuSaveImg.Name = "picBoxCntxtMenuSaveImg";
            this.picBoxCntxtMenuSaveImg.Size = new System.Drawing.Size(215, 22);
            this.picBoxCntxtMenuSaveImg.Text = "Save Image";
            this.picBoxCntxtMenuSaveImg.Click += new System.EventHandler(this.PicBoxCntxtMenuSaveImg_Click);
            // 
            // picBoxCntxtMenuSetAsTiledWallpaper
            // 
            this.picBoxCntxtMenuSetAsTiledWallpaper.Name = "picBoxCntxtMenuSetAsTiledWallpaper";
            this.picBoxCntxtMenuSetAsTiledWallpaper.Size = new System.Drawing.Size(215, 22);
            this.picBoxCntxtMenuSetAsTiledWallpaper.Text = "Set As Tiled Wallpaper";
            this.picBoxCntxtMenuSetAsTiledWallpaper.Click += new System.EventHandler(this.PicBoxCntxtMenuSetAsTiledWallpaper_Click);
            // 
            // picBoxCntxtMenuSetAsCenteredWallpaper
            // 
            this.picBoxCntxtMenuSetAsCenteredWallpaper.Name = "picBoxCntxtMenuSetAsCenteredWallpaper";
            this.picBoxCntxtMenuSetAsCenteredWallpaper.Size = new System.Drawing.Size(215, 22);
            this.picBoxCntxtMenuSetAsCenteredWallpaper.Text = "Set As Centered Wallpaper";
            this.picBoxCntxtMenuSetAsCenteredWallpaper.Click += new System.EventHandler(this.PicBoxCntxtMenuSetAsCenteredWallpaper_Click);
            // 
            // picBoxCntxtMenuSetAsStretchedWallpaper
            // 
            this.picBoxCntxtMenuSetAsStretchedWallpaper.Name = "picBoxCntxtMenuSetAsStretchedWallpaper";
            this.picBoxCntxtMenuSetAsStretchedWallpaper.Size = new System.Drawing.Size(215, 22);
            this.picBoxCntxtMenuSetAsStretchedWallpaper.Text = "Set As Stretched Wallpaper";
            this.picBoxCntxtMenuSetAsStretchedWallpaper.Click += new System.EventHandler(this.PicBoxCntxtMenuSetAsStretchedWallpaper_Click);
            // 
            // MainFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 444);
            this.ContextMenuStrip = this.cntxtMenu;
            this.Controls.Add(this.speedLbl);
            this.Controls.Add(this.watermarkLbl);
            this.Controls.Add(this.speedTrkBar);
            this.Controls.Add(this.nextBtn);
            this.Controls.Add(this.stretchRB);
            this.Controls.Add(this.centerRB);
            this.Controls.Add(this.tileRB);
            this.Controls.Add(this.imgAsWallpaperLbl);
            this.Controls.Add(this.saveImgLbl);
            this.Controls.Add(this.previousBtn);
            this.Controls.Add(this.playBtn);
            this.Controls.Add(this.startBtn);
            this.Controls.Add(this.lastBtn);
            this.Controls.Add(this.picBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(528, 483);
            this.MinimumSize = new System.Drawing.Size(528, 483);
            this.Name = "MainFrm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "King\'s Quest VI Art";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Closed);
            this.Load += new System.EventHandler(this.Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.cntxtMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.speedTrkBar)).EndInit();
            this.picBoxCntxtMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
