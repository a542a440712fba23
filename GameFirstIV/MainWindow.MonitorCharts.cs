/*
 * Keeps rolling per-second traffic logs on disk and turns them into line charts for two monitor
 * views: per-application usage and per-network-card (LAN) usage. Each refresh snapshots the
 * in-memory rate lists, trims each matching log under database\tmp to its newest 60 non-empty
 * lines, and appends one "name;value" line. It then reads the newest 60 lines back into a fixed
 * 60-slot window for every enabled chart row. Each window is scaled by 8/1024, rounded, paired
 * with labels 59 down to 0, and handed to addData or addLanData, which rebuild their chart from
 * scratch. The monitor_appusage and monitor_lanusage fields pick download or upload logs, and the
 * LAN totals lists are read only while their mutex is held.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using System.IO;
using System.Linq;
using nfapinet;
using C1.WPF.C1Chart;
using System.Text.RegularExpressions;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Management;
using System.Net.NetworkInformation;

namespace GameFirst_IV_3
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        //監控的時間計算
        private void MonitorDataControl()
        {
            // Four parallel lists with one entry per enabled chart row. time_List receives the
            // converted speeds and valuelist the 59..0 labels, matching addData's (values, labels)
            // parameter order, so index i in each list describes the same row.
            List<List<double>> time_List = new List<List<double>>();
            List<List<double>> valuelist = new List<List<double>>();
            List<string> lineColor = new List<string>();
            List<string> title = new List<string>();

            //當是查看下載的話
            if (monitor_appusage == "download")
            {
                // Any value of monitor_appusage other than "download" falls to the upload branch
                // below. That branch mirrors this one but reads appSendData and uses <prefix>u.log
                // files.
                chartY.Content = FindResource("monitor_x_download_title").ToString();
                // Copies appReceiveData by index into a local list, so the logging loop runs over
                // a list that only this method changes. The rows are the same string array
                // objects, not copies of them.
                List<string[]> tmp_appReceiveData = new List<string[]>();
                for (int i = 0; i < appReceiveData.Count; i++)
                {
                    tmp_appReceiveData.Add(appReceiveData[i]);
                }
                // With an empty snapshot no log is touched, but the chart rows below are still
                // built from whatever the logs already hold.
                if (tmp_appReceiveData.Count > 0)
                {
                    for (int i = 0; i < tmp_appReceiveData.Count; i++)//至少存一次數率檔案
                    {
                        try
                        {
                            double WaveSpeedKB = Convert.ToDouble(tmp_appReceiveData[i][1]);
                            double WaveSpeedMB = (WaveSpeedKB / 1024) * 8;
                            // The log key is the text before the first dot, so "chrome.exe"
                            // becomes "chrome" and logs to database\tmp\chrome.log. Two processes
                            // with the same prefix share one file.
                            string proc = tmp_appReceiveData[i][0].Split('.')[0];

                            // Trim step, run only when the log already exists. It rewrites the
                            // file with at most its last 60 non-empty lines, so after the append
                            // below the file holds at most 61.
                            if (File.Exists("database\\tmp\\" + proc + ".log"))
                            {
                                try
                                {
                                    StreamReader sr = new StreamReader("database\\tmp\\" + proc + ".log");
                                    // WriteLine ends lines with CRLF, so splitting on '\n' leaves
                                    // a trailing '\r' on each line and an empty last element.
                                    // Empty elements are dropped and '\r' is stripped before the
                                    // rewrite.
                                    string[] ap_name_data = sr.ReadToEnd().Split('\n');
                                    sr.Close();
                                    List<string> tmp_ap_data = new List<string>();
                                    for (int j = 0; j < ap_name_data.Length; j++)
                                    {
                                        if (ap_name_data[j] != "")
                                        {
                                            tmp_ap_data.Add(Regex.Replace(ap_name_data[j], @"\r", string.Empty));
                                        }
                                    }

                                    // append is false, so the file is truncated and rebuilt only
                                    // from tmp_ap_data.
                                    StreamWriter sw = new StreamWriter("database\\tmp\\" + proc + ".log", false);
                                    // Under 60 lines everything is kept; otherwise only the tail
                                    // is written back.
                                    if (tmp_ap_data.Count < 60)//只取60筆
                                    {
                                        try
                                        {
                                            for (int j = 0; j < tmp_ap_data.Count; j++)
                                            {
                                                sw.WriteLine(tmp_ap_data[j]);
                                            }
                                        }
                                        catch (Exception) { }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // Keeps the newest 60 lines. With 75 lines, j runs
                                            // from 15 to 74.
                                            for (int j = tmp_ap_data.Count - 60; j < tmp_ap_data.Count; j++)
                                            {
                                                sw.WriteLine(tmp_ap_data[j]);
                                            }
                                        }
                                        catch (Exception) { }
                                    }
                                    sw.Close();
                                }
                                catch (Exception) { }
                            }
                            try
                            {
                                // Appending after the trim makes the newest sample the last line
                                // of the file. The raw rate text is stored, not the scaled figure.
                                StreamWriter sw1 = new StreamWriter("database\\tmp\\" + proc + ".log", true);
                                sw1.WriteLine(tmp_appReceiveData[i][0] + ";" + tmp_appReceiveData[i][1]);
                                sw1.Close();
                            }
                            catch (Exception) { }
                        }
                        catch (Exception) { }
                    }
                }

                // Builds one series per monitorChartList row whose column 1 is "1". Column 0 is
                // the display name, whose prefix picks the log, and column 2 is the color string.
                for (int p = 0; p < monitorChartList.Count; p++)
                {
                    if (monitorChartList[p][1].ToString() == "1")
                    {
                        string proc = monitorChartList[p][0].ToString().Split('.')[0];

                        // Slot 0 holds the newest sample and slot 59 the oldest. Slots with no log
                        // line stay null and later plot as 0.
                        string[] networkData = new string[60];
                        if (File.Exists("database\\tmp\\" + proc + ".log"))
                        {
                            try
                            {
                                StreamReader sr = new StreamReader("database\\tmp\\" + proc + ".log");
                                string[] ap_name_data = sr.ReadToEnd().Split('\n');
                                sr.Close();
                                // ReadToEnd().Split('\n') ends with an empty element, so there are
                                // Length-1 real lines, and index Length-(ii+2) walks them newest
                                // first. Example: "a\r\nb\r\nc\r\n" splits into 4 elements; ii=0
                                // reads index 2 "c", ii=1 reads "b", ii=2 reads "a", and slots
                                // 3..59 stay null.
                                for (int ii = 0; ii < 60 && ii < ap_name_data.Length - 1; ii++) //a new log has fewer lines
                                {
                                    networkData[ii] = Regex.Replace(ap_name_data[ap_name_data.Length - (ii + 2)], @"\r", string.Empty);
                                }
                            }
                            catch (Exception) { }
                        }

                        List<double> tmp_speed = new List<double>();
                        List<double> tmp_time = new List<double>();
                        // Walks the slots from 59 down to 0, so the series runs oldest to newest
                        // from left to right. The label added alongside is j-1, giving labels 59,
                        // 58, ... 0.
                        for (int j = networkData.Length; j > 0; j--)
                        {
                            double tmp = 0;
                            // Takes the second ';' field and scales it by 8/1024. For example, a
                            // stored 2048 becomes 16.
                            if (networkData[j - 1] != null) tmp = (Convert.ToDouble(networkData[j - 1].Split(';')[1]) / 1024) * 8;
                            DateTime aTime = DateTime.Now;
                            aTime = aTime.AddSeconds(j * -1);
                            double sec = aTime.Second;
                            // Math.Round defaults to banker's rounding, so 2.5 becomes 2 and 3.5
                            // becomes 4. The whole number is then stored as a double.
                            double convert = Convert.ToInt32(Math.Round(tmp, 0));
                            tmp_speed.Add(convert);
                            tmp_time.Add(j - 1);
                        }
                        time_List.Add(tmp_speed);
                        valuelist.Add(tmp_time);
                        // Color and title are added in step with the speeds and labels, keeping
                        // index i aligned across all four lists.
                        lineColor.Add(monitorChartList[p][2].ToString());
                        title.Add(monitorChartList[p][0].ToString());
                    }
                }
            }
            else
            {
                // Upload mirror of the download branch, with the same trim, append and 60-slot
                // read. It is fed from appSendData and keyed as <prefix>u.log, so "chrome.exe"
                // uses chromeu.log.
                chartY.Content = FindResource("monitor_x_upload_title").ToString();
                // Local snapshot of appSendData taken by index, for the same reason as in the
                // download branch.
                List<string[]> tmp_appSendData = new List<string[]>();
                for (int i = 0; i < appSendData.Count; i++)
                {
                    tmp_appSendData.Add(appSendData[i]);
                }
                if (tmp_appSendData.Count > 0)
                {
                    for (int i = 0; i < tmp_appSendData.Count; i++)//至少存一次數率檔案
                    {
                        try
                        {
                            double WaveSpeedKB = Convert.ToDouble(tmp_appSendData[i][1]);
                            double WaveSpeedMB = (WaveSpeedKB / 1024) * 8;
                            string proc = tmp_appSendData[i][0].Split('.')[0];

                            // The "u" suffix keeps upload history separate from the download log
                            // of the same process.
                            if (File.Exists("database\\tmp\\" + proc + "u.log"))
                            {
                                try
                                {
                                    StreamReader sr = new StreamReader("database\\tmp\\" + proc + "u.log");
                                    string[] ap_name_data = sr.ReadToEnd().Split('\n');
                                    sr.Close();
                                    List<string> tmp_ap_data = new List<string>();
                                    for (int j = 0; j < ap_name_data.Length; j++)
                                    {
                                        if (ap_name_data[j] != "")
                                        {
                                            tmp_ap_data.Add(Regex.Replace(ap_name_data[j], @"\r", string.Empty));
                                        }
                                    }

                                    StreamWriter sw = new StreamWriter("database\\tmp\\" + proc + "u.log", false);
                                    if (tmp_ap_data.Count < 60)//只取60筆
                                    {
                                        try
                                        {
                                            for (int j = 0; j < tmp_ap_data.Count; j++)
                                            {
                                                sw.WriteLine(tmp_ap_data[j]);
                                            }
                                        }
                                        catch (Exception) { }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            for (int j = tmp_ap_data.Count - 60; j < tmp_ap_data.Count; j++)
                                            {
                                                sw.WriteLine(tmp_ap_data[j]);
                                            }
                                        }
                                        catch (Exception) { }
                                    }
                                    sw.Close();
                                }
                                catch (Exception) { }
                            }
                            try
                            {
                                // Appended after trimming, giving at most 61 lines, which the read
                                // below caps at the newest 60.
                                StreamWriter sw1 = new StreamWriter("database\\tmp\\" + proc + "u.log", true);
                                sw1.WriteLine(tmp_appSendData[i][0] + ";" + tmp_appSendData[i][1]);
                                sw1.Close();
                            }
                            catch (Exception) { }
                        }
                        catch (Exception) { }
                    }
                }
                // Same per-row series building as the download branch, but reading the u.log
                // files.
                for (int p = 0; p < monitorChartList.Count; p++)
                {
                    if (monitorChartList[p][1].ToString() == "1")
                    {
                        string proc = monitorChartList[p][0].ToString().Split('.')[0];
                        string[] networkData = new string[60];
                        if (File.Exists("database\\tmp\\" + proc + "u.log"))
                        {
                            try
                            {
                                StreamReader sr = new StreamReader("database\\tmp\\" + proc + "u.log");
                                string[] ap_name_data = sr.ReadToEnd().Split('\n');
                                sr.Close();
                                // Same newest-first walk over the split lines, bounded by both 60
                                // and the real line count.
                                for (int ii = 0; ii < 60 && ii < ap_name_data.Length - 1; ii++) //a new log has fewer lines
                                {
                                    networkData[ii] = Regex.Replace(ap_name_data[ap_name_data.Length - (ii + 2)], @"\r", string.Empty);
                                }
                            }
                            catch (Exception) { }
                        }

                        List<double> tmp_speed = new List<double>();
                        List<double> tmp_time = new List<double>();
                        // Same oldest-to-newest walk: labels 59..0, and null slots become 0.
                        for (int j = networkData.Length; j > 0; j--)
                        {
                            double tmp = 0;
                            if (networkData[j - 1] != null) tmp = (Convert.ToDouble(networkData[j - 1].Split(';')[1]) / 1024) * 8;
                            DateTime aTime = DateTime.Now;
                            aTime = aTime.AddSeconds(j * -1);
                            double sec = aTime.Second;
                            double convert = Convert.ToInt32(Math.Round(tmp, 0));//近似值
                            tmp_speed.Add(convert);
                            tmp_time.Add(j - 1);
                        }
                        time_List.Add(tmp_speed);
                        valuelist.Add(tmp_time);
                        lineColor.Add(monitorChartList[p][2].ToString());
                        title.Add(monitorChartList[p][0].ToString());
                    }
                }
            }
            // Runs after either branch. Because addData clears the chart first, the chart shows
            // only the rows enabled at this call.
            addData(time_List, valuelist, lineColor, title);
        }

        //在QoS規則數據檢視顯示數據
        private void addData(List<List<double>> valuelist, List<List<double>> time, List<string> lineColor, List<string> title)
        {
            // Clearing first makes each call fully replace the plotted series. With no enabled
            // rows the chart ends up empty.
            appusage_chart.Data.Children.Clear();//清除前須先清空資料

            //DataSeries容器裡全用ConnectionStroke顏色，不是FontColor
            for (int i = 0; i < valuelist.Count; i++)
            {
                // Creates one XYDataSeries per entry, colored from lineColor[i]. ColorConverter
                // accepts names like "Red" or hex like "#FFFF0000"; a string it cannot parse
                // throws out of this method after the earlier series were already added.
                DataSeries newLine = new XYDataSeries();
                newLine.ConnectionStroke = (Brush)new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(lineColor[i]));
                newLine.ValuesSource = valuelist[i];
                appusage_chart.Data.Children.Add(newLine);
                // ItemNames is overwritten on every pass, so the last series' labels are the ones
                // kept. Every series built by the callers carries the same 59..0 labels, so the
                // axis fits all of them.
                appusage_chart.Data.ItemNames = time[i];
            }
        }

        //讀取LAN執行
        private void MonitorLanDataControl()
        {
            // Makes sure each network card, plus the Total entry on the first fill, has a row in
            // lan_Monitor_list before the logs are updated.
            addLanListFunction();

            //取資料作圖
            //監控只設定1分；讀寫設定60秒
            double total_send_speed = 0;
            double total_receive_speed = 0;

            // Mutex guarding totalLenReceiveList. The finally below releases it even when
            // processing throws, so a thread waiting on it is not left blocked.
            totalLenReceiveFlag.WaitOne();
            try
            {
                #region totalrecv
                if (totalLenReceiveList.Count > 0)
                {
                    for (int i = 0; i < totalLenReceiveList.Count; i++)
                    {
                        // Each row is [card name, rate]. The log is database\tmp\<name>.log, the
                        // same naming scheme the per-application download view uses.
                        string proc = totalLenReceiveList[i][0];

                        if (File.Exists("database\\tmp\\" + proc + ".log"))
                        {
                            try
                            {
                                StreamReader sr = new StreamReader("database\\tmp\\" + totalLenReceiveList[i][0] + ".log");
                                string[] ap_name_data = sr.ReadToEnd().Split('\n');
                                sr.Close();
                                List<string> tmp_ap_data = new List<string>();
                                for (int j = 0; j < ap_name_data.Length; j++)
                                {
                                    if (ap_name_data[j] != "")
                                    {
                                        tmp_ap_data.Add(Regex.Replace(ap_name_data[j], @"\r", string.Empty));
                                    }
                                }

                                // Same trim as the application logs: the file is rewritten keeping
                                // the newest 60 non-empty lines.
                                StreamWriter sw = new StreamWriter("database\\tmp\\" + totalLenReceiveList[i][0] + ".log", false);
                                if (tmp_ap_data.Count < 60)//只取60筆
                                {
                                    try
                                    {
                                        for (int j = 0; j < tmp_ap_data.Count; j++)
                                        {
                                            sw.WriteLine(tmp_ap_data[j]);
                                        }
                                    }
                                    catch (Exception) { }
                                }
                                else
                                {
                                    try
                                    {
                                        for (int j = tmp_ap_data.Count - 60; j < tmp_ap_data.Count; j++)
                                        {
                                            sw.WriteLine(tmp_ap_data[j]);
                                        }
                                    }
                                    catch (Exception) { }
                                }
                                sw.Close();
                            }
                            catch (Exception) { }
                        }
                        try
                        {
                            StreamWriter sw1 = new StreamWriter("database\\tmp\\" + totalLenReceiveList[i][0] + ".log", true);

                            double wavespeed = Convert.ToDouble(totalLenReceiveList[i][1]);
                            sw1.WriteLine(totalLenReceiveList[i][0] + ";" + wavespeed);
                            sw1.Close();
                        }
                        catch (Exception) { }
                    }
                }
                #endregion
            }
            finally
            {
                totalLenReceiveFlag.ReleaseMutex();
            }

            // The send list is processed under its own mutex, taken only after the receive mutex
            // was released, so this method never holds both at once.
            totalLenSendFlag.WaitOne();
            try
            {
                #region totalsend
                //傳送
                for (int i = 0; i < totalLenSendList.Count; i++)
                {
                    string proc = null;
                    try
                    {
                        // If the row has no element 0, proc stays null and File.Exists(null)
                        // returns false, so the trim is skipped. The append below then fails
                        // inside its own try.
                        proc = "database\\tmp\\up_" + totalLenSendList[i][0] + ".log";
                    }
                    catch
                    { }

                    if (File.Exists(proc))
                    {
                        try
                        {
                            StreamReader sr = new StreamReader("database\\tmp\\up_" + totalLenSendList[i][0] + ".log");
                            string[] ap_name_data = sr.ReadToEnd().Split('\n');
                            sr.Close();
                            List<string> tmp_ap_data = new List<string>();
                            for (int j = 0; j < ap_name_data.Length; j++)
                            {
                                if (ap_name_data[j] != "")
                                {
                                    tmp_ap_data.Add(Regex.Replace(ap_name_data[j], @"\r", string.Empty));
                                }
                            }

                            StreamWriter sw = new StreamWriter("database\\tmp\\up_" + totalLenSendList[i][0] + ".log", false);
                            if (tmp_ap_data.Count < 60)//只取60筆
                            {
                                try
                                {
                                    for (int j = 0; j < tmp_ap_data.Count; j++)
                                    {
                                        sw.WriteLine(tmp_ap_data[j]);
                                    }
                                }
                                catch (Exception) { }
                            }
                            else
                            {
                                try
                                {
                                    // Keeps the newest 60 lines, as in every other trim in this
                                    // file.
                                    for (int j = tmp_ap_data.Count - 60; j < tmp_ap_data.Count; j++)
                                    {
                                        sw.WriteLine(tmp_ap_data[j]);
                                    }
                                }
                                catch (Exception) { }
                            }
                            sw.Close();
                        }
                        catch (Exception) { }
                    }

                    try
                    {
                        StreamWriter sw1 = new StreamWriter("database\\tmp\\up_" + totalLenSendList[i][0] + ".log", true);

                        double wavespeed = Convert.ToDouble(totalLenSendList[i][1]);
                        // The raw rate is written back after a double round trip, so "1.50" is
                        // stored as 1.5.
                        sw1.WriteLine(totalLenSendList[i][0] + ";" + wavespeed);//KB
                        sw1.Close();
                    }
                    catch (Exception) { }
                }
                #endregion
            }
            finally
            {
                totalLenSendFlag.ReleaseMutex();
            }
            // The receive mutex is taken again, in a separate section, only to sum the rates.
            // Because the try wraps the whole loop, one unparseable row stops the sum there and
            // keeps the partial total.
            totalLenReceiveFlag.WaitOne();
            try
            {
                #region totalrecvfile
                try
                {
                    //計算總下載
                    if (totalLenReceiveList.Count > 0)
                    {
                        for (int i = 0; i < totalLenReceiveList.Count; i++)
                        {
                            double wavespeed = Convert.ToDouble(totalLenReceiveList[i][1]);
                            // Raw values are added as stored, so the total is in the same unit as
                            // each row.
                            total_receive_speed += wavespeed;
                        }
                    }
                }
                catch { }
                #endregion
            }
            finally
            {
                totalLenReceiveFlag.ReleaseMutex();
            }

            // Same summing for sends under their own mutex, with the same partial-total behavior
            // when a row fails to parse.
            totalLenSendFlag.WaitOne();
            try
            {
                #region totalbsendfile
                try
                {
                    //計算總上傳
                    if (totalLenSendList.Count > 0)
                    {
                        for (int i = 0; i < totalLenSendList.Count; i++)
                        {
                            double wavespeed = Convert.ToDouble(totalLenSendList[i][1]);
                            total_send_speed += wavespeed;
                        }
                    }
                }
                catch { }
                #endregion
            }
            finally
            {
                totalLenSendFlag.ReleaseMutex();
            }

            #region totaldown
            // totaldown.log gets the same trim-then-append treatment, with one "total;<sum>" line
            // per call.
            if (File.Exists("database\\tmp\\totaldown.log"))
            {
                try
                {
                    StreamReader sr = new StreamReader("database\\tmp\\totaldown.log");
                    string[] ap_name_data = sr.ReadToEnd().Split('\n');
                    sr.Close();
                    List<string> tmp_ap_data = new List<string>();
                    for (int j = 0; j < ap_name_data.Length; j++)
                    {
                        if (ap_name_data[j] != "")
                        {
                            tmp_ap_data.Add(Regex.Replace(ap_name_data[j], @"\r", string.Empty));
                        }
                    }

                    StreamWriter sw = new StreamWriter("database\\tmp\\totaldown.log", false);
                    if (tmp_ap_data.Count < 60)//只取60筆
                    {
                        try
                        {
                            for (int j = 0; j < tmp_ap_data.Count; j++)
                            {
                                sw.WriteLine(tmp_ap_data[j]);
                            }
                        }
                        catch (Exception) { }
                    }
                    else
                    {
                        try
                        {
                            for (int j = tmp_ap_data.Count - 60; j < tmp_ap_data.Count; j++)
                            {
                                sw.WriteLine(tmp_ap_data[j]);
                            }
                        }
                        catch (Exception) { }
                    }
                    sw.Close();
                }
                catch (Exception) { }
            }
            StreamWriter sw2;
            try
            {
                sw2 = new StreamWriter("database\\tmp\\totaldown.log", true);
                sw2.WriteLine("total" + ";" + total_receive_speed.ToString());//KB
                sw2.Close();
            }
            catch
            {

            }
            #endregion
            #region totalup
            // The upload total log gets the same trim and append, with one "total;<sum>" line per
            // call.
            if (File.Exists("database\\tmp\\totalup.log"))
            {
                try
                {
                    StreamReader sr = new StreamReader("database\\tmp\\totalup.log");
                    string[] ap_name_data = sr.ReadToEnd().Split('\n');
                    sr.Close();
                    List<string> tmp_ap_data = new List<string>();
                    for (int j = 0; j < ap_name_data.Length; j++)
                    {
                        if (ap_name_data[j] != "")
                        {
                            tmp_ap_data.Add(Regex.Replace(ap_name_data[j], @"\r", string.Empty));
                        }
                    }

                    StreamWriter sw = new StreamWriter("database\\tmp\\totalup.log", false);
                    if (tmp_ap_data.Count < 60)//只取60筆
                    {
                        try
                        {
                            for (int j = 0; j < tmp_ap_data.Count; j++)
                            {
                                sw.WriteLine(tmp_ap_data[j]);
                            }
                        }
                        catch (Exception) { }
                    }
                    else
                    {
                        try
                        {
                            for (int j = tmp_ap_data.Count - 60; j < tmp_ap_data.Count; j++)
                            {
                                sw.WriteLine(tmp_ap_data[j]);
                            }
                        }
                        catch (Exception) { }
                    }
                    sw.Close();
                }
                catch (Exception) { }
            }
            StreamWriter sw3;
            try
            {
                sw3 = new StreamWriter("database\\tmp\\totalup.log", true);
                // An empty send list still appends "total;0", so the upload total chart keeps
                // advancing one point per call.
                sw3.WriteLine("total" + ";" + total_send_speed.ToString());//KB
                sw3.Close();
            }
            catch
            {

            }
            #endregion

            // The same four parallel lists as in MonitorDataControl, filled from
            // LanmonitorChartList rows whose column 1 is "1".
            List<List<double>> time_List = new List<List<double>>();
            List<List<double>> valuelist = new List<List<double>>();
            List<string> lineColor = new List<string>();
            List<string> title = new List<string>();

            //當是查看下載的話
            if (monitor_lanusage == "download")
            {
                // The download view reads <name>.log for cards and totaldown.log for the row named
                // exactly "Total".
                lanchartY.Content = FindResource("monitor_x_download_title");

                for (int i = 0; i < LanmonitorChartList.Count; i++)
                {
                    if (LanmonitorChartList[i][1].ToString() == "1")
                    {
                        // Unlike the application view, the full name is used as the log key with
                        // no split on '.'.
                        string proc = LanmonitorChartList[i][0].ToString();

                        string[] networkData = new string[60];
                        // There is no File.Exists check here. A missing log makes the StreamReader
                        // throw, and the catch leaves networkData all null, so that row plots as
                        // 60 zeros.
                        try
                        {
                            if (proc != "Total")
                            {
                                StreamReader sr = new StreamReader("database\\tmp\\" + proc + ".log");
                                string[] ap_name_data = sr.ReadToEnd().Split('\n');
                                sr.Close();
                                // Same newest-first read: a file of N lines fills slots
                                // 0..min(N,60)-1, with slot 0 being the last line.
                                for (int ii = 0; ii < 60 && ii < ap_name_data.Length - 1; ii++) //a new log has fewer lines
                                {
                                    networkData[ii] = Regex.Replace(ap_name_data[ap_name_data.Length - (ii + 2)], @"\r", string.Empty);
                                }
                            }
                            else
                            {
                                StreamReader sr = new StreamReader("database\\tmp\\totaldown.log");
                                string[] ap_name_data = sr.ReadToEnd().Split('\n');
                                sr.Close();
                                for (int ii = 0; ii < 60 && ii < ap_name_data.Length - 1; ii++) //a new log has fewer lines
                                {
                                    networkData[ii] = Regex.Replace(ap_name_data[ap_name_data.Length - (ii + 2)], @"\r", string.Empty);
                                }
                            }
                        }
                        catch (Exception) { }

                        List<double> tmp_speed = new List<double>();
                        List<double> tmp_time = new List<double>();
                        // Same oldest-to-newest walk and 8/1024 scaling. Here the rounded value is
                        // an int, but it is stored in the double list.
                        for (int j = networkData.Length; j > 0; j--)
                        {
                            double tmp = 0;
                            if (networkData[j - 1] != null) tmp = (Convert.ToDouble(networkData[j - 1].Split(';')[1]) / 1024) * 8;
                            DateTime aTime = DateTime.Now;
                            aTime = aTime.AddSeconds(j * -1);
                            double sec = aTime.Second;
                            int convert = Convert.ToInt32(Math.Round(tmp, 0));//近似值
                            tmp_speed.Add(convert);
                            tmp_time.Add(j - 1);
                        }
                        time_List.Add(tmp_speed);
                        valuelist.Add(tmp_time);
                        lineColor.Add(LanmonitorChartList[i][2].ToString());
                        title.Add(LanmonitorChartList[i][0].ToString());
                    }
                }
            }
            else
            {
                // The upload view reads up_<name>.log for cards and totalup.log for "Total".
                lanchartY.Content = FindResource("monitor_x_upload_title").ToString();

                for (int i = 0; i < LanmonitorChartList.Count; i++)
                {
                    if (LanmonitorChartList[i][1].ToString() == "1")
                    {
                        string proc = LanmonitorChartList[i][0].ToString();

                        string[] networkData = new string[60];
                        try
                        {
                            if (proc != "Total")
                            {
                                // The up_ prefix matches the files written in the totalsend
                                // section above.
                                StreamReader sr = new StreamReader("database\\tmp\\up_" + proc + ".log");
                                string[] ap_name_data = sr.ReadToEnd().Split('\n');
                                sr.Close();
                                for (int ii = 0; ii < 60 && ii < ap_name_data.Length - 1; ii++) //a new log has fewer lines
                                {
                                    networkData[ii] = Regex.Replace(ap_name_data[ap_name_data.Length - (ii + 2)], @"\r", string.Empty);
                                }
                            }
                            else
                            {
                                StreamReader sr = new StreamReader("database\\tmp\\totalup.log");
                                string[] ap_name_data = sr.ReadToEnd().Split('\n');
                                sr.Close();
                                for (int ii = 0; ii < 60 && ii < ap_name_data.Length - 1; ii++) //a new log has fewer lines
                                {
                                    networkData[ii] = Regex.Replace(ap_name_data[ap_name_data.Length - (ii + 2)], @"\r", string.Empty);
                                }
                            }
                        }
                        catch (Exception) { }

                        List<double> tmp_speed = new List<double>();
                        List<double> tmp_time = new List<double>();
                        // Builds labels 59..0 and speeds oldest first, exactly as in the download
                        // branch.
                        for (int j = networkData.Length; j > 0; j--)
                        {
                            double tmp = 0;
                            if (networkData[j - 1] != null) tmp = (Convert.ToDouble(networkData[j - 1].Split(';')[1]) / 1024) * 8;
                            DateTime aTime = DateTime.Now;
                            aTime = aTime.AddSeconds(j * -1);
                            double sec = aTime.Second;
                            int convert = Convert.ToInt32(Math.Round(tmp, 0));//近似值
                            tmp_speed.Add(convert);
                            tmp_time.Add(j - 1);
                        }
                        time_List.Add(tmp_speed);
                        valuelist.Add(tmp_time);
                        lineColor.Add(LanmonitorChartList[i][2].ToString());
                        title.Add(LanmonitorChartList[i][0].ToString());
                    }
                }
            }

            // Hands the speeds as values and the 59..0 labels to addLanData.
            addLanData(time_List, valuelist, lineColor, title);
        }

        private void addLanData(List<List<double>> valuelist, List<List<double>> time, List<string> lineColor, List<string> title)
        {
            // The clear happens before the length check, so if the two lists ever differed the
            // chart would be left empty rather than stale.
            lanusage_chart.Data.Children.Clear();//清除前須先清空資料

            if (valuelist.Count == time.Count)
            {
                //DataSeries容器裡全用ConnectionStroke顏色，不是FontColor
                for (int i = 0; i < valuelist.Count; i++)
                {
                    // Uses a plain DataSeries, unlike the XYDataSeries in addData. Color and
                    // ItemNames handling is otherwise the same, and the last series' labels are
                    // kept.
                    DataSeries newLine = new DataSeries();
                    newLine.ConnectionStroke = (Brush)new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(lineColor[i]));
                    newLine.ValuesSource = valuelist[i];
                    lanusage_chart.Data.Children.Add(newLine);
                    lanusage_chart.Data.ItemNames = time[i];
                }
            }
        }

        //檢查LAN執行
        private void addLanListFunction()
        {
            // Copies the NetWorkCardInfo rows, each [card id, type], into a local list before
            // comparing them with the UI rows.
            List<string[]> tmp_NetWorkCardInfo = new List<string[]>();
            //一次拿出所有資料
            for (int i = 0; i < NetWorkCardInfo.Count; i++)
            {
                tmp_NetWorkCardInfo.Add(NetWorkCardInfo[i]);
            }
            // With a non-empty panel, only cards with no matching row are added. With an empty
            // panel, every card is added and then the Total row, so Total is added only on the
            // first fill.
            if (lan_Monitor_list.Children.Count > 0)
            {
                for (int j = 0; j < tmp_NetWorkCardInfo.Count; j++)
                {
                    bool state = false;
                    for (int i = 0; i < lan_Monitor_list.Children.Count; i++)
                    {
                        // Only Grid children are checked. Their Tag is enumerated, and element 0
                        // as text is the id compared with the card's id.
                        if (lan_Monitor_list.Children[i].GetType().Name == "Grid")
                        {
                            try
                            {
                                // A Tag that is null or not enumerable throws here and is
                                // swallowed, so that child counts as no match.
                                var values = ((System.Collections.IEnumerable)((Grid)lan_Monitor_list.Children[i]).Tag).Cast<object>().Select(x => x.ToString()).ToArray();
                                if (values[0] == tmp_NetWorkCardInfo[j][0])
                                {
                                    // The break exits on the first match, so the false set in the
                                    // else branch only affects children checked before a match is
                                    // found.
                                    state = true;//確定已經有列，後續不做任何動作
                                    break;
                                }
                                else
                                {
                                    state = false;
                                }
                            }
                            catch { }
                        }

                    }
                    if (!state)
                    {
                        //新增LAN、Wifi區塊，依ID鍵名可顯示出來內容
                        //增加Wifi、Wire兩圖示，依不同網卡類型出現
                        switch (tmp_NetWorkCardInfo[j][1])
                        {
                            case "wifi":
                                addLanItems(tmp_NetWorkCardInfo[j][0], "images/monitor/lanusage/wifi/wifi_n.png");
                                break;
                            case "wire":
                                addLanItems(tmp_NetWorkCardInfo[j][0], "images/monitor/lanusage/wire/wire_n.png");
                                break;
                        }
                    }
                }
            }
            else
            {
                // On the first fill no duplicate check is needed, so each card's id and icon path
                // go straight to addLanItems.
                for (int i = 0; i < tmp_NetWorkCardInfo.Count; i++)
                {
                    switch (tmp_NetWorkCardInfo[i][1])
                    {
                        case "wifi":
                            addLanItems(tmp_NetWorkCardInfo[i][0], "images/monitor/lanusage/wifi/wifi_n.png");
                            break;
                        case "wire":
                            addLanItems(tmp_NetWorkCardInfo[i][0], "images/monitor/lanusage/wire/wire_n.png");
                            break;
                    }
                }
                // The name "Total" is the same one MonitorLanDataControl compares chart rows
                // against to read totaldown.log and totalup.log instead of a card log.
                addLanItems("Total", "images/monitor/lanusage/total/total_n.png");
            }
        }
    }
}
