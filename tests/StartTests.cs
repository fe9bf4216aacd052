/*
 * Starts the whole application through its non-public Program.Main and checks that startup shows
 * the skinned main window, closes the loading dialog and restores a saved task as a paused row. It
 * then tests skin loading against a temp skin folder with a generated four-colour sheet, and user
 * setting loading from saved, missing and unreadable files. FaceOptionTests replaces the loaded
 * skins and skin name in its constructor and restores the standard ones with Faces.Load in
 * Dispose; the settings tests call Faces.Load after loading Dark.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

using brileDex.Client.VideoDownLoader;
using brileDex.Controls;
using CommonClassLibrary;
using CustControls;
using FaceManager;
using ProjectInfoManager;
using PublicUntility;
using UserSettingInfoManager;
using Xunit;

namespace brileDex.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_OpensTheSkinnedWindow_ClosesTheLoadingDialog_RestoresSavedTasks()
        {
            // Site serves an update version equal to the program's own before Main starts.
            Site.WriteUpdateVersion(ReleaseInfo.Version);
            string output = Output.NewFolder();
            string partial = output + "Saved.mp4";
            // The first 500000 bytes of the media file stand as the partial download, and the task
            // records 1500000 as its size, so the restored bar must read 500000 of 1500000.
            File.WriteAllBytes(partial, File.ReadAllBytes(Site.File("media/sunset-640x360.mp4")).Take(500000).ToArray());
            // Same argument order as in the XmlHelper tests: URL, index 0, save path, can-load
            // True, download URL, size, title Saved, extension mp4 and length 42.
            XmlHelper.AddNode(output + "task.xml", "Task", "Task1", "", "", Site.Url("video.html"), "0", partial, "True",
                Site.Url("media/sunset-640x360.mp4"), "1500000", "Saved", "mp4", "42");

            // Main is non-public and static, so it is reached by reflection and run through
            // Ui.Start, which returns a Task the finally block waits on.
            Task main = Ui.Start(() => typeof(MainForm).Assembly.GetType("brileDex.Client.VideoDownLoader.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            try
            {
                MainForm form = null;
                // Waits until a MainForm exists and its list holds a row; ItemCount is read
                // through Invoke because the list belongs to the UI thread.
                Ui.WaitFor(() => (form = Application.OpenForms.OfType<MainForm>().FirstOrDefault()) != null
                                 && (bool)form.Invoke(new Func<bool>(() => Ui.Field<DownLoadListView>(form, "downLoadListView1").ItemCount > 0)));
                // The asserts run on the UI thread inside Invoke, which raises any failure again
                // on the test thread.
                form.Invoke(new Action(() =>
                {
                    Assert.Equal("brileDex Video Downloader", Ui.Field<DRMLabel>(form, "TitelLab").Text);
                    ImageButton paste = Ui.Field<ImageButton>(form, "PasteURL_Button");
                    Assert.Equal("Paste URL", paste.Text);
                    Assert.NotNull(paste.BackControlImage.NormalImage);
                    Assert.NotNull(Ui.Field<PictureBox>(form, "pic_main").Image);
                    Assert.True(Ui.Field<bool>(form, "isSetWorkPath"));
                    // No FrmProcess may still be open once the list is filled.
                    Assert.Empty(Application.OpenForms.OfType<FrmProcess>());

                    DownLoadListView list = Ui.Field<DownLoadListView>(form, "downLoadListView1");
                    DownLoadListItem row = Assert.Single(list._itemsList);
                    Assert.Equal(ParamLists.DownloadStatus.Paused, row.DownStatus);
                    Assert.Equal(500000, row.progressBar.Value);
                    Assert.Equal(1500000, row.progressBar.MaxValue);
                    form.Close();
                }));
            }
            finally
            {
                // A dialog left open would hold the UI thread that the other tests need.
                for (DateTime until = DateTime.Now.AddSeconds(30); !main.Wait(500) && DateTime.Now < until;)
                {
                    // Every 500 ms, for at most 30 seconds until Main returns, each open form is
                    // closed; the array copy is needed because closing changes OpenForms, and
                    // BeginInvoke queues each Close on the form's own thread without waiting.
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        open.BeginInvoke(new Action(open.Close));
                    }
                }
            }
        }
    }

    public class FaceOptionTests : IDisposable
    {
        /// <summary>
        /// A form with a control for each property setter type of a .skin file.
        /// </summary>
        private class FaceTestForm : FormBase
        {
            private Label label = new Label { Name = "label" };
            private ImageButton button = new ImageButton { Name = "button" };
            private Panel panel = new Panel { Name = "panel", Size = new Size(50, 50) };

            /// <summary>
            /// The form's Name picks the skin file: FaceTestForm matches the file the fixture
            /// writes, while any other name has none; the controls go into pic_main so the skin can
            /// find them by name.
            /// </summary>
            public FaceTestForm(string name)
            {
                Name = name;
                pic_main.Controls.AddRange(new Control[] { label, button, panel });
            }
        }

        /// <summary>
        /// The type of each property chooses how its text is parsed. Rectangles cut sheet.png as
        /// x,y,width,height: pic_main gets the second 10-pixel tile, and the button's 40-pixel
        /// strip is split into one tile per Sort entry, where a comma makes Down and Up share one
        /// tile, so Normal is red, Hover lime, Down and Up blue, Disable yellow. The Region lists
        /// points of the triangle 0,0 40,0 40,40, so 30,5 lies inside and 5,30 outside.
        /// </summary>
        private const string Skin = @"<Form>
  <Properties><Text>Skinned</Text></Properties>
  <Controls>
    <Control name=""pic_main"">
      <Properties>
        <Image type=""Image""><PictureName>sheet.png</PictureName><Rectangle>10,0,10,10</Rectangle></Image>
        <SizeMode type=""Enum"">Zoom</SizeMode>
        <Controls type=""List"" />
      </Properties>
    </Control>
    <Control name=""label"">
      <Properties>
        <ForeColor type=""Color"">#FF0000</ForeColor>
        <Font type=""Font""><Size>14</Size><Bold>true</Bold></Font>
        <Bounds type=""Rectangle"">5,6,70,20</Bounds>
      </Properties>
    </Control>
    <Control name=""button"">
      <Properties>
        <BackControlImage type=""ImageList""><PictureName>sheet.png</PictureName><Rectangle>0,0,40,10</Rectangle><Sort>NormalImage;HoverImage;DownImage,UpImage;DisableImage</Sort></BackControlImage>
      </Properties>
    </Control>
    <Control name=""panel"">
      <Properties><Region type=""Region"">0,0;40,0;40,40;</Region></Properties>
    </Control>
  </Controls>
</Form>";

        /// <summary>
        /// Tile colours from left to right; each tile is 10 by 10 pixels.
        /// </summary>
        private static readonly Color[] sheetColors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow };

        private readonly string skins = Path.Combine(Path.GetTempPath(), "brileDex-skins-" + Guid.NewGuid().ToString("N"));

        public FaceOptionTests()
        {
            Directory.CreateDirectory(Path.Combine(skins, "Plain"));
            File.WriteAllText(Path.Combine(skins, "Plain", "FaceTestForm.skin"), Skin);
            using (Bitmap sheet = new Bitmap(40, 10))
            {
                using (Graphics g = Graphics.FromImage(sheet))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        using (Brush brush = new SolidBrush(sheetColors[i]))
                        {
                            g.FillRectangle(brush, i * 10, 0, 10, 10);
                        }
                    }
                }
                sheet.Save(Path.Combine(skins, "Plain", "sheet.png"));
            }
            // The skin name differs from the folder Plain in case and by a trailing space, yet the
            // skin is found in the first test, so the lookup must accept both.
            FaceOption.LoadSkins(skins);
            UserSettingInfo.SettingInfo.SkinName = "plain ";
        }

        /// <summary>
        /// xUnit calls Dispose after each test; reloading the standard skins undoes the temp skins
        /// for the tests that follow.
        /// </summary>
        public void Dispose()
        {
            Faces.Load();
        }

        [Fact]
        public void LoadFaceForFormBase_SetsEveryPropertyTypeOfTheSkinFile()
        {
            Ui.OnStaThread(() =>
            {
                using (FaceTestForm form = new FaceTestForm("FaceTestForm"))
                {
                    FaceOption.LoadFaceForFormBase(form);
                    Assert.Equal("Skinned", form.Text);
                    PictureBox pic = Ui.Field<PictureBox>(form, "pic_main");
                    // Pixel 5,5 is lime because the rectangle 10,0,10,10 takes the second tile of
                    // the sheet.
                    Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)pic.Image).GetPixel(5, 5).ToArgb());
                    Assert.Equal(PictureBoxSizeMode.Zoom, pic.SizeMode);
                    Label label = Ui.Field<Label>(form, "label");
                    Assert.Equal(Color.Red.ToArgb(), label.ForeColor.ToArgb());
                    Assert.Equal(14f, label.Font.Size);
                    Assert.True(label.Font.Bold);
                    Assert.Equal(new Rectangle(5, 6, 70, 20), label.Bounds);
                    ImageButton.ImageType images = Ui.Field<ImageButton>(form, "button").BackControlImage;
                    Assert.Equal(Color.Red.ToArgb(), ((Bitmap)images.NormalImage).GetPixel(5, 5).ToArgb());
                    Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)images.HoverImage).GetPixel(5, 5).ToArgb());
                    Assert.Same(images.DownImage, images.UpImage);
                    Assert.Equal(Color.Yellow.ToArgb(), ((Bitmap)images.DisableImage).GetPixel(5, 5).ToArgb());
                    Region region = Ui.Field<Panel>(form, "panel").Region;
                    Assert.True(region.IsVisible(30, 5));
                    Assert.False(region.IsVisible(5, 30));
                }
            });
        }

        [Fact]
        public void LoadFaceForFormBase_LeavesAFormWithoutSkinFileAsItIs()
        {
            Ui.OnStaThread(() =>
            {
                using (FaceTestForm form = new FaceTestForm("NoSkinForm"))
                {
                    FaceOption.LoadFaceForFormBase(form);
                    // With no skin file for the form's name, pic_main keeps its null image.
                    Assert.Null(Ui.Field<PictureBox>(form, "pic_main").Image);
                }
            });
        }

        [Fact]
        public void SetSkin_RefusesASkinNameThatIsNotLoaded()
        {
            UserSettingInfo.SettingInfo.SkinName = "Missing";
            // The exact message text is compared, so its wording has to stay as it is.
            Exception error = Assert.Throws<Exception>(() => FaceOption.SetSkin(new Panel { Name = "FaceTestForm" }));
            Assert.Equal("Skin file not fould.", error.Message);
        }

        [Fact]
        public void LoadLanguages_NeedsAFolderWithLanguageFiles()
        {
            // A missing folder and an empty folder give different messages; the last call loads
            // the real languages again for the tests that follow.
            Assert.Equal("Language directory not fould.", Assert.Throws<Exception>(() => FaceOption.LoadLanguages(Path.Combine(skins, "none"))).Message);
            Directory.CreateDirectory(Path.Combine(skins, "empty"));
            Assert.Equal("Language files are damaged.", Assert.Throws<Exception>(() => FaceOption.LoadLanguages(Path.Combine(skins, "empty"))).Message);
            FaceOption.LoadLanguages(SysSettingInfo.LanguagesDirectory);
        }
    }

    public class UserSettingInfoTests
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "brileDex-settings-" + Guid.NewGuid().ToString("N") + ".xml");

        [Fact]
        public void LoadUserSettingInfo_ReadsTheSavedSettings()
        {
            // OutputDirectory is saved as elsewhere, yet after loading it must end in the default
            // Players folder, while the skin and language names come back as saved.
            UserSettingInfo.SettingInfoStruct saved = new UserSettingInfo.SettingInfoStruct { SkinName = "Dark", LanguageName = "fr_fr", OutputDirectory = "elsewhere" };
            FormatterFunc.SaveObj(file, saved);
            UserSettingInfo.LoadUserSettingInfo(file);
            Assert.Equal("Dark", UserSettingInfo.SettingInfo.SkinName);
            Assert.Equal("fr_fr", UserSettingInfo.SettingInfo.LanguageName);
            Assert.EndsWith("\\brileDex\\Video Downloader\\Players\\", UserSettingInfo.SettingInfo.OutputDirectory);
            // The loaded skin name is now Dark, so the standard skins are loaded again for the
            // tests that follow.
            Faces.Load();
        }

        [Fact]
        public void LoadUserSettingInfo_FallsBackToDefaultWithoutAReadableFile()
        {
            UserSettingInfo.SettingInfo.SkinName = "Dark";
            // With no file at this path the settings fall back to Default, en_us and the Players
            // folder, replacing the Dark set just before.
            UserSettingInfo.LoadUserSettingInfo(file);
            Assert.Equal("Default", UserSettingInfo.SettingInfo.SkinName);
            Assert.Equal("en_us", UserSettingInfo.SettingInfo.LanguageName);
            Assert.EndsWith("\\brileDex\\Video Downloader\\Players\\", UserSettingInfo.SettingInfo.OutputDirectory);

            // A file whose text is not saved settings gives the same fallback.
            File.WriteAllText(file, "not settings");
            UserSettingInfo.SettingInfo.SkinName = "Dark";
            UserSettingInfo.LoadUserSettingInfo(file);
            Assert.Equal("Default", UserSettingInfo.SettingInfo.SkinName);
        }
    }
}
