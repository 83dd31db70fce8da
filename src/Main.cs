/*
 * Keeps an Alibaba Cloud DNS A record pointed at this machine's public IPv4 address, from a
 * Windows Forms window that mostly lives in the tray. On load it creates or reads a JSON settings
 * file, fetches the public address from a web page, builds the Alidns client from the stored keys,
 * and runs one check. A check lists the domain's records, picks the A record whose RR matches,
 * updates it when its value differs from the local address, or adds one when none matches. A
 * one-second timer repeats the check every UpdateIntervalTime seconds while the auto-update box is
 * checked. Settings-tab edits flow into the fields through TextChanged handlers, and saving
 * validates, writes the file and reloads it, which also rebuilds the client.
 */
using Aliyun.Acs.Alidns.Model.V20150109;
using Aliyun.Acs.Core;
using Aliyun.Acs.Core.Exceptions;
using Aliyun.Acs.Core.Profile;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AliYunDnsUpdate
{
    public class Main : Form
    {
        private string AccessKeyID = string.Empty;
        private string AccessKeySecret = string.Empty;
        /// <summary>
        /// Holds "RR.DomainName", rebuilt by the RR and domain TextChanged handlers and stored in
        /// the settings file.
        /// </summary>
        private string AllDomainName = string.Empty;
        private string DomainName = string.Empty;
        private string RR = string.Empty;
        /// <summary>
        /// Last public address fetched successfully; compared against DNameIP to decide whether an
        /// update is needed.
        /// </summary>
        private string LWanIP = string.Empty;
        /// <summary>
        /// Value of the matched A record as returned by the most recent lookup.
        /// </summary>
        private string DNameIP = string.Empty;
        /// <summary>
        /// Id of the matched record, used by UpdateDomainRecords; a non-empty value read from the
        /// file replaces it.
        /// </summary>
        private string RecordId;
        /// <summary>
        /// Counts lookups that found the matching record, shown in brackets in the status label.
        /// </summary>
        private int count;
        /// <summary>
        /// Seconds counted by the timer since the last check; reset to zero after each check and
        /// when auto update is re-checked.
        /// </summary>
        private int elapsedSeconds;
        /// <summary>
        /// Seconds between checks; saving accepts only 300 to 86400.
        /// </summary>
        private int UpdateIntervalTime;

        /// <summary>
        /// Both are static and replaced on every ReadConfig, so new keys take effect only after a
        /// save or reload.
        /// </summary>
        private static IClientProfile CProfile;//实例化阿里云镜像
        private static DefaultAcsClient Cli;//实例化发送请求对象
        /// <summary>
        /// Each request object is rebuilt on every call; the fields only keep the last one.
        /// </summary>
        private DescribeDomainRecordsRequest dreq;
        private UpdateDomainRecordRequest ureq;
        private AddDomainRecordRequest areq;

        /// <summary>
        /// Owns the timer, tray icon and context menu created with it, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 构造方法
        /// </summary>
        public Main()
        {
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;//关闭跨线程调用检查
        }

        /// <summary>
        /// 初始化加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_Load(object sender, EventArgs e)
        {
            Load -= Main_Load;//Mono再次触发Load(重建句柄时)，只执行一次
            StartMinimized();//默认启动最小化
            // First run: the defaults written here include empty keys and a null RecordId;
            // ExecFailure then shows the settings tab with auto update off, and loading continues
            // with the new file.
            if (!File.Exists("Config.Dat"))//配置文件是否存在，不存在则生成初始化配置文件
            {
                UpdateIntervalTime = 300;
                RR = "www";
                DomainName = "baidu.com";
                WriteConfig();
                ExecFailure();
            }
            //获取本地外网Ip 
            if (!GetLocalWanIp().Equals("0.0.0.0"))
            {
                // Each call downloads the page again.
                LWanIP = GetLocalWanIp();
                label_localWanIP.Text = "本地外网IP：" + LWanIP;
            }
            else
            {
                // Returning here skips ReadConfig, so the settings boxes stay unfilled and the
                // client is not built on this path.
                label_localWanIP.Text = "本地外网IP：获取失败";
                notifyIcon1_DoubleClick(null, null);
                checkBox_AutoUpdateEnable.Checked = false;
                tabControl1.SelectTab(tabPage1);//跳转至状态界面
                return;
            }
            //读取Config.dat文件中的主要参数
            if (!ReadConfig())
            {
                // ReadConfig has already shown the exception text; this adds a second message and
                // keeps the window in the tray.
                MessageBox.Show("加载配置文件异常!");
                StartMinimized();
                return;
            }
            // The first check runs only after the client exists, since ObtainDomainRecords relies
            // on Cli.
            pictureBox1_Click(null, null);//执行立即更新
        }

        /// <summary>
        /// 获取本机外网IP
        /// </summary>
        /// <returns></returns>
        private string GetLocalWanIp()
        {
            string ip = string.Empty;
            try
            {
                string html = Encoding.GetEncoding("gb2312").GetString(new WebClient().DownloadData("http://2019.ip138.com/ic.asp"));
                ip = Regex.Match(html, @"(?i)(?<=\[).*?(?=])").Value.Trim();
                IPAddress address;
                if (!string.IsNullOrEmpty(ip)
                    && IPAddress.TryParse(ip, out address)
                    && address.AddressFamily == AddressFamily.InterNetwork
                    && address.ToString() == ip)
                {
                    return ip;
                }
                return "0.0.0.0";
            }
            catch (Exception)
            {
                // Any network or decoding exception maps to the same sentinel.
                return "0.0.0.0";
            }
        }

        /// <summary>
        /// 属性赋值
        /// </summary>
        private void ShowConfig()
        {
            // Each assignment below raises the box's TextChanged handler when the text changes,
            // which writes the value back into its field and re-enables the save label.
            TextBox_AccessKeyID.Text = AccessKeyID;
            TextBox_AccessKeySecret.Text = AccessKeySecret;
            // RR is set before DomainName, and each handler rebuilds AllDomainName from both
            // fields.
            TextBox_RR.Text = RR;
            TextBox_DomainName.Text = DomainName;
            if (!string.IsNullOrEmpty(RR)) dalrarexToolStripMenuItem.Text = string.Format("当前解析域名为：{0}", AllDomainName);
            dalrarexToolStripMenuItem.ForeColor = System.Drawing.Color.Red;
            TextBox_UpdateIntervalTime.Text = Convert.ToString(UpdateIntervalTime);
            // A changed RecordId here goes through TextBox_RecordId_TextChanged, which runs the
            // save path and so writes the file and reloads it.
            TextBox_RecordId.Text = RecordId;
        }

        /// <summary>
        /// 读取Config.Dat
        /// </summary>
        /// <returns></returns>
        private bool ReadConfig()
        {
            try
            {
                // Expects the shape WriteConfig produces, a single "Config" object; a missing
                // object or key throws and ends in the catch below.
                JObject Jobj = (JObject)JsonConvert.DeserializeObject(File.ReadAllText("Config.Dat"));
                AccessKeyID = Convert.ToString(Jobj["Config"]["AccessKeyID"]);
                AccessKeySecret = Convert.ToString(Jobj["Config"]["AccessKeySecret"]);
                RR = Convert.ToString(Jobj["Config"]["RR"]);
                DomainName = Convert.ToString(Jobj["Config"]["DomainName"]);
                AllDomainName = Convert.ToString(Jobj["Config"]["AllDomainName"]);
                // A missing or non-integer interval throws, so the whole load fails rather than
                // keeping an old interval.
                UpdateIntervalTime = Jobj["Config"]["UpdateIntervalTime"].Value<int>();
                string Id = Convert.ToString(Jobj["Config"]["RecordId"]);//尝试从配置文件中读取RecordId
                if (!string.IsNullOrEmpty(Id)) RecordId = Id;//尝试从配置文件中读取RecordId    
                ShowConfig();
                // The region is fixed; the client is built from whatever keys were just read.
                CProfile = DefaultProfile.GetProfile("cn-hangzhou", AccessKeyID, AccessKeySecret);
                Cli = new DefaultAcsClient(CProfile);
                return true;
            }
            catch (Exception ex)
            {
                // Shows the full exception, then reports failure to the caller.
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 写Config.Dat
        /// </summary>
        /// <returns></returns>
        private bool WriteConfig()
        {
            try
            {
                // The file is opened and truncated first; the JSON is built in memory and copied
                // into it with one write at the end.
                using (StreamWriter sw2 = new StreamWriter("Config.Dat", false, Encoding.UTF8))
                {
                    using (StringWriter Stgw = new StringWriter())
                    {
                        using (JsonWriter jw = new JsonTextWriter(Stgw))
                        {
                            jw.Formatting = Formatting.Indented;
                            jw.WriteStartObject();

                            jw.WritePropertyName("Config");
                            jw.WriteStartObject();
                            jw.WritePropertyName("AccessKeyID");
                            jw.WriteValue(AccessKeyID);

                            jw.WritePropertyName("AccessKeySecret");
                            jw.WriteValue(AccessKeySecret);

                            jw.WritePropertyName("RR");
                            jw.WriteValue(RR);

                            jw.WritePropertyName("DomainName");
                            jw.WriteValue(DomainName);

                            jw.WritePropertyName("AllDomainName");
                            jw.WriteValue(AllDomainName);

                            jw.WritePropertyName("UpdateIntervalTime");
                            jw.WriteValue(UpdateIntervalTime);

                            jw.WritePropertyName("RecordId");
                            // A null RecordId is written as JSON null.
                            jw.WriteValue(RecordId);
                            jw.WriteEndObject();

                            jw.WriteEndObject();
                            jw.Flush();
                            sw2.Write(Stgw.GetStringBuilder());
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any I/O failure returns false, and the save label keeps its current state.
                return false;
            }
        }

        /// <summary>
        /// 验证是否是正确的域名
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private bool IsDomainName(string s)
        {
            if (string.IsNullOrEmpty(s)) return false;
            // The pattern needs at least one dot, so "localhost" fails. It is anchored, so the
            // whole of s must match.
            Regex r = new Regex(@"^[a-zA-Z0-9][-a-zA-Z0-9]{0,62}(\.[a-zA-Z0-9][-a-zA-Z0-9]{0,62})+$");
            // Each label is 1 to 63 characters and starts with a letter or digit: "a-b.com"
            // passes, while "-a.com" and "a..com" fail.
            return r.IsMatch(s);
        }

        /// <summary>
        /// 保存设置触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label_SaveConfig_Click(object sender, EventArgs e)
        {
            // Checks the DomainName field, which already mirrors the box. Writing the error text
            // into the box also sets DomainName to that text through its handler.
            if (!IsDomainName(DomainName))//验证是否是正确的域名
            {
                TextBox_DomainName.ForeColor = System.Drawing.Color.Red;
                TextBox_DomainName.Text = "错误:请填写正确域名";
                label_SaveConfig.ForeColor = System.Drawing.Color.Red;
                label_SaveConfig.Text = "保存失败";
                return;
            }
            try//验证是否是正确的时间
            {
                // Range 300 to 86400 inclusive: "299" and "86401" are rejected, "300" is kept.
                int vUpdateIntervalTime = Convert.ToInt32(TextBox_UpdateIntervalTime.Text);
                if (vUpdateIntervalTime < 300 || vUpdateIntervalTime > 86400)
                {
                    TextBox_UpdateIntervalTime.ForeColor = System.Drawing.Color.Red;
                    // Resetting the box runs its handler, which sets UpdateIntervalTime to 300 and
                    // turns the save label black, so the red colour must be set after it.
                    TextBox_UpdateIntervalTime.Text = "300";
                    label_SaveConfig.ForeColor = System.Drawing.Color.Red;
                    return;
                }
            }
            catch (Exception)
            {
                TextBox_UpdateIntervalTime.ForeColor = System.Drawing.Color.Red;
                TextBox_UpdateIntervalTime.Text = "300";
                label_SaveConfig.ForeColor = System.Drawing.Color.Red;
                return;
            }
            // After a good write the label stays disabled until the next edit, and ReadConfig
            // reloads the file and rebuilds the client.
            if (WriteConfig())//保存配置文件
            {
                label_SaveConfig.Enabled = false;
                label_SaveConfig.Text = "保存成功";
                ReadConfig();
                tabControl1.SelectTab(tabPage1);//跳转至状态界面
            }
        }

        /// <summary>
        /// 保存设置状态更改
        /// </summary>
        private void SaveConfigStateChange()
        {
            // Any edit puts the save label back to its enabled, black "save" state.
            label_SaveConfig.Enabled = true;
            label_SaveConfig.ForeColor = System.Drawing.Color.Black;
            label_SaveConfig.Text = "保存设置";
        }

        /// <summary>
        /// AccessKeyID字符框变化触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_AccessKeyID_TextChanged(object sender, EventArgs e)
        {
            AccessKeyID = TextBox_AccessKeyID.Text;
            SaveConfigStateChange();
        }

        /// <summary>
        /// AccessKeySecret字符框变化触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_AccessKeySecret_TextChanged(object sender, EventArgs e)
        {
            AccessKeySecret = TextBox_AccessKeySecret.Text;
            SaveConfigStateChange();
        }

        /// <summary>
        /// RR文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_RR_TextChanged(object sender, EventArgs e)
        {
            RR = TextBox_RR.Text;
            AllDomainName = string.Format("{0}.{1}", RR, DomainName);
            SaveConfigStateChange();
        }

        /// <summary>
        /// 域名文本框变化触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_DomainName_TextChanged(object sender, EventArgs e)
        {
            DomainName = TextBox_DomainName.Text;
            AllDomainName = string.Format("{0}.{1}", RR, DomainName);
            SaveConfigStateChange();
        }

        /// <summary>
        /// 更新时间文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_UpdateIntervalTime_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Text that is not a number leaves UpdateIntervalTime unchanged but still
                // re-enables saving.
                UpdateIntervalTime = Convert.ToInt32(TextBox_UpdateIntervalTime.Text);
                SaveConfigStateChange();
            }
            catch (Exception)
            {
                SaveConfigStateChange();
            }
        }

        /// <summary>
        /// 图片立即更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            ObtainDomainRecords();//立即更新域名解析记录
        }

        /// <summary>
        /// AccessKeyID标签
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel_AccessKeyID_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the key management page in the default browser.
            Process.Start("https://usercenter.console.aliyun.com/?spm=a2c4g.11186623.2.1.qhCymv#/manage/ak");
        }

        /// <summary>
        /// Dalrarex菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dalrarexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the full record name over http in the default browser; nothing happens while
            // RR is empty.
            if (!string.IsNullOrEmpty(RR)) Process.Start("http://" + AllDomainName);
        }

        /// <summary>
        /// 拦截关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is always cancelled and the window goes to the tray, so the tray menu's exit
            // item is the only shown way to end the process.
            e.Cancel = true;
            WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;
            notifyIcon1.Visible = true;
        }

        /// <summary>
        /// 双击托盘图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            // Restores only from the minimized state; other states are left as they are. Main_Load
            // and ExecFailure also call it with null arguments.
            if (WindowState == FormWindowState.Minimized)
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
                this.ShowInTaskbar = true;
                notifyIcon1.Visible = true;
            }
        }

        /// <summary>
        /// 窗体启动为托盘图标方式运行
        /// </summary>
        public void StartMinimized()
        {
            // Hides the window from the taskbar and leaves only the tray icon.
            WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;
            notifyIcon1.Visible = true;
        }

        /// <summary>
        /// 点击显示界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 显示界面ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            notifyIcon1_DoubleClick(null, null);
        }

        /// <summary>
        /// 点击退出程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 退出程序ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Kill ends the process at once without raising FormClosing, so unsaved edits are not
            // written.
            Process.GetCurrentProcess().Kill();//强制关闭进程
        }

        /// <summary>
        /// RecordId文本框变化触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_RecordId_TextChanged(object sender, EventArgs e)
        {
            // The box is disabled in the designer, so only code changes it, and each change saves
            // the settings at once.
            RecordId = TextBox_RecordId.Text;
            label_SaveConfig_Click(null, null);
        }

        /// <summary>
        /// 执行失败
        /// </summary>
        private void ExecFailure()
        {
            // Called on first run and on every API error: shows the window, stops the timer's
            // countdown by unchecking auto update, and opens the settings tab.
            notifyIcon1_DoubleClick(null, null);
            checkBox_AutoUpdateEnable.Checked = false;
            tabControl1.SelectTab(tabPage2);//跳转至设置界面
        }

        /// <summary>
        /// 获取域名解析记录
        /// </summary>
        private void ObtainDomainRecords()
        {
            try
            {
                dreq = new DescribeDomainRecordsRequest()
                {
                    DomainName = DomainName,
                    PageSize = 10,
                };
                var dres = Cli.GetAcsResponse(dreq);//发送请求
                var reclist = dres.DomainRecords;
                // Records beyond the first page are read page by page until TotalCount is reached.
                while (reclist.Count < dres.TotalCount)
                {
                    // With TotalCount 23: after page one holds 10, PageNumber = 10/10+1 = 2,
                    // giving 20; then 3, giving 23, and the loop stops.
                    dreq.PageNumber = reclist.Count / dreq.PageSize + 1;
                    dres = Cli.GetAcsResponse(dreq);
                    reclist.AddRange(dres.DomainRecords);
                }
                // Takes the first record with Type exactly "A" and RR equal to the configured
                // prefix, so "@" matches only the apex record.
                var eachrec = reclist.Find(rec => { return rec.Type.Equals("A") && rec.RR.Equals(RR); });
                if (eachrec != null)
                {
                    DNameIP = eachrec.Value;
                    RecordId = eachrec.RecordId;
                    label_DomainNameIP.Text = "域名解析IP：" + DNameIP;
                    // Setting this box saves the settings file with the id just found.
                    TextBox_RecordId.Text = RecordId;
                    label_t0.Text = "DomainName：" + eachrec.DomainName;
                    label_t1.Text = "RR：" + eachrec.RR;
                    label_t2.Text = "RecordId：" + eachrec.RecordId;
                    count++;
                    // An address differing from the local one triggers the update; an equal one
                    // only refreshes the status.
                    if (DNameIP != LWanIP)
                    {
                        UpdateDomainRecords();
                        label_t4.Text = "状态：解析成功[" + count + "]";
                    }
                    else
                    {
                        label_t4.Text = "状态：执行成功[" + count + "]";
                    }
                }
                else
                {
                    // With no matching record a new one is added; the status labels are not
                    // touched, and the next check finds the record.
                    AddDomainRecords();
                }
            }
            catch (ServerException exm)
            {
                // Only the SDK's server and client exceptions are caught here; other exception
                // types propagate to the caller, such as the timer tick's catch-all.
                MessageBox.Show(exm.ErrorCode + "[№]", "[Dalrarex]出现致命错误：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ExecFailure();
            }
            catch (ClientException exc)
            {
                MessageBox.Show(exc.ErrorCode + "[№]", "[Dalrarex]出现致命错误：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ExecFailure();
            }
        }

        /// <summary>
        /// 添加域名解析记录
        /// </summary>
        private void AddDomainRecords()
        {
            try
            {
                // Creates an A record for RR under DomainName with the current public address; the
                // response is discarded, and the RecordId is learned on the next lookup.
                areq = new AddDomainRecordRequest
                {
                    DomainName = DomainName,
                    RR = RR,
                    Type = "A",
                    Value = LWanIP,
                };
                Cli.GetAcsResponse(areq);//发送请求
            }
            catch (ServerException exm)
            {
                MessageBox.Show(exm.ErrorCode + "[№]" + exm.ErrorMessage, "[Dalrarex]出现致命错误：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ExecFailure();
            }
            catch (ClientException exc)
            {
                MessageBox.Show(exc.ErrorCode + "[№]" + exc.ErrorMessage, "[Dalrarex]出现致命错误：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ExecFailure();
            }
        }

        /// <summary>
        /// 更新域名解析记录
        /// </summary>
        private void UpdateDomainRecords()
        {
            try
            {
                // Targets the RecordId from the most recent lookup and sets its value to the
                // current public address.
                ureq = new UpdateDomainRecordRequest
                {
                    RecordId = RecordId,
                    RR = RR,
                    Type = "A",
                    Value = LWanIP,
                };
                Cli.GetAcsResponse(ureq);//发送请求
            }
            catch (ServerException exm)
            {
                MessageBox.Show(exm.ErrorCode + "[№]" + exm.ErrorMessage, "[Dalrarex]出现致命错误：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ExecFailure();
            }
            catch (ClientException exc)
            {
                MessageBox.Show(exc.ErrorCode + "[№]" + exc.ErrorMessage, "[Dalrarex]出现致命错误：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ExecFailure();
            }
        }

        /// <summary>
        /// 自动更新定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoUpdateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (checkBox_AutoUpdateEnable.Checked)
                {
                    // The timer ticks every 1000 ms, so each tick adds one second. With
                    // UpdateIntervalTime 300 the check runs on the 300th tick, about five minutes.
                    // It only counts while auto update is checked.
                    elapsedSeconds += 1;
                    label_t3.Text = elapsedSeconds.ToString();
                    if (elapsedSeconds >= UpdateIntervalTime)
                    {
                        string ip = GetLocalWanIp();
                        // A failed lookup keeps the last address and skips the update, so the
                        // record is never pointed at the placeholder.
                        if (ip.Equals("0.0.0.0")) label_localWanIP.Text = "本地外网IP：获取失败";
                        else
                        {
                            LWanIP = ip;
                            label_localWanIP.Text = "本地外网IP：" + LWanIP;
                            // The status label shows the elapsed seconds briefly; the check below
                            // overwrites it when the record is found.
                            if (LWanIP != DNameIP) label_t4.Text = elapsedSeconds.ToString();
                            pictureBox1_Click(null, null);
                        }
                        // The counter resets whether or not the address lookup worked, so a
                        // failure is retried only after another full interval.
                        elapsedSeconds = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookup or API calls lands here, shows its message and
                // turns auto update off.
                MessageBox.Show(ex.Message, "[Dalrarex]出现致命错误：", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ExecFailure();
            }
        }

        /// <summary>
        /// CheckBox状态改变time初始化0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_AutoUpdateEnable_CheckStateChanged(object sender, EventArgs e)
        {
            // Re-checking restarts the countdown from zero; while unchecked the tick does not
            // advance it.
            if (checkBox_AutoUpdateEnable.Checked) elapsedSeconds = 0;
        }


        /// <summary>
        /// Disposes the container holding the timer, tray icon and context menu before the base
        /// form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the handlers. Each text box gets its designer text before
        /// its TextChanged handler is attached, so these defaults do not reach the fields; the
        /// timer starts enabled at 1000 ms and auto update starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox0 = new System.Windows.Forms.GroupBox();
            this.TextBox_UpdateIntervalTime = new System.Windows.Forms.TextBox();
            this.label_t4 = new System.Windows.Forms.Label();
            this.label_t3 = new System.Windows.Forms.Label();
            this.label_t2 = new System.Windows.Forms.Label();
            this.label_t1 = new System.Windows.Forms.Label();
            this.label_t0 = new System.Windows.Forms.Label();
            this.label_DomainNameIP = new System.Windows.Forms.Label();
            this.label_localWanIP = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBox_AutoUpdateEnable = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.linkLabel_RR = new System.Windows.Forms.LinkLabel();
            this.TextBox_RR = new System.Windows.Forms.TextBox();
            this.label_SaveConfig = new System.Windows.Forms.Label();
            this.label_RecordId = new System.Windows.Forms.Label();
            this.linkLabel_AccessKeyID = new System.Windows.Forms.LinkLabel();
            this.linkLabel_DomainName = new System.Windows.Forms.LinkLabel();
            this.label_AccessKeySecret = new System.Windows.Forms.Label();
            this.TextBox_AccessKeyID = new System.Windows.Forms.TextBox();
            this.TextBox_RecordId = new System.Windows.Forms.TextBox();
            this.TextBox_AccessKeySecret = new System.Windows.Forms.TextBox();
            this.TextBox_DomainName = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.dalrarexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.显示界面ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出程序ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(308, 252);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox0);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(300, 226);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "AliYunDnsUpdate";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox0
            // 
            this.groupBox0.Controls.Add(this.TextBox_UpdateIntervalTime);
            this.groupBox0.Controls.Add(this.label_t4);
            this.groupBox0.Controls.Add(this.label_t3);
            this.groupBox0.Controls.Add(this.label_t2);
            this.groupBox0.Controls.Add(this.label_t1);
            this.groupBox0.Controls.Add(this.label_t0);
            this.groupBox0.Controls.Add(this.label_DomainNameIP);
            this.groupBox0.Controls.Add(this.label_localWanIP);
            this.groupBox0.Controls.Add(this.pictureBox1);
            this.groupBox0.Controls.Add(this.checkBox_AutoUpdateEnable);
            this.groupBox0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.groupBox0.Location = new System.Drawing.Point(3, 3);
            this.groupBox0.Name = "groupBox0";
            this.groupBox0.Size = new System.Drawing.Size(294, 220);
            this.groupBox0.TabIndex = 10;
            this.groupBox0.TabStop = false;
            // 
            // TextBox_UpdateIntervalTime
            // 
            this.TextBox_UpdateIntervalTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox_UpdateIntervalTime.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TextBox_UpdateIntervalTime.Location = new System.Drawing.Point(180, 198);
            this.TextBox_UpdateIntervalTime.Name = "TextBox_UpdateIntervalTime";
            this.TextBox_UpdateIntervalTime.Size = new System.Drawing.Size(39, 14);
            this.TextBox_UpdateIntervalTime.TabIndex = 15;
            this.TextBox_UpdateIntervalTime.Text = "300";
            this.TextBox_UpdateIntervalTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox_UpdateIntervalTime.TextChanged += new System.EventHandler(this.TextBox_UpdateIntervalTime_TextChanged);
            // 
            // label_t4
            // 
            this.label_t4.AutoSize = true;
            this.label_t4.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_t4.Location = new System.Drawing.Point(72, 10);
            this.label_t4.Margin = new System.Windows.Forms.Padding(1);
            this.label_t4.Name = "label_t4";
            this.label_t4.Size = new System.Drawing.Size(51, 20);
            this.label_t4.TabIndex = 14;
            this.label_t4.Text = "状态：";
            // 
            // label_t3
            // 
            this.label_t3.AutoSize = true;
            this.label_t3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_t3.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_t3.Location = new System.Drawing.Point(258, 198);
            this.label_t3.Name = "label_t3";
            this.label_t3.Size = new System.Drawing.Size(16, 18);
            this.label_t3.TabIndex = 13;
            this.label_t3.Text = "0";
            this.label_t3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_t2
            // 
            this.label_t2.AutoSize = true;
            this.label_t2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_t2.Location = new System.Drawing.Point(40, 140);
            this.label_t2.Margin = new System.Windows.Forms.Padding(3);
            this.label_t2.Name = "label_t2";
            this.label_t2.Size = new System.Drawing.Size(83, 20);
            this.label_t2.TabIndex = 12;
            this.label_t2.Text = "RecordId：";
            // 
            // label_t1
            // 
            this.label_t1.AutoSize = true;
            this.label_t1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_t1.Location = new System.Drawing.Point(82, 116);
            this.label_t1.Margin = new System.Windows.Forms.Padding(3);
            this.label_t1.Name = "label_t1";
            this.label_t1.Size = new System.Drawing.Size(41, 20);
            this.label_t1.TabIndex = 11;
            this.label_t1.Text = "RR：";
            // 
            // label_t0
            // 
            this.label_t0.AutoSize = true;
            this.label_t0.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_t0.Location = new System.Drawing.Point(6, 90);
            this.label_t0.Margin = new System.Windows.Forms.Padding(3);
            this.label_t0.Name = "label_t0";
            this.label_t0.Size = new System.Drawing.Size(117, 20);
            this.label_t0.TabIndex = 10;
            this.label_t0.Text = "DomainName：";
            // 
            // label_DomainNameIP
            // 
            this.label_DomainNameIP.AutoSize = true;
            this.label_DomainNameIP.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_DomainNameIP.Location = new System.Drawing.Point(31, 65);
            this.label_DomainNameIP.Margin = new System.Windows.Forms.Padding(3);
            this.label_DomainNameIP.Name = "label_DomainNameIP";
            this.label_DomainNameIP.Size = new System.Drawing.Size(92, 20);
            this.label_DomainNameIP.TabIndex = 5;
            this.label_DomainNameIP.Text = "域名解析IP：";
            // 
            // label_localWanIP
            // 
            this.label_localWanIP.AutoSize = true;
            this.label_localWanIP.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_localWanIP.Location = new System.Drawing.Point(31, 37);
            this.label_localWanIP.Margin = new System.Windows.Forms.Padding(3);
            this.label_localWanIP.Name = "label_localWanIP";
            this.label_localWanIP.Size = new System.Drawing.Size(92, 20);
            this.label_localWanIP.TabIndex = 5;
            this.label_localWanIP.Text = "本地外网IP：";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(1, 163);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(291, 27);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // checkBox_AutoUpdateEnable
            // 
            this.checkBox_AutoUpdateEnable.AutoSize = true;
            this.checkBox_AutoUpdateEnable.Checked = true;
            this.checkBox_AutoUpdateEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_AutoUpdateEnable.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.checkBox_AutoUpdateEnable.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_AutoUpdateEnable.Location = new System.Drawing.Point(3, 196);
            this.checkBox_AutoUpdateEnable.Name = "checkBox_AutoUpdateEnable";
            this.checkBox_AutoUpdateEnable.Size = new System.Drawing.Size(288, 21);
            this.checkBox_AutoUpdateEnable.TabIndex = 8;
            this.checkBox_AutoUpdateEnable.Text = "开启定时更新->更新间隔时间          [秒]";
            this.checkBox_AutoUpdateEnable.UseVisualStyleBackColor = true;
            this.checkBox_AutoUpdateEnable.CheckStateChanged += new System.EventHandler(this.checkBox_AutoUpdateEnable_CheckStateChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(300, 226);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "设置";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.linkLabel_RR);
            this.groupBox1.Controls.Add(this.TextBox_RR);
            this.groupBox1.Controls.Add(this.label_SaveConfig);
            this.groupBox1.Controls.Add(this.label_RecordId);
            this.groupBox1.Controls.Add(this.linkLabel_AccessKeyID);
            this.groupBox1.Controls.Add(this.linkLabel_DomainName);
            this.groupBox1.Controls.Add(this.label_AccessKeySecret);
            this.groupBox1.Controls.Add(this.TextBox_AccessKeyID);
            this.groupBox1.Controls.Add(this.TextBox_RecordId);
            this.groupBox1.Controls.Add(this.TextBox_AccessKeySecret);
            this.groupBox1.Controls.Add(this.TextBox_DomainName);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(294, 220);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "参数设置";
            // 
            // linkLabel_RR
            // 
            this.linkLabel_RR.AutoSize = true;
            this.linkLabel_RR.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel_RR.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_RR.Location = new System.Drawing.Point(6, 95);
            this.linkLabel_RR.Name = "linkLabel_RR";
            this.linkLabel_RR.Size = new System.Drawing.Size(275, 12);
            this.linkLabel_RR.TabIndex = 18;
            this.linkLabel_RR.TabStop = true;
            this.linkLabel_RR.Text = "设置A记录值(域名前缀)[@为主域名、*为泛域名]：";
            // 
            // TextBox_RR
            // 
            this.TextBox_RR.Location = new System.Drawing.Point(8, 110);
            this.TextBox_RR.Name = "TextBox_RR";
            this.TextBox_RR.Size = new System.Drawing.Size(279, 21);
            this.TextBox_RR.TabIndex = 17;
            this.TextBox_RR.Text = "www";
            this.TextBox_RR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox_RR.TextChanged += new System.EventHandler(this.TextBox_RR_TextChanged);
            // 
            // label_SaveConfig
            // 
            this.label_SaveConfig.AutoSize = true;
            this.label_SaveConfig.ForeColor = System.Drawing.Color.Blue;
            this.label_SaveConfig.Location = new System.Drawing.Point(238, 15);
            this.label_SaveConfig.Name = "label_SaveConfig";
            this.label_SaveConfig.Size = new System.Drawing.Size(53, 12);
            this.label_SaveConfig.TabIndex = 16;
            this.label_SaveConfig.Text = "保存设置";
            this.label_SaveConfig.Click += new System.EventHandler(this.label_SaveConfig_Click);
            // 
            // label_RecordId
            // 
            this.label_RecordId.AutoSize = true;
            this.label_RecordId.Location = new System.Drawing.Point(6, 173);
            this.label_RecordId.Name = "label_RecordId";
            this.label_RecordId.Size = new System.Drawing.Size(95, 12);
            this.label_RecordId.TabIndex = 15;
            this.label_RecordId.Text = "反馈RecordId值:";
            // 
            // linkLabel_AccessKeyID
            // 
            this.linkLabel_AccessKeyID.AutoSize = true;
            this.linkLabel_AccessKeyID.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel_AccessKeyID.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_AccessKeyID.LinkVisited = true;
            this.linkLabel_AccessKeyID.Location = new System.Drawing.Point(6, 16);
            this.linkLabel_AccessKeyID.Name = "linkLabel_AccessKeyID";
            this.linkLabel_AccessKeyID.Size = new System.Drawing.Size(107, 12);
            this.linkLabel_AccessKeyID.TabIndex = 13;
            this.linkLabel_AccessKeyID.TabStop = true;
            this.linkLabel_AccessKeyID.Tag = "";
            this.linkLabel_AccessKeyID.Text = "设置AccessKeyID：";
            this.linkLabel_AccessKeyID.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_AccessKeyID_LinkClicked);
            // 
            // linkLabel_DomainName
            // 
            this.linkLabel_DomainName.AutoSize = true;
            this.linkLabel_DomainName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel_DomainName.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel_DomainName.Location = new System.Drawing.Point(6, 134);
            this.linkLabel_DomainName.Name = "linkLabel_DomainName";
            this.linkLabel_DomainName.Size = new System.Drawing.Size(89, 12);
            this.linkLabel_DomainName.TabIndex = 12;
            this.linkLabel_DomainName.TabStop = true;
            this.linkLabel_DomainName.Text = "设置解析域名：";
            // 
            // label_AccessKeySecret
            // 
            this.label_AccessKeySecret.AutoSize = true;
            this.label_AccessKeySecret.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_AccessKeySecret.Location = new System.Drawing.Point(6, 56);
            this.label_AccessKeySecret.Name = "label_AccessKeySecret";
            this.label_AccessKeySecret.Size = new System.Drawing.Size(131, 12);
            this.label_AccessKeySecret.TabIndex = 10;
            this.label_AccessKeySecret.Text = "设置AccessKeySecret：";
            // 
            // TextBox_AccessKeyID
            // 
            this.TextBox_AccessKeyID.ForeColor = System.Drawing.Color.IndianRed;
            this.TextBox_AccessKeyID.Location = new System.Drawing.Point(8, 32);
            this.TextBox_AccessKeyID.Name = "TextBox_AccessKeyID";
            this.TextBox_AccessKeyID.Size = new System.Drawing.Size(279, 21);
            this.TextBox_AccessKeyID.TabIndex = 5;
            this.TextBox_AccessKeyID.Text = "0123456789";
            this.TextBox_AccessKeyID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox_AccessKeyID.TextChanged += new System.EventHandler(this.TextBox_AccessKeyID_TextChanged);
            // 
            // TextBox_RecordId
            // 
            this.TextBox_RecordId.Enabled = false;
            this.TextBox_RecordId.Location = new System.Drawing.Point(8, 188);
            this.TextBox_RecordId.Name = "TextBox_RecordId";
            this.TextBox_RecordId.Size = new System.Drawing.Size(279, 21);
            this.TextBox_RecordId.TabIndex = 9;
            this.TextBox_RecordId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox_RecordId.TextChanged += new System.EventHandler(this.TextBox_RecordId_TextChanged);
            // 
            // TextBox_AccessKeySecret
            // 
            this.TextBox_AccessKeySecret.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.TextBox_AccessKeySecret.Location = new System.Drawing.Point(8, 71);
            this.TextBox_AccessKeySecret.Name = "TextBox_AccessKeySecret";
            this.TextBox_AccessKeySecret.Size = new System.Drawing.Size(279, 21);
            this.TextBox_AccessKeySecret.TabIndex = 6;
            this.TextBox_AccessKeySecret.Text = "0123456789";
            this.TextBox_AccessKeySecret.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox_AccessKeySecret.UseSystemPasswordChar = true;
            this.TextBox_AccessKeySecret.TextChanged += new System.EventHandler(this.TextBox_AccessKeySecret_TextChanged);
            // 
            // TextBox_DomainName
            // 
            this.TextBox_DomainName.Location = new System.Drawing.Point(8, 149);
            this.TextBox_DomainName.Name = "TextBox_DomainName";
            this.TextBox_DomainName.Size = new System.Drawing.Size(279, 21);
            this.TextBox_DomainName.TabIndex = 7;
            this.TextBox_DomainName.Text = "baidu.com";
            this.TextBox_DomainName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox_DomainName.TextChanged += new System.EventHandler(this.TextBox_DomainName_TextChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dalrarexToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(308, 25);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // dalrarexToolStripMenuItem
            // 
            this.dalrarexToolStripMenuItem.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dalrarexToolStripMenuItem.Name = "dalrarexToolStripMenuItem";
            this.dalrarexToolStripMenuItem.Size = new System.Drawing.Size(73, 21);
            this.dalrarexToolStripMenuItem.Text = "Dalrarex";
            this.dalrarexToolStripMenuItem.Click += new System.EventHandler(this.dalrarexToolStripMenuItem_Click);
            // 
            // AutoUpdateTimer
            // 
            this.AutoUpdateTimer.Enabled = true;
            this.AutoUpdateTimer.Interval = 1000;
            this.AutoUpdateTimer.Tick += new System.EventHandler(this.AutoUpdateTimer_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "阿里云Dns自动更新_v1.2.0";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.显示界面ToolStripMenuItem,
            this.退出程序ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 48);
            // 
            // 显示界面ToolStripMenuItem
            // 
            this.显示界面ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("显示界面ToolStripMenuItem.Image")));
            this.显示界面ToolStripMenuItem.Name = "显示界面ToolStripMenuItem";
            this.显示界面ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.显示界面ToolStripMenuItem.Text = "显示界面";
            this.显示界面ToolStripMenuItem.Click += new System.EventHandler(this.显示界面ToolStripMenuItem_Click);
            // 
            // 退出程序ToolStripMenuItem
            // 
            this.退出程序ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("退出程序ToolStripMenuItem.Image")));
            this.退出程序ToolStripMenuItem.Name = "退出程序ToolStripMenuItem";
            this.退出程序ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.退出程序ToolStripMenuItem.Text = "退出程序";
            this.退出程序ToolStripMenuItem.Click += new System.EventHandler(this.退出程序ToolStripMenuItem_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(308, 277);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.Text = "AliYunDnsUpdate_v1.2.1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox0.ResumeLayout(false);
            this.groupBox0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created in InitializeComponent; label_t0 to label_t2 show the matched record's
        /// domain, RR and id, label_t3 the elapsed seconds, and label_t4 the status.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem dalrarexToolStripMenuItem;
        private Label label_DomainNameIP;
        private Label label_localWanIP;
        private CheckBox checkBox_AutoUpdateEnable;
        private TabPage tabPage2;
        private TextBox TextBox_RecordId;
        private TextBox TextBox_AccessKeySecret;
        private TextBox TextBox_AccessKeyID;
        private GroupBox groupBox1;
        private Label label_AccessKeySecret;
        private LinkLabel linkLabel_AccessKeyID;
        private Label label_RecordId;
        private Label label_SaveConfig;
        private GroupBox groupBox0;
        private Timer AutoUpdateTimer;
        private Label label_t0;
        private Label label_t1;
        private Label label_t2;
        private Label label_t4;
        private Label label_t3;
        private TextBox TextBox_UpdateIntervalTime;
        private LinkLabel linkLabel_RR;
        private TextBox TextBox_RR;
        private LinkLabel linkLabel_DomainName;
        private TextBox TextBox_DomainName;
        private PictureBox pictureBox1;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 显示界面ToolStripMenuItem;
        private ToolStripMenuItem 退出程序ToolStripMenuItem;
    }
}
