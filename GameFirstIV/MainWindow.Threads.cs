/*
 * Builds the main window's help popup and runs the background loops that keep the window and its
 * shared data current. startThreadPool starts six endless threads that only pace work: on each
 * tick they post a UI method to the Dispatcher, so the real work runs on the UI thread. A seventh
 * thread, datareceive, does its work on its own thread once a second. It rebuilds the shared
 * network-card, colour, process and session lists from the network interfaces and from log files
 * under database\tmp. Each list is guarded by a mutex that is taken and released on that same
 * thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Drawing;
using System.Management;
using System.Windows.Media;
using System.Threading;
using System.Windows.Media.Imaging;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Security.Cryptography;
using System.Windows.Controls;
using DataPoint = C1.WPF.C1Chart.DataPoint;
using Image = System.Windows.Controls.Image;
using Label = System.Windows.Controls.Label;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;

namespace GameFirst_IV_3
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /*Windows Help Function*/
        private void helpfunction()
        {
            // The mask is shown first so the window behind is covered while the popup is open; the
            // close handler wired below is what must hide it again.
            onoff_mask.Visibility = Visibility.Visible;
            Grid result = new Grid();
            // The name lets other code find this grid among main_grid's children; each call builds
            // and adds a new grid and does not check for one already open.
            result.Name = "help_pop_window";
            ImageBrush help_bground = new ImageBrush();
            Image sizeimage = new Image();
            sizeimage.Source = new BitmapImage(new Uri("images/popup/size_1.png", UriKind.RelativeOrAbsolute));
            help_bground.ImageSource = sizeimage.Source;
            result.Background = help_bground;
            result.Width = 779;
            result.Height = 290;
            // Children use left/top margins inside this 779x290 grid, so their positions are
            // absolute offsets from the popup's top-left corner.
            result.Margin = new Thickness(114, 165, 0, 0);
            result.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            result.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            Image closebtn = new Image();
            closebtn.Source = new BitmapImage(new Uri("images/mainbutton/close/max_n.png", UriKind.RelativeOrAbsolute));
            closebtn.Width = 22;
            closebtn.Height = 22;
            closebtn.Margin = new Thickness(721, 23, 0, 0);
            closebtn.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            closebtn.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            // The close button shares its press and hover handlers with other popups; only the
            // MouseUp handler is specific to the help popup.
            closebtn.MouseDown += closepopup_MouseDown;
            closebtn.MouseEnter += closepopup_MouseEnter;
            closebtn.MouseLeave += closepopup_MouseLeave;
            closebtn.MouseUp += helpclosepopup_MouseUp;
            Image popupbackground = new Image();
            popupbackground.Source = new BitmapImage(new Uri("images/popup/help_content.png", UriKind.RelativeOrAbsolute));
            popupbackground.Width = 339;
            popupbackground.Height = 102;
            popupbackground.Margin = new Thickness(50, 100, 0, 0);
            popupbackground.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            popupbackground.VerticalAlignment = System.Windows.VerticalAlignment.Top;

            // Each help line's text comes from a window resource by key; FindResource throws if a
            // key is not defined, so every key used here must exist in the resource dictionaries.
            Label help_item1 = new Label();
            help_item1.Content = this.FindResource("help_item1").ToString();
            help_item1.FontFamily = new System.Windows.Media.FontFamily("Arial");
            help_item1.FontSize = 14;
            help_item1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
            // The help lines sit 20 pixels apart, at y = 80, 100, 120, 140 and 160, all at x =
            // 380.
            help_item1.Margin = new Thickness(380, 80, 0, 0);
            help_item1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            help_item1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            Label help_item2 = new Label();
            help_item2.Content = this.FindResource("help_item2").ToString();
            help_item2.FontFamily = new System.Windows.Media.FontFamily("Arial");
            help_item2.FontSize = 14;
            help_item2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
            help_item2.Margin = new Thickness(380, 100, 0, 0);
            help_item2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            help_item2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            Label help_item4 = new Label();
            help_item4.Content = this.FindResource("help_item4").ToString();
            help_item4.FontFamily = new System.Windows.Media.FontFamily("Arial");
            help_item4.FontSize = 14;
            help_item4.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
            help_item4.Margin = new Thickness(380, 120, 0, 0);
            help_item4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            help_item4.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            Label help_item5 = new Label();
            help_item5.Content = this.FindResource("help_item5").ToString();
            help_item5.FontFamily = new System.Windows.Media.FontFamily("Arial");
            help_item5.FontSize = 14;
            help_item5.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
            help_item5.Margin = new Thickness(380, 140, 0, 0);
            help_item5.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            help_item5.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            // The last help item is a TextBlock rather than a Label so it can wrap inside its
            // 380-pixel width; longer text grows downward from y = 160.
            TextBlock help_item6 = new TextBlock();
            help_item6.Text = this.FindResource("help_item6").ToString();
            help_item6.FontFamily = new System.Windows.Media.FontFamily("Arial");
            help_item6.FontSize = 14;
            help_item6.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
            help_item6.Margin = new Thickness(380, 160, 0, 0);
            help_item6.Width = 380;
            help_item6.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            help_item6.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            help_item6.TextWrapping = System.Windows.TextWrapping.Wrap;

            // The image and the label over it both use the same MouseUp handler, so a click on the
            // text or on its border acts the same way.
            Image helpbtn = new Image();
            helpbtn.Width = 103;
            helpbtn.Height = 20;
            helpbtn.Source = new BitmapImage(new Uri("images/popup/button/n.png", UriKind.RelativeOrAbsolute));
            helpbtn.Margin = new Thickness(620, 240, 0, 0);
            helpbtn.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            helpbtn.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            helpbtn.MouseDown += yesbtn_MouseDown;
            helpbtn.MouseEnter += yesbtn_MouseEnter;
            helpbtn.MouseLeave += yesbtn_MouseLeave;
            helpbtn.MouseUp += more_MouseUp;
            Label helpbtn_label = new Label();
            helpbtn_label.Content = this.FindResource("help_btn").ToString();
            helpbtn_label.FontFamily = new System.Windows.Media.FontFamily("Arial");
            helpbtn_label.FontSize = 14;
            helpbtn_label.Width = 103;
            helpbtn_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
            // The label sits 4 pixels above the 20-pixel button image, and its content is centred,
            // so the text lines up over the image.
            helpbtn_label.Margin = new Thickness(620, 236, 0, 0);
            helpbtn_label.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            helpbtn_label.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            helpbtn_label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            helpbtn_label.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            helpbtn_label.MouseUp += more_MouseUp;

            result.Children.Add(closebtn);
            result.Children.Add(popupbackground);
            result.Children.Add(help_item1);
            result.Children.Add(help_item2);
            result.Children.Add(help_item4);
            result.Children.Add(help_item5);
            result.Children.Add(help_item6);
            result.Children.Add(helpbtn);
            result.Children.Add(helpbtn_label);
            // The popup appears only when added to main_grid; since it is added last, it draws on
            // top of the earlier children and of the mask.
            main_grid.Children.Add(result);
        }

        private void setDefault()
        {
            // The default view is the "app" tab; the field is set before resettab so both hold the
            // same tab name.
            tabselect = "app";
            resettab(tabselect);
        }
        
        /*系統功能*/
        private void startThreadPool()
        {
            // The first six threads only sleep and post work through Dispatcher.BeginInvoke, so
            // they never touch controls themselves. They are created as foreground threads and
            // loop forever.
            ApplicationThread = new Thread(new ThreadStart(application_add_List));
            ApplicationThread.Start();
            ApplicationMonitorThread = new Thread(new ThreadStart(application_control_List));
            ApplicationMonitorThread.Start();

            MonitorThread = new Thread(new ThreadStart(monitor_add_list));
            MonitorThread.Start();
            MonitorDataThread = new Thread(new ThreadStart(monitor_data_control));
            MonitorDataThread.Start();
            MonitorLanDataThread = new Thread(new ThreadStart(monitor_landata_control));
            MonitorLanDataThread.Start();

            // The getrawdata thread runs getrawdataFun.
            getrawdata = new Thread(new ThreadStart(getrawdataFun));
            getrawdata.Start();

            // datareceive does its work on its own thread, not through the Dispatcher, so the
            // lists it fills are guarded by mutexes, not by the UI thread.
            datacontrol = new Thread(new ThreadStart(datareceive));
            datacontrol.Start();
            SortThread = new Thread(new ThreadStart(app_sort_function));
            SortThread.Start();
            sortmode_selected_function();

            notifiyicon = new NotifyIcon();
            // The icon path is relative, so it is resolved against the process's current
            // directory; the file must be there or the Icon constructor throws.
            notifiyicon.Icon = new System.Drawing.Icon("icon//gf.ico");
            notifiyicon.Text = "GameFirst IV";
            notifiyicon.Visible = true;

            System.Windows.Forms.ContextMenu contextMenu = new System.Windows.Forms.ContextMenu();
            System.Windows.Forms.MenuItem menuItem = new System.Windows.Forms.MenuItem();
            menuItem.Index = 0;
            menuItem.Text = this.FindResource("notifiyicon_string").ToString();
            // The single menu item's text comes from the notifiyicon_string resource, so that key
            // must exist.
            menuItem.Click += new System.EventHandler(this.notifyIconMenuItem_Click);

            contextMenu.MenuItems.Add(menuItem);
            notifiyicon.ContextMenu = contextMenu;
            // Both the menu item's click and a double-click on the tray icon are handled by
            // methods of this window.
            notifiyicon.DoubleClick += new System.EventHandler(this.notifiyicon_DoubleClick);
        }

        private void application_add_List()
        {
            // This loop asks the UI thread to refresh the application list every 500 ms.
            // BeginInvoke does not wait, so ticks keep being posted even while earlier ones are
            // still queued.
            for (; ; )
            {
                UIThread();
                Thread.Sleep(500);
            }
        }

        private void application_control_List()
        {
            for (; ; )
            {

                ControlUIThread();
                Thread.Sleep(500);
            }
        }

        private void monitor_add_list()
        {
            for (; ; )
            {
                MonitorUIThread();
                Thread.Sleep(500);
            }
        }

        private void monitor_data_control()
        {
            for (; ; )
            {
                MonitorDataThreadfun();
                // The monitor data and LAN data refreshes run at half the rate of the list
                // threads, once per 1000 ms.
                Thread.Sleep(1000);
            }
        }

        private void monitor_landata_control()
        {
            for (; ; )
            {
                MonitorLanDataThreadfun();
                Thread.Sleep(1000);
            }
        }

        private void app_sort_function()
        {
            for (; ; )
            {
                SortAppThreadfun();
                // Sorting is posted every 100 ms, the fastest of these loops.
                Thread.Sleep(100);
            }
        }

        private void program_close_function()
        {
            
            // This does not close anything directly; it posts startUpdateFunction to the UI thread
            // and returns at once.
            CloseProgramfun();

        }

        private void UIThread()
        {
            // The uicontrol delegate wraps a UI method so BeginInvoke queues it on the window's
            // Dispatcher; the calling thread does not wait for it to run.
            Dispatcher.BeginInvoke(new uicontrol(ApplicationUIControl));
        }

        private void ControlUIThread()
        {
            Dispatcher.BeginInvoke(new uicontrol(ApplicationUIItemControl));
        }

        private void MonitorUIThread()
        {
            Dispatcher.BeginInvoke(new uicontrol(MonitorUIControl));
        }

        private void MonitorDataThreadfun()
        {
            Dispatcher.BeginInvoke(new uicontrol(MonitorDataControl));
        }

        private void MonitorLanDataThreadfun()
        {
            Dispatcher.BeginInvoke(new uicontrol(MonitorLanDataControl));
        }

        private void SortAppThreadfun()
        {
            Dispatcher.BeginInvoke(new uicontrol(sortFunction));
        }

        private void CloseProgramfun()
        {
            // Runs startUpdateFunction asynchronously on the UI thread.
            Dispatcher.BeginInvoke(new uicontrol(startUpdateFunction));
        }

        private void activeResetBtnfun()
        {
            // Runs restartResetbtn asynchronously on the UI thread.
            Dispatcher.BeginInvoke(new uicontrol(restartResetbtn));
        }

        private void datareceive()
        {
            for (; ; )
            {

                // Each pass runs in this order: network cards and their colours first, then
                // teaming cleanup, process and session logs, then the remaining lists. A full pass
                // plus the one-second sleep sets the refresh rate.
                getNetworkCardInfo();
                cleanteamingdata(false);
                
                getProcessList();
                getSession();

                getTranInformation();
                getQosList();
                getTeamingList();
                getspeedsetdata();
                Thread.Sleep(1000);
            }
            
        }

        private void getNetworkCardInfo()
        {
            // networkcardinfoFlag is a mutex, so the same thread must release it; the finally
            // block does that even if the interface scan throws.
            networkcardinfoFlag.WaitOne();
            try
            {
                // The card list is rebuilt from scratch on every pass, so it holds only cards
                // found in this scan.
                NetWorkCardInfo.Clear();

                NetworkInterface[] NetworkInterfaceSet;
                NetworkInterfaceSet = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface item in NetworkInterfaceSet)
                {
                    // Wired and wireless cards are kept only if they have a unicast address, a
                    // gateway, and a status other than Down. Each kept card becomes a five-item
                    // record: name, "wire" or "wifi", gateway, IPv4 interface index, and "lan" or
                    // "wifi".
                    if (item.NetworkInterfaceType == NetworkInterfaceType.Ethernet || item.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                    {
                        IPInterfaceProperties properties = item.GetIPProperties();
                        GatewayIPAddressInformationCollection gateways = properties.GatewayAddresses;
                        
                        // Make sure there is an IP address assigned to this NIC.
                        if (properties.UnicastAddresses.Count > 0)
                        {
                            string gatewayaddr = null;

                            // The loop overwrites the address each time, so with several gateways
                            // the last one listed is kept; with none it stays null and the card is
                            // skipped.
                            foreach (GatewayIPAddressInformation gatewaything in gateways)
                            {
                                gatewayaddr = gatewaything.Address.ToString();
                            }
                            if ((gatewayaddr != null) && (item.OperationalStatus.ToString() != "Down"))
                            {
                                string[] item_data = new string[5];
                                item_data[0] = item.Name;
                                if (item.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                                {
                                    item_data[1] = "wire";
                                    item_data[4] = "lan";
                                }
                                else
                                {
                                    item_data[1] = "wifi";
                                    item_data[4] = "wifi";
                                }
                                item_data[2] = gatewayaddr;
                                IPv4InterfaceProperties prop = properties.GetIPv4Properties();
                                // The IPv4 interface index is stored as text in the fourth field.
                                item_data[3] = prop.Index.ToString();
                                NetWorkCardInfo.Add(item_data);
                            }
                        }
                    }
                    // PPP links need only an address and a gateway, with no status check. They are
                    // recorded as "wire", with no interface index and the type "ppp".
                    if (item.NetworkInterfaceType == NetworkInterfaceType.Ppp)
                    {
                        IPInterfaceProperties properties = item.GetIPProperties();
                        GatewayIPAddressInformationCollection gateways = properties.GatewayAddresses;

                        // Make sure there is an IP address assigned to this NIC.
                        if (properties.UnicastAddresses.Count > 0)
                        {
                            string gatewayaddr = null;

                            foreach (GatewayIPAddressInformation gatewaything in gateways)
                            {
                                gatewayaddr = gatewaything.Address.ToString();
                            }
                            if ((gatewayaddr != null) )
                            {
                                string[] item_data = new string[5];
                                item_data[0] = item.Name;
                                if (item.NetworkInterfaceType == NetworkInterfaceType.Ppp)
                                {
                                    item_data[1] = "wire";
                                }
                                else
                                {
                                    item_data[1] = "wifi";
                                }
                                item_data[2] = gatewayaddr;
                                item_data[3] = null;
                                item_data[4] = "ppp";
                                NetWorkCardInfo.Add(item_data);
                            }
                        }
                    }
                }

                // The colour list's mutex is taken while the card mutex is still held, so here the
                // two are nested, with the card mutex first.
                LanColorListFlag.WaitOne();
                try
                {
                    // This is the palette of five ARGB colours. Entries in LanColorList pair a
                    // card name with one of these strings, so colours are compared as exact text.
                    String[] LanColor = new string[5];
                    LanColor[0] = "#FF00FF00";
                    LanColor[1] = "#FFFF0101";
                    LanColor[2] = "#FFA400FF";
                    LanColor[3] = "#FF00EAFF";
                    LanColor[4] = "#FFFFFF00";

                    // With no colours assigned yet, each card gets its position's palette entry.
                    // For example, three cards get green, red and purple; a sixth or later card
                    // reuses the fifth colour.
                    if (LanColorList.Count > 0)
                    {
                        // New cards are matched to entries by name, the first field. A card with
                        // no entry gets the first palette colour not yet held by any entry.
                        if (NetWorkCardInfo.Count >= LanColorList.Count) //equal counts: one card may have replaced another
                        {
                            for (int i = 0; i < NetWorkCardInfo.Count; i++)
                            {
                                bool hasColor = false;
                                for (int j = 0; j < LanColorList.Count; j++)
                                {
                                    if (NetWorkCardInfo[i][0] == LanColorList[j][0])
                                    {
                                        hasColor = true;
                                        break;
                                    }
                                }
                                if (!hasColor)
                                {
                                    String[] cardColor = new string[2];
                                    cardColor[0] = NetWorkCardInfo[i][0];

                                    bool colorUsed = false;
                                    // For each palette colour, every existing entry is scanned.
                                    // The flag is reset before moving to the next colour, and the
                                    // first colour found free is taken.
                                    for (int j = 0; j < LanColor.Length; j++)
                                    {
                                        for (int k = 0; k < LanColorList.Count; k++)
                                        {
                                            if (LanColorList[k][1] == LanColor[j])
                                            {
                                                colorUsed = true;
                                                break;
                                            }
                                        }
                                        if (!colorUsed)
                                        {
                                            cardColor[1] = LanColor[j];
                                            break;
                                        }
                                        else
                                        {
                                            colorUsed = false;
                                        }
                                    }

                                    // If all five colours are already held, the new entry is still
                                    // added, but its colour stays null.
                                    LanColorList.Add(cardColor);
                                }
                            }
                        }
                        // This check runs after any additions above. Example: entries A green and
                        // B red, and the cards are now A and C. C gets purple, which makes three
                        // entries for two cards, so B's entry is removed here and A keeps green.
                        if (NetWorkCardInfo.Count < LanColorList.Count)
                        {
                            for (int i = 0; i < LanColorList.Count; i++)
                            {
                                bool hasCard = false;
                                for (int j = 0; j < NetWorkCardInfo.Count; j++)
                                {
                                    if (NetWorkCardInfo[j][0] == LanColorList[i][0])
                                    {
                                        hasCard = true;
                                        break;
                                    }
                                }
                                if (!hasCard)
                                {
                                    // After a removal, i steps back so the entry that slid into
                                    // this slot is checked next.
                                    LanColorList.Remove(LanColorList[i]);
                                    i--;
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < NetWorkCardInfo.Count; i++)
                        {
                            String[] item = new string[2];
                            item[0] = NetWorkCardInfo[i][0];
                            if (i < 5)
                                item[1] = LanColor[i];
                            else
                                item[1] = LanColor[4];

                            LanColorList.Add(item);
                        }
                    }
                }
                finally
                {
                    LanColorListFlag.ReleaseMutex();
                }
            }
            finally 
            {
                networkcardinfoFlag.ReleaseMutex();
            }
        }

        private void getProcessList()
        {
            // The process list is cleared and refilled under its mutex, so readers see either the
            // old list or the new one, never a half-built one.
            processListFlag.WaitOne();
            try
            {
                processData.Clear();
                //Process_data.log
                String[] Process_data_log = new String[0];
                // If the log is missing, processData stays empty for this pass.
                if (File.Exists("database\\tmp\\Process_data.log"))
                {
                    for (; ; )
                    {
                        try
                        {
                            // The whole file is read at once. Other I/O errors retry every 100 ms
                            // while the mutex stays held, so users of processData wait until the
                            // read succeeds.
                            StreamReader sr1 = new StreamReader("database\\tmp\\Process_data.log");
                            Process_data_log = sr1.ReadToEnd().Split('\n');
                            sr1.Close();
                            break;
                        }
                        catch (Exception e)
                        {
                            if (e is FileNotFoundException || e is DirectoryNotFoundException || e is UnauthorizedAccessException)
                            {
                                break; //gone since the check: nothing to read
                            }
                            Thread.Sleep(100); //locked by a writer: read again shortly
                        }
                    }

                    // Each line is split on '\n' and has its '\r' removed. It is then split on ';'
                    // into one string array, and empty lines are skipped.
                    for (int k = 0; k < Process_data_log.Length; k++)
                    {
                        if (Process_data_log[k] != "")
                        {
                            string[] item_ = System.Text.RegularExpressions.Regex.Replace(Process_data_log[k], @"\r", string.Empty).Split(';');
                            processData.Add(item_);
                        }
                    }
                }
            }
            finally
            {
                processListFlag.ReleaseMutex();
            }
        }

        private void getSession()
        {
            // Sessions are rebuilt under their own mutex from the session log, using the same
            // read-and-retry pattern as the process list.
            sessionFlag.WaitOne();
            try
            {
                SessionData.Clear();
                String[] session_id_log = new String[0];
                if (File.Exists("database\\tmp\\session_id.log"))
                {
                    for (; ; )
                    {
                        try
                        {
                            StreamReader sr1 = new StreamReader("database\\tmp\\session_id.log");
                            session_id_log = sr1.ReadToEnd().Split('\n');
                            sr1.Close();
                            break;
                        }
                        catch (Exception e)
                        {
                            if (e is FileNotFoundException || e is DirectoryNotFoundException || e is UnauthorizedAccessException)
                            {
                                break; //gone since the check: nothing to read
                            }
                            Thread.Sleep(100); //locked by a writer: read again shortly
                        }
                    }

                    for (int k = 0; k < session_id_log.Length; k++)
                    {
                        if (session_id_log[k] != "")
                        {
                            string[] sessiondata = System.Text.RegularExpressions.Regex.Replace(session_id_log[k], @"\r", string.Empty).Split(';');
                            DateTime recordtime;
                            // A row is kept only if it has at least three fields and the third
                            // parses as a date in the current culture. For example, a row stamped
                            // 90 minutes ago is dropped; one stamped 10 minutes ago is kept.
                            if (sessiondata.Length > 2 && DateTime.TryParse(sessiondata[2], out recordtime))
                            {
                                if (recordtime > DateTime.Now.AddMinutes(-60))
                                {
                                    SessionData.Add(sessiondata);
                                }
                            }
                        }
                    }

                    // The file is then rewritten with only the kept rows, so expired or malformed
                    // rows are removed from it too. If none are kept, the file is left empty.
                    for (; ; )
                    {
                        try
                        {
                            // Here false means overwrite, not append. Any failure retries the
                            // whole write at once, with no pause, until it succeeds.
                            using (StreamWriter sw = new StreamWriter("database\\tmp\\session_id.log", false))
                            {
                                for (int i = 0; i < SessionData.Count; i++)
                                {
                                    // Only the first three fields of each row are written back;
                                    // any further fields are dropped from the file.
                                    sw.WriteLine(SessionData[i][0] + ";" + SessionData[i][1] + ";" + SessionData[i][2]);
                                }
                            }
                            break;
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            finally
            {
                // The mutex is released even if reading or writing throws, and also when the log
                // did not exist and nothing was rewritten.
                sessionFlag.ReleaseMutex();
            }

        }

    }
}
