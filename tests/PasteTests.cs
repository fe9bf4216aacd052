/*
 * Tests of pasting URLs into the download list against pages served by Site. ListForm hosts a
 * DownLoadListView on a shown form on an STA thread with the skins loaded, and its Paste adds a
 * row and blocks until that row's parse ends, so each test can assert on a settled row. The tests
 * share static ParamLists state (IsOneKey, oneKeyIndex, VideoUrl); oneKeyIndex is set back to 2
 * after the preset test. The last test drives the paste button of a full MainForm and closes the
 * message box it raises with a timer.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using brileDex.Client.VideoDownLoader;
using brileDex.Controls;
using PublicUntility;
using Xunit;

namespace brileDex.Tests
{
    /// <summary>
    /// A shown form holding a DownLoadListView, as MainForm holds it, with the skins loaded.
    /// </summary>
    internal static class ListForm
    {
        /// <summary>
        /// Runs body on an STA thread once the skins are loaded and the form is shown, so the list
        /// has a live window while body runs; the using block still disposes the form if body
        /// throws before Close.
        /// </summary>
        public static void Run(Action<DownLoadListView> body)
        {
            Ui.OnStaThread(() =>
            {
                Faces.Load();
                using (Form form = new Form { ClientSize = new Size(760, 500) })
                {
                    DownLoadListView list = new DownLoadListView { Dock = DockStyle.Fill };
                    form.Controls.Add(list);
                    form.Show();
                    body(list);
                    form.Close();
                }
            });
        }

        /// <summary>
        /// Adds url as a pasted row and waits for its parse to end.
        /// </summary>
        public static DownLoadListItem Paste(DownLoadListView list, string url)
        {
            list.AddItem(url, false);
            // The new row is taken as the last entry of _itemsList, so this relies on AddItem
            // appending to the end of that list.
            DownLoadListItem row = list._itemsList.Last();
            // Waits only until the state leaves Parsing, so the caller gets the row whether it
            // ended Success or Failed and must assert which one it expects.
            Ui.WaitFor(() => row.ParseState != ParamLists.ParseStatus.Parsing);
            return row;
        }
    }

    public class PasteTests
    {
        [Fact]
        public void AddItem_ParsesThePage_AndEachPresetPicksItsQuality()
        {
            // NewFolder returns the output folder with a trailing separator, which is why the save
            // path check below appends DirectorySeparatorChar to the row's directory.
            string output = Output.NewFolder();
            ParamLists.IsOneKey = false;
            ListForm.Run(list =>
            {
                // Four slots let presets 1 to 3 index the array directly; slot 0 stays 0 and is
                // dropped by Skip(1) in the final check.
                int[] heights = new int[4];
                foreach (int preset in new[] { 1, 2, 3 })
                {
                    ParamLists.oneKeyIndex = preset;
                    DownLoadListItem row = ListForm.Paste(list, Site.Url("video.html"));
                    Assert.Equal(ParamLists.ParseStatus.Success, row.ParseState);
                    Assert.Equal("Sunset over the bay", row.VideoInfo.VideoTitle);
                    Assert.NotNull(row.ThumbnailImage);
                    // The expected size is the length of the served file that has the download
                    // URL's file name; a URL ending in x.mp4 is compared with
                    // Site.File("media/x.mp4").
                    Assert.Equal(new FileInfo(Site.File("media/" + Path.GetFileName(row.VideoInfo.DownloadUrl))).Length, row.VideoInfo.VideoSize);
                    Assert.Equal(output, Path.GetDirectoryName(row.VideoSavePath) + Path.DirectorySeparatorChar);
                    Assert.EndsWith(".mp4", row.VideoSavePath);
                    Assert.Equal(ParamLists.DownloadStatus.None, row.DownStatus);
                    heights[preset] = row.VideoInfo.DimensionHeight;
                }
                // Preset 1 must give 720, preset 2 gives 480 and preset 3 gives 360.
                Assert.Equal(new[] { 720, 480, 360 }, heights.Skip(1));
            });
            // Sets the shared preset back to 2 after the loop has run.
            ParamLists.oneKeyIndex = 2;
        }

        [Fact]
        public void AddItem_FollowsAJumpPageToItsVideo()
        {
            Output.NewFolder();
            ListForm.Run(list =>
            {
                // The direct page's row is the reference: the jump page's row must end with the
                // same download URL and title.
                DownLoadListItem direct = ListForm.Paste(list, Site.Url("video.html"));
                DownLoadListItem jumped = ListForm.Paste(list, Site.Url("jump.html"));
                Assert.Equal(ParamLists.ParseStatus.Success, jumped.ParseState);
                Assert.Equal(direct.VideoInfo.DownloadUrl, jumped.VideoInfo.DownloadUrl);
                Assert.Equal(direct.VideoInfo.VideoTitle, jumped.VideoInfo.VideoTitle);
                Assert.NotNull(jumped.ThumbnailImage);
            });
        }

        [Fact]
        public void AddItem_FailsAPageWithoutVideo()
        {
            Output.NewFolder();
            ListForm.Run(list =>
            {
                // A page with no video ends Failed and leaves both the download URL and the save
                // path null.
                DownLoadListItem row = ListForm.Paste(list, Site.Url("novideo.html"));
                Assert.Equal(ParamLists.ParseStatus.Failed, row.ParseState);
                Assert.Null(row.VideoInfo.DownloadUrl);
                Assert.Null(row.VideoSavePath);
            });
        }

        [Fact]
        public void PasteButton_AddsTheClipboardsUrl_AndAsksForOneWhenEmpty()
        {
            Output.NewFolder();
            Ui.OnStaThread(() =>
            {
                Faces.Load();
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    // Ui.Field reads fields by name, so these strings must match MainForm's field
                    // names.
                    DownLoadListView list = Ui.Field<DownLoadListView>(form, "downLoadListView1");
                    ImageButton paste = Ui.Field<ImageButton>(form, "PasteURL_Button");
                    Ui.WaitFor(() => Ui.Field<bool>(form, "isSetWorkPath"));

                    // The spaces around the URL check that the button trims the clipboard text,
                    // since the row's VideoUrl must equal the bare URL.
                    Clipboard.SetText(" " + Site.Url("novideo.html") + " ");
                    Ui.Click(paste);
                    DownLoadListItem row = Assert.Single(list._itemsList);
                    Assert.Equal(Site.Url("novideo.html"), row.VideoUrl);
                    Assert.Same(row, list.SelectedItem);
                    Ui.WaitFor(() => row.ParseState == ParamLists.ParseStatus.Failed);

                    // Clearing both ParamLists.VideoUrl and the clipboard leaves neither able to
                    // supply a URL, so the second click must refuse.
                    ParamLists.VideoUrl = "";
                    Clipboard.Clear();
                    string message = null;
                    // A modal message box would keep Ui.Click from returning; this WinForms timer
                    // ticks on the same thread inside the box's message loop every 100 ms, reads
                    // the text of lblText and closes the box.
                    using (Timer closer = new Timer { Interval = 100 })
                    {
                        closer.Tick += (s, e) =>
                        {
                            MsgBox box = Application.OpenForms.OfType<MsgBox>().FirstOrDefault();
                            if (box != null)
                            {
                                message = Ui.Field<Label>(box, "lblText").Text;
                                box.Close();
                            }
                        };
                        closer.Start();
                        Ui.Click(paste);
                    }
                    Assert.Equal("The path cannot be empty.", message);
                    // The refused paste adds nothing, so the list still holds only the row from
                    // the first click.
                    Assert.Single(list._itemsList);
                    form.Close();
                }
            });
        }
    }
}
