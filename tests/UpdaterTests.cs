/*
 * Runs the updater end to end from a fresh temp folder holding its build output, a uniquely named
 * sleeping helper, a main.sh that leaves a started marker, and an update.ini mapping new.txt onto
 * a read-only old.txt. The first two tests check results with and without update.zip present; the
 * third drives Form1 in this process against an unwritable target and checks the failure display.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CalledBrowserUpdate;
using Xunit;

namespace Tests
{
    public class UpdaterTests
    {
        private static string TempFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static void Run(string file, string args, string dir)
        {
            var info = new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false };
            using (var p = Process.Start(info))
            {
                // Gives each process 30 seconds, so a hang fails the test instead of blocking it.
                Assert.True(p.WaitForExit(30000), file + " did not end");
            }
        }

        /// <summary>
        /// Runs the updater the way a user does, from a copy of its build output, with a pending
        /// update or none, and a running helper process named in runingExe.
        /// </summary>
        private static string RunUpdater(bool pending, out Process helper)
        {
            var dir = TempFolder();
            foreach (var f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            }
            // A random 9-character name, so the updater's runingExe match can only find this
            // test's helper.
            var name = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
            File.Copy("/bin/sleep", Path.Combine(dir, name));
            File.WriteAllText(Path.Combine(dir, "main.sh"), "#!/bin/sh\ntouch \"$(dirname \"$0\")/started\"\n");
            Run("chmod", "+x " + name + " main.sh", dir);
            helper = Process.Start(Path.Combine(dir, name), "60");
            if (pending)
            {
                File.WriteAllText(Path.Combine(dir, "update.zip"), "zip");
            }
            File.WriteAllText(Path.Combine(dir, "new.txt"), "new");
            File.WriteAllText(Path.Combine(dir, "old.txt"), "old");
            File.SetAttributes(Path.Combine(dir, "old.txt"), FileAttributes.ReadOnly);
            File.WriteAllText(Path.Combine(dir, "update.ini"),
                "zipfile=update.zip\nruningExe=" + name + "\nnew.txt=old.txt\nmainExe=main.sh\n");
            Run("mono", "update.exe", dir);
            return dir;
        }

        [Fact]
        public void PendingUpdateIsApplied()
        {
            Process helper;
            var dir = RunUpdater(true, out helper);
            // The helper would otherwise sleep far longer than 5 seconds, so exiting here means
            // the updater ended it.
            Assert.True(helper.WaitForExit(5000));
            Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "old.txt")));
            Assert.False(File.Exists(Path.Combine(dir, "new.txt")));
            // main.sh may run after update.exe has returned, so the marker is polled for.
            Assert.True(SpinWait(() => File.Exists(Path.Combine(dir, "started"))));
        }

        [Fact]
        public void NothingPendingEndsAtOnce()
        {
            Process helper;
            var watch = Stopwatch.StartNew();
            var dir = RunUpdater(false, out helper);
            Assert.True(watch.Elapsed.TotalSeconds < 10);
            // With no update.zip the helper must be left running; it is killed here so it does not
            // outlive the test.
            Assert.False(helper.HasExited);
            helper.Kill();
            Assert.Equal("old", File.ReadAllText(Path.Combine(dir, "old.txt")));
            Assert.True(File.Exists(Path.Combine(dir, "new.txt")));
        }

        [Fact]
        public void FailureShowsTroubleshooting()
        {
            var dir = TempFolder();
            File.WriteAllText(Path.Combine(dir, "update.zip"), "zip");
            File.WriteAllText(Path.Combine(dir, "new.txt"), "new");
            // Written to this process's base directory, the folder Cls.init reads update.ini from;
            // the target path lies in a folder that does not exist.
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update.ini"),
                "zipfile=" + Path.Combine(dir, "update.zip") + "\n" + Path.Combine(dir, "new.txt") + "=" + Path.Combine(dir, "missing", "old.txt") + "\n");
            using (var form = new Form1())
            {
                form.Show();
                int height = form.Height;
                var tip = form.Controls["label_tip"];
                Assert.True(SpinWait(() =>
                {
                    // The form runs on the test thread without Application.Run, so queued messages
                    // are pumped by hand between checks.
                    Application.DoEvents();
                    return tip.Text == "升级失败！";
                }));
                Assert.Equal(Color.Red, tip.ForeColor);
                Assert.False(form.Controls["progressBar1"].Visible);
                // The window grows by 145 pixels once the failure is shown.
                Assert.Equal(height + 145, form.Height);
            }
        }

        /// <summary>
        /// Polls done every 50 ms and gives up with false after about 30 seconds; a condition
        /// already true returns at once.
        /// </summary>
        private static bool SpinWait(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.Elapsed.TotalSeconds > 30)
                {
                    return false;
                }
                System.Threading.Thread.Sleep(50);
            }
            return true;
        }
    }
}
