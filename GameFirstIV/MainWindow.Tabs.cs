/*
 * Reorders the app rows in app_list_panel, handles the top-level tab strip, and draws the top-five
 * chart. sortFunction and sortfunction2 build a key for each row Grid from its Tag, its priorityCB
 * selection or a named progress bar's value. They sort those keys as "value;Tag" strings and then
 * move each Grid to its ranked index, with sort_mode choosing which key is used. The three
 * top-level tabs share one pattern: MouseDown shows the pressed image, and MouseEnter and
 * MouseLeave swap the hover and normal images only while the tab is not the one named in
 * tabselect. MouseUp stores that name, calls resettab and switches main_tabcontrol. For the
 * monitor tab, click_Monitor_function highlights one of four sub-tabs named by monitor_tab2, and
 * its top5 branch runs returnTop5Value, showtop5function and top5control in turn to rebuild the
 * bars in top5_panel.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Windows.Input;
using System.ServiceProcess;
using System.Security.Principal;
using System.Management;
using C1.WPF;

namespace GameFirst_IV_3
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Orders the row Grids by download or upload progress, highest first, as sort_mode
        /// selects; any other sort_mode leaves the panel unchanged. Each row gives one entry, made
        /// from the Value of its child ProgressBar with the matching Name joined to the Grid's Tag.
        /// </summary>
        private void sortfunction2()
        {
            switch (sort_mode)
            {
                case "download":
                    List<string> downloadList = new List<string>();
                    for (int i = 0; i < app_list_panel.Children.Count; i++)
                    {
                        if (app_list_panel.Children[i] is Grid)
                        {
                            Grid g = (Grid)app_list_panel.Children[i];
                            for (int j = 0; j < g.Children.Count; j++)
                            {
                                if (g.Children[j] is ProgressBar)
                                {
                                    if (((ProgressBar)g.Children[j]).Name == "download_progressBar")
                                    {
                                        // A row with no bar of that Name gives no entry, so the
                                        // second pass never moves it.
                                        downloadList.Add(((ProgressBar)g.Children[j]).Value + ";" + ((Grid)app_list_panel.Children[i]).Tag.ToString());
                                    }
                                }
                            }
                        }
                    }
                    // When two values are equal, the whole strings are compared, and those then
                    // differ only in their Tag part.
                    downloadList = downloadList.OrderBy(item => Convert.ToDouble(item.Split(';')[0])).ThenBy(item => item).ToList(); //by value, not as text
                    // Walking the ascending list from its end puts the largest value at panel
                    // index 0, because entry i goes to index Count-1-i. Example: A=30, B=80, C=50
                    // sort to 30;A, 50;C, 80;B, so B moves to 0, C to 1 and A to 2.
                    for (int i = downloadList.Count - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < app_list_panel.Children.Count; j++)
                        {
                            if (app_list_panel.Children[j] is Grid)
                            {
                                // arr[1] is the Tag part of the key built in the first pass.
                                string[] arr = downloadList[i].Split(';');
                                if (arr[1] == ((Grid)app_list_panel.Children[j]).Tag.ToString())
                                {
                                    // The target index counts entries in the key list while j
                                    // counts every panel child, so the two agree when every child
                                    // is a row Grid. A Grid already in place is left alone.
                                    if ((downloadList.Count - 1 - i) != j)
                                    {
                                        Grid t = (Grid)app_list_panel.Children[j];
                                        // The Grid is removed before Insert because a WPF element
                                        // can have only one parent; the removal shifts the later
                                        // children down by one.
                                        app_list_panel.Children.RemoveAt(j);
                                        app_list_panel.Children.Insert(downloadList.Count - 1 - i, t);
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Same two passes as the download case, keyed on the bar named upload_progressBar.
                case "upload":
                    List<string> uploadList = new List<string>();
                    for (int i = 0; i < app_list_panel.Children.Count; i++)
                    {
                        if (app_list_panel.Children[i] is Grid)
                        {
                            Grid g = (Grid)app_list_panel.Children[i];
                            for (int j = 0; j < g.Children.Count; j++)
                            {
                                if (g.Children[j] is ProgressBar)
                                {
                                    if (((ProgressBar)g.Children[j]).Name == "upload_progressBar")
                                    {
                                        uploadList.Add(((ProgressBar)g.Children[j]).Value + ";" + ((Grid)app_list_panel.Children[i]).Tag.ToString());
                                    }
                                }
                            }
                        }
                    }
                    uploadList = uploadList.OrderBy(item => Convert.ToDouble(item.Split(';')[0])).ThenBy(item => item).ToList(); //by value, not as text
                    for (int i = uploadList.Count - 1; i >= 0; i--)
                    {
                        for (int j = 0; j < app_list_panel.Children.Count; j++)
                        {
                            if (app_list_panel.Children[j] is Grid)
                            {
                                string[] arr = uploadList[i].Split(';');
                                if (arr[1] == ((Grid)app_list_panel.Children[j]).Tag.ToString())
                                {
                                    if ((uploadList.Count - 1 - i) != j)
                                    {
                                        Grid t = (Grid)app_list_panel.Children[j];
                                        app_list_panel.Children.RemoveAt(j);
                                        app_list_panel.Children.Insert(uploadList.Count - 1 - i, t);
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Orders the row Grids in ascending order, either by Tag text ("name") or by the selected
        /// index of each row's priorityCB ("priority"); other sort_mode values do nothing. Sorted
        /// entry i is moved to panel index i, so the first key ends up at the top.
        /// </summary>
        private void sortFunction()
        {
            switch (sort_mode)
            {
                case "name":
                    List<string> nameList = new List<string>();
                    for (int i = 0; i < app_list_panel.Children.Count; i++)
                    {
                        if (app_list_panel.Children[i] is Grid)
                        {
                            nameList.Add(((Grid)app_list_panel.Children[i]).Tag.ToString());
                        }
                    }
                    // List.Sort with no comparer uses the default string comparer, which orders
                    // Tags by culture-sensitive text comparison.
                    nameList.Sort();
                    for (int i = 0; i < nameList.Count; i++)
                    {
                        for (int j = 0; j < app_list_panel.Children.Count; j++)
                        {
                            if (app_list_panel.Children[j] is Grid)
                            {
                                if (nameList[i] == ((Grid)app_list_panel.Children[j]).Tag.ToString())
                                {
                                    // i indexes the sorted Tags and j indexes all panel children;
                                    // a Grid already at index i stays where it is.
                                    if (i != j)
                                    {
                                        Grid t = (Grid)app_list_panel.Children[j];
                                        app_list_panel.Children.RemoveAt(j);
                                        app_list_panel.Children.Insert(i, t);
                                    }
                                }
                            }
                        }
                    }
                    break;
                case "priority":
                    List<string> priorityList = new List<string>();
                    for (int i = 0; i < app_list_panel.Children.Count; i++)
                    {
                        if (app_list_panel.Children[i] is Grid)
                        {
                            Grid g = (Grid)app_list_panel.Children[i];
                            for (int j = 0; j < g.Children.Count; j++)
                            {
                                if (g.Children[j] is ComboBox)
                                {
                                    if (((ComboBox)g.Children[j]).Name == "priorityCB")
                                    {
                                        // The key is "SelectedIndex;Tag", so rows group by their
                                        // selected index, and rows sharing an index follow their
                                        // Tag order.
                                        priorityList.Add(((ComboBox)g.Children[j]).SelectedIndex + ";" + ((Grid)app_list_panel.Children[i]).Tag.ToString());
                                    }
                                }
                            }
                        }
                    }
                    // Unlike the download and upload cases, this sorts the whole key as text and
                    // keeps it ascending. For single-digit indexes the text order equals the
                    // numeric order, e.g. "0;X" before "2;A".
                    priorityList.Sort();
                    for (int i = 0; i < priorityList.Count; i++)
                    {
                        for (int j = 0; j < app_list_panel.Children.Count; j++)
                        {
                            if (app_list_panel.Children[j] is Grid)
                            {
                                string[] arr = priorityList[i].Split(';');
                                if (arr[1] == ((Grid)app_list_panel.Children[j]).Tag.ToString())
                                {
                                    if (i != j)
                                    {
                                        Grid t = (Grid)app_list_panel.Children[j];
                                        app_list_panel.Children.RemoveAt(j);
                                        app_list_panel.Children.Insert(i, t);
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /* Monitor Button */

        private void monitor_tab_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Pressed look: the tab_d image and a white label, applied even when this tab is
            // already selected.
            monitor_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_d.png", UriKind.Relative));
            monitor_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#FFFFFFFF");
        }

        private void monitor_tab_MouseEnter(object sender, MouseEventArgs e)
        {
            // The hover image applies only to an unselected tab, so the selected tab keeps its
            // look while the pointer crosses it.
            if (tabselect != "monitor")
            {
                monitor_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_o.png", UriKind.Relative));
                monitor_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#c8c8c8");
            }
        }

        private void monitor_tab_MouseLeave(object sender, MouseEventArgs e)
        {
            if (tabselect != "monitor")
            {
                // Returns an unselected tab to its normal image and grey label when the pointer
                // leaves.
                monitor_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.Relative));
                monitor_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#a9a9a9");
            }
        }

        private void monitor_tab_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // tabselect is set first, so resettab receives the new name and the Enter/Leave guards
            // of every tab see the new selection.
            tabselect = "monitor";
            resettab(tabselect);
            main_tabcontrol.SelectedItem = monitor_controltab;
            // Opening the monitor tab always goes back to its top5 sub-tab, and
            // click_Monitor_function then redraws that chart.
            monitor_tab2 = "top5";
            click_Monitor_function();
        }

        /* Bandwidth Button */

        private void bendwidth_tab_MouseDown(object sender, MouseButtonEventArgs e)
        {
            bandwidth_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_d.png", UriKind.Relative));
            bandwidth_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#FFFFFFFF");
        }

        private void bendwidth_tab_MouseEnter(object sender, MouseEventArgs e)
        {
            // The name stored for this tab is "bendwidth". These guards and the value set in
            // MouseUp must keep the same spelling, or the selected tab would lose its look on
            // hover.
            if (tabselect != "bendwidth")
            {
                bandwidth_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_o.png", UriKind.Relative));
                bandwidth_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#c8c8c8");
            }
        }

        private void bendwidth_tab_MouseLeave(object sender, MouseEventArgs e)
        {
            if (tabselect != "bendwidth")
            {
                bandwidth_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.Relative));
                bandwidth_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#a9a9a9");
            }
        }

        private void bendwidth_tab_MouseUp(object sender, MouseButtonEventArgs e)
        {
            tabselect = "bendwidth";
            resettab(tabselect);
            main_tabcontrol.SelectedItem = bandwidth_controltab;
            // Each opening refills both text boxes from defaultSpeed_d and defaultSpeed_u,
            // replacing whatever text they held.
            bandwidth_download.Text = defaultSpeed_d; //saved speed (speedset.log)
            bandwidth_upload.Text = defaultSpeed_u;
        }

        /* Information Button */

        private void information_tab_MouseDown(object sender, MouseButtonEventArgs e)
        {
            information_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_d.png", UriKind.Relative));
            information_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#FFFFFFFF");
        }

        private void information_tab_MouseEnter(object sender, MouseEventArgs e)
        {
            if (tabselect != "information")
            {
                information_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_o.png", UriKind.Relative));
                information_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#c8c8c8");
            }
        }

        private void information_tab_MouseLeave(object sender, MouseEventArgs e)
        {
            if (tabselect != "information")
            {
                information_tab.Source = new BitmapImage(new Uri("images/tabs/level1/tab_n.png", UriKind.Relative));
                information_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#a9a9a9");
            }
        }

        private void information_tab_MouseUp(object sender, MouseButtonEventArgs e)
        {
            tabselect = "information";
            resettab(tabselect);
            main_tabcontrol.SelectedItem = information_controltab;
            // The information tab always reopens on its network sub-tab.
            information_tab2 = "network";
            click_info_network_function();
        }


        /// <summary>
        /// Applies the sub-tab named by monitor_tab2. The chosen sub-tab gets the tab2_d image and
        /// a bright red label, the other three get tab2_n and a dark red label, and monitor_panel
        /// switches to the matching page. An unknown monitor_tab2 changes nothing.
        /// </summary>
        private void click_Monitor_function()
        {
            switch (monitor_tab2)
            {
                case "top5":
                    top5_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_d.png", UriKind.Relative));
                    top5_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#ff3326");
                    appusage_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.Relative));
                    appusage_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#96120b");
                    lanusage_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.Relative));
                    lanusage_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#96120b");
                    wifi_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.Relative));
                    wifi_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#96120b");
                    monitor_panel.SelectedItem = top5_tab;
                    // The chart is rebuilt each time this sub-tab is shown, so it reflects
                    // totalTranList at that moment.
                    showtop5function();
                    break;
                case "appusage":
                    top5_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.Relative));
                    top5_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#96120b");
                    appusage_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_d.png", UriKind.Relative));
                    appusage_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#ff3326");
                    lanusage_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.Relative));
                    lanusage_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#96120b");
                    wifi_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.Relative));
                    wifi_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#96120b");
                    monitor_panel.SelectedItem = appusage_tab;
                    break;
                case "lanusage":
                    top5_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.Relative));
                    top5_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#96120b");
                    appusage_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.Relative));
                    appusage_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#96120b");
                    lanusage_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_d.png", UriKind.Relative));
                    lanusage_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#ff3326");
                    wifi_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.Relative));
                    wifi_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#96120b");
                    monitor_panel.SelectedItem = lanusage_tab;
                    break;
                case "wifi":
                    top5_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.Relative));
                    top5_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#96120b");
                    appusage_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.Relative));
                    appusage_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#96120b");
                    lanusage_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_n.png", UriKind.Relative));
                    lanusage_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#96120b");
                    wifi_tab2.Source = new BitmapImage(new Uri("images/tabs/level2/tab2_d.png", UriKind.Relative));
                    wifi_tab2_label.Foreground = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFrom("#ff3326");
                    monitor_panel.SelectedItem = wifi_tab;
                    // wifiBtncontrol runs after the wifi page has been selected.
                    wifiBtncontrol();
                    break;
            }
        }

        private void showtop5function()
        {
            // The list is ascending, so the largest app is the last entry, and list[Count-1] is
            // passed as name1.
            List<string[]> list = returnTop5Value();
            // Slots without an app get "" and 0, which top5control skips. Example: with two apps
            // at 500 and 200 bytes, the call gets (app500, 500, app200, 200, "", 0, "", 0, "", 0).
            switch (list.Count)
            {
                case 0:
                    top5control("", 0, "", 0, "", 0, "", 0, "", 0);
                    break;
                case 1:
                    top5control(list[list.Count - 1][0], Convert.ToDouble(list[list.Count - 1][1]), "", 0, "", 0, "", 0, "", 0);
                    break;
                case 2:
                    top5control(list[list.Count - 1][0], Convert.ToDouble(list[list.Count - 1][1]), list[list.Count - 2][0], Convert.ToDouble(list[list.Count - 2][1]), "", 0, "", 0, "", 0);
                    break;
                case 3:
                    top5control(list[list.Count - 1][0], Convert.ToDouble(list[list.Count - 1][1]), list[list.Count - 2][0], Convert.ToDouble(list[list.Count - 2][1]), list[list.Count - 3][0], Convert.ToDouble(list[list.Count - 3][1]), "", 0, "", 0);
                    break;
                case 4:
                    top5control(list[list.Count - 1][0], Convert.ToDouble(list[list.Count - 1][1]), list[list.Count - 2][0], Convert.ToDouble(list[list.Count - 2][1]), list[list.Count - 3][0], Convert.ToDouble(list[list.Count - 3][1]), list[list.Count - 4][0], Convert.ToDouble(list[list.Count - 4][1]), "", 0);
                    break;
                // default handles exactly five entries, since returnTop5Value returns at most
                // five.
                default:
                    top5control(list[list.Count - 1][0], Convert.ToDouble(list[list.Count - 1][1]), list[list.Count - 2][0], Convert.ToDouble(list[list.Count - 2][1]), list[list.Count - 3][0], Convert.ToDouble(list[list.Count - 3][1]), list[list.Count - 4][0], Convert.ToDouble(list[list.Count - 4][1]), list[list.Count - 5][0], Convert.ToDouble(list[list.Count - 5][1]));
                    break;
            }
        }

        //top five apps by total bytes, in ascending order: the top one is the last
        private List<string[]> returnTop5Value()
        {
            List<string[]> list = totalTranList.ToList().Where(app => !whitelistData.Contains(app[0]) && Convert.ToDouble(app[1]) > 0).OrderBy(app => Convert.ToDouble(app[1])).ToList();
            // Keeps the last five entries, which are the largest: with 7 entries this is Skip(2),
            // and with 3 entries Skip(0) keeps them all.
            return list.Skip(Math.Max(0, list.Count - 5)).ToList();
        }

        private List<UIElement> top5items = new List<UIElement>(); //name labels and bars drawn in top5_panel

        //draw the ranked apps ("" for none) as bars in their share of the largest value, on the _0p.._100p scale
        private void top5control(string name1, double value1, string name2, double value2, string name3, double value3, string name4, double value4, string name5, double value5)
        {
            // Only the elements recorded in top5items are removed, so other children of top5_panel
            // stay; the list is then cleared so the next call starts empty.
            for (int i = 0; i < top5items.Count; i++)
            {
                top5_panel.Children.Remove(top5items[i]);
            }
            top5items.Clear();

            string[] names = { name1, name2, name3, name4, name5 };
            double[] values = { value1, value2, value3, value4, value5 };
            // The 0% and 100% positions come from the left margins of _0p and _100p, so moving
            // those marks rescales every bar.
            double left = _0p.Margin.Left;
            double length = _100p.Margin.Left - _0p.Margin.Left;
            for (int i = 0; i < names.Length; i++)
            {
                // value1 is the largest value, and each bar is scaled against it; the check skips
                // drawing when it is 0 or less. Empty names only fill the trailing slots, so the
                // rows that are drawn stay together from the top.
                if (names[i] == "" || value1 <= 0)
                {
                    continue;
                }
                Label nameLabel = new Label();
                nameLabel.Content = names[i];
                nameLabel.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#e4e4e4"));
                // With its left margin at 30, the label reaches exactly to the 0% mark.
                nameLabel.Width = left - 30;
                nameLabel.HorizontalAlignment = HorizontalAlignment.Left;
                nameLabel.VerticalAlignment = VerticalAlignment.Top;
                // Rows are 64 units apart and are placed by slot index i.
                nameLabel.Margin = new Thickness(30, 76 + i * 64, 0, 0);

                System.Windows.Shapes.Rectangle bar = new System.Windows.Shapes.Rectangle();
                // Slot i takes its fill from entry 3 of row i in colorArray, so colorArray needs
                // at least five rows with four fields each.
                bar.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString(colorArray[i][3]));
                // The width is the value's share of the top value times the full length. Example:
                // length 400, value1 200 and value2 50 give a second bar 100 wide, while the first
                // bar is always the full 400.
                bar.Width = length * values[i] / value1;
                bar.Height = 24;
                bar.HorizontalAlignment = HorizontalAlignment.Left;
                bar.VerticalAlignment = VerticalAlignment.Top;
                // The bar starts 10 past the 0% mark and 2 lower than its label.
                bar.Margin = new Thickness(left + 10, 78 + i * 64, 0, 0);

                top5_panel.Children.Add(nameLabel);
                top5_panel.Children.Add(bar);
                // Both elements are recorded so the next call can remove them.
                top5items.Add(nameLabel);
                top5items.Add(bar);
            }
        }
    }
}
