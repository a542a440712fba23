/*
 * Builds one 60-pixel row per application in app_list_panel and keeps each row's bandwidth-cap
 * slider and text box in step. ApplicationAddList records the application in applicationListData,
 * lays the row's controls out left to right, and restores saved state: blocked status from
 * tmpBlockList, priority from the active profile list, and network card from
 * database\teaming_list.log. Each per-row control carries the application name in Tag. The
 * handlers use it to find the Grid whose Tag matches, then pick children by Name. Cap edits go
 * through checkValuelist to the slider, and slider moves go to the text box and speedControl.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Input;
using System.Timers;
using System.Runtime;
using Application = System.Windows.Application;
using DataObject = System.Windows.DataObject;
using DragEventArgs = System.Windows.DragEventArgs;
using Point = System.Windows.Point;
using Brushes = System.Windows.Media.Brushes;
using Button = System.Windows.Controls.Button;
using ComboBox = System.Windows.Controls.ComboBox;
using Image = System.Windows.Controls.Image;
using MenuItem = System.Windows.Controls.MenuItem;
using ProgressBar = System.Windows.Controls.ProgressBar;
using TextBox = System.Windows.Controls.TextBox;
using ToolTip = System.Windows.Controls.ToolTip;
using Timer = System.Timers.Timer;
using System.Windows.Media.Imaging;

namespace GameFirst_IV_3
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region ApplicationAddList
        private void ApplicationAddList(string processID, string appname, string path)
        {
            // Set when appname appears in tmpBlockList, by exact string comparison. The scan is
            // wrapped so that an exception from the list leaves the row unblocked instead of
            // aborting the whole row.
            bool blockedCheck = false;
            try
            {
                for (int i = 0; i < tmpBlockList.Count; i++)
                {
                    // Stops at the first match, so duplicate names in tmpBlockList have no further
                    // effect.
                    if (tmpBlockList[i] == appname) { blockedCheck = true; break; }
                }
            }
            catch { }

            // setBlock always ends equal to blockedCheck; it becomes the fourth element of the
            // applicationListData record.
            bool setBlock = false;
            if (blockedCheck)
            {
                setBlock = true;
            }

            // Record layout is {processID, appname, path, blocked}. It is added before any control
            // is built, so the record exists even if a later step throws.
            object[] appData = { processID, appname, path, setBlock };
            applicationListData.Add(appData);

            // Row container. Its Tag holds the application name, which checkValuelist and the
            // slider handlers compare to find this row. Every row sharing a name is matched by
            // those handlers.
            Grid panelSet = new Grid();
            panelSet.Tag = appname;
            // Fixed 60-pixel height; the download and upload lines are placed inside it purely by
            // margins and alignment below.
            panelSet.Height = 60;
            panelSet.Width = app_list_panel.Width;
            panelSet.HorizontalAlignment = HorizontalAlignment.Left;

            Image aimg = new Image();
            aimg.Width = 40;
            aimg.Height = 40;

            aimg.Margin = new Thickness(0, 0, 0, 0);
            // A path equal to the packaged default icon path means there is no executable icon, so
            // that image is loaded directly. Any other path goes to FileToImageIconConverter, and
            // its Icon is shown.
            if (path != "images/application/ico_default.png")
            {
                FileToImageIconConverter iconConverter = new FileToImageIconConverter(path);
                ImageSource iconSource = iconConverter.Icon;
                aimg.Source = iconSource;
            }
            else
            {
                Image defaultImg = new Image();
                defaultImg.Source = new BitmapImage(new Uri(path, UriKind.RelativeOrAbsolute));
                ImageSource defaultSource = defaultImg.Source;
                aimg.Source = defaultSource;
            }



            aimg.HorizontalAlignment = HorizontalAlignment.Left;
            aimg.VerticalAlignment = VerticalAlignment.Top;

            Label appName = new Label();
            appName.FontFamily = new FontFamily("Arial");
            appName.FontSize = 13;
            // The label shows the name as returned by cutAppNameString, while the tooltip label
            // holds the full, unshortened name.
            appName.Content = cutAppNameString(appname);
            Label titleName = new Label();
            titleName.Content = appname;
            appName.ToolTip = titleName;

            // Horizontal layout is chained: each control's left margin is computed from the
            // control before it. With the 40-pixel icon at 0, the name label starts at 0 + 40 + 10
            // = 50 and the priority box at 45.
            appName.Margin = new Thickness(aimg.Margin.Left + aimg.Width + 10, (aimg.Margin.Top - 5), 0, 0);
            appName.Foreground = Brushes.White;
            appName.HorizontalAlignment = HorizontalAlignment.Left;
            appName.VerticalAlignment = VerticalAlignment.Top;

            ComboBox prioritycb = new ComboBox();
            // Name and Tag let code outside this method tell the priority box apart from the card
            // box and find which application it belongs to.
            prioritycb.Name = "priorityCB";
            prioritycb.Tag = appname;
            prioritycb.Width = 105;
            prioritycb.Height = 26;
            prioritycb.FontFamily = new FontFamily("Arial");
            prioritycb.FontSize = 13;
            prioritycb.HorizontalAlignment = HorizontalAlignment.Left;
            prioritycb.VerticalAlignment = VerticalAlignment.Top;
            // Placed 16 pixels down, under the name label, and 5 pixels right of the icon: 0 + 40
            // + 5 = 45.
            prioritycb.Margin = new Thickness(aimg.Margin.Left + aimg.Width + 5, 16, 0, 0);
            prioritycb.Foreground = Brushes.White;
            //prority setting
            if (modeselect == "auto")
            {
                // In auto mode the box holds a single entry and the profile lists are not
                // consulted at all.
                prioritycb.Items.Add(cutPriorityString(FindResource("priority_auto").ToString()));
                prioritycb.SelectedItem = prioritycb.Items[0];
            }
            else
            {
                // Manual mode offers five levels. Items[0] through Items[4] correspond to stored
                // priorities "1" through "5", and any other stored value selects Items[2].
                prioritycb.Items.Add(cutPriorityString(FindResource("priority_0").ToString()));
                prioritycb.Items.Add(cutPriorityString(FindResource("priority_1").ToString()));
                prioritycb.Items.Add(cutPriorityString(FindResource("priority_2").ToString()));
                prioritycb.Items.Add(cutPriorityString(FindResource("priority_3").ToString()));
                prioritycb.Items.Add(cutPriorityString(FindResource("priority_4").ToString()));
                // The active profile chooses which saved list is searched; entries have the form
                // "name;priority". If profileselect matches none of the four cases, or the chosen
                // list is empty, no item is selected.
                switch (profileselect)
                {
                    case "game":
                        // Each non-matching entry met before the match selects Items[2]; a match
                        // overrides that and breaks. Example: for the list {"a.exe;4", "b.exe;1"}
                        // and appname b.exe, the first pass selects Items[2] and the second
                        // selects Items[0]. With no match at all the box ends on Items[2].
                        for (int i = 0; i < gamemode_List.Count; i++)
                        {
                            // A matching entry must contain at least one ';', because entry[1] is
                            // read without a length check and this loop is outside any try block.
                            string[] entry = gamemode_List[i].Split(';');
                            if (entry[0] == appname)
                            {
                                switch (entry[1])
                                {
                                    case "1":
                                        prioritycb.SelectedItem = prioritycb.Items[0];
                                        break;
                                    case "2":
                                        prioritycb.SelectedItem = prioritycb.Items[1];
                                        break;
                                    case "3":
                                        prioritycb.SelectedItem = prioritycb.Items[2];
                                        break;
                                    case "4":
                                        prioritycb.SelectedItem = prioritycb.Items[3];
                                        break;
                                    case "5":
                                        prioritycb.SelectedItem = prioritycb.Items[4];
                                        break;
                                    default:
                                        prioritycb.SelectedItem = prioritycb.Items[2];
                                        break;
                                }
                                break;
                            }
                            else
                            {
                                prioritycb.SelectedItem = prioritycb.Items[2];
                            }
                        }
                        break;
                    case "media":
                        // Same lookup and index mapping as the game case, searched in
                        // mediamode_List.
                        for (int i = 0; i < mediamode_List.Count; i++)
                        {
                            string[] entry = mediamode_List[i].Split(';');
                            if (entry[0] == appname)
                            {
                                switch (entry[1])
                                {
                                    case "1":
                                        prioritycb.SelectedItem = prioritycb.Items[0];
                                        break;
                                    case "2":
                                        prioritycb.SelectedItem = prioritycb.Items[1];
                                        break;
                                    case "3":
                                        prioritycb.SelectedItem = prioritycb.Items[2];
                                        break;
                                    case "4":
                                        prioritycb.SelectedItem = prioritycb.Items[3];
                                        break;
                                    case "5":
                                        prioritycb.SelectedItem = prioritycb.Items[4];
                                        break;
                                    default:
                                        prioritycb.SelectedItem = prioritycb.Items[2];
                                        break;
                                }
                                break;
                            }
                            else
                            {
                                prioritycb.SelectedItem = prioritycb.Items[2];
                            }
                        }
                        break;
                    case "file":
                        // Same lookup and index mapping as the game case, searched in
                        // filemode_List.
                        for (int i = 0; i < filemode_List.Count; i++)
                        {
                            string[] entry = filemode_List[i].Split(';');
                            if (entry[0] == appname)
                            {
                                switch (entry[1])
                                {
                                    case "1":
                                        prioritycb.SelectedItem = prioritycb.Items[0];
                                        break;
                                    case "2":
                                        prioritycb.SelectedItem = prioritycb.Items[1];
                                        break;
                                    case "3":
                                        prioritycb.SelectedItem = prioritycb.Items[2];
                                        break;
                                    case "4":
                                        prioritycb.SelectedItem = prioritycb.Items[3];
                                        break;
                                    case "5":
                                        prioritycb.SelectedItem = prioritycb.Items[4];
                                        break;
                                    default:
                                        prioritycb.SelectedItem = prioritycb.Items[2];
                                        break;
                                }
                                break;
                            }
                            else
                            {
                                prioritycb.SelectedItem = prioritycb.Items[2];
                            }
                        }
                        break;
                    case "user":
                        // Same lookup and index mapping as the game case, searched in
                        // usermode_List.
                        for (int i = 0; i < usermode_List.Count; i++)
                        {
                            string[] entry = usermode_List[i].Split(';');
                            if (entry[0] == appname)
                            {
                                switch (entry[1])
                                {
                                    case "1":
                                        prioritycb.SelectedItem = prioritycb.Items[0];
                                        break;
                                    case "2":
                                        prioritycb.SelectedItem = prioritycb.Items[1];
                                        break;
                                    case "3":
                                        prioritycb.SelectedItem = prioritycb.Items[2];
                                        break;
                                    case "4":
                                        prioritycb.SelectedItem = prioritycb.Items[3];
                                        break;
                                    case "5":
                                        prioritycb.SelectedItem = prioritycb.Items[4];
                                        break;
                                    default:
                                        prioritycb.SelectedItem = prioritycb.Items[2];
                                        break;
                                }
                                break;
                            }
                            else
                            {
                                prioritycb.SelectedItem = prioritycb.Items[2];
                            }
                        }
                        break;
                }
            }
            // Attached only after the initial selection, so restoring the saved priority does not
            // raise priorityCombox_SelectionChanged.
            prioritycb.SelectionChanged += new SelectionChangedEventHandler(priorityCombox_SelectionChanged);



            // Network card selector. Its items are field 0 of each NetWorkCardInfo entry; it
            // starts on the first card and may be moved by the teaming-log restore at the end.
            ComboBox bondingcb = new ComboBox();
            bondingcb.Name = "networkcardCB";
            bondingcb.Width = 105;
            bondingcb.Height = 26;
            bondingcb.FontFamily = new FontFamily("Arial");
            bondingcb.FontSize = 13;
            bondingcb.Tag = appname;
            bondingcb.HorizontalAlignment = HorizontalAlignment.Left;
            bondingcb.VerticalAlignment = VerticalAlignment.Top;
            // Placed 5 pixels after the priority box: 105 + 45 + 5 = 155.
            bondingcb.Margin = new Thickness(prioritycb.Width + prioritycb.Margin.Left + 5, 16, 0, 0);
            bondingcb.Foreground = Brushes.White;
            
            // NetWorkCardInfo is read while holding the networkcardinfoFlag mutex. It is released
            // in finally so an exception cannot leave it held, and a Mutex must be released on the
            // thread that acquired it.
            networkcardinfoFlag.WaitOne();
            try
            {
                for (int i = 0; i < NetWorkCardInfo.Count; i++)
                {
                    bondingcb.Items.Add(NetWorkCardInfo[i][0]);
                }
            }
            finally { networkcardinfoFlag.ReleaseMutex(); }
            // With no cards the box stays empty and nothing is selected.
            if (bondingcb.Items.Count > 0) bondingcb.SelectedItem = bondingcb.Items[0];
            // Attached before the teaming-log restore, so that restore raises
            // netCombox_SelectionChanged whenever it picks a card other than the first.
            bondingcb.SelectionChanged += new SelectionChangedEventHandler(netCombox_SelectionChanged);

            Grid net_color = new Grid();
            net_color.Name = "netcolor";
            net_color.Width = 4;
            net_color.Height = 20;
            net_color.Background = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#FF00FF00"));
            net_color.Margin = new Thickness(bondingcb.Margin.Left, -2, 0, 0);
            net_color.HorizontalAlignment = HorizontalAlignment.Left;
            net_color.VerticalAlignment = VerticalAlignment.Center;

            Image blockbtn = new Image();
            // Name embeds the process ID and Tag marks the image as the block button; the four
            // mouse handlers below receive this image as sender.
            blockbtn.Name = "block_" + processID;
            blockbtn.Tag = "blockbtn";
            blockbtn.Width = 19;
            blockbtn.Height = 19;
            blockbtn.Source = new BitmapImage(new Uri("images/application/block/block_n.png", UriKind.RelativeOrAbsolute));
            blockbtn.HorizontalAlignment = HorizontalAlignment.Left;
            blockbtn.VerticalAlignment = VerticalAlignment.Top;
            // 15 pixels after the card box: 155 + 105 + 15 = 275.
            blockbtn.Margin = new Thickness(bondingcb.Margin.Left + bondingcb.Width + 15, 18, 0, 0);

            blockbtn.MouseDown += new MouseButtonEventHandler(blockbtn_MouseDown);
            blockbtn.MouseEnter += new MouseEventHandler(blockbtn_MouseEnter);
            blockbtn.MouseLeave += new MouseEventHandler(blockbtn_MouseLeave);
            blockbtn.MouseUp += new MouseButtonEventHandler(blockbtn_MouseUp);

            // 800 by 800 overlay, hidden at creation. It is added after every other child except
            // the block button, so when shown it draws over the row but under that button.
            Image maskImg = new Image();
            maskImg.Name = "mask";
            maskImg.Source = new BitmapImage(new Uri("images/mask/Switch_mask.png", UriKind.RelativeOrAbsolute));
            maskImg.Height = 800;
            maskImg.Width = 800;
            maskImg.HorizontalAlignment = HorizontalAlignment.Left;
            maskImg.VerticalAlignment = VerticalAlignment.Top;
            maskImg.Margin = new Thickness(0, 0, 0, 0);
            maskImg.Visibility = Visibility.Hidden;


            Image downloadImg_gif = new Image();
            downloadImg_gif.Source = new BitmapImage(new Uri("images/application/progressbar/progress_download_r.png", UriKind.RelativeOrAbsolute));
            downloadImg_gif.Width = 11;
            downloadImg_gif.Height = 13;
            // 40 pixels after the block button: 275 + 19 + 40 = 334. The bars then start at 334 +
            // 11 - 3 = 342, overlapping the icon by 3 pixels.
            downloadImg_gif.Margin = new Thickness(blockbtn.Margin.Left + blockbtn.Width + 40, 9, 0, 0);
            downloadImg_gif.HorizontalAlignment = HorizontalAlignment.Left;
            downloadImg_gif.VerticalAlignment = VerticalAlignment.Center;

            ProgressBar downloadBar = new ProgressBar();
            downloadBar.Name = "download_progressBar";
            downloadBar.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#FFA0342E"));
            downloadBar.Background = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#FF292828"));
            downloadBar.BorderBrush = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#FF292828"));
            downloadBar.BorderThickness = new Thickness(0, 0, 0, 0);

            downloadBar.Width = 310;
            downloadBar.Height = 14;

            downloadBar.Value = 0;
            // The download bar's scale runs from 0 to 2, matching the initial cap of 2 shown in
            // the label, slider and text box.
            downloadBar.Maximum = 2;
            downloadBar.Margin = new Thickness(downloadImg_gif.Margin.Left + downloadImg_gif.Width - 3, 9, 0, 0);
            downloadBar.HorizontalAlignment = HorizontalAlignment.Left;
            downloadBar.VerticalAlignment = VerticalAlignment.Center;

            // One TransformGroup holding a -36 degree horizontal skew is shared by both bars, so
            // any change to it slants both.
            TransformGroup tfg = new TransformGroup();
            SkewTransform st = new SkewTransform();
            st.AngleX = -36;
            tfg.Children.Add(st);
            downloadBar.RenderTransform = tfg;

            Image uploadImg_gif = new Image();
            uploadImg_gif.Source = new BitmapImage(new Uri("images/application/progressbar/progress_upload_r.png", UriKind.RelativeOrAbsolute));
            uploadImg_gif.Width = 11;
            uploadImg_gif.Height = 13;
            // The upload icon and bar use a bottom margin of 35 with vertical centring, which
            // lifts them above the download pair. The download pair is centred with a top margin
            // of 9.
            uploadImg_gif.Margin = new Thickness(blockbtn.Margin.Left + blockbtn.Width + 40, 0, 0, 35);
            uploadImg_gif.HorizontalAlignment = HorizontalAlignment.Left;
            uploadImg_gif.VerticalAlignment = VerticalAlignment.Center;

            ProgressBar uploadBar = new ProgressBar();
            uploadBar.Name = "upload_progressBar";
            uploadBar.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#FF712622"));
            uploadBar.Background = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#FF292828"));
            uploadBar.BorderBrush = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#FF292828"));
            uploadBar.BorderThickness = new Thickness(0, 0, 0, 0);
            uploadBar.Width = 310;
            uploadBar.Height = 13;
            uploadBar.Value = 0;
            uploadBar.Maximum = 2;

            uploadBar.Margin = new Thickness(downloadImg_gif.Margin.Left + downloadImg_gif.Width - 3, 0, 0, 35);
            uploadBar.HorizontalAlignment = HorizontalAlignment.Left;
            uploadBar.VerticalAlignment = VerticalAlignment.Center;

            uploadBar.RenderTransform = tfg;

            Label showspeed_d = new Label();
            showspeed_d.Name = "showspeed_d";
            showspeed_d.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#888888"));
            // Initial text assumes no traffic yet and a cap of 2 Mbps, the same maximum the bar
            // and slider use.
            showspeed_d.Content = FindResource("sort_download").ToString() + " : 0.0 / 2 Mbps";
            showspeed_d.FontFamily = new FontFamily("Arial");
            // Placed 13 pixels below the download bar and 7 pixels left of it: 342 - 7 = 335.
            showspeed_d.Margin = new Thickness(downloadBar.Margin.Left - 7, downloadBar.Margin.Top + 13, 0, 0);
            showspeed_d.HorizontalAlignment = HorizontalAlignment.Left;
            showspeed_d.VerticalAlignment = VerticalAlignment.Top;

            Label showspeed_u = new Label();
            showspeed_u.Name = "showspeed_u";
            showspeed_u.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#888888"));
            showspeed_u.Content = FindResource("sort_upload").ToString() + " : 0.0 / 2 Mbps";
            showspeed_u.FontFamily = new FontFamily("Arial");
            showspeed_u.Margin = new Thickness(uploadBar.Margin.Left - 7, uploadBar.Margin.Top, 0, 0);
            showspeed_u.HorizontalAlignment = HorizontalAlignment.Left;
            showspeed_u.VerticalAlignment = VerticalAlignment.Top;

            Slider setMaxDSpeed = new Slider();
            setMaxDSpeed.Name = "slider_d";
            setMaxDSpeed.Tag = appname;
            setMaxDSpeed.Width = 320;
            // Download cap slider with range 0 to 2; its Name "slider_d" is what checkValuelist
            // and the handler test for.
            setMaxDSpeed.Maximum = 2;
            setMaxDSpeed.Margin = new Thickness(downloadBar.Margin.Left - 11, downloadBar.Margin.Top + 15, 0, 0);
            setMaxDSpeed.HorizontalAlignment = HorizontalAlignment.Left;
            setMaxDSpeed.VerticalAlignment = VerticalAlignment.Top;
            // The handler is attached before Value is set to Maximum, so
            // setDownloadMax_ValueChanged runs here. panelSet is not yet in app_list_panel, so
            // only earlier rows with the same name can match. Value equals Maximum without mouse
            // capture, so speedControl is not called.
            setMaxDSpeed.ValueChanged += new RoutedPropertyChangedEventHandler<double>(setDownloadMax_ValueChanged);
            setMaxDSpeed.Value = setMaxDSpeed.Maximum;

            Slider setMaxUSpeed = new Slider();
            setMaxUSpeed.Name = "slider_u";
            setMaxUSpeed.Tag = appname;
            setMaxUSpeed.Width = 320;
            setMaxUSpeed.Maximum = 2;
            // Unlike the download slider, Maximum is set before this handler is attached. Value is
            // still set to Maximum afterwards, with the same effect as for the download slider.
            setMaxUSpeed.ValueChanged += new RoutedPropertyChangedEventHandler<double>(setUploadMax_ValueChanged);
            setMaxUSpeed.Margin = new Thickness(uploadBar.Margin.Left - 11, uploadBar.Margin.Top + 2, 0, 0);
            setMaxUSpeed.HorizontalAlignment = HorizontalAlignment.Left;
            setMaxUSpeed.VerticalAlignment = VerticalAlignment.Top;
            setMaxUSpeed.Value = setMaxUSpeed.Maximum;

            TextBox setMaxDSpeedValue = new TextBox();
            setMaxDSpeedValue.Name = "setMaxDSpeed";
            setMaxDSpeedValue.Tag = appname;
            setMaxDSpeedValue.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#888888"));
            setMaxDSpeedValue.CaretBrush = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#888888"));
            setMaxDSpeedValue.Width = 70;
            setMaxDSpeedValue.Height = 18;
            // Starts at the end of the bar: 342 + 310 = 652. The Mbps label follows at 652 + 70 =
            // 722.
            setMaxDSpeedValue.Margin = new Thickness(downloadBar.Margin.Left + downloadBar.Width, downloadBar.Margin.Top + 17, 0, 0);
            setMaxDSpeedValue.HorizontalAlignment = HorizontalAlignment.Left;
            setMaxDSpeedValue.VerticalAlignment = VerticalAlignment.Top;
            setMaxDSpeedValue.HorizontalContentAlignment = HorizontalAlignment.Right;
            setMaxDSpeedValue.VerticalContentAlignment = VerticalAlignment.Center;
            setMaxDSpeedValue.FontFamily = new FontFamily("Arial");
            setMaxDSpeedValue.FontSize = 12;
            // Text is set before TextChanged is attached, so building the row does not run
            // checkValuelist.
            setMaxDSpeedValue.Text = "2";
            setMaxDSpeedValue.TextChanged += new TextChangedEventHandler(setMaxDSpeed_TextChanged);

            TextBox setMaxUSpeedValue = new TextBox();
            setMaxUSpeedValue.Name = "setMaxUSpeed";
            setMaxUSpeedValue.Tag = appname;
            setMaxUSpeedValue.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#888888"));
            setMaxUSpeedValue.CaretBrush = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#888888"));
            setMaxUSpeedValue.Width = 70;
            setMaxUSpeedValue.Height = 18;
            setMaxUSpeedValue.Margin = new Thickness(uploadBar.Margin.Left + uploadBar.Width, uploadBar.Margin.Top + 2, 0, 0);
            setMaxUSpeedValue.HorizontalAlignment = HorizontalAlignment.Left;
            setMaxUSpeedValue.VerticalAlignment = VerticalAlignment.Top;
            setMaxUSpeedValue.HorizontalContentAlignment = HorizontalAlignment.Right;
            setMaxUSpeedValue.VerticalContentAlignment = VerticalAlignment.Center;
            setMaxUSpeedValue.FontFamily = new FontFamily("Arial");
            setMaxUSpeedValue.FontSize = 12;
            // Same order as the download box: the initial "2" is assigned before the TextChanged
            // handler exists.
            setMaxUSpeedValue.Text = "2";
            setMaxUSpeedValue.TextChanged += new TextChangedEventHandler(setMaxUSpeed_TextChanged);

            Label showDUnit = new Label();
            showDUnit.Content = "Mbps";
            showDUnit.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#888888"));
            showDUnit.Margin = new Thickness(setMaxDSpeedValue.Margin.Left + setMaxDSpeedValue.Width, setMaxDSpeedValue.Margin.Top - 2, 0, 0);
            showDUnit.FontFamily = new FontFamily("Arial");
            showDUnit.FontSize = 12;
            showDUnit.HorizontalAlignment = HorizontalAlignment.Left;
            showDUnit.VerticalAlignment = VerticalAlignment.Top;

            Label showUUnit = new Label();
            showUUnit.Content = "Mbps";
            showUUnit.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#888888"));
            showUUnit.Margin = new Thickness(setMaxUSpeedValue.Margin.Left + setMaxUSpeedValue.Width, setMaxUSpeedValue.Margin.Top - 2, 0, 0);
            showUUnit.FontFamily = new FontFamily("Arial");
            showUUnit.FontSize = 12;
            showUUnit.HorizontalAlignment = HorizontalAlignment.Left;
            showUUnit.VerticalAlignment = VerticalAlignment.Top;
            Image gapImg = new Image();
            gapImg.Source = new BitmapImage(new Uri("images/application/gap.png", UriKind.RelativeOrAbsolute));
            gapImg.Width = 1;
            gapImg.Height = 58;
            // One-pixel vertical divider, 18 pixels right of the block button, spanning almost the
            // whole 60-pixel row.
            gapImg.Margin = new Thickness(blockbtn.Margin.Left + blockbtn.Width + 18, aimg.Margin.Top, 0, 0);
            gapImg.HorizontalAlignment = HorizontalAlignment.Left;
            gapImg.VerticalAlignment = VerticalAlignment.Top;

            // Within a Grid, child order is drawing order: later children draw over earlier ones
            // that overlap them.
            panelSet.Children.Add(aimg);
            panelSet.Children.Add(appName);
            panelSet.Children.Add(prioritycb);
            panelSet.Children.Add(bondingcb);
            panelSet.Children.Add(net_color);
            panelSet.Children.Add(downloadBar);
            panelSet.Children.Add(downloadImg_gif);
            panelSet.Children.Add(uploadBar);
            panelSet.Children.Add(uploadImg_gif);
            panelSet.Children.Add(showspeed_d);
            panelSet.Children.Add(showspeed_u);
            panelSet.Children.Add(setMaxDSpeed);
            panelSet.Children.Add(setMaxUSpeed);
            panelSet.Children.Add(setMaxDSpeedValue);
            panelSet.Children.Add(setMaxUSpeedValue);
            panelSet.Children.Add(showDUnit);
            panelSet.Children.Add(showUUnit);
            panelSet.Children.Add(gapImg);
            panelSet.Children.Add(maskImg);
            // Added last so it draws above the mask overlay and remains reachable by the mouse.
            panelSet.Children.Add(blockbtn);
            // Only from this point can the slider and text-box handlers find this row by its Tag.
            app_list_panel.Children.Add(panelSet);

            try
            {
                // Blocking is applied only after the row is in the panel: the button switches to
                // its pressed image and blockAppFunction is called. Any exception is swallowed, so
                // the row stays displayed.
                if (blockedCheck)
                {
                    blockbtn.Source = new BitmapImage(new Uri("images/application/block/block_d.png", UriKind.RelativeOrAbsolute));
                    blockAppFunction(true, appname);
                }
                
            }
            catch { }

            try
            {

                // Saved teaming choices: one record per line, '\r' removed, fields split on ';'.
                // Field 0 is the app name; field 2 is compared with field 3 of a NetWorkCardInfo
                // entry. A missing file or a record with fewer than three fields throws. The
                // exception is swallowed, ending the scan with the selection made so far.
                StreamReader sr = new StreamReader(@"database\teaming_list.log");
                string[] teamingListBuffer = sr.ReadToEnd().Split('\n');
                sr.Close();

                for (int i = 0; i < teamingListBuffer.Length; i++)
                {

                    // Blank lines are skipped, including the empty piece left after a trailing
                    // newline.
                    if (teamingListBuffer[i] != "")
                    {
                        string[] templi = Regex.Replace(teamingListBuffer[i], @"\r", string.Empty).Split(';');


                        // Every matching line is processed, so a later line for the same app
                        // overrides an earlier one.
                        if (templi[0] == appname)
                        {
                            // For each card name in the box, field 3 of the NetWorkCardInfo entry
                            // with that name is looked up. The mutex is taken and released once
                            // per item.
                            for (int j = 0; j < bondingcb.Items.Count; j++)
                            {
                                string cardPath = null;
                                networkcardinfoFlag.WaitOne();
                                try
                                {
                                    for (int h = 0; h < NetWorkCardInfo.Count; h++)
                                    {
                                        if (bondingcb.Items[j].ToString() == NetWorkCardInfo[h][0])
                                        {
                                            cardPath = NetWorkCardInfo[h][3];
                                            break;
                                        }
                                    }
                                }
                                finally { networkcardinfoFlag.ReleaseMutex(); }

                                // A card name with no NetWorkCardInfo entry leaves cardPath null,
                                // which never equals the string field, so that card is passed
                                // over.
                                if (cardPath == templi[2])
                                {
                                    bondingcb.SelectedItem = bondingcb.Items[j];
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Upload cap box: validated by checkValuelist with up = true, which clamps to maxUValue
        /// and moves slider_u.
        /// </summary>
        private void setMaxUSpeed_TextChanged(object sender, TextChangedEventArgs e)
        {
            checkValuelist(sender, true);
        }

        /// <summary>
        /// Download cap box: validated with up = false, which clamps to maxValue and moves
        /// slider_d.
        /// </summary>
        private void setMaxDSpeed_TextChanged(object sender, TextChangedEventArgs e)
        {
            checkValuelist(sender, false);
        }

        /// <summary>
        /// Normalises a cap text box to a whole number, then copies it to the matching slider.
        /// Non-numeric or empty text becomes "1", negatives become positive, 0 becomes 1, and
        /// values above the limit become the limit. Example with a limit of 10: "-3" gives "3", "0"
        /// gives "1", "15" gives "10", "abc" gives "1". "-2147483648" makes Math.Abs overflow,
        /// which also gives "1".
        /// </summary>
        private void checkValuelist(Object obj, bool up)
        {
            string text = ((TextBox)obj).Text;
            int value = 1;
            try
            {
                value = Convert.ToInt32(text);
                value = Math.Abs(value);
                if (value == 0)
                {
                    value = 1;
                }
                if (!up)
                {
                    // The limits are converted with Convert.ToInt32 on every call; a limit that
                    // cannot be converted also lands in the catch and yields "1".
                    if (value <= Convert.ToInt32(maxValue))
                    {
                        ((TextBox)obj).Text = value.ToString();
                    }
                    else
                    {
                        value = Convert.ToInt32(maxValue);
                        ((TextBox)obj).Text = value.ToString();
                    }
                }
                else
                {
                    if (value <= Convert.ToInt32(maxUValue))
                    {
                        ((TextBox)obj).Text = value.ToString();
                    }
                    else
                    {
                        value = Convert.ToInt32(maxUValue);
                        ((TextBox)obj).Text = value.ToString();
                    }
                }
            }
            catch (Exception)
            {
                ((TextBox)obj).Text = "1";
            }
            // Writing Text inside TextChanged raises the event again, but that second pass finds
            // an already normalised value and writes the same string. The loop then sets the
            // same-direction slider in every row whose Tag matches this box's Tag.
            for (int i = 0; i < app_list_panel.Children.Count; i++)
            {
                if (app_list_panel.Children[i] is Grid)
                {
                    Grid grid = (Grid)app_list_panel.Children[i];
                    if (grid.Tag.ToString() == ((TextBox)obj).Tag.ToString())
                    {
                        for (int j = 0; j < grid.Children.Count; j++)
                        {
                            if (grid.Children[j] is Slider)
                            {
                                Slider slider = (Slider)grid.Children[j];
                                if (!up)
                                {
                                    if (slider.Name == "slider_d")
                                    {
                                        // The text is parsed again; it is a whole-number string at
                                        // this point. The slider coerces the value to its own
                                        // Maximum.
                                        slider.Value = Convert.ToInt32(((TextBox)obj).Text);
                                    }
                                }
                                else
                                {
                                    if (slider.Name == "slider_u")
                                    {
                                        slider.Value = Convert.ToInt32(((TextBox)obj).Text);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Snaps the upload slider to a whole number, then updates the setMaxUSpeed box in the
        /// matching row and applies the cap. Assigning the truncated Value raises ValueChanged
        /// again when it differs; the nested call sees a whole number and changes nothing. Example:
        /// dragging to 1.7 sets 1, the box shows "1", and speedControl receives "1" with "upload".
        /// </summary>
        private void setUploadMax_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ((Slider)sender).Value = (int)((Slider)sender).Value;
            // Scans every row; only rows tagged with this slider's app name are touched, and
            // within them only the setMaxUSpeed box.
            for (int i = 0; i < app_list_panel.Children.Count; i++)
            {
                if (app_list_panel.Children[i] is Grid)
                {
                    Grid grid = (Grid)app_list_panel.Children[i];
                    if (grid.Tag.ToString() == ((Slider)sender).Tag.ToString())
                    {
                        for (int j = 0; j < grid.Children.Count; j++)
                        {
                            if (grid.Children[j] is TextBox)
                            {
                                if (((TextBox)grid.Children[j]).Name == "setMaxUSpeed")
                                {
                                    // The text box is written again after the block below whatever
                                    // happens, so it shows the snapped value even when
                                    // speedControl is skipped. That write raises TextChanged, so
                                    // checkValuelist may clamp the text and set this slider again.
                                    if (((Slider)sender).Name == "slider_u")
                                    {
                                        if (((Slider)sender).Value < ((Slider)sender).Maximum || ((Slider)sender).IsMouseCaptureWithin) //at the maximum only when the user moved it there
                                        {
                                            // An exception from the text update or from
                                            // speedControl is swallowed and stops the loop, so
                                            // later processes in processData are not capped for
                                            // this change.
                                            try
                                            {
                                                ((TextBox)grid.Children[j]).Text = ((Slider)sender).Value.ToString("0");

                                                // Every processData entry whose second field equals
                                                // the app name receives the cap, with its first
                                                // field as the target, so all entries under that
                                                // name are limited together.
                                                for (int u = 0; u < processData.Count; u++)
                                                {
                                                    if (processData[u][1] == ((Slider)sender).Tag.ToString())
                                                    {
                                                        speedControl(processData[u][0], ((Slider)sender).Value < ((Slider)sender).Maximum ? ((Slider)sender).Value.ToString() : null, "upload"); //null: no cap
                                                    }
                                                }
                                            }

                                            catch { }

                                        }
                                        ((TextBox)grid.Children[j]).Text = ((Slider)sender).Value.ToString("0");

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Download counterpart of setUploadMax_ValueChanged. It uses the same whole-number
        /// snapping, row lookup and capping rule, but targets the setMaxDSpeed box and passes
        /// "download".
        /// </summary>
        private void setDownloadMax_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ((Slider)sender).Value = (int)((Slider)sender).Value;
            for (int i = 0; i < app_list_panel.Children.Count; i++)
            {
                if (app_list_panel.Children[i] is Grid)
                {
                    Grid grid = (Grid)app_list_panel.Children[i];
                    if (grid.Tag.ToString() == ((Slider)sender).Tag.ToString())
                    {
                        for (int j = 0; j < grid.Children.Count; j++)
                        {
                            if (grid.Children[j] is TextBox)
                            {
                                if (((TextBox)grid.Children[j]).Name == "setMaxDSpeed")
                                {
                                    // The name check keeps the upload slider from writing into the
                                    // download box. The box is rewritten after the block below in
                                    // every case.
                                    if (((Slider)sender).Name == "slider_d")
                                    {
                                        if (((Slider)sender).Value < ((Slider)sender).Maximum || ((Slider)sender).IsMouseCaptureWithin) //at the maximum only when the user moved it there
                                        {
                                            // An exception from the text update or speedControl is
                                            // swallowed and ends the loop. The box is still
                                            // rewritten afterwards.
                                            try
                                            {
                                                ((TextBox)grid.Children[j]).Text = ((Slider)sender).Value.ToString("0");

                                                // Same per-process rule as upload: each processData
                                                // entry whose second field equals the app name is
                                                // capped, using its first field as the target.
                                                for (int d = 0; d < processData.Count; d++)
                                                {
                                                    if (processData[d][1] == ((Slider)sender).Tag.ToString())
                                                    {
                                                        speedControl(processData[d][0], ((Slider)sender).Value < ((Slider)sender).Maximum ? ((Slider)sender).Value.ToString() : null, "download"); //null: no cap
                                                    }
                                                }
                                            }
                                            catch { }
                                        }
                                        ((TextBox)grid.Children[j]).Text = ((Slider)sender).Value.ToString("0");
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
