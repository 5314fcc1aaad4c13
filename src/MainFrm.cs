/*
 * Shows 97 embedded artwork images one at a time in a picture box and lets the user step through
 * them, run a timed slideshow, save the shown image as a PNG, or write it to disk and pass it to
 * Wallpaper.Set. State is shared through static fields: the image list filled by LoadImages during
 * Form_Load, the current index, the last wallpaper index and a reset flag. Handlers that need the
 * current position recompute it by finding picBox.Image in the list, then navigation handlers and
 * the timer call ManageButtons to update which buttons are enabled. Clearing settings sets the
 * reset flag and closes the form, so Form_Closing skips saving and Form_Closed launches the
 * program again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using KQ6ArtPlayer.Properties;

namespace KQ6ArtPlayer
{
    public partial class MainFrm : Form
    {
        public MainFrm()
        {
            //// Initializes the GUI.
            this.InitializeComponent();
        }

        /// <summary>
        /// Filled once by LoadImages with Pic00 to Pic96, so valid indices run from 0 to 96.
        /// Lookups use IndexOf, which matches Image instances by reference, so only images taken
        /// from this list are found.
        /// </summary>
        private static List<Image> imageLst = new List<Image>();
        /// <summary>
        /// Working copy of the shown image's position, overwritten from IndexOf before each use. It
        /// is -1 when picBox.Image is not one of the listed instances.
        /// </summary>
        private static int imgIndex = 0;
        /// <summary>
        /// Style handed to Wallpaper.Set by the link-label handler. It is reassigned from the radio
        /// buttons on each click, so its initial value only matters if no radio button is checked.
        /// </summary>
        private static Wallpaper.Style stl = Wallpaper.Style.Tiled;
        /// <summary>
        /// Index of the image last written to the Themes folder. Starting at -1 makes the first
        /// wallpaper request always write the file; repeating the request for the same image reuses
        /// the file already written.
        /// </summary>
        private static int wallpaperIndex = -1;
        /// <summary>
        /// Full path of the PNG last passed to Wallpaper.Set, rebuilt from imgIndex on each
        /// wallpaper request.
        /// </summary>
        private static string file = null;
        /// <summary>
        /// Set only by the Clear Settings item and read by both closing handlers to skip saving
        /// settings and to restart the program.
        /// </summary>
        private static bool reset = false;

        /// <summary>
        /// MainForm Load event handler.
        /// Initializes the form location, size and UI elements.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            //// User settings are loaded.
            if (!Settings.Default.MainFrmLocation.IsEmpty)
            {
                // Point.IsEmpty is true only for (0,0), so a window saved exactly at the screen
                // origin is treated as unset and falls back to centering.
                this.Location = Settings.Default.MainFrmLocation;
            }
            else
            {
                this.StartPosition = FormStartPosition.CenterScreen;
            }

            // A zero size counts as unset. Any restored size is still held by the fixed minimum
            // and maximum sizes of 528x483 set in InitializeComponent.
            if (!Settings.Default.MainFrmSize.IsEmpty)
            {
                this.Size = Settings.Default.MainFrmSize;
            }

            //// Loads all .png to memory.
            this.LoadImages();

            //// Initializes user settings.
            this.picBox.Image = imageLst[0];
            // The first image is shown, so there is nothing to go back to. Play and last keep
            // their designer default of enabled.
            this.startBtn.Enabled = false;
            this.previousBtn.Enabled = false;
        }

        /// <summary>
        /// MainFrm FormClosing event handler.
        /// Saves settings before exit unless the reset to default method was used.
        /// </summary>
        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            //// Settings are saved.
            Settings.Default.MainFrmLocation = this.Location;
            // Location and size are always copied into Settings, but they reach disk only through
            // the Save call below.
            Settings.Default.MainFrmSize = this.Size;

            //// If reset to default.
            if (reset == false)
            {
                // After CntxtMenuClearSettings has called Settings.Default.Reset, saving here
                // would write the current window location and size back over the defaults, so the
                // save is skipped when reset is true.
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// MainFrm FormClosed event handler.
        /// If reset clicked, restarts application.
        /// </summary>
        private void Form_Closed(object sender, FormClosedEventArgs e)
        {
            //// If reset was clicked.
            if (reset)
            {
                // The flag is cleared before relaunching. The new process starts with reset false
                // anyway because the field is static and initialised to false.
                reset = false;
                // Path of the running executable, used to start a fresh copy that loads the
                // default settings.
                string app = Assembly.GetExecutingAssembly().Location;
                try
                {
                    // Any failure to start the new process is swallowed by the empty catch, so the
                    // application just closes.
                    Process.Start(app);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// StartBtn Click event handler.
        /// Shows the first .png in the slideshow.
        /// </summary>
        private void StartBtn_Click(object sender, EventArgs e)
        {
            // Jumps straight to index 0 without reading the current position. ManageButtons then
            // disables start and previous.
            this.picBox.Image = imageLst[0];
            this.ManageButtons();
        }

        /// <summary>
        /// PreviousBtn Click event handler.
        /// Decreases the slideshow number.
        /// </summary>
        private void PreviousBtn_Click(object sender, EventArgs e)
        {
            // For example, if the shown image is at index 5, this yields 5 and index 4 is shown.
            // At 0, or at -1 for an unlisted image, nothing changes.
            imgIndex = imageLst.IndexOf(this.picBox.Image);
            if (imgIndex > 0)
            {
                this.picBox.Image = imageLst[imgIndex - 1];
            }

            // Called even when the image did not change, so the button states always match the
            // shown index.
            this.ManageButtons();
        }

        /// <summary>
        /// PlayBtn Click event handler.
        /// Starts/stops the slideshow timer.
        /// </summary>
        private void PlayBtn_Click(object sender, EventArgs e)
        {
            //// Starts timer.
            if (this.playBtn.Text == "4")
            {
                // The scroll handler is called with null arguments to copy the trackbar's current
                // value into the timer interval before the first tick. Without it, the designer
                // interval of 5 ms stays in effect until the user moves the bar.
                this.SpeedTrkBar_Scroll(null, null);
                this.slideshowTimer.Start();
                // The button text doubles as the play state. Play tests it on each click, and
                // SlideshowTimer_Tick sets it back when the slideshow reaches the end.
                this.playBtn.Text = ";";
            }
            else if (this.playBtn.Text == ";")
            {
                //// Stops timer.
                this.slideshowTimer.Stop();
                // Restores the text the Play branch tests for, so the next click starts the timer
                // again.
                this.playBtn.Text = "4";
            }
        }

        /// <summary>
        /// NextBtn Click event handler.
        /// Increases the slideshow number..
        /// </summary>
        private void NextBtn_Click(object sender, EventArgs e)
        {
            // 96 is the last valid index of the 97-image list. Below it, the next image is shown;
            // for example 3 moves to 4. An unlisted image (-1) moves to index 0.
            imgIndex = imageLst.IndexOf(this.picBox.Image);
            if (imgIndex < 96)
            {
                this.picBox.Image = imageLst[imgIndex + 1];
            }

            this.ManageButtons();
        }

        /// <summary>
        /// LastBtn Click event handler.
        /// Shows the last .png in the slideshow.
        /// </summary>
        private void LastBtn_Click(object sender, EventArgs e)
        {
            // Index 96 is the last entry added by LoadImages. ManageButtons then disables play and
            // last and enables start and previous.
            this.picBox.Image = imageLst[96];
            this.ManageButtons();
        }

        /// <summary>
        /// SpeedTrkBar Scroll event handler.
        /// Adjusts the slideshow interval with the speed trackbar.
        /// </summary>
        private void SpeedTrkBar_Scroll(object sender, EventArgs e)
        {
            if (this.speedTrkBar.Value != 0)
            {
                // The interval is in milliseconds and grows with the bar value. For example, the
                // designer default of 5 gives 1500 ms, and 10, the default TrackBar maximum, gives
                // 3000 ms.
                this.slideshowTimer.Interval = this.speedTrkBar.Value * 300;
            }
            else
            {
                // A value of 0 would give a zero interval, which Timer does not accept, so the
                // fastest setting uses 150 ms.
                this.slideshowTimer.Interval = 150;
            }
        }

        /// <summary>
        /// ImgAsWallpaperLbl LinkClicked event handler.
        /// Sets image as desktop wallpaper.
        /// </summary>
        private void ImgAsWallpaperLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The image is written under LocalApplicationData\Microsoft\Windows\Themes as Pic plus
            // the index, for example Pic12.png for index 12.
            imgIndex = imageLst.IndexOf(this.picBox.Image);
            // The file is written only when the image differs from the last one used as wallpaper.
            // Repeated clicks on the same image reuse the existing file.
            if (wallpaperIndex != imgIndex)
            {
                this.picBox.Image.Save(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Windows\\Themes\\Pic" + imgIndex + ".png");
            }

            // The same path is rebuilt whether or not the file was just written, because
            // Wallpaper.Set is always called below.
            file = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Windows\\Themes\\Pic" + imgIndex + ".png";
            wallpaperIndex = imgIndex;

            // The three radio buttons share the form as container, so at most one is checked.
            // Centered is checked by default in the designer.
            if (this.tileRB.Checked)
            {
                stl = Wallpaper.Style.Tiled;
            }

            if (this.centerRB.Checked)
            {
                stl = Wallpaper.Style.Centered;
            }

            if (this.stretchRB.Checked)
            {
                stl = Wallpaper.Style.Stretched;
            }

            // Same sequence as SetAsWallpaper, except that the style comes from the radio buttons
            // instead of a parameter.
            Wallpaper.Set(new Uri(file), stl);
        }

        /// <summary>
        /// SaveImgLbl LinkClicked event handler.
        /// Saves image to save location.
        /// </summary>
        private void SaveImgLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Used only for the suggested file name, for example Pic7 for index 7.
            imgIndex = imageLst.IndexOf(this.picBox.Image);

            string imageName = "Pic" + imgIndex;

            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.DefaultExt = "*.png";
            saveFileDialog.Filter = "PNG Files|*.png";

            // A folder remembered from an earlier save takes priority. Otherwise, if the dialog's
            // initial directory does not exist, the dialog opens in the user's Pictures folder.
            if (!string.IsNullOrEmpty(Settings.Default.lastBrowsePath))
            {
                saveFileDialog.InitialDirectory = Settings.Default.lastBrowsePath;
            }
            else if (!Directory.Exists(saveFileDialog.InitialDirectory))
            {
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }

            saveFileDialog.Title = "Save Image";
            saveFileDialog.AddExtension = true;
            // This replaces the Filter set above and adds an All Files choice.
            saveFileDialog.Filter = "PNG Files|*.png|All Files|*.*";
            saveFileDialog.FileName = imageName;

            // Cancel disposes the dialog and returns before any setting is changed or file is
            // written.
            if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                saveFileDialog.Dispose();
                return;
            }

            // The chosen folder is saved at once, so the next dialog opens there even if the image
            // write below throws.
            Settings.Default.lastBrowsePath = Path.GetDirectoryName(saveFileDialog.FileName);
            Settings.Default.Save();

            // The image is encoded as PNG whatever extension the user typed.
            this.picBox.Image.Save(saveFileDialog.FileName, ImageFormat.Png);
            saveFileDialog.Dispose();
        }

        /// <summary>
        /// CntxtMenuClearSettings Click handler.
        /// Deletes user settings.
        /// </summary>
        private void CntxtMenuClearSettings_Click(object sender, EventArgs e)
        {
            // Reset restores the defaults. The flag then makes Form_Closing skip its save and
            // Form_Closed start a new instance.
            Settings.Default.Reset();
            reset = true;
            this.Close();
        }

        /// <summary>
        /// PicBoxCntxtMenuSaveImg Click event handler.
        /// Saves artwork to file.
        /// </summary>
        private void PicBoxCntxtMenuSaveImg_Click(object sender, EventArgs e)
        {
            // The context-menu item runs the same steps as the Save Image link label.
            this.SaveImg();
        }

        /// <summary>
        /// PicBoxCntxtMenuSetAsTiledWallpaper Click event handler.
        /// Sets artwork as tiled wallpaper.
        /// </summary>
        private void PicBoxCntxtMenuSetAsTiledWallpaper_Click(object sender, EventArgs e)
        {
            // The style comes from the menu item, not from the radio buttons.
            this.SetAsWallpaper(Wallpaper.Style.Tiled);
        }

        /// <summary>
        /// PicBoxCntxtMenuSetAsCenteredWallpaper Click event handler.
        /// Sets artwork as centered wallpaper.
        /// </summary>
        private void PicBoxCntxtMenuSetAsCenteredWallpaper_Click(object sender, EventArgs e)
        {
            this.SetAsWallpaper(Wallpaper.Style.Centered);
        }

        /// <summary>
        /// PicBoxCntxtMenuSetAsStretchedWallpaper Click event handler.
        /// Sets artwork as stretched wallpaper.
        /// </summary>
        private void PicBoxCntxtMenuSetAsStretchedWallpaper_Click(object sender, EventArgs e)
        {
            this.SetAsWallpaper(Wallpaper.Style.Stretched);
        }

        /// <summary>
        /// Loads artwork images to memory.
        /// </summary>
        private void LoadImages()
        {
            // Insertion order defines the indices used by every handler. Pic00 is index 0 and
            // Pic96 is index 96, which matches the hard-coded bound 96 elsewhere.
            imageLst.Add(Resources.Pic00);
            imageLst.Add(Resources.Pic01);
            imageLst.Add(Resources.Pic02);
            imageLst.Add(Resources.Pic03);
            imageLst.Add(Resources.Pic04);
            imageLst.Add(Resources.Pic05);
            imageLst.Add(Resources.Pic06);
            imageLst.Add(Resources.Pic07);
            imageLst.Add(Resources.Pic08);
            imageLst.Add(Resources.Pic09);
            imageLst.Add(Resources.Pic10);
            imageLst.Add(Resources.Pic11);
            imageLst.Add(Resources.Pic12);
            imageLst.Add(Resources.Pic13);
            imageLst.Add(Resources.Pic14);
            imageLst.Add(Resources.Pic15);
            imageLst.Add(Resources.Pic16);
            imageLst.Add(Resources.Pic17);
            imageLst.Add(Resources.Pic18);
            imageLst.Add(Resources.Pic19);
            imageLst.Add(Resources.Pic20);
            imageLst.Add(Resources.Pic21);
            imageLst.Add(Resources.Pic22);
            imageLst.Add(Resources.Pic23);
            imageLst.Add(Resources.Pic24);
            imageLst.Add(Resources.Pic25);
            imageLst.Add(Resources.Pic26);
            imageLst.Add(Resources.Pic27);
            imageLst.Add(Resources.Pic28);
            imageLst.Add(Resources.Pic29);
            imageLst.Add(Resources.Pic30);
            imageLst.Add(Resources.Pic31);
            imageLst.Add(Resources.Pic32);
            imageLst.Add(Resources.Pic33);
            imageLst.Add(Resources.Pic34);
            imageLst.Add(Resources.Pic35);
            imageLst.Add(Resources.Pic36);
            imageLst.Add(Resources.Pic37);
            imageLst.Add(Resources.Pic38);
            imageLst.Add(Resources.Pic39);
            imageLst.Add(Resources.Pic40);
            imageLst.Add(Resources.Pic41);
            imageLst.Add(Resources.Pic42);
            imageLst.Add(Resources.Pic43);
            imageLst.Add(Resources.Pic44);
            imageLst.Add(Resources.Pic45);
            imageLst.Add(Resources.Pic46);
            imageLst.Add(Resources.Pic47);
            imageLst.Add(Resources.Pic48);
            imageLst.Add(Resources.Pic49);
            imageLst.Add(Resources.Pic50);
            imageLst.Add(Resources.Pic51);
            imageLst.Add(Resources.Pic52);
            imageLst.Add(Resources.Pic53);
            imageLst.Add(Resources.Pic54);
            imageLst.Add(Resources.Pic55);
            imageLst.Add(Resources.Pic56);
            imageLst.Add(Resources.Pic57);
            imageLst.Add(Resources.Pic58);
            imageLst.Add(Resources.Pic59);
            imageLst.Add(Resources.Pic60);
            imageLst.Add(Resources.Pic61);
            imageLst.Add(Resources.Pic62);
            imageLst.Add(Resources.Pic63);
            imageLst.Add(Resources.Pic64);
            imageLst.Add(Resources.Pic65);
            imageLst.Add(Resources.Pic66);
            imageLst.Add(Resources.Pic67);
            imageLst.Add(Resources.Pic68);
            imageLst.Add(Resources.Pic69);
            imageLst.Add(Resources.Pic70);
            imageLst.Add(Resources.Pic71);
            imageLst.Add(Resources.Pic72);
            imageLst.Add(Resources.Pic73);
            imageLst.Add(Resources.Pic74);
            imageLst.Add(Resources.Pic75);
            imageLst.Add(Resources.Pic76);
            imageLst.Add(Resources.Pic77);
            imageLst.Add(Resources.Pic78);
            imageLst.Add(Resources.Pic79);
            imageLst.Add(Resources.Pic80);
            imageLst.Add(Resources.Pic81);
            imageLst.Add(Resources.Pic82);
            imageLst.Add(Resources.Pic83);
            imageLst.Add(Resources.Pic84);
            imageLst.Add(Resources.Pic85);
            imageLst.Add(Resources.Pic86);
            imageLst.Add(Resources.Pic87);
            imageLst.Add(Resources.Pic88);
            imageLst.Add(Resources.Pic89);
            imageLst.Add(Resources.Pic90);
            imageLst.Add(Resources.Pic91);
            imageLst.Add(Resources.Pic92);
            imageLst.Add(Resources.Pic93);
            imageLst.Add(Resources.Pic94);
            imageLst.Add(Resources.Pic95);
            imageLst.Add(Resources.Pic96);
        }

        /// <summary>
        /// Saves the current artwork to file.
        /// </summary>
        private void SaveImg()
        {
            // Same steps as SaveImgLbl_LinkClicked: suggest PicN as the name, remember the chosen
            // folder, and write the shown image as PNG.
            imgIndex = imageLst.IndexOf(this.picBox.Image);

            string imageName = "Pic" + imgIndex;

            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.DefaultExt = "*.png";
            saveFileDialog.Filter = "PNG Files|*.png";

            if (!string.IsNullOrEmpty(Settings.Default.lastBrowsePath))
            {
                saveFileDialog.InitialDirectory = Settings.Default.lastBrowsePath;
            }
            else if (!Directory.Exists(saveFileDialog.InitialDirectory))
            {
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }

            saveFileDialog.Title = "Save Image";
            saveFileDialog.AddExtension = true;
            saveFileDialog.Filter = "PNG Files|*.png|All Files|*.*";
            saveFileDialog.FileName = imageName;

            if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                saveFileDialog.Dispose();
                return;
            }

            Settings.Default.lastBrowsePath = Path.GetDirectoryName(saveFileDialog.FileName);
            Settings.Default.Save();

            this.picBox.Image.Save(saveFileDialog.FileName, ImageFormat.Png);
            saveFileDialog.Dispose();
        }

        /// <summary>
        /// Sets artwork as wallpaper.
        /// </summary>
        private void SetAsWallpaper(Wallpaper.Style stl)
        {
            // Writes the current image to the Themes folder unless it was the last one written,
            // records it in wallpaperIndex, and passes the file URI and the requested style to
            // Wallpaper.Set.
            imgIndex = imageLst.IndexOf(this.picBox.Image);
            if (wallpaperIndex != imgIndex)
            {
                this.picBox.Image.Save(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Windows\\Themes\\Pic" + imgIndex + ".png");
            }

            file = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Windows\\Themes\\Pic" + imgIndex + ".png";
            wallpaperIndex = imgIndex;

            Wallpaper.Set(new Uri(file), stl);
        }

        /// <summary>
        /// Enables/disables buttons depending on which artwork is shown.
        /// </summary>
        private void ManageButtons()
        {
            //// First artwork.
            imgIndex = imageLst.IndexOf(this.picBox.Image);
            // Index 0 disables start and previous. Index 1 enables them. For higher indices below
            // 96 they keep their current state; for example moving from 1 to 2 leaves them
            // enabled.
            if (imgIndex == 0)
            {
                this.startBtn.Enabled = false;
                this.previousBtn.Enabled = false;
            }
            else if (imgIndex <= 1)
            {
                this.startBtn.Enabled = true;
                this.previousBtn.Enabled = true;
            }

            //// Last artwork.
            if (imgIndex == 96)
            {
                // At the last image, play and last are disabled. Start and previous are enabled
                // because the view can be reached directly from index 0 through LastBtn_Click.
                this.playBtn.Enabled = false;
                this.lastBtn.Enabled = false;
                this.startBtn.Enabled = true;
                this.previousBtn.Enabled = true;
            }
            else if (imgIndex < 96)
            {
                // For any index below 96, including -1 for an unlisted image, play and last are
                // re-enabled.
                this.playBtn.Enabled = true;
                this.lastBtn.Enabled = true;
            }
        }

        /// <summary>
        /// SlideshowTimer Tick event handler.
        /// Increases the slideshow number at every timer tick event.
        /// </summary>
        private void SlideshowTimer_Tick(object sender, EventArgs e)
        {
            // Advances one image per tick. For example, at 95 the tick shows 96 but leaves
            // imgIndex at 95, so the stop below waits for the next tick.
            imgIndex = imageLst.IndexOf(this.picBox.Image);
            if (imgIndex < 96)
            {
                this.picBox.Image = imageLst[imgIndex + 1];
            }

            if (imgIndex == 96)
            {
                // Stops the timer only when a tick starts at index 96. The play button text is
                // reset here so the next click starts the slideshow again.
                this.slideshowTimer.Stop();
                this.playBtn.Text = "4";
            }

            // Updates the buttons after each tick, including disabling play once index 96 is
            // shown.
            this.ManageButtons();
        }
    }
}
