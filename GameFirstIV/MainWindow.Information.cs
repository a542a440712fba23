/*
 * Builds one row per entry of NetWorkCardInfo in gateway_panel, and drives the look of the
 * second-level tabs and sort buttons on the information and monitor pages. Each row is a Grid
 * whose children are placed only by margins. Left to right they are a coloured dot, a numbered
 * title, a type icon, the adapter name, a connector line, a gateway icon with element [2] beneath
 * it, a second line and an internet icon with its caption. The mouse handlers switch each control
 * between its _n, _o and _d images, but only while it is not the current selection. The mouse-up
 * handlers store the new selection in a state string, then call a refresh function.
 */
using System;
using System.Management;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;
using System.Windows.Resources;
namespace GameFirst_IV_3
{
    #region gateway info window class
    //Information -> Network -> Gateway class
    public partial class MainWindow : Window
    {
        #region get gateway data function
        //執行取得gateway網卡資訊
        private void getGatewayData()
        {
            //NIC#1 ~ NIC#5
            string[] picture_color = {"#FF00FF00", "#FFFF0101", "#FFA400FF", "#FF00EAFF", "#FFFFFF00"};
            //建構NIC數目
            int count = 1;
            //清空GatewayPanel
            gateway_panel.Children.Clear();
            //依據NIC數目記算Gateway panel循環
            for (int i = 0; i < NetWorkCardInfo.Count; i++)
            {
                //Gateway Panel
                Grid gateway_panel_net_info = new Grid();
                // Each entry gets its own Grid, 230 high, which is added to gateway_panel. All ten
                // children below share its single cell, so the left and top margins alone decide
                // where each one appears.
                gateway_panel_net_info.Height = 230;
                gateway_panel_net_info.HorizontalAlignment = HorizontalAlignment.Left;
                gateway_panel_net_info.VerticalAlignment = VerticalAlignment.Top;

                //NIC彩色圓球
                Grid gateway_panel_net_info_nic_id_picture = new Grid();
                // The dot colour depends on the entry's position, not on its adapter type: entry 0
                // gets "#FF00FF00", entry 1 gets "#FFFF0101", and so on. picture_color holds five
                // strings, so indexing by i works for at most five entries; i = 5 would throw
                // IndexOutOfRangeException. ConvertFromString returns object, hence the cast to
                // Color.
                gateway_panel_net_info_nic_id_picture.Background = new SolidColorBrush((Color)(ColorConverter.ConvertFromString(picture_color[i])));
                gateway_panel_net_info_nic_id_picture.Width = 13;
                gateway_panel_net_info_nic_id_picture.Height = 13;
                gateway_panel_net_info_nic_id_picture.HorizontalAlignment = HorizontalAlignment.Left;
                gateway_panel_net_info_nic_id_picture.VerticalAlignment = VerticalAlignment.Top;
                // The 13×13 dot sits at left 73, top 35 and ends at 73 + 13 = 86. The title label
                // below starts at 108, 22 units further right, and 7 units higher at top 28.
                gateway_panel_net_info_nic_id_picture.Margin = new Thickness(73, 35, 0, 0);

                //NIC#1編號
                Label gateway_panel_net_info_nic_id_tag = new Label();
                // count starts at 1 and is incremented once per pass, so it always equals i + 1.
                // Entry 0 therefore shows the "gateway_title" resource text followed by "1".
                // FindResource throws if the key is missing from the resources.
                gateway_panel_net_info_nic_id_tag.Content = FindResource("gateway_title").ToString() + count.ToString();
                gateway_panel_net_info_nic_id_tag.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#C8C8C8")));
                gateway_panel_net_info_nic_id_tag.FontFamily = new FontFamily("Arial");
                gateway_panel_net_info_nic_id_tag.FontSize = 16;
                gateway_panel_net_info_nic_id_tag.HorizontalAlignment = HorizontalAlignment.Left;
                gateway_panel_net_info_nic_id_tag.VerticalAlignment = VerticalAlignment.Top;
                gateway_panel_net_info_nic_id_tag.Margin = new Thickness(108, 28, 0, 0);

                //网卡類型
                Image gateway_panel_net_info_nic_icon = new Image();

                // Element [1] of the entry chooses the type icon. The switch on a string is exact
                // and case-sensitive, so "WiFi", an empty string or null all fall to default.
                switch (NetWorkCardInfo[i][1])
                {
                    case "wifi":
                        gateway_panel_net_info_nic_icon.Source = new BitmapImage(new Uri("images/information/gateway/wifi.png", UriKind.RelativeOrAbsolute));
                        break;
                    case "wire":
                        gateway_panel_net_info_nic_icon.Source = new BitmapImage(new Uri("images/information/gateway/lan.png", UriKind.RelativeOrAbsolute));
                        break;
                    case "bluetooth":
                        gateway_panel_net_info_nic_icon.Source = new BitmapImage(new Uri("images/information/gateway/bluetooth.png", UriKind.RelativeOrAbsolute));
                        break;
                    // In the default case Source stays unset. The 36×36 Image still sits at its
                    // margin in the row but draws nothing.
                    default:
                        break;
                }

                // The icon's top is 100 and its height 36, so its vertical centre is 118. The
                // connector lines at top 115 with height 2 run through 115–117, which lines them
                // up with the middle of each 36-high icon in the row.
                gateway_panel_net_info_nic_icon.Width = 36;
                gateway_panel_net_info_nic_icon.Height = 36;
                gateway_panel_net_info_nic_icon.Margin = new Thickness(264, 100, 0, 0);
                gateway_panel_net_info_nic_icon.HorizontalAlignment = HorizontalAlignment.Left;
                gateway_panel_net_info_nic_icon.VerticalAlignment = VerticalAlignment.Top;

                //nic名稱
                Label gateway_panel_net_info_nic_name = new Label();
                // The visible label shows whatever cutGatewayString returns for element [0]. The
                // ToolTip is a separate Label holding the unchanged element [0], so hovering the
                // name shows the full text.
                gateway_panel_net_info_nic_name.Content = cutGatewayString(NetWorkCardInfo[i][0]);
                Label gateway_panel_net_info_nic_name_tooltip_label = new Label();
                gateway_panel_net_info_nic_name_tooltip_label.Content = NetWorkCardInfo[i][0];
                gateway_panel_net_info_nic_name.ToolTip = gateway_panel_net_info_nic_name_tooltip_label;
                gateway_panel_net_info_nic_name.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#C8C8C8")));
                gateway_panel_net_info_nic_name.FontFamily = new FontFamily("Arial");
                gateway_panel_net_info_nic_name.FontSize = 14;
                gateway_panel_net_info_nic_name.HorizontalAlignment = HorizontalAlignment.Left;
                gateway_panel_net_info_nic_name.VerticalAlignment = VerticalAlignment.Top;
                // The name starts at 330, which is 30 units right of the type icon's right edge
                // (264 + 36 = 300).
                gateway_panel_net_info_nic_name.Margin = new Thickness(330, 108, 0, 0);

                // The first connector starts at 413 and spans 131 units, ending at 544. That
                // leaves 13 units before the gateway icon at 557.
                Image gateway_panel_net_info_nic_branch = new Image();
                gateway_panel_net_info_nic_branch.Source = new BitmapImage(new Uri("images/information/gateway/branch_4.png", UriKind.RelativeOrAbsolute));
                gateway_panel_net_info_nic_branch.Width = 131;
                gateway_panel_net_info_nic_branch.Height = 2;
                gateway_panel_net_info_nic_branch.Margin = new Thickness(413, 115, 0, 0);
                gateway_panel_net_info_nic_branch.HorizontalAlignment = HorizontalAlignment.Left;
                gateway_panel_net_info_nic_branch.VerticalAlignment = VerticalAlignment.Top;

                Image gateway_gateway_info_nic_branch = new Image();
                gateway_gateway_info_nic_branch.Source = new BitmapImage(new Uri("images/information/gateway/gateway.png", UriKind.RelativeOrAbsolute));
                gateway_gateway_info_nic_branch.Width = 36;
                gateway_gateway_info_nic_branch.Height = 36;
                // The gateway icon spans 557–593. The second connector begins at 606, 13 units
                // after it, matching the gap on the other side.
                gateway_gateway_info_nic_branch.Margin = new Thickness(557, 100, 0, 0);
                gateway_gateway_info_nic_branch.HorizontalAlignment = HorizontalAlignment.Left;
                gateway_gateway_info_nic_branch.VerticalAlignment = VerticalAlignment.Top;

                Label gateway_gateway_info_nic_branch_label = new Label();
                // Element [2] of the entry is shown as-is under the gateway icon; nothing here
                // formats or checks it. Its top of 135 places it just below the icon's bottom edge
                // at 100 + 36 = 136, and its left of 530 starts 27 units before the icon.
                gateway_gateway_info_nic_branch_label.Content = NetWorkCardInfo[i][2];
                gateway_gateway_info_nic_branch_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#C8C8C8")));
                gateway_gateway_info_nic_branch_label.FontFamily = new FontFamily("Arial");
                gateway_gateway_info_nic_branch_label.FontSize = 14;
                gateway_gateway_info_nic_branch_label.HorizontalAlignment = HorizontalAlignment.Left;
                gateway_gateway_info_nic_branch_label.VerticalAlignment = VerticalAlignment.Top;
                gateway_gateway_info_nic_branch_label.Margin = new Thickness(530, 135, 0, 0);

                // The second connector reuses branch_4.png at the same top of 115. It ends at 606
                // + 131 = 737, 14 units before the internet icon at 751.
                Image gateway_gateway_info_nic_branch_line = new Image();
                gateway_gateway_info_nic_branch_line.Source = new BitmapImage(new Uri("images/information/gateway/branch_4.png", UriKind.RelativeOrAbsolute));
                gateway_gateway_info_nic_branch_line.Width = 131;
                gateway_gateway_info_nic_branch_line.Height = 2;
                gateway_gateway_info_nic_branch_line.Margin = new Thickness(606, 115, 0, 0);
                gateway_gateway_info_nic_branch_line.HorizontalAlignment = HorizontalAlignment.Left;
                gateway_gateway_info_nic_branch_line.VerticalAlignment = VerticalAlignment.Top;

                Image gateway_gateway_info_nic_branch_connect_pic = new Image();
                gateway_gateway_info_nic_branch_connect_pic.Source = new BitmapImage(new Uri("images/information/gateway/internet.png", UriKind.RelativeOrAbsolute));
                gateway_gateway_info_nic_branch_connect_pic.Width = 36;
                gateway_gateway_info_nic_branch_connect_pic.Height = 36;
                gateway_gateway_info_nic_branch_connect_pic.Margin = new Thickness(751, 100, 0, 0);
                gateway_gateway_info_nic_branch_connect_pic.HorizontalAlignment = HorizontalAlignment.Left;
                gateway_gateway_info_nic_branch_connect_pic.VerticalAlignment = VerticalAlignment.Top;

                Label gateway_gateway_info_nic_branch_connect_label = new Label();
                // The caption text is the same in every row, read from "gateway_internet". It
                // starts at 740, 11 units left of the internet icon, and like the gateway label it
                // sits at top 135, just under the icons.
                gateway_gateway_info_nic_branch_connect_label.Content = FindResource("gateway_internet").ToString();
                gateway_gateway_info_nic_branch_connect_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#C8C8C8")));
                gateway_gateway_info_nic_branch_connect_label.FontFamily = new FontFamily("Arial");
                gateway_gateway_info_nic_branch_connect_label.FontSize = 14;
                gateway_gateway_info_nic_branch_connect_label.HorizontalAlignment = HorizontalAlignment.Left;
                gateway_gateway_info_nic_branch_connect_label.VerticalAlignment = VerticalAlignment.Top;
                gateway_gateway_info_nic_branch_connect_label.HorizontalContentAlignment = HorizontalAlignment.Center;
                gateway_gateway_info_nic_branch_connect_label.VerticalContentAlignment = VerticalAlignment.Center;
                gateway_gateway_info_nic_branch_connect_label.Margin = new Thickness(740, 135, 0, 0);

                //增加panel item 順序
                gateway_panel_net_info.Children.Add(gateway_panel_net_info_nic_id_picture);
                // Because every child shares one Grid cell, the order of these Add calls sets the
                // z-order. Where two margins overlap, the element added later draws on top of the
                // earlier one.
                gateway_panel_net_info.Children.Add(gateway_panel_net_info_nic_id_tag);
                gateway_panel_net_info.Children.Add(gateway_panel_net_info_nic_icon);
                gateway_panel_net_info.Children.Add(gateway_panel_net_info_nic_name);
                gateway_panel_net_info.Children.Add(gateway_panel_net_info_nic_branch);
                gateway_panel_net_info.Children.Add(gateway_gateway_info_nic_branch);
                gateway_panel_net_info.Children.Add(gateway_gateway_info_nic_branch_label);
                gateway_panel_net_info.Children.Add(gateway_gateway_info_nic_branch_line);
                gateway_panel_net_info.Children.Add(gateway_gateway_info_nic_branch_connect_pic);
                gateway_panel_net_info.Children.Add(gateway_gateway_info_nic_branch_connect_label);

                //增加一個gateway panel
                gateway_panel.Children.Add(gateway_panel_net_info);

                // This must stay at the end of the loop body. The title label built earlier in the
                // same pass reads count, so moving the increment up would number the first row 2.
                count++;
            }
        }
        #endregion

        //tab2 效果function
        #region Tab2效果 information function
        private void network_info_down(object sender, MouseButtonEventArgs e)
        {
            // The guard leaves the already-selected tab untouched, so pressing it does not replace
            // its current look. For any other tab, press shows the _d image with bright red text.
            if (information_tab2 != "network")
            {
                network_info.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_d.png", UriKind.RelativeOrAbsolute));
                network_info_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#ff3326")));
            }
        }

        /// <summary>
        /// The hover look uses the _o image with the same bright red as press. Between hovering and
        /// pressing, only the image changes.
        /// </summary>
        private void network_info_enter(object sender, MouseEventArgs e)
        {
            if (information_tab2 != "network")
            {
                network_info.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_o.png", UriKind.RelativeOrAbsolute));
                network_info_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#ff3326")));
            }
        }

        /// <summary>
        /// Leaving restores the _n image and dark red #96120b. Pressing and then moving off before
        /// release lands here too, which undoes the press look on an unselected tab.
        /// </summary>
        private void network_info_leave(object sender, MouseEventArgs e)
        {
            if (information_tab2 != "network")
            {
                network_info.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.RelativeOrAbsolute));
                network_info_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#96120b")));
            }
        }

        /// <summary>
        /// Mouse-up has no guard: clicking the tab that is already selected still runs the refresh
        /// again. The state string is written before the call, so click_info_network_function
        /// already sees "network".
        /// </summary>
        private void network_info_up(object sender, MouseButtonEventArgs e)
        {
            information_tab2 = "network";
            click_info_network_function();
        }

        private void gateway_info_down(object sender, MouseButtonEventArgs e)
        {
            if (information_tab2 != "gateway")
            {
                gateway_info.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_d.png", UriKind.RelativeOrAbsolute));
                gateway_info_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#ff3326")));
            }
        }

        private void gateway_info_enter(object sender, MouseEventArgs e)
        {
            if (information_tab2 != "gateway")
            {
                gateway_info.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_o.png", UriKind.RelativeOrAbsolute));
                gateway_info_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#ff3326")));
            }
        }

        private void gateway_info_leave(object sender, MouseEventArgs e)
        {
            if (information_tab2 != "gateway")
            {
                gateway_info.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.RelativeOrAbsolute));
                gateway_info_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#96120b")));
            }
        }

        /// <summary>
        /// In this part, information_tab2 only ever receives "network" or "gateway". Each tab's
        /// guards compare against its own string, so the two tabs never block each other's hover
        /// effects.
        /// </summary>
        private void gateway_info_up(object sender, MouseButtonEventArgs e)
        {
            information_tab2 = "gateway";
            click_info_network_function();
        }
        #endregion
        #region Tab2效果 monitor function
        /// <summary>
        /// The monitor tabs follow the same pattern as the information tabs, using the same images
        /// and colours. Their state is kept in monitor_tab2, which the handlers here set to "top5",
        /// "appusage" or "lanusage"; the wifi handlers compare against "wifi".
        /// </summary>
        private void top5_down(object sender, MouseButtonEventArgs e)
        {
            if (monitor_tab2 != "top5")
            {
                top5_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_d.png", UriKind.RelativeOrAbsolute));
                top5_tab2_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#ff3326")));
            }
        }

        private void top5_enter(object sender, MouseEventArgs e)
        {
            if (monitor_tab2 != "top5")
            {
                top5_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_o.png", UriKind.RelativeOrAbsolute));
                top5_tab2_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#ff3326")));
            }
        }

        private void top5_leave(object sender, MouseEventArgs e)
        {
            if (monitor_tab2 != "top5")
            {
                top5_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.RelativeOrAbsolute));
                top5_tab2_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#96120b")));
            }
        }

        /// <summary>
        /// The tab name is stored before click_Monitor_function runs, so that call sees the new
        /// tab. This handler has no guard, just like the information tabs.
        /// </summary>
        private void top5_up(object sender, MouseButtonEventArgs e)
        {
            monitor_tab2 = "top5";
            click_Monitor_function();
        }

        private void appusage_down(object sender, MouseButtonEventArgs e)
        {
            if (monitor_tab2 != "appusage")
            {
                appusage_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_d.png", UriKind.RelativeOrAbsolute));
                appusage_tab2_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#ff3326")));
            }
        }

        private void appusage_enter(object sender, MouseEventArgs e)
        {
            if (monitor_tab2 != "appusage")
            {
                appusage_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_o.png", UriKind.RelativeOrAbsolute));
                appusage_tab2_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#ff3326")));
            }
        }

        private void appusage_leave(object sender, MouseEventArgs e)
        {
            if (monitor_tab2 != "appusage")
            {
                appusage_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.RelativeOrAbsolute));
                appusage_tab2_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#96120b")));
            }
        }

        private void appusage_up(object sender, MouseButtonEventArgs e)
        {
            monitor_tab2 = "appusage";
            click_Monitor_function();
        }

        /// <summary>
        /// The sort buttons use a different colour scheme from the tabs. Pressed uses the light
        /// #c8c8c8 text, while hover and normal both use #525252, so on hover only the image
        /// changes. The guard reads monitor_appusage, not monitor_tab2.
        /// </summary>
        private void appusage_download_mouse_down(object sender, MouseButtonEventArgs e)
        {
            if (monitor_appusage != "download")
            {
                monitor_select_download.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_d.png", UriKind.RelativeOrAbsolute));
                monitor_select_download_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#c8c8c8")));
            }
        }

        private void appusage_download_mouse_enter(object sender, MouseEventArgs e)
        {
            if (monitor_appusage != "download")
            {
                monitor_select_download.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_o.png", UriKind.RelativeOrAbsolute));
                monitor_select_download_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#525252")));
            }
        }

        private void appusage_download_mouse_leave(object sender, MouseEventArgs e)
        {
            if (monitor_appusage != "download")
            {
                monitor_select_download.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_n.png", UriKind.RelativeOrAbsolute));
                monitor_select_download_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#525252")));
            }
        }

        private void appusage_download_mouse_up(object sender, MouseButtonEventArgs e)
        {
            // Store the state first: appusage_selected_function switches on monitor_appusage, so
            // calling it before this assignment would repaint the previous choice. The title is
            // set from a resource between the two steps.
            monitor_appusage = "download";
            app_title.Content = FindResource("monitor_appusage_download_title").ToString();
            appusage_selected_function();
        }

        private void appusage_upload_mouse_down(object sender, MouseButtonEventArgs e)
        {
            if (monitor_appusage != "upload")
            {
                monitor_select_upload.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_d.png", UriKind.RelativeOrAbsolute));
                monitor_select_upload_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#c8c8c8")));
            }
        }

        private void appusage_upload_mouse_enter(object sender, MouseEventArgs e)
        {
            if (monitor_appusage != "upload")
            {
                monitor_select_upload.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_o.png", UriKind.RelativeOrAbsolute));
                monitor_select_upload_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#525252")));
            }
        }

        private void appusage_upload_mouse_leave(object sender, MouseEventArgs e)
        {
            if (monitor_appusage != "upload")
            {
                monitor_select_upload.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_n.png", UriKind.RelativeOrAbsolute));
                monitor_select_upload_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#525252")));
            }
        }

        private void appusage_upload_mouse_up(object sender, MouseButtonEventArgs e)
        {
            monitor_appusage = "upload";
            // Unlike the download handler, Content here receives the object FindResource returns,
            // not its ToString result.
            app_title.Content = FindResource("monitor_appusage_upload_title");
            appusage_selected_function();
        }

        /// <summary>
        /// Paints both sort buttons from monitor_appusage in one pass. The chosen button gets _d
        /// with #c8c8c8 and the other gets _n with #525252, which also clears any hover look left
        /// on it. For example, after an upload click the result is upload _d and download _n. Any
        /// other value, including null, leaves both buttons as they are.
        /// </summary>
        private void appusage_selected_function()
        {
            switch (monitor_appusage)
            {
                case "download":
                    monitor_select_download.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_d.png", UriKind.RelativeOrAbsolute));
                    monitor_select_download_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#c8c8c8")));
                    monitor_select_upload.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_n.png", UriKind.RelativeOrAbsolute));
                    monitor_select_upload_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#525252")));
                    break;
                case "upload":
                    monitor_select_upload.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_d.png", UriKind.RelativeOrAbsolute));
                    monitor_select_upload_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#c8c8c8")));
                    monitor_select_download.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_n.png", UriKind.RelativeOrAbsolute));
                    monitor_select_download_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#525252")));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The lanusage tab repeats the tab pattern with its own image and label, and sets
        /// monitor_tab2 to "lanusage" on release.
        /// </summary>
        private void lanusage_down(object sender, MouseButtonEventArgs e)
        {
            if (monitor_tab2 != "lanusage")
            {
                lanusage_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_d.png", UriKind.RelativeOrAbsolute));
                lanusage_tab2_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#ff3326")));
            }
        }

        private void lanusage_enter(object sender, MouseEventArgs e)
        {
            if (monitor_tab2 != "lanusage")
            {
                lanusage_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_o.png", UriKind.RelativeOrAbsolute));
                lanusage_tab2_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#ff3326")));
            }
        }

        private void lanusage_leave(object sender, MouseEventArgs e)
        {
            if (monitor_tab2 != "lanusage")
            {
                lanusage_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.RelativeOrAbsolute));
                lanusage_tab2_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#96120b")));
            }
        }

        private void lanusage_up(object sender, MouseButtonEventArgs e)
        {
            monitor_tab2 = "lanusage";
            click_Monitor_function();
        }

        /// <summary>
        /// These mirror the appusage sort buttons but use their own state, monitor_lanusage, and
        /// their own controls. A download choice on one page therefore never changes the other
        /// page's buttons.
        /// </summary>
        private void lan_download_down(object sender, MouseButtonEventArgs e)
        {
            if (monitor_lanusage != "download")
            {
                lanusage_download_btn.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_d.png", UriKind.RelativeOrAbsolute));
                lanusage_download_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#c8c8c8")));
            }
        }

        private void lan_download_enter(object sender, MouseEventArgs e)
        {
            if (monitor_lanusage != "download")
            {
                lanusage_download_btn.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_o.png", UriKind.RelativeOrAbsolute));
                lanusage_download_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#525252")));
            }
        }

        private void lan_download_leave(object sender, MouseEventArgs e)
        {
            if (monitor_lanusage != "download")
            {
                lanusage_download_btn.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_n.png", UriKind.RelativeOrAbsolute));
                lanusage_download_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#525252")));
            }
        }

        private void lan_download_up(object sender, MouseButtonEventArgs e)
        {
            monitor_lanusage = "download";
            // The LAN title reuses the appusage title resources, so both pages show the same
            // heading text for the same choice.
            lan_title.Content = FindResource("monitor_appusage_download_title").ToString();
            lanusage_selected_function();
        }

        private void lan_upload_down(object sender, MouseButtonEventArgs e)
        {
            if (monitor_lanusage != "upload")
            {
                lanusage_upload_btn.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_d.png", UriKind.RelativeOrAbsolute));
                lanusage_upload_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#c8c8c8")));
            }
        }

        private void lan_upload_enter(object sender, MouseEventArgs e)
        {
            if (monitor_lanusage != "upload")
            {
                lanusage_upload_btn.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_o.png", UriKind.RelativeOrAbsolute));
                lanusage_upload_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#525252")));
            }
        }

        private void lan_upload_leave(object sender, MouseEventArgs e)
        {
            if (monitor_lanusage != "upload")
            {
                lanusage_upload_btn.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_n.png", UriKind.RelativeOrAbsolute));
                lanusage_upload_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#525252")));
            }
        }

        private void lan_upload_up(object sender, MouseButtonEventArgs e)
        {
            monitor_lanusage = "upload";
            lan_title.Content = FindResource("monitor_appusage_upload_title").ToString();
            lanusage_selected_function();
        }

        /// <summary>
        /// Same two-button repaint as appusage_selected_function, driven by monitor_lanusage. An
        /// unknown value leaves both LAN buttons unchanged.
        /// </summary>
        private void lanusage_selected_function()
        {
            switch (monitor_lanusage)
            {
                case "download":
                    lanusage_download_btn.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_d.png", UriKind.RelativeOrAbsolute));
                    lanusage_download_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#c8c8c8")));
                    lanusage_upload_btn.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_n.png", UriKind.RelativeOrAbsolute));
                    lanusage_upload_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#525252")));
                    break;
                case "upload":
                    lanusage_upload_btn.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_d.png", UriKind.RelativeOrAbsolute));
                    lanusage_upload_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#c8c8c8")));
                    lanusage_download_btn.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_n.png", UriKind.RelativeOrAbsolute));
                    lanusage_download_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#525252")));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The wifi tab guards against monitor_tab2 being "wifi". Press shows _d and hover shows
        /// _o, both with #ff3326 text.
        /// </summary>
        private void wifi_down(object sender, MouseButtonEventArgs e)
        {
            if (monitor_tab2 != "wifi")
            {
                wifi_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_d.png", UriKind.RelativeOrAbsolute));
                wifi_tab2_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#ff3326")));
            }
        }

        private void wifi_enter(object sender, MouseEventArgs e)
        {
            if (monitor_tab2 != "wifi")
            {
                wifi_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_o.png", UriKind.RelativeOrAbsolute));
                wifi_tab2_label.Foreground = new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#ff3326")));
            }
        }
        #endregion
    }
    #endregion
}
