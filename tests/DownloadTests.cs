/*
 * Drives download rows of the list form end to end against the locally started site. Each test
 * pastes or adds a row, clicks its buttons or menu items, and waits for the row's status, its
 * progress or the download count to change. Most tests then compare the saved file byte for byte
 * with the file the site serves. The constructor gives each test a new output folder with an empty
 * task.xml and resets the one-key settings held in static ParamLists.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using brileDex.Controls;
using PublicUntility;
using Xunit;

namespace brileDex.Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test.
        /// </summary>
        public DownloadTests()
        {
            Output.NewFolder();
            ParamLists.IsOneKey = false;
            ParamLists.oneKeyIndex = 3;
        }

        private static void AssertSameAsServed(DownLoadListItem row)
        {
            Assert.Equal(File.ReadAllBytes(Site.File("media/sunset-640x360.mp4")), File.ReadAllBytes(row.VideoSavePath));
        }

        private static void WaitForStatus(DownLoadListItem row, ParamLists.DownloadStatus status)
        {
            // The wait pumps messages, so the row's status updates can arrive on this thread.
            Ui.WaitFor(() => row.DownStatus == status);
        }

        [Fact]
        public void PlayBtn_DownloadsTheChosenQualityWithProgress()
        {
            ListForm.Run(list =>
            {
                DownLoadListItem row = ListForm.Paste(list, Site.Url("video.html"));
                row.PlayBtn_Click(null, EventArgs.Empty);
                WaitForStatus(row, ParamLists.DownloadStatus.Downloading);
                // This requires a value strictly between 0 and the full 1500000, so the bar has to
                // advance during the download rather than jump only at the end.
                Ui.WaitFor(() => row.progressBar.Value > 0 && row.progressBar.Value < 1500000);
                WaitForStatus(row, ParamLists.DownloadStatus.Success);
                AssertSameAsServed(row);
                Assert.Equal(1500000, row.progressBar.Value);
            });
        }

        [Fact]
        public void PauseBtn_StopsTheDownload_AndPlayBtnResumesItFromTheBytesOnDisk()
        {
            ListForm.Run(list =>
            {
                DownLoadListItem row = ListForm.Paste(list, Site.Url("video.html"));
                row.PlayBtn_Click(null, EventArgs.Empty);
                // Waiting past 300000 leaves part of the file on disk before the pause.
                Ui.WaitFor(() => row.progressBar.Value > 300000);
                row.PauseBtn_Click(null, EventArgs.Empty);
                WaitForStatus(row, ParamLists.DownloadStatus.Paused);
                // A count of zero means no download is still running, so the file length read next
                // stays put.
                Ui.WaitFor(() => ParamLists.DownloadCount == 0);
                long paused = new FileInfo(row.VideoSavePath).Length;
                // A paused file holds only part of the data: at least what progress showed, and
                // never all 1500000 bytes.
                Assert.InRange(paused, 300000, 1499999);

                // Resuming and then matching the served file shows that the bytes after the pause
                // were appended with no gap and no repeat.
                row.PlayBtn_Click(null, EventArgs.Empty);
                WaitForStatus(row, ParamLists.DownloadStatus.Success);
                AssertSameAsServed(row);
            });
        }

        [Fact]
        public void PlayBtn_ResumesFromAServerThatIgnoresRange_WithoutDoublingTheFile()
        {
            ListForm.Run(list =>
            {
                // The "norange" query makes the source the one this test names, a server that
                // ignores Range. 500000 of its bytes are written to disk first.
                string url = Site.Url("media/sunset-640x360.mp4?norange");
                string path = ParamLists.DefaultDownSavePath + "a.mp4";
                File.WriteAllBytes(path, File.ReadAllBytes(Site.File("media/sunset-640x360.mp4")).Take(500000).ToArray());
                // The row is added directly with the partial file as its save path, as if it had
                // been paused earlier.
                list.AddItem(Site.Url("video.html"), true, url, "1500000", "1", path, "Sunset", "mp4", "42");
                DownLoadListItem row = Assert.Single(list._itemsList);
                row.PlayBtn_Click(null, EventArgs.Empty);
                WaitForStatus(row, ParamLists.DownloadStatus.Success);
                // A match here means the 500000 old bytes were not kept in front of a full
                // response, which would have made the file 2000000 bytes.
                AssertSameAsServed(row);
            });
        }

        [Fact]
        public void AddToXML_SavesTheRunningRow_AndGetFromXMLRestoresItPausedWithItsThumbnail()
        {
            string savePath = null;
            ListForm.Run(list =>
            {
                DownLoadListItem row = ListForm.Paste(list, Site.Url("video.html"));
                // The count check after this run expects a single saved task, so this second row
                // adds nothing to task.xml.
                ListForm.Paste(list, Site.Url("novideo.html"));
                row.PlayBtn_Click(null, EventArgs.Empty);
                Ui.WaitFor(() => row.progressBar.Value > 300000);
                // The save happens while the row is still downloading; the restore below still
                // expects Paused.
                list.AddToXML();
                row.PauseBtn_Click(null, EventArgs.Empty);
                Ui.WaitFor(() => ParamLists.DownloadCount == 0);
                savePath = row.VideoSavePath;
            });
            // task.xml is read only after the first run has finished.
            Assert.Equal(1, XmlHelper.getCount(ParamLists.DefaultDownSavePath + "task.xml", "Task"));

            ListForm.Run(list =>
            {
                list.GetFromXML();
                DownLoadListItem row = Assert.Single(list._itemsList);
                Assert.Equal(savePath, row.VideoSavePath);
                Assert.Equal(ParamLists.DownloadStatus.Paused, row.DownStatus);
                // Restored progress equals the file's length, and that length includes bytes
                // written between AddToXML and the pause.
                Assert.Equal(new FileInfo(savePath).Length, row.progressBar.Value);
                Assert.Equal(1500000, row.progressBar.MaxValue);
                Assert.NotNull(row.ThumbnailImage);
                Assert.Equal("Sunset over the bay", row.VideoInfo.VideoTitle);

                row.PlayBtn_Click(null, EventArgs.Empty);
                WaitForStatus(row, ParamLists.DownloadStatus.Success);
                AssertSameAsServed(row);
            });
        }

        [Fact]
        public void ARowWaitsWhileFiveDownloadsRun_AndStartsWhenASlotFrees_AlsoAfterAPauseWhileWaiting()
        {
            ListForm.Run(list =>
            {
                DownLoadListItem row = ListForm.Paste(list, Site.Url("video.html"));
                // Filling every slot in the static count stops the row from starting, without any
                // real download running.
                ParamLists.DownloadCount = ParamLists.MaxDownCount;
                try
                {
                    row.PlayBtn_Click(null, EventArgs.Empty);
                    WaitForStatus(row, ParamLists.DownloadStatus.Waiting);
                    // A waiting row has created its file but written nothing to it.
                    Assert.Equal(0, new FileInfo(row.VideoSavePath).Length);
                    row.PauseBtn_Click(null, EventArgs.Empty);
                    WaitForStatus(row, ParamLists.DownloadStatus.Paused);
                    row.PlayBtn_Click(null, EventArgs.Empty);
                    WaitForStatus(row, ParamLists.DownloadStatus.Waiting);

                    // Freeing one slot has to start the waiting row on its own, with no further
                    // click.
                    ParamLists.DownloadCount = ParamLists.MaxDownCount - 1;
                    WaitForStatus(row, ParamLists.DownloadStatus.Success);
                    AssertSameAsServed(row);
                }
                finally
                {
                    // The count is static, so it is reset even on failure; otherwise later tests
                    // would find every slot taken.
                    ParamLists.DownloadCount = 0;
                }
            });
        }

        [Fact]
        public void ContextMenu_ResumesPausesCopiesAndDeletesTheRows()
        {
            ListForm.Run(list =>
            {
                foreach (string name in new[] { "a.mp4", "b.mp4" })
                {
                    // Empty files make both rows start from zero bytes.
                    File.WriteAllBytes(ParamLists.DefaultDownSavePath + name, new byte[0]);
                    list.AddItem(Site.Url("video.html?" + name), true, Site.Url("media/sunset-640x360.mp4"), "1500000", "1",
                        ParamLists.DefaultDownSavePath + name, "Sunset", "mp4", "42");
                }
                Func<string, ToolStripItem> item = text => list.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text);
                // Rows added through AddItem start out Paused.
                Assert.All(list._itemsList, row => Assert.Equal(ParamLists.DownloadStatus.Paused, row.DownStatus));

                item("Resume All").PerformClick();
                Ui.WaitFor(() => list._itemsList.All(row => row.DownStatus == ParamLists.DownloadStatus.Downloading));
                item("Pause All").PerformClick();
                Ui.WaitFor(() => list._itemsList.All(row => row.DownStatus == ParamLists.DownloadStatus.Paused) && ParamLists.DownloadCount == 0);

                DownLoadListItem second = list._itemsList[1];
                // Ui.Click runs the row's Click handlers, which make it the selection that Copy
                // URL and Delete act on.
                Ui.Click(second);
                Assert.Same(second, list.SelectedItem);
                Assert.True(second.IsSelected);
                item("Copy URL").PerformClick();
                Assert.Equal(Site.Url("video.html?b.mp4"), Clipboard.GetText());

                item("Delete").PerformClick();
                // Delete removes only the selected row, so only the first page's URL remains.
                Assert.Equal(new[] { Site.Url("video.html?a.mp4") }, list._itemsList.Select(row => row.VideoUrl));
                item("Delete All").PerformClick();
                Assert.Empty(list._itemsList);
                // Delete All also removes the rows' controls from the list.
                Assert.Empty(list.Controls);
            });
        }
    }
}
