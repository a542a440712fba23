/*
 * Drives part of the main window: mouse handlers swap images for a second-level Wi-Fi tab and a
 * pair of band buttons, resettab highlights one of four top-level tabs, and an update flow shows
 * popups. The update flow starts when a WinForms WebBrowser finishes navigating. The handler reads
 * the page's "version" and "file" elements, compares the version with VerID and adds a popup Grid
 * named "update_pop_window" to main_grid, with onoff_mask shown behind it. Accepting that popup
 * removes it, shows a downloading popup and starts a background thread that saves the file, then
 * starts another thread running program_close_function. Closing any popup hides the mask, removes
 * every grid with that name, clears haveadd and aborts a running download thread. The handlers
 * share monitor_tab2, wifimode, DownLoadPath, haveadd and downloadThread.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Diagnostics;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using Microsoft.VisualBasic.Devices;
using System.Security.Principal;
using System.Management;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Windows.Threading;
using System.Windows.Media.Imaging;
using C1.WPF.C1Chart;

namespace GameFirst_IV_3
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {

        /*========================	monitor------------win========================*/
        private void wifi_leave(object sender, MouseEventArgs e)
        {
            // Only an unselected Wi-Fi tab goes back to the normal image and the dark red #96120b
            // label when the pointer leaves, so the selected tab keeps its look.
            if (monitor_tab2 != "wifi")
            {
                wifi_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.RelativeOrAbsolute));
                wifi_tab2_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#96120b"));
            }
        }
        /// <summary>
        /// On release, "wifi" is recorded as the selected second-level tab before
        /// click_Monitor_function runs, so that call and later wifi_leave events see the new
        /// selection.
        /// </summary>
        private void wifi_up(object sender, MouseButtonEventArgs e)
        {
            monitor_tab2 = "wifi";
            click_Monitor_function();
        }
        /*========================	wifi 水平線------------win========================*/
        /*2.4*/
        private void _24_down(object sender, MouseButtonEventArgs e)
        {
            // The pressed image appears only while 2.4 GHz is not the selected band.
            // wifiBtncontrol sets the selected band's image, and hover or press events must not
            // overwrite it.
            if (wifimode != "2.4")
            {
                wifi_24_btn.Source = new BitmapImage(new Uri("images/monitor/wifi/24g/24_d.png", UriKind.RelativeOrAbsolute));
            }
        }
        private void _24_enter(object sender, MouseEventArgs e)
        {
            // Hover image "_o"; skipped for the selected band for the same reason as in the press
            // handler.
            if (wifimode != "2.4")
            {
                wifi_24_btn.Source = new BitmapImage(new Uri("images/monitor/wifi/24g/24_o.png", UriKind.RelativeOrAbsolute));
            }
        }
        private void _24_leave(object sender, MouseEventArgs e)
        {
            // Leaving restores the normal "_n" image. Only the unselected band reverts, so a
            // selected 2.4 GHz button stays pressed.
            if (wifimode != "2.4")
            {
                wifi_24_btn.Source = new BitmapImage(new Uri("images/monitor/wifi/24g/24_n.png", UriKind.RelativeOrAbsolute));
            }
        }
        private void _24_up(object sender, MouseButtonEventArgs e)
        {
            // wifimode is assigned before wifiBtncontrol runs, because that method picks which
            // button looks pressed by reading wifimode.
            wifimode = "2.4";
            wifi_title.Content = "2.4 GHz";
            wifiBtncontrol();
        }
        /*5*/
        private void _5_down(object sender, MouseButtonEventArgs e)
        {
            // Mirror of the 2.4 GHz press handler, with the check against "5".
            if (wifimode != "5")
            {
                wifi_5_btn.Source = new BitmapImage(new Uri("images/monitor/wifi/5g/5_d.png", UriKind.RelativeOrAbsolute));
            }
        }
        private void _5_enter(object sender, MouseEventArgs e)
        {
            // Hover image for the 5 GHz button; suppressed when 5 GHz is already selected.
            if (wifimode != "5")
            {
                wifi_5_btn.Source = new BitmapImage(new Uri("images/monitor/wifi/5g/5_o.png", UriKind.RelativeOrAbsolute));
            }
        }
        private void _5_leave(object sender, MouseEventArgs e)
        {
            // Restores the normal 5 GHz image unless 5 GHz is the selected band.
            if (wifimode != "5")
            {
                wifi_5_btn.Source = new BitmapImage(new Uri("images/monitor/wifi/5g/5_n.png", UriKind.RelativeOrAbsolute));
            }
        }
        private void _5_up(object sender, MouseButtonEventArgs e)
        {
            // Same order as the 2.4 GHz release handler: the state changes first, then the title,
            // then the images.
            wifimode = "5";
            wifi_title.Content = "5 GHz";
            wifiBtncontrol();
        }
        //show the selected band's button pressed
        private void wifiBtncontrol()
        {
            // Only the exact string "2.4" selects the first branch. Any other value, "5" or
            // otherwise, shows 5 GHz pressed and 2.4 GHz normal. For example, wifimode "5" gives
            // 24_n and 5_d.
            if (wifimode == "2.4")
            {
                wifi_24_btn.Source = new BitmapImage(new Uri("images/monitor/wifi/24g/24_d.png", UriKind.RelativeOrAbsolute));
                wifi_5_btn.Source = new BitmapImage(new Uri("images/monitor/wifi/5g/5_n.png", UriKind.RelativeOrAbsolute));
            }
            else
            {
                wifi_24_btn.Source = new BitmapImage(new Uri("images/monitor/wifi/24g/24_n.png", UriKind.RelativeOrAbsolute));
                wifi_5_btn.Source = new BitmapImage(new Uri("images/monitor/wifi/5g/5_d.png", UriKind.RelativeOrAbsolute));
            }
        }
        /*========================reset labels------------win========================*/
        //resettab
        private void resettab(String tab)
        {
            // Each case gives the named tab the pressed tab_d image and a white label, and gives
            // the other three tab_n with grey #a9a9a9 labels. Keys must match exactly, so the
            // bandwidth tab is chosen by the string "bendwidth". A string that matches no case
            // changes nothing.
            switch (tab)
            {
                case "app":
                    application_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_d.png", UriKind.RelativeOrAbsolute));
                    application_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFFFF"));
                    monitor_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.RelativeOrAbsolute));
                    monitor_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#a9a9a9"));
                    bandwidth_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.RelativeOrAbsolute));
                    bandwidth_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#a9a9a9"));
                    information_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.RelativeOrAbsolute));
                    information_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#a9a9a9"));
                    break;
                case "monitor":
                    application_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.RelativeOrAbsolute));
                    application_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#a9a9a9"));
                    monitor_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_d.png", UriKind.RelativeOrAbsolute));
                    monitor_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFFFF"));
                    bandwidth_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.RelativeOrAbsolute));
                    bandwidth_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#a9a9a9"));
                    information_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.RelativeOrAbsolute));
                    information_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#a9a9a9"));
                    break;
                case "bendwidth":
                    application_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.RelativeOrAbsolute));
                    application_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#a9a9a9"));
                    monitor_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.RelativeOrAbsolute));
                    monitor_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#a9a9a9"));
                    bandwidth_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_d.png", UriKind.RelativeOrAbsolute));
                    bandwidth_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFFFF"));
                    information_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.RelativeOrAbsolute));
                    information_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#a9a9a9"));
                    break;
                case "information":
                    application_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.RelativeOrAbsolute));
                    application_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#a9a9a9"));
                    monitor_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.RelativeOrAbsolute));
                    monitor_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#a9a9a9"));
                    bandwidth_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.RelativeOrAbsolute));
                    bandwidth_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#a9a9a9"));
                    information_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_d.png", UriKind.RelativeOrAbsolute));
                    information_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFFFF"));
                    break;
            }
        }
        /*========================自動更新------------win========================*/
        //表格跑完後觸發判定是否需要更新
        private void checkUpdate_Navigated(object sender, System.Windows.Forms.WebBrowserNavigatedEventArgs e)
        {
            // Computer.Network.IsAvailable comes from Microsoft.VisualBasic.Devices. When it
            // reports no network, the handler returns without showing any popup, and haveadd is
            // left unchanged.
            Computer myComputer = new Computer();
            if (myComputer.Network.IsAvailable)
            {
                // The page counts as a valid response only if it has an element with id "version".
                // Without it, the branch further down shows the no-internet popup.
                if (((System.Windows.Forms.WebBrowser)sender).Document.GetElementById("version") != null)
                {
                    // The version text is the element's InnerText. It is later parsed by
                    // System.Version, so it must be two to four dot-separated non-negative
                    // integers.
                    string ver = ((System.Windows.Forms.WebBrowser)sender).Document.GetElementById("version").InnerText;

                    // The download address comes from the element with id "file" and is kept in
                    // DownLoadPath. startdownload reads it later on the background thread.
                    DownLoadPath = ((System.Windows.Forms.WebBrowser)sender).Document.GetElementById("file").InnerText;

                    int newestVer = Convert.ToInt32(ver.Split('.')[ver.Split('.').Length - 1]);
                    if (ver != null)
                    {

                        // System.Version treats missing parts as lower than present ones. For
                        // example, a page version "1.2" against a VerID of "1.2.0" compares as
                        // older, so the no-update popup is shown.
                        if (new Version(ver) > new Version(VerID)) //part by part: 1.10.0 is newer than 1.5.23
                        {
                            // Adds the popup offering the update. Its yes button leads to
                            // getUpdateData, and its no button only dismisses.
                            addUpdateGrid("update");
                        }
                        else
                        {
                            // The page version is equal to or older than VerID, so the "latest
                            // version" popup is shown.
                            addUpdateGrid("noupdate");
                        }
                    }
                    else
                    {
                        addUpdateGrid("noupdate");
                    }


                }
                else
                {
                    // haveadd keeps repeated navigations from stacking no-internet popups. Only
                    // closepopup_MouseUp resets it, so one closed popup allows the next one.
                    if (!haveadd)
                    {
                        addUpdateGrid("nointernet");
                    }
                    haveadd = true;
                }

            }
        }

        //更新開關
        public void startUpdateFunction()
        {
            // The flag is set before Close is called, so it already holds true while the window
            // closes.
            update = true;
            this.Close();
        }
        //執行更新
        public void getUpdateData()
        {
            // The downloading popup is added on the UI thread before the worker starts. The thread
            // is stored in downloadThread so closing the popup can abort it.
            showupdating();
            downloadThread = new Thread(startdownload);
            downloadThread.Start();
        }
        //按下同意後出視窗
        private void showupdating()
        {
            // Reuses the shared popup builder with the "download" layout, which has an
            // indeterminate progress bar.
            addUpdateGrid("download");
        }
        //執行更新下載
        public void startdownload()
        {
            WebClient updateclient = new WebClient();
            try
            {
                updateclient.DownloadFile(DownLoadPath, "file\\updatefile.exe");
            }
            catch (WebException)
            {
                // This code runs off the UI thread, so the popup is marshalled through
                // Dispatcher.BeginInvoke. The downloading popup is not removed here, so the
                // no-internet popup is stacked on top of it. Both carry the same name, and one
                // close click removes both.
                Dispatcher.BeginInvoke(new uicontrol(() => addUpdateGrid("nointernet")));
                return;
            }
            // Only a download that finished without a WebException reaches this point.
            // program_close_function then runs on its own thread.
            Thread t3 = new Thread(program_close_function);
            t3.Start();
        }
        /*========================幫訊息彈出視窗------------win========================*/
        private void addUpdateGrid(string type)
        {
            // The mask is shown before the switch, so every case gets it. A type string that
            // matches no case shows the mask but adds no popup.
            onoff_mask.Visibility = Visibility.Visible;
            switch (type)
            {
                // All four layouts share a 370 by 210 grid at margin 318,205 with the size_1
                // background image. Each is named "update_pop_window" so the close and yes
                // handlers can find it. A Name set in code is not registered in a XAML namescope,
                // so repeated names do not clash.
                case "update":
                    Grid update_pop_window1 = new Grid();
                    update_pop_window1.Name = "update_pop_window";
                    ImageBrush imageredpopup1 = new ImageBrush();
                    Image redpopup1 = new Image();
                    redpopup1.Source = new BitmapImage(new Uri("images/popup/size_1.png", UriKind.RelativeOrAbsolute));
                    imageredpopup1.ImageSource = redpopup1.Source;
                    update_pop_window1.Background = imageredpopup1;
                    update_pop_window1.Width = 370;
                    update_pop_window1.Height = 210;
                    update_pop_window1.Margin = new Thickness(318, 205, 0, 0);
                    update_pop_window1.HorizontalAlignment = HorizontalAlignment.Left;
                    update_pop_window1.VerticalAlignment = VerticalAlignment.Top;

                    Image closebntgridone = new Image();
                    closebntgridone.Source = new BitmapImage(new Uri("images/mainbutton/close/max_n.png", UriKind.RelativeOrAbsolute));
                    closebntgridone.Width = 22;
                    closebntgridone.Height = 22;
                    // Left margin 330 plus width 22 puts the close button's right edge at 352,
                    // inside the 370-wide popup.
                    closebntgridone.Margin = new Thickness(330, 18, 0, 0);
                    closebntgridone.HorizontalAlignment = HorizontalAlignment.Left;
                    closebntgridone.VerticalAlignment = VerticalAlignment.Top;
                    closebntgridone.MouseDown += closepopup_MouseDown;
                    closebntgridone.MouseEnter += closepopup_MouseEnter;
                    closebntgridone.MouseLeave += closepopup_MouseLeave;
                    closebntgridone.MouseUp += closepopup_MouseUp;

                    Image gridoneicon = new Image();
                    gridoneicon.Width = 40;
                    gridoneicon.Height = 40;
                    gridoneicon.Source = new BitmapImage(new Uri("images/popup/icon/ico_download.png", UriKind.RelativeOrAbsolute));
                    gridoneicon.Margin = new Thickness(50, 90, 0, 0);
                    gridoneicon.HorizontalAlignment = HorizontalAlignment.Left;
                    gridoneicon.VerticalAlignment = VerticalAlignment.Top;

                    TextBlock update_label1 = new TextBlock();
                    update_label1.Text = FindResource("update_have").ToString();
                    update_label1.TextWrapping = TextWrapping.Wrap;
                    update_label1.Width = 225;
                    update_label1.Height = 100;
                    update_label1.FontFamily = new FontFamily("Arial");
                    update_label1.FontSize = 12;
                    update_label1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    update_label1.Margin = new Thickness(100, 90, 0, 0);
                    update_label1.HorizontalAlignment = HorizontalAlignment.Left;
                    update_label1.VerticalAlignment = VerticalAlignment.Top;

                    Image yesbtn = new Image();
                    yesbtn.Width = 103;
                    yesbtn.Height = 20;
                    yesbtn.Source = new BitmapImage(new Uri("images/popup/button/n.png", UriKind.RelativeOrAbsolute));
                    yesbtn.Margin = new Thickness(135, 160, 0, 0);
                    yesbtn.HorizontalAlignment = HorizontalAlignment.Left;
                    yesbtn.VerticalAlignment = VerticalAlignment.Top;
                    // The yes and no buttons share the press and hover image handlers. Only
                    // MouseUp differs: yes goes to yesbtn_MouseUp to start the download, while no
                    // goes to closepopup_MouseUp and only dismisses.
                    yesbtn.MouseDown += yesbtn_MouseDown;
                    yesbtn.MouseEnter += yesbtn_MouseEnter;
                    yesbtn.MouseLeave += yesbtn_MouseLeave;
                    yesbtn.MouseUp += yesbtn_MouseUp;

                    Label yesbtnlabel = new Label();
                    yesbtnlabel.Content = FindResource("update_yes").ToString();
                    yesbtnlabel.FontFamily = new FontFamily("Arial");
                    yesbtnlabel.FontSize = 14;
                    yesbtnlabel.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    yesbtnlabel.Margin = new Thickness(170, 157, 0, 0);
                    yesbtnlabel.HorizontalAlignment = HorizontalAlignment.Left;
                    yesbtnlabel.VerticalAlignment = VerticalAlignment.Top;
                    // The label is a sibling added after the button images, so it sits above them
                    // and receives clicks on the text itself. It therefore needs its own MouseUp
                    // handler to act like the button.
                    yesbtnlabel.MouseUp += yesbtn_MouseUp;

                    Image nobtn = new Image();
                    nobtn.Width = 103;
                    nobtn.Height = 20;
                    nobtn.Source = new BitmapImage(new Uri("images/popup/button/n.png", UriKind.RelativeOrAbsolute));
                    nobtn.Margin = new Thickness(245, 160, 0, 0);
                    nobtn.HorizontalAlignment = HorizontalAlignment.Left;
                    nobtn.VerticalAlignment = VerticalAlignment.Top;
                    nobtn.MouseDown += yesbtn_MouseDown;
                    nobtn.MouseEnter += yesbtn_MouseEnter;
                    nobtn.MouseLeave += yesbtn_MouseLeave;
                    // Choosing no behaves like the close button: it hides the mask, removes the
                    // popup and clears haveadd.
                    nobtn.MouseUp += closepopup_MouseUp;

                    Label nobtnlabel = new Label();
                    nobtnlabel.Content = FindResource("update_no").ToString();
                    nobtnlabel.FontFamily = new FontFamily("Arial");
                    nobtnlabel.FontSize = 14;
                    nobtnlabel.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    nobtnlabel.Margin = new Thickness(280, 157, 0, 0);
                    nobtnlabel.HorizontalAlignment = HorizontalAlignment.Left;
                    nobtnlabel.VerticalAlignment = VerticalAlignment.Top;
                    nobtnlabel.MouseUp += closepopup_MouseUp;

                    // Children added later draw on top, so both labels come after both button
                    // images to stay visible and clickable over them.
                    update_pop_window1.Children.Add(closebntgridone);
                    update_pop_window1.Children.Add(gridoneicon);
                    update_pop_window1.Children.Add(update_label1);
                    update_pop_window1.Children.Add(yesbtn);
                    update_pop_window1.Children.Add(nobtn);
                    update_pop_window1.Children.Add(yesbtnlabel);
                    update_pop_window1.Children.Add(nobtnlabel);

                    main_grid.Children.Add(update_pop_window1);
                    break;
                case "noupdate":
                    // The no-update layout has only the close button and a message, with no icon
                    // or choice buttons.
                    Grid update_pop_window2 = new Grid();
                    update_pop_window2.Name = "update_pop_window";
                    ImageBrush imagepopup2 = new ImageBrush();
                    Image popup2 = new Image();
                    popup2.Source = new BitmapImage(new Uri("images/popup/size_1.png", UriKind.RelativeOrAbsolute));
                    imagepopup2.ImageSource = popup2.Source;
                    update_pop_window2.Background = imagepopup2;
                    update_pop_window2.Width = 370;
                    update_pop_window2.Height = 210;
                    update_pop_window2.Margin = new Thickness(318, 205, 0, 0);
                    update_pop_window2.HorizontalAlignment = HorizontalAlignment.Left;
                    update_pop_window2.VerticalAlignment = VerticalAlignment.Top;

                    Image closebntgridtwo = new Image();
                    closebntgridtwo.Source = new BitmapImage(new Uri("images/mainbutton/close/max_n.png", UriKind.RelativeOrAbsolute));
                    closebntgridtwo.Width = 22;
                    closebntgridtwo.Height = 22;
                    closebntgridtwo.Margin = new Thickness(330, 18, 0, 0);
                    closebntgridtwo.HorizontalAlignment = HorizontalAlignment.Left;
                    closebntgridtwo.VerticalAlignment = VerticalAlignment.Top;
                    closebntgridtwo.MouseDown += closepopup_MouseDown;
                    closebntgridtwo.MouseEnter += closepopup_MouseEnter;
                    closebntgridtwo.MouseLeave += closepopup_MouseLeave;
                    closebntgridtwo.MouseUp += closepopup_MouseUp;

                    TextBlock update_label2 = new TextBlock();
                    update_label2.Text = FindResource("update_latest").ToString();
                    update_label2.TextWrapping = TextWrapping.Wrap;
                    update_label2.Width = 225;
                    update_label2.Height = 100;
                    update_label2.FontFamily = new FontFamily("Arial");
                    update_label2.FontSize = 12;
                    update_label2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    update_label2.Margin = new Thickness(100, 90, 0, 0);
                    update_label2.HorizontalAlignment = HorizontalAlignment.Left;
                    update_label2.VerticalAlignment = VerticalAlignment.Top;

                    update_pop_window2.Children.Add(closebntgridtwo);
                    update_pop_window2.Children.Add(update_label2);

                    main_grid.Children.Add(update_pop_window2);
                    break;
                case "nointernet":
                    // Same frame as the other layouts. The message is shifted right to margin 130
                    // and there is no icon.
                    Grid update_pop_window3 = new Grid();
                    update_pop_window3.Name = "update_pop_window";
                    ImageBrush imagepopup3 = new ImageBrush();
                    Image popup3 = new Image();
                    popup3.Source = new BitmapImage(new Uri("images/popup/size_1.png", UriKind.RelativeOrAbsolute));
                    imagepopup3.ImageSource = popup3.Source;
                    update_pop_window3.Background = imagepopup3;
                    update_pop_window3.Width = 370;
                    update_pop_window3.Height = 210;
                    update_pop_window3.Margin = new Thickness(318, 205, 0, 0);
                    update_pop_window3.HorizontalAlignment = HorizontalAlignment.Left;
                    update_pop_window3.VerticalAlignment = VerticalAlignment.Top;

                    Image closebntgridthree = new Image();
                    closebntgridthree.Source = new BitmapImage(new Uri("images/mainbutton/close/max_n.png", UriKind.RelativeOrAbsolute));
                    closebntgridthree.Width = 22;
                    closebntgridthree.Height = 22;
                    closebntgridthree.Margin = new Thickness(330, 18, 0, 0);
                    closebntgridthree.HorizontalAlignment = HorizontalAlignment.Left;
                    closebntgridthree.VerticalAlignment = VerticalAlignment.Top;
                    closebntgridthree.MouseDown += closepopup_MouseDown;
                    closebntgridthree.MouseEnter += closepopup_MouseEnter;
                    closebntgridthree.MouseLeave += closepopup_MouseLeave;
                    closebntgridthree.MouseUp += closepopup_MouseUp;

                    TextBlock update_label3 = new TextBlock();
                    update_label3.Text = FindResource("update_nointernet").ToString();
                    update_label3.TextWrapping = TextWrapping.Wrap;
                    update_label3.Width = 225;
                    update_label3.Height = 100;
                    update_label3.FontFamily = new FontFamily("Arial");
                    update_label3.FontSize = 12;
                    update_label3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    update_label3.Margin = new Thickness(130, 90, 0, 0);
                    update_label3.HorizontalAlignment = HorizontalAlignment.Left;
                    update_label3.VerticalAlignment = VerticalAlignment.Top;

                    update_pop_window3.Children.Add(closebntgridthree);
                    update_pop_window3.Children.Add(update_label3);

                    main_grid.Children.Add(update_pop_window3);
                    break;
                case "download":
                    // The downloading layout still has a close button, and that button goes
                    // through closepopup_MouseUp, which can abort the download thread.
                    Grid update_pop_window4 = new Grid();
                    update_pop_window4.Name = "update_pop_window";
                    ImageBrush imagepopup4 = new ImageBrush();
                    Image popup4 = new Image();
                    popup4.Source = new BitmapImage(new Uri("images/popup/size_1.png", UriKind.RelativeOrAbsolute));
                    imagepopup4.ImageSource = popup4.Source;
                    update_pop_window4.Background = imagepopup4;
                    update_pop_window4.Width = 370;
                    update_pop_window4.Height = 210;
                    update_pop_window4.Margin = new Thickness(318, 205, 0, 0);
                    update_pop_window4.HorizontalAlignment = HorizontalAlignment.Left;
                    update_pop_window4.VerticalAlignment = VerticalAlignment.Top;

                    Image closebntgridfour = new Image();
                    closebntgridfour.Source = new BitmapImage(new Uri("images/mainbutton/close/max_n.png", UriKind.RelativeOrAbsolute));
                    closebntgridfour.Width = 22;
                    closebntgridfour.Height = 22;
                    closebntgridfour.Margin = new Thickness(330, 18, 0, 0);
                    closebntgridfour.HorizontalAlignment = HorizontalAlignment.Left;
                    closebntgridfour.VerticalAlignment = VerticalAlignment.Top;
                    closebntgridfour.MouseDown += closepopup_MouseDown;
                    closebntgridfour.MouseEnter += closepopup_MouseEnter;
                    closebntgridfour.MouseLeave += closepopup_MouseLeave;
                    closebntgridfour.MouseUp += closepopup_MouseUp;

                    TextBlock update_label4 = new TextBlock();
                    update_label4.Text = FindResource("update_downloading").ToString();
                    update_label4.TextWrapping = TextWrapping.Wrap;
                    update_label4.Width = 225;
                    update_label4.Height = 100;
                    update_label4.FontFamily = new FontFamily("Arial");
                    update_label4.FontSize = 12;
                    update_label4.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                    update_label4.Margin = new Thickness(130, 70, 0, 0);
                    update_label4.HorizontalAlignment = HorizontalAlignment.Left;
                    update_label4.VerticalAlignment = VerticalAlignment.Top;

                    ProgressBar progress = new ProgressBar();
                    progress.Width = 100;
                    progress.Height = 20;
                    progress.Margin = new Thickness(130, 110, 0, 0);
                    progress.HorizontalAlignment = HorizontalAlignment.Left;
                    progress.VerticalAlignment = VerticalAlignment.Top;
                    // The bar is indeterminate because DownloadFile is called synchronously and
                    // reports no progress to this popup.
                    progress.IsIndeterminate = true;

                    update_pop_window4.Children.Add(closebntgridfour);
                    update_pop_window4.Children.Add(update_label4);
                    update_pop_window4.Children.Add(progress);

                    main_grid.Children.Add(update_pop_window4);
                    break;
            }
        }

        //close popup MouseUp
        private void closepopup_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Hiding the mask comes first; the loop then removes every popup grid, including
            // stacked ones.
            onoff_mask.Visibility = Visibility.Hidden;
            for (int h = 0; h < main_grid.Children.Count; h++)
            {
                if (main_grid.Children[h] is Grid)
                {
                    if (((Grid)main_grid.Children[h]).Name == "update_pop_window")
                    {
                        // Removing at index h shifts later children down by one, so h is stepped
                        // back to re-check the same slot. For example, with popups at 3 and 4,
                        // removing 3 moves the other to 3, h becomes 2 and then 3, and it is
                        // removed too.
                        main_grid.Children.Remove(main_grid.Children[h]);
                        h--;
                    }
                }
            }
            // Clearing haveadd lets a later navigation show the no-internet popup again.
            haveadd = false;
            if (downloadThread != null)
            {
                // Abort is called only when ThreadState is exactly Running. A null thread or any
                // other state, including a finished download, is left alone.
                if (downloadThread.ThreadState == System.Threading.ThreadState.Running)
                {
                    downloadThread.Abort();
                }
            }
        }
        //close popup MouseLeave
        private void closepopup_MouseLeave(object sender, MouseEventArgs e)
        {
            ((Image)sender).Source = new BitmapImage(new Uri("images/mainbutton/close/max_n.png", UriKind.RelativeOrAbsolute));
        }
        //close popup MouseEnter
        private void closepopup_MouseEnter(object sender, MouseEventArgs e)
        {
            ((Image)sender).Source = new BitmapImage(new Uri("images/mainbutton/close/max_o.png", UriKind.RelativeOrAbsolute));
        }
        //close popup MouseDown
        private void closepopup_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((Image)sender).Source = new BitmapImage(new Uri("images/mainbutton/close/max_d.png", UriKind.RelativeOrAbsolute));
        }
        /// <summary>
        /// Removes the offer popup with the same backwards-step loop as closepopup_MouseUp but
        /// leaves the mask visible. The next call immediately adds the downloading popup, which
        /// sits over that mask. haveadd is not touched here.
        /// </summary>
        private void yesbtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            for (int h = 0; h < main_grid.Children.Count; h++)
            {
                if (main_grid.Children[h] is Grid)
                {
                    if (((Grid)main_grid.Children[h]).Name == "update_pop_window")
                    {
                        main_grid.Children.Remove(main_grid.Children[h]);
                        h--;
                    }
                }
            }
            // Starts the download flow: it shows the downloading popup, then runs startdownload on
            // a new thread.
            getUpdateData();
        }

    }
}
