using IpPage;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AliYunDnsUpdate.Tests
{
    /// <summary>
    /// Drives Main in a folder of its own that holds Config.Dat and the DNS stand-in's AliyunDns.json,
    /// with its WebClient pointed at the IP page stand-in.
    /// </summary>
    public class MainTests : IDisposable
    {
        /// <summary>
        /// Static, so one IP page server on a free port serves every test. Tests that swap in
        /// Unreachable rely on the constructor to put this proxy back for the next test.
        /// </summary>
        private static readonly WebProxy IpPageProxy = new WebProxy("http://127.0.0.1:" + IpPageServer.Start(0));
        /// <summary>
        /// A random name under the temp folder, so each test instance has its own folder. Dispose
        /// deletes it recursively.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public MainTests()
        {
            Directory.CreateDirectory(folder);
            // Main and the stub client open Config.Dat and AliyunDns.json by relative path, so
            // both resolve inside folder.
            Environment.CurrentDirectory = folder;
            WebRequest.DefaultWebProxy = IpPageProxy;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void FirstRunWritesDefaultsAndOpensSettings()
        {
            Main main = null;
            // No AliyunDns.json exists yet, so the DNS call fails with a message box. Start runs
            // inside Dismissing so that the box is closed and cannot block the test.
            Dismissing(() => main = Start());//无AliyunDns.json，提示SDK.ServerUnreachable
            using (main)
            {
                // Config.Dat did not exist before Start, so whatever it holds now was written by
                // Main itself on first run.
                var config = Read("Config.Dat")["Config"];
                Assert.Equal("www", (string)config["RR"]);
                Assert.Equal("baidu.com", (string)config["DomainName"]);
                Assert.Equal(300, (int)config["UpdateIntervalTime"]);
                Assert.Equal("", (string)config["AccessKeyID"]);
                Assert.Equal("", (string)config["AccessKeySecret"]);
                Assert.Same(Get<TabPage>(main, "tabPage2"), Get<TabControl>(main, "tabControl1").SelectedTab);
                Assert.False(Get<CheckBox>(main, "checkBox_AutoUpdateEnable").Checked);
            }
        }

        [Fact]
        public void PublicIpIsShownAtStartAndItsFailureStopsBeforeTheConfig()
        {
            // The interval is written into the JSON as is, so "300" gives the number 300. The
            // failing-load test passes "\"abc\"" to write a string instead.
            WriteConfig("300");
            WriteDns("127.0.0.1");
            using (var main = StartQuietly())
            {
                Assert.Equal("本地外网IP：127.0.0.1", Get<Label>(main, "label_localWanIP").Text);
            }
            // With this proxy the second Main's public IP lookup fails.
            WebRequest.DefaultWebProxy = Unreachable();
            using (var main = StartQuietly())
            {
                Assert.Equal("本地外网IP：获取失败", Get<Label>(main, "label_localWanIP").Text);
                Assert.Same(Get<TabPage>(main, "tabPage1"), Get<TabControl>(main, "tabControl1").SelectedTab);
                Assert.False(Get<CheckBox>(main, "checkBox_AutoUpdateEnable").Checked);
                // The designer default "baidu.com" is still shown instead of Config.Dat's
                // "example.com". This shows that the config was never loaded after the lookup
                // failed.
                Assert.Equal("baidu.com", Get<TextBox>(main, "TextBox_DomainName").Text);//未读取Config.Dat
            }
        }

        [Fact]
        public void SettingsAreLoadedFromConfigAndABadIntervalFailsTheLoad()
        {
            WriteConfig("300");
            WriteDns("127.0.0.1");
            using (var main = StartQuietly())
            {
                Assert.Equal("LTAI4Example", Get<TextBox>(main, "TextBox_AccessKeyID").Text);
                Assert.Equal("ExampleSecret", Get<TextBox>(main, "TextBox_AccessKeySecret").Text);
                Assert.Equal("www", Get<TextBox>(main, "TextBox_RR").Text);
                Assert.Equal("example.com", Get<TextBox>(main, "TextBox_DomainName").Text);
                Assert.Equal("300", Get<TextBox>(main, "TextBox_UpdateIntervalTime").Text);
                Assert.Equal("当前解析域名为：www.example.com", Get<ToolStripMenuItem>(main, "dalrarexToolStripMenuItem").Text);
                // Config.Dat is rewritten with a string interval while the form is open.
                // ReadConfig, called again by reflection, returns false and shows exactly one box.
                WriteConfig("\"abc\"");
                bool loaded = true;
                Assert.Single(Dismissing(() => loaded = (bool)Call(main, "ReadConfig")));
                Assert.False(loaded);
            }
        }

        [Fact]
        public void SaveSettingsRefusesBadValuesAndWritesGoodOnes()
        {
            WriteConfig("300");
            WriteDns("127.0.0.1");
            using (var main = StartQuietly())
            {
                var before = File.ReadAllText("Config.Dat");
                var domain = Get<TextBox>(main, "TextBox_DomainName");
                var interval = Get<TextBox>(main, "TextBox_UpdateIntervalTime");
                var save = Get<Label>(main, "label_SaveConfig");
                // One domain has a path part and the other has no dot. Each is refused: the
                // textbox shows the error text, the save label reports failure, and the file is
                // left unchanged.
                foreach (var text in new[] { "www.example.com/abc", "localhost" })
                {
                    domain.Text = text;
                    Raise(save, "OnClick", EventArgs.Empty);
                    Assert.Equal("错误:请填写正确域名", domain.Text);
                    Assert.Equal("保存失败", save.Text);
                    Assert.Equal(before, File.ReadAllText("Config.Dat"));
                }
                // A domain that passes validation, with a hyphen and a two-letter suffix, so that
                // only the interval decides the outcome of the saves below.
                domain.Text = "a-b.example.co";
                // 299 and 86401 sit one below 300 and one above 86400, and "abc" is not a number.
                // Each is put back to 300 and nothing is saved.
                foreach (var text in new[] { "299", "86401", "abc" })
                {
                    interval.Text = text;
                    Raise(save, "OnClick", EventArgs.Empty);
                    Assert.Equal("300", interval.Text);
                    Assert.Equal(before, File.ReadAllText("Config.Dat"));
                }
                interval.Text = "600";
                var tabs = Get<TabControl>(main, "tabControl1");
                // The settings tab is selected first, so the assertion below shows that a
                // successful save switches to tabPage1.
                tabs.SelectedTab = Get<TabPage>(main, "tabPage2");
                Raise(save, "OnClick", EventArgs.Empty);
                var config = Read("Config.Dat")["Config"];
                Assert.Equal("a-b.example.co", (string)config["DomainName"]);
                Assert.Equal(600, (int)config["UpdateIntervalTime"]);
                Assert.Same(Get<TabPage>(main, "tabPage1"), tabs.SelectedTab);
            }
        }

        [Fact]
        public void UpdateNowPointsAStaleRecordAtThePublicIp()
        {
            WriteConfig("300");
            WriteDns("1.2.3.4");
            using (var main = StartQuietly())//Main_Load执行立即更新
            {
                Assert.Equal("状态：解析成功[1]", Get<Label>(main, "label_t4").Text);
                Assert.Equal("127.0.0.1", (string)Read("AliyunDns.json")["Records"][0]["Value"]);
                Assert.Equal("7", Get<TextBox>(main, "TextBox_RecordId").Text);
                Assert.Equal("7", (string)Read("Config.Dat")["Config"]["RecordId"]);
                // With ten host records ahead of it, www becomes the eleventh record. The test
                // therefore finds it by RR below rather than by index 0.
                WriteDns("1.2.3.4", others: 10);//记录在第二页
                Raise(Get<PictureBox>(main, "pictureBox1"), "OnClick", EventArgs.Empty);
                Assert.Equal("127.0.0.1", (string)Read("AliyunDns.json")["Records"].Single(rec => (string)rec["RR"] == "www")["Value"]);
            }
        }

        [Fact]
        public void UpdateNowLeavesAnEqualRecordAddsAMissingOneAndStopsOnAnError()
        {
            WriteConfig("300");
            WriteDns("127.0.0.1");
            using (var main = StartQuietly())
            {
                var picture = Get<PictureBox>(main, "pictureBox1");
                var before = File.ReadAllText("AliyunDns.json");
                Raise(picture, "OnClick", EventArgs.Empty);
                // The bracketed number counts update runs: the run at load was [1] and this click
                // is [2]. The status word differs from the one shown after a rewrite.
                Assert.Equal("状态：执行成功[2]", Get<Label>(main, "label_t4").Text);
                // before was read after the run at load, so it is already in the stub's indented
                // form. A describe rewrites identical text, so equality shows that no record was
                // added or changed.
                Assert.Equal(before, File.ReadAllText("AliyunDns.json"));

                // The domain now has no records at all, so the update has to add one.
                WriteDns(null);
                Raise(picture, "OnClick", EventArgs.Empty);
                var added = Read("AliyunDns.json")["Records"].Single();
                Assert.Equal("www", (string)added["RR"]);
                Assert.Equal("A", (string)added["Type"]);
                Assert.Equal("127.0.0.1", (string)added["Value"]);

                // A wrong secret makes the stub throw SignatureDoesNotMatch. Main then shows one
                // box, unchecks auto update and switches to the settings tab.
                WriteDns("127.0.0.1", "WrongSecret");
                Assert.Equal(new[] { "[Dalrarex]出现致命错误：" }, Dismissing(() => Raise(picture, "OnClick", EventArgs.Empty)));
                Assert.False(Get<CheckBox>(main, "checkBox_AutoUpdateEnable").Checked);
                Assert.Same(Get<TabPage>(main, "tabPage2"), Get<TabControl>(main, "tabControl1").SelectedTab);
            }
        }

        [Fact]
        public void AutoUpdateCountsTicksWhileCheckedAndUpdatesAtTheInterval()
        {
            WriteConfig("300");
            WriteDns("127.0.0.1");
            using (var main = StartQuietly())
            {
                // Ticks are raised directly through OnTick, so the timer's real interval plays no
                // part in this test.
                var timer = Get<System.Windows.Forms.Timer>(main, "AutoUpdateTimer");
                var counter = Get<Label>(main, "label_t3");
                var auto = Get<CheckBox>(main, "checkBox_AutoUpdateEnable");
                // The interval is set only in the textbox, yet it governs the ticks below. Tick 1
                // sets the counter to 1 and does no update, so the record stays at 1.2.3.4. Tick 2
                // reaches 2 and updates the record to 127.0.0.1. Tick 3 starts counting again at
                // 1.
                Get<TextBox>(main, "TextBox_UpdateIntervalTime").Text = "2";
                WriteDns("1.2.3.4");
                Raise(timer, "OnTick", EventArgs.Empty);
                Assert.Equal("1", counter.Text);
                Assert.Equal("1.2.3.4", (string)Read("AliyunDns.json")["Records"][0]["Value"]);
                Raise(timer, "OnTick", EventArgs.Empty);
                Assert.Equal("2", counter.Text);
                Assert.Equal("127.0.0.1", (string)Read("AliyunDns.json")["Records"][0]["Value"]);
                Raise(timer, "OnTick", EventArgs.Empty);
                Assert.Equal("1", counter.Text);//重新计数

                // Once unchecked, a tick leaves the counter where it was.
                Raise(auto, "OnClick", EventArgs.Empty);//取消
                Raise(timer, "OnTick", EventArgs.Empty);
                Assert.Equal("1", counter.Text);
                // The counter was 1, and the next tick shows 1 rather than 2, so re-checking the
                // box restarts the count.
                Raise(auto, "OnClick", EventArgs.Empty);//重新勾选
                Raise(timer, "OnTick", EventArgs.Empty);
                Assert.Equal("1", counter.Text);

                // The counter stands at 1 with an interval of 2, so this tick triggers an update
                // whose IP lookup fails. The update-now click after it also leaves the record
                // unchanged.
                WebRequest.DefaultWebProxy = Unreachable();
                Raise(timer, "OnTick", EventArgs.Empty);
                Assert.Equal("本地外网IP：获取失败", Get<Label>(main, "label_localWanIP").Text);
                Raise(Get<PictureBox>(main, "pictureBox1"), "OnClick", EventArgs.Empty);
                Assert.Equal("127.0.0.1", (string)Read("AliyunDns.json")["Records"][0]["Value"]);
            }
        }

        [Fact]
        public void ClosingHidesToTheTrayAndADoubleClickRestores()
        {
            WriteConfig("300");
            WriteDns("127.0.0.1");
            // Mono reads a shown window's state back from X, which has no window manager here to
            // minimize it, so the window is only created and the double-click shows it.
            using (var main = new Main())
            {
                // Reading Handle creates the window without showing it.
                Assert.NotEqual(IntPtr.Zero, main.Handle);
                // Close does not dispose the form; it is minimized and taken off the taskbar
                // instead.
                main.Close();
                Assert.False(main.IsDisposed);
                Assert.Equal(FormWindowState.Minimized, main.WindowState);
                Assert.False(main.ShowInTaskbar);
                Raise(Get<NotifyIcon>(main, "notifyIcon1"), "OnDoubleClick", EventArgs.Empty);
                Assert.True(main.Visible);
                Assert.Equal(FormWindowState.Normal, main.WindowState);
                Assert.True(main.ShowInTaskbar);
            }
        }

        [Fact]
        public void LinksOpenTheConsoleAndTheDomainOnlyWithAnRR()
        {
            WriteConfig("300");
            WriteDns("127.0.0.1");
            // Mono 6.8's Process.Start finds xdg-open but never runs it; it does run an executable that
            // stands at the path a URL names under the working folder, so a recording script stands at
            // each URL that may open, and any other URL throws.
            var opened = Path.Combine(folder, "opened.txt");
            // Each URL, appended to folder, becomes a file path whose top directories are http:
            // and https:. The chmod below marks everything under them executable.
            var urls = new[] { "http://www.example.com", "https://usercenter.console.aliyun.com/?spm=a2c4g.11186623.2.1.qhCymv#/manage/ak" };
            foreach (var url in urls)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(folder + "/" + url));
                File.WriteAllText(folder + "/" + url, "#!/bin/sh\necho '" + url + "' >> '" + opened + "'\n");
            }
            Process.Start(new ProcessStartInfo("chmod", "-R +x http: https:") { UseShellExecute = false, WorkingDirectory = folder }).WaitForExit();
            using (var main = StartQuietly())
            {
                var link = Get<LinkLabel>(main, "linkLabel_AccessKeyID");
                Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
                var menu = Get<ToolStripMenuItem>(main, "dalrarexToolStripMenuItem");
                // With an empty RR the menu click must open nothing, since no script exists for a
                // bare-domain URL; with www it opens the first URL.
                Get<TextBox>(main, "TextBox_RR").Text = "";
                menu.PerformClick();
                Get<TextBox>(main, "TextBox_RR").Text = "www";
                menu.PerformClick();
            }
            // The scripts run asynchronously, so the test polls for at most 100 × 100 ms = 10 s
            // until both lines are present.
            for (int i = 0; i < 100 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 2); i++) Thread.Sleep(100);
            // The lines are sorted because the two scripts may append in either order; urls is
            // already listed in that sorted order.
            Assert.Equal(urls, File.ReadAllLines(opened).OrderBy(line => line));
        }

        [Fact]
        public void AssemblyResolveLoadsTheEmbeddedLibraries()
        {
            var resolve = typeof(Main).Assembly.GetType("AliYunDnsUpdate.Program").GetMethod("CurrentDomain_AssemblyResolve", BindingFlags.NonPublic | BindingFlags.Static);
            Func<string, Assembly> load = name => (Assembly)resolve.Invoke(null, new object[] { null, new ResolveEventArgs(name) });
            // A full name such as "Newtonsoft.Json, Version=…" is cut at the first comma and its
            // dots become underscores, which gives the resource key Newtonsoft_Json.
            Assert.Equal("Newtonsoft.Json", load(typeof(JObject).Assembly.FullName).GetName().Name);
            Assert.Equal("AliyunAcs", load(typeof(Aliyun.Acs.Core.DefaultAcsClient).Assembly.FullName).GetName().Name);
            // The name becomes AliYunDnsUpdate_resources, which ends in _resources, so the handler
            // returns null instead of looking up a resource.
            Assert.Null(load("AliYunDnsUpdate.resources, Version=1.0.0.0, Culture=zh-CN, PublicKeyToken=null"));
        }

        /// <summary>
        /// Starts Main as Program does.
        /// </summary>
        private static Main Start()
        {
            var main = new Main();
            main.StartMinimized();
            // Show raises Load, as Application.Run does in Program, but it enters no message loop,
            // so control comes straight back to the test.
            main.Show();
            return main;
        }

        /// <summary>
        /// Starts Main and checks that it showed no message box.
        /// </summary>
        private static Main StartQuietly()
        {
            Main main = null;
            // Fails the test if starting the form showed any message box.
            Assert.Empty(Dismissing(() => main = Start()));
            return main;
        }

        /// <summary>
        /// Runs the action while a timer closes each message box that it shows; returns their captions.
        /// </summary>
        private static List<string> Dismissing(Action action)
        {
            var captions = new List<string>();
            // A Windows Forms timer ticks only while messages are pumped. A modal message box runs
            // its own loop, so the tick still fires while the box is open.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Any open form other than Main is taken to be the message box.
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => !(form is Main));
                    if (box == null) return;
                    captions.Add(box.Text);
                    box.Close();
                };
                timer.Start();
                action();
            }
            return captions;
        }

        private static void WriteConfig(string interval)
        {
            // The interval goes into the JSON unquoted, so the caller decides whether it is a
            // number or a string.
            File.WriteAllText("Config.Dat", "{\"Config\":{\"AccessKeyID\":\"LTAI4Example\",\"AccessKeySecret\":\"ExampleSecret\",\"RR\":\"www\",\"DomainName\":\"example.com\",\"AllDomainName\":\"www.example.com\",\"UpdateIntervalTime\":" + interval + ",\"RecordId\":\"\"}}");
        }

        /// <summary>
        /// Writes the DNS stand-in's file with others A records of other hosts and then the www A record
        /// at value, or no www record for null.
        /// </summary>
        private static void WriteDns(string value, string secret = "ExampleSecret", int others = 0)
        {
            // The other hosts get RecordIds from 10 upward and values 10.0.0.i, so they never
            // clash with www's RecordId 7.
            var records = Enumerable.Range(0, others).Select(i => "{\"RecordId\":\"" + (10 + i) + "\",\"DomainName\":\"example.com\",\"RR\":\"host" + i + "\",\"Type\":\"A\",\"Value\":\"10.0.0." + i + "\"}").ToList();
            if (value != null) records.Add("{\"RecordId\":\"7\",\"DomainName\":\"example.com\",\"RR\":\"www\",\"Type\":\"A\",\"Value\":\"" + value + "\"}");
            File.WriteAllText("AliyunDns.json", "{\"AccessKeyID\":\"LTAI4Example\",\"AccessKeySecret\":\"" + secret + "\",\"Domains\":[\"example.com\"],\"Records\":[" + string.Join(",", records) + "]}");
        }

        /// <summary>
        /// A proxy at a closed port, so the public IP lookup fails.
        /// </summary>
        private static WebProxy Unreachable()
        {
            // Binding to port 0 obtains a free port, and stopping the listener leaves that port
            // with nothing listening on it.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            var proxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
            closed.Stop();
            return proxy;
        }

        private static JObject Read(string file)
        {
            return JObject.Parse(File.ReadAllText(file));
        }

        private static T Get<T>(Main main, string field)
        {
            return (T)typeof(Main).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        }

        private static object Call(Main main, string method)
        {
            return typeof(Main).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
        }

        /// <summary>
        /// Raises an event through the component's own On... method, so it reaches the handler that InitializeComponent wired.
        /// </summary>
        private static void Raise(object component, string method, EventArgs e)
        {
            // Non-public instance lookup; the method must take exactly one EventArgs argument.
            component.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(component, new object[] { e });
        }
    }
}
