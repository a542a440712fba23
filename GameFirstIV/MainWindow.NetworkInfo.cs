/*
 * Builds the network-information view of the main window out of NetworkInterface data and controls
 * created in code. The tab click handler restyles the two tab headers, switches the tab control,
 * and rebuilds the matching content. getNetworkData reads every adapter of the supported types
 * into a nine-slot string array, then hands the arrays to shownetwork_function two at a time, and
 * passes a last unpaired one alone. shownetwork_function draws one row holding up to two cards and
 * appends it to information_panel. Each rebuild first empties that panel, so the panel only holds
 * the results of the latest call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GameFirst_IV_3 {
    public partial class MainWindow : Window {
        /// <summary>
        /// Acts on the current value of information_tab2. The chosen tab gets the _d header image
        /// and the #ff3326 label brush, and the other tab gets the _n image and the #96120b brush.
        /// The handler then selects the matching TabItem and refills that tab's content.
        /// </summary>
        private void click_info_network_function() {
            // Any value other than "network" or "gateway" falls through to default. In that case
            // no header, tab selection or content changes.
            switch (information_tab2) {
                // The headers are styled and info_tab is selected before getNetworkData runs. The
                // panel is then rebuilt inside the tab that is already showing.
                case "network":
                    network_info.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_d.png", UriKind.RelativeOrAbsolute));
                    network_info_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ff3326"));
                    gateway_info.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.RelativeOrAbsolute));
                    gateway_info_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#96120b"));
                    information_tabcontrol.SelectedItem = info_tab;
                    getNetworkData();
                    break;
                // Mirrors the "network" case with the styles swapped, and refreshes the gateway
                // tab through getGatewayData instead.
                case "gateway":
                    network_info.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.RelativeOrAbsolute));
                    network_info_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#96120b"));
                    gateway_info.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_d.png", UriKind.RelativeOrAbsolute));
                    gateway_info_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ff3326"));
                    information_tabcontrol.SelectedItem = gateway_tab;
                    getGatewayData();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Rebuilds information_panel from the adapters reported at call time. Nothing is cached,
        /// so each click shows current speed, address and gateway values. If no adapter passes the
        /// type filter, the list stays empty and the panel is left cleared with no cards.
        /// </summary>
        private void getNetworkData() {
            // Clearing first keeps repeated clicks from stacking new rows under old ones, because
            // every shownetwork_function call appends.
            information_panel.Children.Clear();
            List<string[]> li = new List<string[]>();
            // Each kept adapter becomes one string[9] whose slots shownetwork_function reads by
            // index. Slot 0 is the icon path, 1 the name, 2 a fixed text, 3 the description, 4 the
            // speed text, 5 the MAC, 6 the IPv4 address, 7 the mask and 8 the gateway.
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            for (int i = 0; i < adapters.Length; i++) {
                string[] data = new string[9];
                // Only Ethernet, Wireless80211, GigabitEthernet and Ppp adapters are kept. Any
                // other type, Loopback or Tunnel for example, is skipped and never shown.
                if (adapters[i].NetworkInterfaceType == NetworkInterfaceType.Ethernet || adapters[i].NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || adapters[i].NetworkInterfaceType == NetworkInterfaceType.GigabitEthernet || adapters[i].NetworkInterfaceType == NetworkInterfaceType.Ppp) {
                    IPInterfaceProperties properties = adapters[i].GetIPProperties();
                    GatewayIPAddressInformationCollection gateways = properties.GatewayAddresses;
                    // Each physical-address byte becomes two uppercase hex digits joined by
                    // colons. For example, bytes 0x00 0x1A 0xFF give "00:1A:FF". An adapter with
                    // no physical address yields an empty string.
                    string MAC = string.Join(":", adapters[i].GetPhysicalAddress().GetAddressBytes().Select(z => z.ToString("X2")).ToArray());
                    string speed = null;
                    // Speed is in bits per second. It is divided by 1,000,000 and rounded to whole
                    // megabits. For example, 1,000,000,000 gives "1000Mbps". Math.Round defaults
                    // to round-half-to-even, so 2,500,000 gives "2Mbps". Any speed that is not
                    // positive shows the "Unplugged" text.
                    if (adapters[i].Speed > 0) {
                        speed = Math.Round(Convert.ToDouble(adapters[i].Speed) / 1000 / 1000, 0).ToString() + "Mbps";
                    }
                    else {
                        speed = "Unplugged";
                    }
                    // Both strings stay empty when the adapter has no IPv4 unicast address, for
                    // example when it has only IPv6 addresses. The card then shows blank IP and
                    // mask values.
                    string addr = "";
                    string mask = "";
                    // The first InterNetwork (IPv4) address wins, and the break stops the loop
                    // there, so the mask shown always belongs to that same address.
                    foreach (UnicastIPAddressInformation unicast in properties.UnicastAddresses) {
                        if (unicast.Address.AddressFamily == AddressFamily.InterNetwork) {
                            addr = unicast.Address.ToString();
                            mask = unicast.IPv4Mask.ToString();
                            break;
                        }
                    }
                    // Stays empty when the adapter lists no gateway.
                    string gateway = "";
                    // No break here, so each entry overwrites the last and the card shows only the
                    // final gateway in the collection. That may be an IPv6 gateway even though the
                    // address shown is IPv4.
                    foreach (GatewayIPAddressInformation gatewayAddress in gateways) {
                        gateway = gatewayAddress.Address.ToString();
                    }
                    string resource = "";
                    // Wireless80211 adapters always get the Wi-Fi icon. Every other kept adapter
                    // gets the LAN icon, unless its Name equals the one Bluetooth name tested
                    // below.
                    if (adapters[i].NetworkInterfaceType == NetworkInterfaceType.Wireless80211) {
                        resource = "images/information/network/ico_wifi.png";
                    }
                    else {
                        // This is an exact, case-sensitive comparison against a single name, so an
                        // adapter with any other name falls back to the LAN icon.
                        if (adapters[i].Name == "Bluetooth 網路連線") {
                            resource = "images/information/network/ico_bluetooth.png";
                        }
                        else {
                            resource = "images/information/network/ico_lan.png";
                        }
                    }
                    data[0] = resource;
                    data[1] = adapters[i].Name;
                    // Slot 2 is the same literal for every adapter. It is not read from the
                    // interface.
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
            // An odd count means the last adapter has no partner, and it is drawn alone after the
            // pairing loop.
            bool haveLeftoverItem = false;
            if (li.Count % 2 == 1) {
                haveLeftoverItem = true;
            }
            bool haveodditem = false;
            bool haveevenitem = false;
            string[] odd = null;
            string[] even = null;
            // Walks the list in order and fills the odd slot from indexes 0, 2, 4 and the even
            // slot from 1, 3, 5. Each completed pair becomes one row with two cards. With three
            // adapters, for example, li[0] and li[1] form one row, li[2] is left in odd when the
            // loop ends, and the leftover branch draws it.
            for (int i = 0; i < li.Count; i++) {
                if ((i + 1) % 2 == 1) {
                    odd = li[i];
                    haveodditem = true;
                }
                if ((i + 1) % 2 == 0) {
                    even = li[i];
                    haveevenitem = true;
                }
                // The flags and slots are reset after each row, so the next pair starts clean. An
                // unpaired last item never reaches this call.
                if (haveodditem && haveevenitem) {
                    shownetwork_function(odd, even, true);
                    haveodditem = haveevenitem = false;
                    even = null;
                    odd = null;
                }
            }
            // Uses li[li.Count - 1] directly rather than the odd variable. The false flag tells
            // shownetwork_function to ignore the null second card.
            if (haveLeftoverItem) {
                shownetwork_function(li[li.Count - 1], null, false);
            }
        }
        /// <summary>
        /// Appends one Grid row to information_panel. The left card is built from data1. When
        /// havedata2 is true, a second card from data2 is placed in the same Grid. data1, and data2
        /// when used, must have at least nine slots in the order getNetworkData fills them. When
        /// havedata2 is false, data2 is never read and may be null.
        /// </summary>
        private void shownetwork_function(string[] data1, string[] data2, bool havedata2) {
            // Every control below is top-left aligned and placed by its Margin inside this
            // 280-high Grid, so the Margin values alone set the card layout.
            Grid firstgrid = new Grid();
            firstgrid.Height = 280;
            firstgrid.HorizontalAlignment = HorizontalAlignment.Left;
            firstgrid.VerticalAlignment = VerticalAlignment.Top;
            Image img1 = new Image();
            img1.Width = 77;
            img1.Height = 62;
            // The icon path comes from slot 0 and is resolved as relative or absolute.
            img1.Source = new BitmapImage(new Uri(data1[0], UriKind.RelativeOrAbsolute));
            img1.HorizontalAlignment = HorizontalAlignment.Left;
            img1.VerticalAlignment = VerticalAlignment.Top;
            img1.Margin = new Thickness(44, 34, 0, 0);
            Label lb1 = new Label();
            lb1.Content = data1[1];
            lb1.FontFamily = new FontFamily("Arial");
            lb1.FontSize = 16;
            lb1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
            lb1.Margin = new Thickness(133, 30, 0, 0);
            lb1.HorizontalAlignment = HorizontalAlignment.Left;
            lb1.VerticalAlignment = VerticalAlignment.Top;
            Label lb2 = new Label();
            lb2.Content = data1[2];
            lb2.FontFamily = new FontFamily("Arial");
            lb2.FontSize = 14;
            lb2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
            lb2.Margin = new Thickness(133, 50, 0, 0);
            lb2.HorizontalAlignment = HorizontalAlignment.Left;
            lb2.VerticalAlignment = VerticalAlignment.Top;
            // The description in slot 3 is passed through cutLanString before display, not shown
            // raw.
            Label lb3 = new Label();
            lb3.Content = cutLanString(data1[3]);
            lb3.FontFamily = new FontFamily("Arial");
            lb3.FontSize = 16;
            lb3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
            lb3.Margin = new Thickness(133, 70, 0, 0);
            lb3.HorizontalAlignment = HorizontalAlignment.Left;
            lb3.VerticalAlignment = VerticalAlignment.Top;
            // This background image spans y 120 to 229, behind the five detail rows. It is added
            // to the Grid before those labels, so they draw on top of it.
            Image bg1 = new Image();
            bg1.Source = new BitmapImage(new Uri("images/information/network/text_bg.png", UriKind.RelativeOrAbsolute));
            bg1.Width = 421;
            bg1.Height = 109;
            bg1.Margin = new Thickness(44, 120, 0, 0);
            bg1.HorizontalAlignment = HorizontalAlignment.Left;
            bg1.VerticalAlignment = VerticalAlignment.Top;
            // The detail rows use caption labels at x 54 and value labels at x 216. The rows step
            // down by 24 from y 120: speed, MAC, IP, mask, then gateway at 216.
            Label speed = new Label();
            Label speed_data = new Label();
            // Captions come from window resources by key, so their text follows whatever resource
            // dictionary is loaded.
            speed.Content = this.FindResource("network_speed").ToString();
            speed.FontFamily = new FontFamily("Arial");
            speed.FontSize = 14;
            speed.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
            speed.Margin = new Thickness(54, 120, 0, 0);
            speed.HorizontalAlignment = HorizontalAlignment.Left;
            speed.VerticalAlignment = VerticalAlignment.Top;
            speed_data.Content = data1[4];
            speed_data.FontFamily = new FontFamily("Arial");
            speed_data.FontSize = 14;
            speed_data.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
            speed_data.Margin = new Thickness(216, 120, 0, 0);
            speed_data.HorizontalAlignment = HorizontalAlignment.Left;
            speed_data.VerticalAlignment = VerticalAlignment.Top;
            Label mac = new Label();
            Label mac_data = new Label();
            mac.Content = this.FindResource("network_mac").ToString();
            mac.FontFamily = new FontFamily("Arial");
            mac.FontSize = 14;
            mac.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
            mac.Margin = new Thickness(54, 144, 0, 0);
            mac.HorizontalAlignment = HorizontalAlignment.Left;
            mac.VerticalAlignment = VerticalAlignment.Top;
            mac_data.Content = data1[5];
            mac_data.FontFamily = new FontFamily("Arial");
            mac_data.FontSize = 14;
            mac_data.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
            mac_data.Margin = new Thickness(216, 144, 0, 0);
            mac_data.HorizontalAlignment = HorizontalAlignment.Left;
            mac_data.VerticalAlignment = VerticalAlignment.Top;
            // Unlike the other captions, the IP caption's Content is set to the resource object
            // itself, without ToString.
            Label ip = new Label();
            Label ip_data = new Label();
            ip.Content = this.FindResource("network_ip");
            ip.FontFamily = new FontFamily("Arial");
            ip.FontSize = 14;
            ip.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
            ip.Margin = new Thickness(54, 168, 0, 0);
            ip.HorizontalAlignment = HorizontalAlignment.Left;
            ip.VerticalAlignment = VerticalAlignment.Top;
            ip_data.Content = data1[6];
            ip_data.FontFamily = new FontFamily("Arial");
            ip_data.FontSize = 14;
            ip_data.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
            ip_data.Margin = new Thickness(216, 168, 0, 0);
            ip_data.HorizontalAlignment = HorizontalAlignment.Left;
            ip_data.VerticalAlignment = VerticalAlignment.Top;
            Label mask = new Label();
            Label mask_data = new Label();
            mask.Content = this.FindResource("network_mask").ToString();
            mask.FontFamily = new FontFamily("Arial");
            mask.FontSize = 14;
            mask.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
            mask.Margin = new Thickness(54, 192, 0, 0);
            mask.HorizontalAlignment = HorizontalAlignment.Left;
            mask.VerticalAlignment = VerticalAlignment.Top;
            mask_data.Content = data1[7];
            mask_data.FontFamily = new FontFamily("Arial");
            mask_data.FontSize = 14;
            mask_data.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
            mask_data.Margin = new Thickness(216, 192, 0, 0);
            mask_data.HorizontalAlignment = HorizontalAlignment.Left;
            mask_data.VerticalAlignment = VerticalAlignment.Top;
            // Three labels make up the gateway row: a caption, a second caption 20 below it, and
            // the value from slot 8.
            Label gateway = new Label();
            Label gateway2 = new Label();
            Label gateway_data = new Label();
            gateway.Content = this.FindResource("network_gateway").ToString();
            gateway.FontFamily = new FontFamily("Arial");
            gateway.FontSize = 14;
            gateway.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
            gateway.Margin = new Thickness(54, 216, 0, 0);
            gateway.HorizontalAlignment = HorizontalAlignment.Left;
            gateway.VerticalAlignment = VerticalAlignment.Top;
            // This is the only guarded resource lookup. If "network_gateway2" cannot be found, the
            // exception is swallowed and gateway2 keeps no content and its default placement. It
            // is still added to the Grid. A missing key for any other caption is not caught and
            // leaves this method.
            try {
                gateway2.Content = this.FindResource("network_gateway2").ToString();
                gateway2.FontFamily = new FontFamily("Arial");
                gateway2.FontSize = 14;
                gateway2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
                gateway2.Margin = new Thickness(54, 236, 0, 0);
                gateway2.HorizontalAlignment = HorizontalAlignment.Left;
                gateway2.VerticalAlignment = VerticalAlignment.Top;
            }
            catch {
            }
            gateway_data.Content = data1[8];
            gateway_data.FontFamily = new FontFamily("Arial");
            gateway_data.FontSize = 14;
            gateway_data.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
            gateway_data.Margin = new Thickness(216, 216, 0, 0);
            gateway_data.HorizontalAlignment = HorizontalAlignment.Left;
            gateway_data.VerticalAlignment = VerticalAlignment.Top;
            // The add order sets the drawing order, and later children draw over earlier ones
            // where they overlap.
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
            // The second card repeats the first card's layout shifted 460 to the right. The icon
            // moves from 44 to 504, the header text from 133 to 593, the captions from 54 to 514
            // and the values from 216 to 676.
            if (havedata2) {
                // secondgrid is given size and alignment but is never added anywhere. All
                // second-card controls go into firstgrid.
                Grid secondgrid = new Grid();
                secondgrid.Height = 400;
                secondgrid.HorizontalAlignment = HorizontalAlignment.Left;
                secondgrid.VerticalAlignment = VerticalAlignment.Top;
                Image img2 = new Image();
                img2.Width = 77;
                img2.Height = 62;
                img2.Source = new BitmapImage(new Uri(data2[0], UriKind.RelativeOrAbsolute));
                img2.HorizontalAlignment = HorizontalAlignment.Left;
                img2.VerticalAlignment = VerticalAlignment.Top;
                img2.Margin = new Thickness(504, 34, 0, 0);
                Label lb4 = new Label();
                lb4.Content = data2[1];
                lb4.FontFamily = new FontFamily("Arial");
                lb4.FontSize = 16;
                lb4.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
                lb4.Margin = new Thickness(593, 30, 0, 0);
                lb4.HorizontalAlignment = HorizontalAlignment.Left;
                lb4.VerticalAlignment = VerticalAlignment.Top;
                Label lb5 = new Label();
                lb5.Content = data2[2];
                lb5.FontFamily = new FontFamily("Arial");
                lb5.FontSize = 14;
                lb5.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
                lb5.Margin = new Thickness(593, 50, 0, 0);
                lb5.HorizontalAlignment = HorizontalAlignment.Left;
                lb5.VerticalAlignment = VerticalAlignment.Top;
                // The second card's description goes through cutLanString in the same way as the
                // first.
                Label lb6 = new Label();
                lb6.Content = cutLanString(data2[3]);
                lb6.FontFamily = new FontFamily("Arial");
                lb6.FontSize = 16;
                lb6.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
                lb6.Margin = new Thickness(593, 70, 0, 0);
                lb6.HorizontalAlignment = HorizontalAlignment.Left;
                lb6.VerticalAlignment = VerticalAlignment.Top;
                // Drawn behind the second card's rows, added after its header labels and before
                // its detail labels, as in the first card.
                Image bg2 = new Image();
                bg2.Source = new BitmapImage(new Uri("images/information/network/text_bg.png", UriKind.RelativeOrAbsolute));
                bg2.Width = 421;
                bg2.Height = 109;
                bg2.Margin = new Thickness(504, 120, 0, 0);
                bg2.HorizontalAlignment = HorizontalAlignment.Left;
                bg2.VerticalAlignment = VerticalAlignment.Top;
                Label speed3 = new Label();
                Label speed_data3 = new Label();
                speed3.Content = this.FindResource("network_speed").ToString();
                speed3.FontFamily = new FontFamily("Arial");
                speed3.FontSize = 14;
                speed3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
                speed3.Margin = new Thickness(514, 120, 0, 0);
                speed3.HorizontalAlignment = HorizontalAlignment.Left;
                speed3.VerticalAlignment = VerticalAlignment.Top;
                speed_data3.Content = data2[4];
                speed_data3.FontFamily = new FontFamily("Arial");
                speed_data3.FontSize = 14;
                speed_data3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
                speed_data3.Margin = new Thickness(676, 120, 0, 0);
                speed_data3.HorizontalAlignment = HorizontalAlignment.Left;
                speed_data3.VerticalAlignment = VerticalAlignment.Top;
                Label mac3 = new Label();
                Label mac_data3 = new Label();
                mac3.Content = this.FindResource("network_mac").ToString();
                mac3.FontFamily = new FontFamily("Arial");
                mac3.FontSize = 14;
                mac3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
                mac3.Margin = new Thickness(514, 144, 0, 0);
                mac3.HorizontalAlignment = HorizontalAlignment.Left;
                mac3.VerticalAlignment = VerticalAlignment.Top;
                mac_data3.Content = data2[5];
                mac_data3.FontFamily = new FontFamily("Arial");
                mac_data3.FontSize = 14;
                mac_data3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
                mac_data3.Margin = new Thickness(676, 144, 0, 0);
                mac_data3.HorizontalAlignment = HorizontalAlignment.Left;
                mac_data3.VerticalAlignment = VerticalAlignment.Top;
                Label ip3 = new Label();
                Label ip_data3 = new Label();
                ip3.Content = this.FindResource("network_ip").ToString();
                ip3.FontFamily = new FontFamily("Arial");
                ip3.FontSize = 14;
                ip3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
                ip3.Margin = new Thickness(514, 168, 0, 0);
                ip3.HorizontalAlignment = HorizontalAlignment.Left;
                ip3.VerticalAlignment = VerticalAlignment.Top;
                ip_data3.Content = data2[6];
                ip_data3.FontFamily = new FontFamily("Arial");
                ip_data3.FontSize = 14;
                ip_data3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
                ip_data3.Margin = new Thickness(676, 168, 0, 0);
                ip_data3.HorizontalAlignment = HorizontalAlignment.Left;
                ip_data3.VerticalAlignment = VerticalAlignment.Top;
                Label mask3 = new Label();
                Label mask_data3 = new Label();
                mask3.Content = this.FindResource("network_mask").ToString();
                mask3.FontFamily = new FontFamily("Arial");
                mask3.FontSize = 14;
                mask3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
                mask3.Margin = new Thickness(514, 192, 0, 0);
                mask3.HorizontalAlignment = HorizontalAlignment.Left;
                mask3.VerticalAlignment = VerticalAlignment.Top;
                mask_data3.Content = data2[7];
                mask_data3.FontFamily = new FontFamily("Arial");
                mask_data3.FontSize = 14;
                mask_data3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
                mask_data3.Margin = new Thickness(676, 192, 0, 0);
                mask_data3.HorizontalAlignment = HorizontalAlignment.Left;
                mask_data3.VerticalAlignment = VerticalAlignment.Top;
                Label gateway4 = new Label();
                Label gateway6 = new Label();
                Label gateway_data3 = new Label();
                gateway4.Content = this.FindResource("network_gateway").ToString();
                gateway4.FontFamily = new FontFamily("Arial");
                gateway4.FontSize = 14;
                gateway4.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
                gateway4.Margin = new Thickness(514, 216, 0, 0);
                gateway4.HorizontalAlignment = HorizontalAlignment.Left;
                gateway4.VerticalAlignment = VerticalAlignment.Top;
                // Same guarded lookup as the first card: if the key is not found, gateway6 stays
                // empty and is still added.
                try {
                    gateway6.Content = this.FindResource("network_gateway2").ToString();
                    gateway6.FontFamily = new FontFamily("Arial");
                    gateway6.FontSize = 14;
                    gateway6.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
                    gateway6.Margin = new Thickness(514, 236, 0, 0);
                    gateway6.HorizontalAlignment = HorizontalAlignment.Left;
                    gateway6.VerticalAlignment = VerticalAlignment.Top;
                }
                catch {
                }
                gateway_data3.Content = data2[8];
                gateway_data3.FontFamily = new FontFamily("Arial");
                gateway_data3.FontSize = 14;
                gateway_data3.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
                gateway_data3.Margin = new Thickness(676, 216, 0, 0);
                gateway_data3.HorizontalAlignment = HorizontalAlignment.Left;
                gateway_data3.VerticalAlignment = VerticalAlignment.Top;
                // Adding into firstgrid puts both cards in one row of height 280.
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
            // Each call adds exactly one row to the panel, whether it holds one card or two.
            information_panel.Children.Add(firstgrid);
        }
    }
}
