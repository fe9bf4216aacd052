/*
 * Checks the settings form, the update check and the main form's Help item. The form tests run on
 * the shared UI thread after the startup loading, and reach private controls by reflection. The
 * settings test checks what lands in ParamLists after confirm and after exit. The update tests
 * write the version list the site serves, and each restores the current version in finally so
 * later tests see no newer one.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using brileDex.Client.VideoDownLoader;
using brileDex.Controls;
using CustControls;
using ProjectInfoManager;
using PublicUntility;
using Xunit;

namespace brileDex.Tests
{
    public class MenuTests
    {
        [Fact]
        public void SettingFrm_ConfirmStoresTheChoice_AndExitRestoresWhatItOpenedWith()
        {
            string output = Output.NewFolder();
            // With index 2, the form should open with selBtn2 shown.
            ParamLists.oneKeyIndex = 2;
            Ui.OnStaThread(() =>
            {
                // Settings, languages and skins have to be loaded before the forms are built.
                Faces.Load();
                using (settingFrm frm = new settingFrm())
                {
                    frm.Show();
                    // The path label shows the DefaultDownSavePath that NewFolder set.
                    Assert.Equal(output, Ui.Field<DRMLabel>(frm, "PathLab").Text);
                    Assert.True(Ui.Field<ImageButton>(frm, "selBtn2").Visible);
                    // Clicking the third choice's label moves the visible selection image from 2
                    // to 3.
                    Ui.Click(Ui.Field<DRMLabel>(frm, "radioLab3"));
                    Assert.True(Ui.Field<ImageButton>(frm, "selBtn3").Visible);
                    Assert.False(Ui.Field<ImageButton>(frm, "selBtn2").Visible);
                    Ui.Click(Ui.Field<ImageButton>(frm, "YesBtn"));
                    Assert.False(frm.Visible);
                }
                // Confirming stored the new choice and kept the path unchanged.
                Assert.Equal(3, ParamLists.oneKeyIndex);
                Assert.Equal(output, ParamLists.DefaultDownSavePath);

                using (settingFrm frm = new settingFrm())
                {
                    frm.Show();
                    Assert.True(Ui.Field<ImageButton>(frm, "selBtn3").Visible);
                    // The choice is changed to 1 and the path is changed from outside the form;
                    // exit has to undo both.
                    Ui.Click(Ui.Field<ImageButton>(frm, "unselBtn1"));
                    ParamLists.DefaultDownSavePath = "changed elsewhere";
                    Ui.Click(Ui.Field<ImageButton>(frm, "ExitBtn"));
                }
                // After exit the index is still the confirmed 3, and the path is back to what the
                // form opened with.
                Assert.Equal(3, ParamLists.oneKeyIndex);
                Assert.Equal(output, ParamLists.DefaultDownSavePath);
            });
            // Resets the static index that this test changed.
            ParamLists.oneKeyIndex = 2;
        }

        [Fact]
        public void NeedUpdate_ComparesTheServersVersionWithThisOne()
        {
            try
            {
                // An equal version on the server means no update.
                Site.WriteUpdateVersion(ReleaseInfo.Version);
                Assert.False(SysUp.NeedUpdate());
                Site.WriteUpdateVersion("9.9.9.9");
                Assert.True(SysUp.NeedUpdate());
                // After a check finds a newer version, AutoVersion holds the server's version.
                Assert.Equal("9.9.9.9", SysUp.AutoVersion);
            }
            finally
            {
                Site.WriteUpdateVersion(ReleaseInfo.Version);
            }
        }

        [Fact]
        public void TheStartedProgram_HandsANewerVersionToTheUpdater()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string updater = Path.Combine(folder, "DRM.Update.exe");
            string home = Path.Combine(Path.GetTempPath(), "brileDex-home-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            // The old log is deleted first, so a new log shows that this run started the updater.
            File.Delete(updater + ".log");
            File.Copy(Path.Combine(Site.RepoRoot, "stubs", "DRM.Update.exe"), updater, true);
            Site.WriteUpdateVersion("9.9.9.9");
            ProcessStartInfo start = new ProcessStartInfo("mono", "brileDexClientVideoDownLoader.exe")
            {
                UseShellExecute = false,
                WorkingDirectory = folder,
            };
            // Pointing both variables at a new empty folder keeps any per-user settings the
            // program reads or writes out of the real home folder.
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = home;
            Process program = Process.Start(start);
            try
            {
                // The program gets up to 60 seconds to start, check the version and launch the
                // updater.
                Ui.WaitFor(() => File.Exists(updater + ".log"), 60);
                string parameters = File.ReadAllText(updater + ".log");
                // The updater's log must list the upgrade URL, this version, the server's version
                // and the setup file name from the version list.
                Assert.Contains("UpgradeURL= " + ReleaseInfo.UpgradeURL + " ", parameters);
                Assert.Contains("Version= " + ReleaseInfo.Version, parameters);
                Assert.Contains("ServerVersion= 9.9.9.9", parameters);
                Assert.Contains("ServerFileName= setup.exe", parameters);
            }
            finally
            {
                // The started program is killed, and the copied updater and the served version are
                // restored even when an assert fails.
                program.Kill();
                File.Delete(updater);
                Site.WriteUpdateVersion(ReleaseInfo.Version);
            }
        }

        [Fact]
        public void HelpMenu_OpensTheHelpPageInTheBrowser()
        {
            // The browser program writes this log when it is launched, so it is deleted first.
            string log = Path.Combine(Site.RepoRoot, "stubs", "Iexplore.exe.log");
            File.Delete(log);
            Output.NewFolder();
            Ui.OnStaThread(() =>
            {
                Faces.Load();
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    // Clicks the Help item of the main form's private context menu.
                    Ui.Field<ContextMenuStrip>(form, "contextMenuStrip1").Items.Cast<ToolStripItem>().Single(i => i.Text == "Help").PerformClick();
                    Ui.WaitFor(() => File.Exists(log));
                    form.Close();
                }
            });
            // The browser was handed exactly the product's help page address.
            Assert.Equal(ReleaseInfo.ProductHelp, File.ReadAllText(log).Trim());
        }
    }
}
