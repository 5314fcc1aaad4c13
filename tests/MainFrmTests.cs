/*
 * Exercises MainFrm end to end by creating and showing real forms, clicking its buttons, links and
 * menu items, and reading the results back through private fields, stored settings, saved files
 * and the registry. The helpers reach private state by reflection and pump the message loop while
 * waiting for delayed effects such as the slideshow timer. A timer answers modal save dialogs,
 * because it fires inside the dialog's own message loop. Settings.Default is shared by all tests,
 * so tests set or reload it before they act and read it back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using KQ6ArtPlayer;
using KQ6ArtPlayer.Properties;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// Drives MainFrm as a user would, under a real display (Xvfb).
/// </summary>
public class MainFrmTests
{
    [Fact]
    public void Start_shows_the_first_picture_with_first_and_previous_disabled()
    {
        using (MainFrm form = Open())
        {
            Assert.Equal(0, Shown(form));
            Assert.False(form.startBtn.Enabled);
            Assert.False(form.previousBtn.Enabled);
            Assert.True(form.nextBtn.Enabled);
        }
    }

    [Fact]
    public void Browse_steps_through_all_97_pictures_and_manages_the_buttons()
    {
        using (MainFrm form = Open())
        {
            // The set starts with picture 0 because the loop records a picture only after the
            // first Next click. The 100 clicks are more than the 97 pictures, so the extra clicks
            // on the last picture must leave index 96 shown.
            HashSet<Image> seen = new HashSet<Image> { Pictures()[0] };
            form.nextBtn.PerformClick();
            Assert.True(form.startBtn.Enabled && form.previousBtn.Enabled);
            for (int i = 0; i < 100; i++)
            {
                seen.Add(Field<PictureBox>(form, "picBox").Image);
                form.nextBtn.PerformClick();
            }

            Assert.Equal(97, seen.Count);
            Assert.Equal(96, Shown(form));

            // Going to the start and then to the end checks that Last jumps straight to index 96
            // and disables Play and Last there.
            form.startBtn.PerformClick();
            form.lastBtn.PerformClick();
            Assert.Equal(96, Shown(form));
            Assert.False(form.playBtn.Enabled || form.lastBtn.Enabled);

            form.previousBtn.PerformClick();
            Assert.Equal(95, Shown(form));
            Assert.True(form.playBtn.Enabled && form.lastBtn.Enabled);

            form.startBtn.PerformClick();
            Assert.Equal(0, Shown(form));
            Assert.False(form.startBtn.Enabled || form.previousBtn.Enabled);
        }
    }

    [Fact]
    public void Slideshow_plays_at_the_chosen_speed_pauses_and_stops_at_the_last_picture()
    {
        using (MainFrm form = Open())
        {
            System.Windows.Forms.Timer timer = Field<System.Windows.Forms.Timer>(form, "slideshowTimer");
            TrackBar speed = Field<TrackBar>(form, "speedTrkBar");

            // The two cases below both agree with 150 + 250 × value: speed 3 gives 150 + 750 = 900
            // ms, and speed 0 gives 150 ms.
            speed.Value = 3;
            form.playBtn.PerformClick();
            // The button text switches to ';' while the slideshow plays and back to '4' when it is
            // paused.
            Assert.Equal(";", form.playBtn.Text);
            Assert.Equal(900, timer.Interval);
            Assert.True(timer.Enabled);
            form.playBtn.PerformClick();
            Assert.Equal("4", form.playBtn.Text);
            Assert.False(timer.Enabled);

            // Starting from index 95, the slideshow must advance once and then turn its own timer
            // off at the last picture. PumpUntil runs the message loop so that the ticks are
            // delivered.
            speed.Value = 0;
            form.lastBtn.PerformClick();
            form.previousBtn.PerformClick();
            form.playBtn.PerformClick();
            Assert.Equal(150, timer.Interval);
            Assert.True(PumpUntil(() => !timer.Enabled));
            Assert.Equal(96, Shown(form));
        }
    }

    [Fact]
    public void Closing_saves_the_window_place_and_the_next_start_restores_it()
    {
        // Closing is the step that saves the window's place, so the form is closed directly here
        // and is not wrapped in a using block.
        MainFrm form = Open();
        form.Location = new Point(40, 50);
        form.Close();

        // Reload drops the in-memory values and reads the stored ones, so the asserts show that
        // the values were saved and not only set.
        Settings.Default.Reload();
        Assert.Equal(new Point(40, 50), Settings.Default.MainFrmLocation);
        Assert.False(Settings.Default.MainFrmSize.IsEmpty);
        using (MainFrm next = Open())
        {
            Assert.Equal(new Point(40, 50), next.Location);
        }
    }

    [Fact]
    public void Save_image_writes_a_png_and_remembers_the_folder()
    {
        // The first folder is the remembered one and the second is typed as a full path. A file in
        // the second folder and none in the first shows that the typed path was used.
        string first = TempDir(), second = TempDir();
        Settings.Default.lastBrowsePath = first;
        using (MainFrm form = Open())
        {
            // The answer must be scheduled before the click, because the click blocks inside the
            // modal dialog until the timer answers it.
            AnswerSaveDialog("Save", Path.Combine(second, "saved"));
            Click(Field<LinkLabel>(form, "saveImgLbl"));
            Assert.Empty(Directory.GetFiles(first));
            // The typed name has no extension, so a saved.png file shows that .png was appended.
            Assert.Equal(0xFFC0C0C0u, (uint)new Bitmap(Path.Combine(second, "saved.png")).GetPixel(0, 0).ToArgb());

            // With no name typed, the default name Pic0.png is kept. The file landing in the
            // second folder shows that the dialog opened in the folder remembered from the first
            // save.
            AnswerSaveDialog("Save", null);
            Field<PictureBox>(form, "picBox").ContextMenuStrip.Items[0].PerformClick();
            Assert.True(File.Exists(Path.Combine(second, "Pic0.png")));
        }

        Settings.Default.Reload();
        Assert.Equal(second, Settings.Default.lastBrowsePath);
    }

    [Fact]
    public void Save_image_cancelled_writes_nothing_and_keeps_the_folder()
    {
        string folder = TempDir();
        Settings.Default.lastBrowsePath = folder;
        using (MainFrm form = Open())
        {
            // Cancel must leave the folder empty and the remembered path unchanged.
            AnswerSaveDialog("Cancel", null);
            Field<PictureBox>(form, "picBox").ContextMenuStrip.Items[0].PerformClick();
        }

        Assert.Empty(Directory.GetFiles(folder));
        Assert.Equal(folder, Settings.Default.lastBrowsePath);
    }

    [Fact]
    public void Clear_settings_resets_them_closes_and_starts_the_program_again()
    {
        // Values that differ from the defaults are saved first, so that the reset to defaults can
        // be seen.
        Settings.Default.MainFrmLocation = new Point(40, 50);
        Settings.Default.lastBrowsePath = TempDir();
        Settings.Default.Save();
        // Processes recorded before opening the form let the restarted program be found as the one
        // id not in this list.
        int[] before = Instances();
        MainFrm form = Open();

        form.ContextMenuStrip.Items[0].PerformClick();

        Assert.True(form.IsDisposed);
        Settings.Default.Reload();
        Assert.True(Settings.Default.MainFrmLocation.IsEmpty);
        Assert.Equal(string.Empty, Settings.Default.lastBrowsePath);
        int[] started = null;
        // The restart does not happen at once, so the loop polls until exactly one new process
        // appears. That process is then killed so it does not outlive the test.
        Assert.True(PumpUntil(() => (started = Instances().Except(before).ToArray()).Length == 1));
        Process.GetProcessById(started[0]).Kill();
    }

    [Fact]
    public void Set_as_wallpaper_saves_the_shown_picture_and_sets_the_chosen_style()
    {
        using (MainFrm form = Open())
        {
            form.nextBtn.PerformClick();
            Field<RadioButton>(form, "tileRB").Checked = true;

            Click(Field<LinkLabel>(form, "imgAsWallpaperLbl"));

            // The file name follows the index of the shown picture, here Pic1.png after one Next
            // click.
            string file = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Microsoft\\Windows\\Themes\\Pic1.png";
            Assert.Equal(new Size(512, 365), new Bitmap(file).Size);
            Assert.Equal(new[] { "0", "1" }, DesktopStyle());
        }
    }

    [Fact]
    public void Wallpaper_styles_from_the_picture_menu_reach_the_registry()
    {
        using (MainFrm form = Open())
        {
            // Menu items 1, 2 and 3 must produce the tiled, centered and stretched registry
            // values, in that order.
            ToolStripItemCollection menu = Field<PictureBox>(form, "picBox").ContextMenuStrip.Items;
            form.lastBtn.PerformClick();
            menu[1].PerformClick();
            Assert.Equal(new[] { "0", "1" }, DesktopStyle());
            menu[2].PerformClick();
            Assert.Equal(new[] { "0", "0" }, DesktopStyle());
            menu[3].PerformClick();
            Assert.Equal(new[] { "2", "0" }, DesktopStyle());
        }
    }

    /// <summary>
    /// Show followed by one DoEvents lets the pending startup messages run, so tests see the form
    /// after its startup handlers.
    /// </summary>
    private static MainFrm Open()
    {
        MainFrm form = new MainFrm();
        form.Show();
        Application.DoEvents();
        return form;
    }

    private static T Field<T>(object owner, string name)
    {
        // Passing a Type reads a static field with a null target, and any other object reads its
        // instance field. An unknown name makes GetField return null, so the call throws.
        Type type = owner as Type ?? owner.GetType();
        return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(owner is Type ? null : owner);
    }

    private static List<Image> Pictures()
    {
        return Field<List<Image>>(typeof(MainFrm), "imageLst");
    }

    private static int Shown(MainFrm form)
    {
        // IndexOf compares Image references, so a picture that is not one of the objects in
        // imageLst gives -1.
        return Pictures().IndexOf(Field<PictureBox>(form, "picBox").Image);
    }

    private static bool PumpUntil(Func<bool> done)
    {
        // Polls up to 1000 times with 10 ms sleeps, about 10 seconds in all. It returns the final
        // check, so a timeout yields false.
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }

        return done();
    }

    private static void Click(LinkLabel link)
    {
        // Raises LinkClicked for the first link through the protected OnLinkClicked, as a real
        // click would.
        typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
    }

    /// <summary>
    /// Answers the next modal save dialog: types the file name, if any, then clicks the button.
    /// </summary>
    private static void AnswerSaveDialog(string button, string fileName)
    {
        // Ticks run on the UI thread, even inside the modal dialog's message loop, and that is
        // when the test can reach the dialog.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // The dialog is any open form other than MainFrm. Until one appears, the tick returns
            // and the check is repeated on the next tick.
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is MainFrm));
            if (dialog == null)
            {
                return;
            }

            // Disposing the timer stops further ticks, so the dialog is answered only once.
            timer.Dispose();
            if (fileName != null)
            {
                // The name goes into the first combo box that accepts typed text, and DropDownList
                // boxes are skipped.
                Controls<ComboBox>(dialog).First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = fileName;
            }

            Controls<Button>(dialog).First(b => b.Text == button).PerformClick();
        };
        timer.Start();
    }

    private static IEnumerable<T> Controls<T>(Control parent)
    {
        // Recurses depth first and yields a control's descendants before the control itself.
        return parent.Controls.Cast<Control>().SelectMany(c => Controls<T>(c).Concat(new[] { c }.OfType<T>()));
    }

    private static string TempDir()
    {
        // Each call creates a new, empty folder with a random name under the temp path.
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    }

    private static int[] Instances()
    {
        // Finds running ArtPlayer.exe programs by reading the /proc command line of each mono-sgen
        // process, so it depends on Linux and Mono.
        return Process.GetProcessesByName("mono-sgen").Where(p => File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("ArtPlayer.exe")).Select(p => p.Id).ToArray();
    }

    private static string[] DesktopStyle()
    {
        // Returns WallpaperStyle and then TileWallpaper, the same pair that Wallpaper.Set writes.
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop"))
        {
            return new[] { (string)key.GetValue("WallpaperStyle"), (string)key.GetValue("TileWallpaper") };
        }
    }
}
