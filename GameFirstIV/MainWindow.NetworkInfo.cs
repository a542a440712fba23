namespace GameFirst_IV_3 {
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        private void click_info_network_function() {
            switch (information_tab2) {
                case "network":
                    network_info.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("images/tabs/level2/tab2_d.png", System.UriKind.RelativeOrAbsolute));
                    network_info_label.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#ff3326"))));
                    gateway_info.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("images/tabs/level2/tab2_n.png", System.UriKind.RelativeOrAbsolute));
                    gateway_info_label.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#96120b"))));
                    information_tabcontrol.SelectedItem = info_tab;
                    getNetworkDate();
                    break;
                case "gateway":
                    network_info.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("images/tabs/level2/tab2_n.png", System.UriKind.RelativeOrAbsolute));
                    network_info_label.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#96120b"))));
                    gateway_info.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("images/tabs/level2/tab2_d.png", System.UriKind.RelativeOrAbsolute));
                    gateway_info_label.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#ff3326"))));
                    information_tabcontrol.SelectedItem = gateway_tab;
                    getGatewayData();
                    break;
                default:
                    break;
            }
        }
        private void getNetworkDate() {
            information_panel.Children.Clear();
            System.Collections.Generic.List<string[]> li = new System.Collections.Generic.List<string[]>();
            System.Net.NetworkInformation.NetworkInterface[] adapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            for (int i = 0; (i < adapters.Length); i++) {
                string[] data = new string[9];
                if (((adapters[i].NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet) || (adapters[i].NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211) || (adapters[i].NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.GigabitEthernet) || (adapters[i].NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ppp))) {
                    System.Net.NetworkInformation.IPInterfaceProperties properties = adapters[i].GetIPProperties();
                    System.Net.NetworkInformation.GatewayIPAddressInformationCollection gateways = properties.GatewayAddresses;
                    string MAC = string.Join(":", System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(adapters[i].GetPhysicalAddress().GetAddressBytes(), z => z.ToString("X2"))));
                    string speed = null;
                    if ((adapters[i].Speed > 0)) {
                        speed = (System.Math.Round((System.Convert.ToDouble(adapters[i].Speed) / 1000 / 1000), 0).ToString() + "Mbps");
                    }
                    else {
                        speed = "Unplugged";
                    }
                    string addr = "";
                    string mask = "";
                    foreach (System.Net.NetworkInformation.UnicastIPAddressInformation unicast in properties.UnicastAddresses) {
                        if ((unicast.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)) {
                            addr = unicast.Address.ToString();
                            mask = unicast.IPv4Mask.ToString();
                            break;
                        }
                    }
                    string gateway = "";
                    foreach (System.Net.NetworkInformation.GatewayIPAddressInformation gback in gateways) {
                        gateway = gback.Address.ToString();
                    }
                    string resource = "";
                    if ((adapters[i].NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211)) {
                        resource = "images/information/network/ico_wifi.png";
                    }
                    else {
                        if ((adapters[i].Name == "Bluetooth 網路連線")) {
                            resource = "images/information/network/ico_bluetooth.png";
                        }
                        else {
                            resource = "images/information/network/ico_lan.png";
                        }
                    }
                    data[0] = resource;
                    data[1] = adapters[i].Name;
                    data[2] = "corpnet.example";
                    data[3] = adapters[i].Description.ToString();
                    data[4] = speed;
                    data[5] = MAC;
                    data[6] = addr;
                    data[7] = mask;
                    data[8] = gateway;
                    li.Add(data);
                }
            }
            bool haveTwoItem = false;
            if (((li.Count % 2) == 1)) {
                haveTwoItem = true;
            }
            bool haveodditem = false;
            bool haveevenitem = false;
            string[] odd = null;
            string[] even = null;
            for (int i = 0; (i < li.Count); i++) {
                if ((((i + 1) % 2) == 1)) {
                    odd = li[i];
                    haveodditem = true;
                }
                if ((((i + 1) % 2) == 0)) {
                    even = li[i];
                    haveevenitem = true;
                }
                if ((haveodditem && haveevenitem)) {
                    shownetwork_function(odd, even, true);
                    haveodditem = haveevenitem = false;
                    even = null;
                    odd = null;
                }
            }
            if (haveTwoItem) {
                shownetwork_function(li[(li.Count - 1)], null, false);
            }
        }
        private void shownetwork_function(string[] data1, string[] data2, bool havedata2) {
            System.Windows.Controls.Grid firstgrid = new System.Windows.Controls.Grid();
            firstgrid.Height = 280;
            firstgrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            firstgrid.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            System.Windows.Controls.Image img1 = new System.Windows.Controls.Image();
            img1.Width = 77;
            img1.Height = 62;
            img1.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(data1[0], System.UriKind.RelativeOrAbsolute));
            img1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            img1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            img1.Margin = new System.Windows.Thickness(44, 34, 0, 0);
            System.Windows.Controls.Label lb1 = new System.Windows.Controls.Label();
            lb1.Content = data1[1];
            lb1.FontFamily = new System.Windows.Media.FontFamily("Arial");
            lb1.FontSize = 16;
            lb1.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"))));
            lb1.Margin = new System.Windows.Thickness(133, 30, 0, 0);
            lb1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            lb1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            System.Windows.Controls.Label lb2 = new System.Windows.Controls.Label();
            lb2.Content = data1[2];
            lb2.FontFamily = new System.Windows.Media.FontFamily("Arial");
            lb2.FontSize = 14;
            lb2.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
            lb2.Margin = new System.Windows.Thickness(133, 50, 0, 0);
            lb2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            lb2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            System.Windows.Controls.Label lb3 = new System.Windows.Controls.Label();
            lb3.Content = cutLanString(data1[3]);
            lb3.FontFamily = new System.Windows.Media.FontFamily("Arial");
            lb3.FontSize = 16;
            lb3.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
            lb3.Margin = new System.Windows.Thickness(133, 70, 0, 0);
            lb3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            lb3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            System.Windows.Controls.Image bg1 = new System.Windows.Controls.Image();
            bg1.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("images/information/network/text_bg.png", System.UriKind.RelativeOrAbsolute));
            bg1.Width = 421;
            bg1.Height = 109;
            bg1.Margin = new System.Windows.Thickness(44, 120, 0, 0);
            bg1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            bg1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            System.Windows.Controls.Label speed = new System.Windows.Controls.Label();
            System.Windows.Controls.Label speed_data = new System.Windows.Controls.Label();
            speed.Content = this.FindResource("network_speed").ToString();
            speed.FontFamily = new System.Windows.Media.FontFamily("Arial");
            speed.FontSize = 14;
            speed.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
            speed.Margin = new System.Windows.Thickness(54, 120, 0, 0);
            speed.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            speed.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            speed_data.Content = data1[4];
            speed_data.FontFamily = new System.Windows.Media.FontFamily("Arial");
            speed_data.FontSize = 14;
            speed_data.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
            speed_data.Margin = new System.Windows.Thickness(216, 120, 0, 0);
            speed_data.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            speed_data.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            System.Windows.Controls.Label mac = new System.Windows.Controls.Label();
            System.Windows.Controls.Label mac_data = new System.Windows.Controls.Label();
            mac.Content = this.FindResource("network_mac").ToString();
            mac.FontFamily = new System.Windows.Media.FontFamily("Arial");
            mac.FontSize = 14;
            mac.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
            mac.Margin = new System.Windows.Thickness(54, 144, 0, 0);
            mac.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            mac.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            mac_data.Content = data1[5];
            mac_data.FontFamily = new System.Windows.Media.FontFamily("Arial");
            mac_data.FontSize = 14;
            mac_data.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
            mac_data.Margin = new System.Windows.Thickness(216, 144, 0, 0);
            mac_data.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            mac_data.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            System.Windows.Controls.Label ip = new System.Windows.Controls.Label();
            System.Windows.Controls.Label ip_data = new System.Windows.Controls.Label();
            ip.Content = this.FindResource("network_ip");
            ip.FontFamily = new System.Windows.Media.FontFamily("Arial");
            ip.FontSize = 14;
            ip.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
            ip.Margin = new System.Windows.Thickness(54, 168, 0, 0);
            ip.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            ip.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            ip_data.Content = data1[6];
            ip_data.FontFamily = new System.Windows.Media.FontFamily("Arial");
            ip_data.FontSize = 14;
            ip_data.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
            ip_data.Margin = new System.Windows.Thickness(216, 168, 0, 0);
            ip_data.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            ip_data.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            System.Windows.Controls.Label mask = new System.Windows.Controls.Label();
            System.Windows.Controls.Label mask_data = new System.Windows.Controls.Label();
            mask.Content = this.FindResource("network_mask").ToString();
            mask.FontFamily = new System.Windows.Media.FontFamily("Arial");
            mask.FontSize = 14;
            mask.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
            mask.Margin = new System.Windows.Thickness(54, 192, 0, 0);
            mask.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            mask.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            mask_data.Content = data1[7];
            mask_data.FontFamily = new System.Windows.Media.FontFamily("Arial");
            mask_data.FontSize = 14;
            mask_data.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
            mask_data.Margin = new System.Windows.Thickness(216, 192, 0, 0);
            mask_data.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            mask_data.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            System.Windows.Controls.Label gateway = new System.Windows.Controls.Label();
            System.Windows.Controls.Label gateway2 = new System.Windows.Controls.Label();
            System.Windows.Controls.Label gateway_data = new System.Windows.Controls.Label();
            gateway.Content = this.FindResource("network_gateway").ToString();
            gateway.FontFamily = new System.Windows.Media.FontFamily("Arial");
            gateway.FontSize = 14;
            gateway.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
            gateway.Margin = new System.Windows.Thickness(54, 216, 0, 0);
            gateway.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            gateway.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            try {
                gateway2.Content = this.FindResource("network_gateway2").ToString();
                gateway2.FontFamily = new System.Windows.Media.FontFamily("Arial");
                gateway2.FontSize = 14;
                gateway2.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
                gateway2.Margin = new System.Windows.Thickness(54, 236, 0, 0);
                gateway2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                gateway2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            }
            catch {
            }
            gateway_data.Content = data1[8];
            gateway_data.FontFamily = new System.Windows.Media.FontFamily("Arial");
            gateway_data.FontSize = 14;
            gateway_data.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
            gateway_data.Margin = new System.Windows.Thickness(216, 216, 0, 0);
            gateway_data.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            gateway_data.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            firstgrid.Children.Add(img1);
            firstgrid.Children.Add(lb1);
            firstgrid.Children.Add(lb2);
            firstgrid.Children.Add(lb3);
            firstgrid.Children.Add(bg1);
            firstgrid.Children.Add(speed);
            firstgrid.Children.Add(speed_data);
            firstgrid.Children.Add(mac);
            firstgrid.Children.Add(mac_data);
            firstgrid.Children.Add(ip);
            firstgrid.Children.Add(ip_data);
            firstgrid.Children.Add(mask);
            firstgrid.Children.Add(mask_data);
            firstgrid.Children.Add(gateway);
            firstgrid.Children.Add(gateway2);
            firstgrid.Children.Add(gateway_data);
            if (havedata2) {
                System.Windows.Controls.Grid secondgrid = new System.Windows.Controls.Grid();
                secondgrid.Height = 400;
                secondgrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                secondgrid.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                System.Windows.Controls.Image img2 = new System.Windows.Controls.Image();
                img2.Width = 77;
                img2.Height = 62;
                img2.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(data2[0], System.UriKind.RelativeOrAbsolute));
                img2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                img2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                img2.Margin = new System.Windows.Thickness(504, 34, 0, 0);
                System.Windows.Controls.Label lb4 = new System.Windows.Controls.Label();
                lb4.Content = data2[1];
                lb4.FontFamily = new System.Windows.Media.FontFamily("Arial");
                lb4.FontSize = 16;
                lb4.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#c8c8c8"))));
                lb4.Margin = new System.Windows.Thickness(593, 30, 0, 0);
                lb4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                lb4.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                System.Windows.Controls.Label lb5 = new System.Windows.Controls.Label();
                lb5.Content = data2[2];
                lb5.FontFamily = new System.Windows.Media.FontFamily("Arial");
                lb5.FontSize = 14;
                lb5.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
                lb5.Margin = new System.Windows.Thickness(593, 50, 0, 0);
                lb5.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                lb5.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                System.Windows.Controls.Label lb6 = new System.Windows.Controls.Label();
                lb6.Content = cutLanString(data2[3]);
                lb6.FontFamily = new System.Windows.Media.FontFamily("Arial");
                lb6.FontSize = 16;
                lb6.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
                lb6.Margin = new System.Windows.Thickness(593, 70, 0, 0);
                lb6.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                lb6.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                System.Windows.Controls.Image bg2 = new System.Windows.Controls.Image();
                bg2.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("images/information/network/text_bg.png", System.UriKind.RelativeOrAbsolute));
                bg2.Width = 421;
                bg2.Height = 109;
                bg2.Margin = new System.Windows.Thickness(504, 120, 0, 0);
                bg2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                bg2.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                System.Windows.Controls.Label speed3 = new System.Windows.Controls.Label();
                System.Windows.Controls.Label speed_data3 = new System.Windows.Controls.Label();
                speed3.Content = this.FindResource("network_speed").ToString();
                speed3.FontFamily = new System.Windows.Media.FontFamily("Arial");
                speed3.FontSize = 14;
                speed3.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
                speed3.Margin = new System.Windows.Thickness(514, 120, 0, 0);
                speed3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                speed3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                speed_data3.Content = data2[4];
                speed_data3.FontFamily = new System.Windows.Media.FontFamily("Arial");
                speed_data3.FontSize = 14;
                speed_data3.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
                speed_data3.Margin = new System.Windows.Thickness(676, 120, 0, 0);
                speed_data3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                speed_data3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                System.Windows.Controls.Label mac3 = new System.Windows.Controls.Label();
                System.Windows.Controls.Label mac_data3 = new System.Windows.Controls.Label();
                mac3.Content = this.FindResource("network_mac").ToString();
                mac3.FontFamily = new System.Windows.Media.FontFamily("Arial");
                mac3.FontSize = 14;
                mac3.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
                mac3.Margin = new System.Windows.Thickness(514, 144, 0, 0);
                mac3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                mac3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                mac_data3.Content = data2[5];
                mac_data3.FontFamily = new System.Windows.Media.FontFamily("Arial");
                mac_data3.FontSize = 14;
                mac_data3.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
                mac_data3.Margin = new System.Windows.Thickness(676, 144, 0, 0);
                mac_data3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                mac_data3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                System.Windows.Controls.Label ip3 = new System.Windows.Controls.Label();
                System.Windows.Controls.Label ip_data3 = new System.Windows.Controls.Label();
                ip3.Content = this.FindResource("network_ip").ToString();
                ip3.FontFamily = new System.Windows.Media.FontFamily("Arial");
                ip3.FontSize = 14;
                ip3.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
                ip3.Margin = new System.Windows.Thickness(514, 168, 0, 0);
                ip3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                ip3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                ip_data3.Content = data2[6];
                ip_data3.FontFamily = new System.Windows.Media.FontFamily("Arial");
                ip_data3.FontSize = 14;
                ip_data3.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
                ip_data3.Margin = new System.Windows.Thickness(676, 168, 0, 0);
                ip_data3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                ip_data3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                System.Windows.Controls.Label mask3 = new System.Windows.Controls.Label();
                System.Windows.Controls.Label mask_data3 = new System.Windows.Controls.Label();
                mask3.Content = this.FindResource("network_mask").ToString();
                mask3.FontFamily = new System.Windows.Media.FontFamily("Arial");
                mask3.FontSize = 14;
                mask3.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
                mask3.Margin = new System.Windows.Thickness(514, 192, 0, 0);
                mask3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                mask3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                mask_data3.Content = data2[7];
                mask_data3.FontFamily = new System.Windows.Media.FontFamily("Arial");
                mask_data3.FontSize = 14;
                mask_data3.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
                mask_data3.Margin = new System.Windows.Thickness(676, 192, 0, 0);
                mask_data3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                mask_data3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                System.Windows.Controls.Label gateway4 = new System.Windows.Controls.Label();
                System.Windows.Controls.Label gateway6 = new System.Windows.Controls.Label();
                System.Windows.Controls.Label gateway_data3 = new System.Windows.Controls.Label();
                gateway4.Content = this.FindResource("network_gateway").ToString();
                gateway4.FontFamily = new System.Windows.Media.FontFamily("Arial");
                gateway4.FontSize = 14;
                gateway4.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
                gateway4.Margin = new System.Windows.Thickness(514, 216, 0, 0);
                gateway4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                gateway4.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                try {
                    gateway6.Content = this.FindResource("network_gateway2").ToString();
                    gateway6.FontFamily = new System.Windows.Media.FontFamily("Arial");
                    gateway6.FontSize = 14;
                    gateway6.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
                    gateway6.Margin = new System.Windows.Thickness(514, 236, 0, 0);
                    gateway6.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    gateway6.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                }
                catch {
                }
                gateway_data3.Content = data2[8];
                gateway_data3.FontFamily = new System.Windows.Media.FontFamily("Arial");
                gateway_data3.FontSize = 14;
                gateway_data3.Foreground = new System.Windows.Media.SolidColorBrush(((System.Windows.Media.Color)(System.Windows.Media.ColorConverter.ConvertFromString("#888888"))));
                gateway_data3.Margin = new System.Windows.Thickness(676, 216, 0, 0);
                gateway_data3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                gateway_data3.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                firstgrid.Children.Add(img2);
                firstgrid.Children.Add(lb4);
                firstgrid.Children.Add(lb5);
                firstgrid.Children.Add(lb6);
                firstgrid.Children.Add(bg2);
                firstgrid.Children.Add(speed3);
                firstgrid.Children.Add(speed_data3);
                firstgrid.Children.Add(mac3);
                firstgrid.Children.Add(mac_data3);
                firstgrid.Children.Add(ip3);
                firstgrid.Children.Add(ip_data3);
                firstgrid.Children.Add(mask3);
                firstgrid.Children.Add(mask_data3);
                firstgrid.Children.Add(gateway4);
                firstgrid.Children.Add(gateway6);
                firstgrid.Children.Add(gateway_data3);
            }
            information_panel.Children.Add(firstgrid);
        }
    }
}
