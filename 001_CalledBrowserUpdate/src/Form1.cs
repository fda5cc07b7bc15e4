/*
 * Shows a progress window while a background task installs an update, then relaunches the main
 * program and ends this process. Form_Load starts two tasks: StartUpdate, and an endless loop that
 * advances the progress bar every 500 ms. StartUpdate reads its settings from the dictionary
 * filled by cls.init(). The "zipfile" entry decides whether to update at all, "runingExe" names
 * the processes to stop, and "mainExe" is the program to restart. Every other key is a source path
 * mapped to a destination path. If replacing files or restarting fails, the window stays open and
 * shows failure instructions.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace CalledBrowserUpdate
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // StartUpdate runs off the UI thread, so its multi-second sleeps do not freeze the
            // window.
            System.Threading.Tasks.Task.Factory.StartNew(StartUpdate);
            this.progressBar1.Maximum = 100;
            this.progressBar1.Value = 0;
            this.progressBar1.Step = 5;
            System.Threading.Tasks.Task.Factory.StartNew(async () =>
            {
                while (true)
                {
                    this.BeginInvoke((Action)delegate
                    {
                        // With Step 5 and Maximum 100, at Value 100 the sum 105 exceeds the
                        // maximum, so Value resets to 0 and then becomes 5. Setting Value above
                        // Maximum would throw.
                        if (this.progressBar1.Value + this.progressBar1.Step > this.progressBar1.Maximum)
                        {
                            this.progressBar1.Value = 0;
                        }
                        this.progressBar1.Value = this.progressBar1.Value + this.progressBar1.Step;
                    });
                    await System.Threading.Tasks.Task.Delay(500);
                }
            });
            // The title shows this executable's assembly version in place of the designer's fixed
            // text.
            var v = System.Reflection.Assembly.LoadFrom(Application.ExecutablePath).GetName().Version; //获取升级程序当前版本号
            this.Text = string.Format("自动升级工具 V{0}", v.ToString());//修改标题
        }
        private void Sleep(int mseconds)
        {
            try
            {
                // Any exception from the wait is swallowed, so a sleep never aborts the update.
                System.Threading.Thread.Sleep(mseconds);
            }
            catch {}
        }
        //启动替换操作
        private void ReplaceFile(string src, string dst)
        {
            if (File.Exists(src))
            {
                if (File.Exists(dst))
                {
                    // Read-only files are reset to Normal so the Delete and Move below are not
                    // refused.
                    if (File.GetAttributes(dst).ToString().IndexOf("ReadOnly") != -1)
                    {
                        File.SetAttributes(dst, FileAttributes.Normal);
                    }
                }
                if (File.Exists(src))
                {
                    if (File.GetAttributes(src).ToString().IndexOf("ReadOnly") != -1)
                    {
                        File.SetAttributes(src, FileAttributes.Normal);
                    }
                }
                if (File.Exists(dst))
                {
                    File.Delete(dst);
                }
                // File.Move throws if the destination exists, which is why dst is deleted first.
                // If src is missing, nothing is changed.
                File.Move(src, dst);
            }
        }

        private void StartUpdate()
        {
            //读取dll中类
            Updatedll.Cls cls = new Updatedll.Cls();
            cls.init();
            // If the file named by "zipfile" is absent, there is nothing to install and the else
            // branch ends the process at once.
            if (File.Exists(cls.dic["zipfile"].ToString()))
            {
                //查找文件，睡眠4秒，让主程序关闭
                Sleep(4000);
                try
                {
                    string mainexe;
                    try
                    {
                        // If this cast or any Kill throws, the empty catch skips the remaining
                        // processes and the update continues.
                        string[] KillFile = (string[])cls.dic["runingExe"]; //want to kill file name
                        Process[] plist = Process.GetProcesses();
                        foreach (Process p in plist)
                        {
                            //get running process info in order to contrast with following.
                            bool isKill = false;
                            foreach (var pn in KillFile)
                            {
                                // ProcessName has no ".exe" extension, and Equals compares
                                // case-sensitively, so list entries must match exactly.
                                if (p.ProcessName.Equals(pn))
                                {
                                    isKill = true;
                                    break;
                                }
                            }

                            if (isKill)
                            {
                                p.Kill();
                            }

                        }
                    }
                    catch { }
                    // Gives killed processes time to release their files before they are replaced.
                    Sleep(2000);

                    //替换文件
                    foreach (var kvp in cls.dic)
                    {
                        if (!kvp.Key.Equals("zipfile") && !kvp.Key.Equals("runingExe") && !kvp.Key.Equals("mainExe"))
                        {
                            // A failure here jumps to the catch below, leaving earlier entries
                            // already replaced.
                            ReplaceFile(kvp.Key, kvp.Value.ToString());
                        }
                    }

                    mainexe = cls.dic["mainExe"].ToString();
                    //启动主窗体
                    if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, mainexe)))
                    {
                        // mainExe is resolved against the updater's own directory.
                        Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, mainexe));
                    }
                    //关闭升级程序
                    Process.GetCurrentProcess().Kill();
                }
                catch (Exception)
                {
                    this.BeginInvoke((Action)delegate
                    {
                        // The progress loop keeps running; the window is enlarged so these
                        // multi-line instructions fit.
                        label_log.Text = "请先按照如下步骤排查问题：\r\n\r\n   第一步：打开任务管理器，查看是否有进程；\r\n\r\n   第二步：如果有，则关闭程序进程；\r\n\r\n   第三步：进入程序安装文件夹，双击打开程序\r\n\r\n          update.exe\r\n\r\n   第四步：如果还是失败，请下载最新版本重新安装；\r\n\r\n   若有任何疑问，请联系客服！";
                        this.label_tip.Text = "升级失败！";
                        this.label_tip.ForeColor = Color.Red;
                        this.pictureBox_status.Image = CalledBrowserUpdate.Properties.Resources.error;
                        this.Width = this.Width + 45;
                        this.Height = this.Height + 145;
                        this.progressBar1.Visible = false;
                    });
                }
            }
            else
            {
                Process.GetCurrentProcess().Kill();
            }
        }
    }
}
