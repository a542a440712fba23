/*
 * Handles the window's language setup, the switch between auto and manual modes, the game profile,
 * and a list of LAN rows that each have their own color picker. Mode and profile are held as the
 * strings modeselect and profileselect. The mouse-up handlers set those strings, swap button
 * images and label colors, then call loadprofile and modecontrolfunction. modecontrolfunction
 * rebuilds every priorityCB in app_list_panel; in manual mode it goes on through clickGame to
 * click_gamemode_btn, which picks each row's priority from gamemode_List. Each LAN row keeps its
 * state in a string[3] Tag holding name, selected flag and color id, which the handlers copy out,
 * change and assign back; getlang turns database\\tmplag.ini into database\\language.log, the file
 * LoadLanguage reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using System.Collections;
using System.Net.NetworkInformation;

namespace GameFirst_IV_3
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Converts the temporary ini into the language log. Only the second line of tmplag.ini is
        /// used, and only the text after its first '='. For a second line "lang=7\r", "7" is
        /// written to the log, while the value "1025" is written as "-1" instead. The ini is
        /// deleted only after the log is written. Any error, such as an ini with fewer than two
        /// lines or no '=' on the second, is swallowed, and the ini is then left in place.
        /// </summary>
        private void getlang()
        {
            if (File.Exists("database\\tmplag.ini"))
            {
                try
                {
                    StreamReader read_iniFile = new StreamReader("database\\tmplag.ini");
                    string[] langArray = read_iniFile.ReadToEnd().Split('\n');
                    read_iniFile.Close();
                    // Splitting on '\n' alone leaves a trailing '\r' on each line of a CRLF file;
                    // removing it here keeps it out of the value after '='.
                    string[] lang = System.Text.RegularExpressions.Regex.Replace(langArray[1], @"\r", string.Empty).Split(new char[] { '=' });
                    if (lang[1] != "1025")
                    {
                        // Passing false truncates the log, so after either branch it holds just
                        // the one value written.
                        StreamWriter write_langFile = new StreamWriter("database\\language.log", false);
                        write_langFile.WriteLine(lang[1]);
                        write_langFile.Close();
                    }
                    else
                    {
                        StreamWriter write_langFile = new StreamWriter("database\\language.log", false);
                        write_langFile.WriteLine("-1");
                        write_langFile.Close();
                    }
                    File.Delete("database\\tmplag.ini");
                }
                catch { }
            }
        }

        /// <summary>
        /// Reads every line of language.log and keeps the last one that parses as an int. Lines
        /// that make Convert.ToInt32 throw, such as the empty string after a final newline, are
        /// skipped by the inner catch. A log containing "3\r\n" splits into "3\r" and "", which
        /// gives 3. If no line parses, selectLang stays -1 and -1 is what selectLanguage receives.
        /// </summary>
        private void LoadLanguage()
        {
            int selectLang = -1;
            StreamReader read_iniFile = new StreamReader("database\\language.log");
            try
            {
                //get language
                string[] langArray = read_iniFile.ReadToEnd().Split('\n');
                int i = 0;
                while (i < langArray.Length)
                {
                    try
                    {
                        selectLang = Convert.ToInt32(Regex.Replace(langArray[i], @"\r", string.Empty));
                    }
                    catch { }
                    i++;
                }
                read_iniFile.Close();
            }
            catch (Exception)
            {

            }
            // selectLanguage is called twice with the same number. Only a non-null result clears
            // the merged dictionaries and adds the new one, so a null result leaves the current
            // strings in place. Clearing first keeps a single language dictionary merged for later
            // FindResource lookups such as intelligent_title and priority_auto.
            language lanClass = new language();
            if (lanClass.selectLanguage(selectLang) != null)
            {
                if (this.Resources.MergedDictionaries.Count > 0)
                {
                    this.Resources.MergedDictionaries.Clear();
                }
                this.Resources.MergedDictionaries.Add(lanClass.selectLanguage(selectLang));
            }
        }

        /// <summary>
        /// Pressing and hovering both show the pressed image. All four auto handlers do nothing
        /// while auto is already the mode, so the active button keeps its look.
        /// </summary>
        private void automode_down(object sender, MouseButtonEventArgs e)
        {
            if (modeselect != "auto")
            {
                mode_auto_btn.Source = new BitmapImage(new Uri("images/application/modeswitch/mode_d.png", UriKind.Relative));
            }
        }

        private void automode_enter(object sender, MouseEventArgs e)
        {
            if (modeselect != "auto")
            {
                mode_auto_btn.Source = new BitmapImage(new Uri("images/application/modeswitch/mode_d.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Restores the normal image when the pointer leaves, again only while auto isn't the
        /// current mode.
        /// </summary>
        private void automode_leave(object sender, MouseEventArgs e)
        {
            if (modeselect != "auto")
            {
                mode_auto_btn.Source = new BitmapImage(new Uri("images/application/modeswitch/mode_n.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// The switch to auto happens on release, not on press, and releasing while already in auto
        /// does nothing. modeselect is set before modecontrolfunction runs, because that method
        /// switches on it and must take the auto branch. Before that call, the images and label
        /// colors are swapped, the auto tab is selected and the title is set.
        /// </summary>
        private void automode_up(object sender, MouseButtonEventArgs e)
        {
            if (modeselect != "auto")
            {
                modeselect = "auto";
                mode_auto_btn.Source = new BitmapImage(new Uri("images/application/modeswitch/mode_d.png", UriKind.Relative));
                mode_manual_btn.Source = new BitmapImage(new Uri("images/application/modeswitch/mode_o.png", UriKind.Relative));
                mode_auto.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF981818"));
                mode_manual.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF333333"));
                mode_select.SelectedItem = auto_tab;
                title_name.Content = this.FindResource("intelligent_title").ToString();
                loadprofile();
                modecontrolfunction();
            }
        }

        /// <summary>
        /// Same press and hover behaviour as the auto button, skipped while manual is the current
        /// mode.
        /// </summary>
        private void manual_down(object sender, MouseButtonEventArgs e)
        {
            if (modeselect != "manual")
            {
                mode_manual_btn.Source = new BitmapImage(new Uri("images/application/modeswitch/mode_d.png", UriKind.Relative));
            }
        }

        private void manual_enter(object sender, MouseEventArgs e)
        {
            if (modeselect != "manual")
            {
                mode_manual_btn.Source = new BitmapImage(new Uri("images/application/modeswitch/mode_d.png", UriKind.Relative));
            }
        }

        private void manual_leave(object sender, MouseEventArgs e)
        {
            if (modeselect != "manual")
            {
                mode_manual_btn.Source = new BitmapImage(new Uri("images/application/modeswitch/mode_n.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Mirrors automode_up for manual mode but does not set the title here. The manual branch
        /// of modecontrolfunction reaches clickGame, and clickGame sets the title to the game
        /// profile text.
        /// </summary>
        private void manual_up(object sender, MouseButtonEventArgs e)
        {
            if (modeselect != "manual")
            {
                modeselect = "manual";
                mode_manual_btn.Source = new BitmapImage(new Uri("images/application/modeswitch/mode_d.png", UriKind.Relative));
                mode_auto_btn.Source = new BitmapImage(new Uri("images/application/modeswitch/mode_o.png", UriKind.Relative));
                mode_manual.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF981818"));
                mode_auto.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF333333"));
                mode_select.SelectedItem = manual_tab;
                loadprofile();
                modecontrolfunction();
            }
        }

        /// <summary>
        /// Rebuilds the item list of each ComboBox named priorityCB inside the Grids of
        /// app_list_panel to fit modeselect. Auto leaves one item, taken from the priority_auto
        /// resource, and selects it. Manual fills in the five resources priority_0 to priority_4,
        /// selects index 2 (the third), then has clickGame apply the game profile. Any other
        /// modeselect value changes nothing.
        /// </summary>
        private void modecontrolfunction()
        {
            switch (modeselect)
            {
                case "auto":
                    // changeTab is held true across the Items.Clear and SelectedItem changes below
                    // and reset when the branch ends, so anything that reads it while those
                    // changes fire sees it set.
                    changeTab = true;
                    foreach (UIElement grid_element in app_list_panel.Children)
                    {
                        // Comparing the runtime type name matches only children whose exact type
                        // is Grid, unlike the is Grid checks used elsewhere in this class.
                        if (grid_element.GetType().Name == "Grid")
                        {
                            foreach (UIElement control_element in ((Grid)grid_element).Children)
                            {
                                if (control_element is ComboBox)
                                {
                                    //auto mode priority
                                    if (((ComboBox)control_element).Name == "priorityCB")
                                    {
                                        ((ComboBox)control_element).Items.Clear();
                                        ((ComboBox)control_element).Items.Add(cutPriorityString(this.FindResource("priority_auto").ToString()));
                                        ((ComboBox)control_element).SelectedItem = ((ComboBox)control_element).Items[0];
                                    }
                                }
                            }
                        }
                    }
                    changeTab = false;
                    break;
                case "manual":
                    changeTab = true;
                    foreach (UIElement grid_element in app_list_panel.Children)
                    {
                        if (grid_element.GetType().Name == "Grid")
                        {
                            foreach (UIElement control_element in ((Grid)grid_element).Children)
                            {
                                if (control_element is ComboBox)
                                {
                                    //manual mode priority
                                    if (((ComboBox)control_element).Name == "priorityCB")
                                    {
                                        ((ComboBox)control_element).Items.Clear();
                                        ((ComboBox)control_element).Items.Add(cutPriorityString(this.FindResource("priority_0").ToString()));
                                        ((ComboBox)control_element).Items.Add(cutPriorityString(this.FindResource("priority_1").ToString()));
                                        ((ComboBox)control_element).Items.Add(cutPriorityString(this.FindResource("priority_2").ToString()));
                                        ((ComboBox)control_element).Items.Add(cutPriorityString(this.FindResource("priority_3").ToString()));
                                        ((ComboBox)control_element).Items.Add(cutPriorityString(this.FindResource("priority_4").ToString()));
                                        ((ComboBox)control_element).SelectedItem = ((ComboBox)control_element).Items[2];
                                    }
                                }
                            }
                        }
                    }
                    // In manual mode, clickGame's guard always passes because modeselect isn't
                    // "auto". That means click_gamemode_btn runs here, and its per-row selections
                    // replace the index 2 default just set. click_gamemode_btn sets changeTab to
                    // true itself and back to false at its end, before the next line does so
                    // again.
                    clickGame();
                    changeTab = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Press and hover on the game profile button change its image and give its label the
        /// highlight color #FF981818, unless game is already the profile. Leaving restores the
        /// normal image and the #FF333333 label color.
        /// </summary>
        private void gamemode_down(object sender, MouseButtonEventArgs e)
        {
            if (profileselect != "game")
            {
                profile_game_btn.Source = new BitmapImage(new Uri("images/application/modeprofile/Game/game_d.png", UriKind.Relative));
                profile_game.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF981818"));
            }
        }

        private void gamemode_enter(object sender, MouseEventArgs e)
        {
            if (profileselect != "game")
            {
                profile_game_btn.Source = new BitmapImage(new Uri("images/application/modeprofile/Game/game_o.png", UriKind.Relative));
                profile_game.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF981818"));
            }
        }

        private void gamemode_leave(object sender, MouseEventArgs e)
        {
            if (profileselect != "game")
            {
                profile_game_btn.Source = new BitmapImage(new Uri("images/application/modeprofile/Game/game_n.png", UriKind.Relative));
                profile_game.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF333333"));
            }
        }

        /// <summary>
        /// Release is the only game-button event that selects the profile, and it leaves all the
        /// work to clickGame.
        /// </summary>
        private void gamemode_up(object sender, MouseButtonEventArgs e)
        {
            clickGame();
        }

        /// <summary>
        /// Sets the title on every call, then reapplies the game profile unless game is already
        /// chosen in auto mode. In manual mode each call repaints all four profile buttons and
        /// labels, reloads the profile and re-selects the priorities. In auto mode with game
        /// already chosen, only the title changes.
        /// </summary>
        private void clickGame()
        {

            title_name.Content = this.FindResource("profile_game").ToString();
            if (profileselect != "game" || modeselect != "auto")
            {
                profileselect = "game";
                profile_game_btn.Source = new BitmapImage(new Uri("images/application/modeprofile/Game/game_d.png", UriKind.Relative));
                profile_media_btn.Source = new BitmapImage(new Uri("images/application/modeprofile/MediaStreaming/media_n.png", UriKind.Relative));
                profile_file_btn.Source = new BitmapImage(new Uri("images/application/modeprofile/FileSharing/share_n.png", UriKind.Relative));
                profile_user_btn.Source = new BitmapImage(new Uri("images/application/modeprofile/UserDefine/optimize_n.png", UriKind.Relative));
                profile_game.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF981818"));
                profile_media.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF333333"));
                profile_file.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF333333"));
                profile_user.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF333333"));
                // click_gamemode_btn reads gamemode_List only after loadprofile has run.
                loadprofile();
                click_gamemode_btn();
            }
        }

        /// <summary>
        /// For each Grid row in app_list_panel, compares the row's Tag text with the first ';'
        /// field of each gamemode_List entry, then sets the row's priorityCB selection. The index
        /// selected must exist in the combo box; the five-item manual list from modecontrolfunction
        /// has indices 0 to 4.
        /// </summary>
        private void click_gamemode_btn()
        {
            changeTab = true;
            for (int i = 0; i < app_list_panel.Children.Count; i++)
            {
                if (app_list_panel.Children[i] is Grid)
                {
                    Grid eachMonitorElement = (Grid)app_list_panel.Children[i];

                    if (gamemode_List.Count > 0)
                    {
                        string[] tmpGM = null;
                        Boolean mode = false;
                        // The search stops at the first match, so if two entries name the same
                        // row, the earlier one decides its priority.
                        for (int j = 0; j < gamemode_List.Count; j++)
                        {
                            tmpGM = gamemode_List[j].Split(new char[] { ';' });
                            if (eachMonitorElement.Tag.ToString() == tmpGM[0])
                            {
                                mode = true;
                                break;
                            }
                        }
                        // The second field is 1-based. With an entry "game.exe;4" and a row tagged
                        // game.exe, Items[3] is selected, which is the fourth item. A second field
                        // that isn't a number makes Convert.ToInt32 throw.
                        if (mode == true)
                        {
                            for (int j = 0; j < eachMonitorElement.Children.Count; j++)
                            {
                                if (eachMonitorElement.Children[j] is ComboBox)
                                {
                                    if (((ComboBox)eachMonitorElement.Children[j]).Name == "priorityCB")
                                    {
                                        ((ComboBox)eachMonitorElement.Children[j]).SelectedItem = ((ComboBox)eachMonitorElement.Children[j]).Items[Convert.ToInt32(tmpGM[1]) - 1];
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A row with no matching entry gets Items[2], the same default the
                            // manual branch of modecontrolfunction selects.
                            for (int j = 0; j < eachMonitorElement.Children.Count; j++)
                            {
                                if (eachMonitorElement.Children[j] is ComboBox)
                                {
                                    if (((ComboBox)eachMonitorElement.Children[j]).Name == "priorityCB")
                                    {
                                        ((ComboBox)eachMonitorElement.Children[j]).SelectedItem = ((ComboBox)eachMonitorElement.Children[j]).Items[2];
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With gamemode_List empty, every row gets Items[2].
                        for (int j = 0; j < eachMonitorElement.Children.Count; j++)
                        {
                            if (eachMonitorElement.Children[j] is ComboBox)
                            {
                                if (((ComboBox)eachMonitorElement.Children[j]).Name == "priorityCB")
                                {
                                    ((ComboBox)eachMonitorElement.Children[j]).SelectedItem = ((ComboBox)eachMonitorElement.Children[j]).Items[2];
                                }
                            }
                        }
                    }
                }
            }
            changeTab = false;
        }

        /// <summary>
        /// Builds one row for the LAN monitor list and appends it to lan_Monitor_list. The row is a
        /// Grid 42 high holding a color box, an icon loaded from path, a name label and a hidden
        /// color palette. Its Tag is a string[3]: name, selected flag ("1" when lanselectall is
        /// true, else "0"), and the color id from lancolorArray. The handlers below read and
        /// rewrite that Tag.
        /// </summary>
        private void addLanItems(string lanname, string path)
        {
            string[] Tags = null;

            Grid lanlist = new Grid();
            lanlist.Height = 42;

            // The starting background follows the flag: focus_d for rows that start selected,
            // focus_n otherwise.
            if (lanselectall == false)
            {
                Tags = new string[3];
                Tags[0] = lanname;
                Tags[1] = "0";

                ImageBrush ibrush = new ImageBrush();
                Image imgbrush = new Image();
                imgbrush.Source = new BitmapImage(new Uri("images/monitor/list/focus_n.png", UriKind.Relative));
                ibrush.ImageSource = imgbrush.Source;

                lanlist.Tag = Tags;

                lanlist.Background = ibrush;
            }
            else
            {
                Tags = new string[3];
                Tags[0] = lanname;
                Tags[1] = "1";

                ImageBrush ibrush = new ImageBrush();
                Image imgbrush = new Image();
                imgbrush.Source = new BitmapImage(new Uri("images/monitor/list/focus_d.png", UriKind.Relative));
                ibrush.ImageSource = imgbrush.Source;

                lanlist.Tag = Tags;

                lanlist.Background = ibrush;
            }

            lanlist.MouseDown += lan_monitor_list_MouseDown;
            lanlist.MouseEnter += lan_monitor_list_MouseEnter;
            lanlist.MouseLeave += lan_monitor_list_MouseLeave;
            lanlist.MouseUp += lan_monitor_list_MouseUp;

            Image lancolorbox = new Image();

            // Claims the first lancolorArray entry whose third field isn't "true" and marks it
            // "true", so successive rows get successive free colors. If entries 0 and 1 are
            // already marked, the next row takes entry 2. Once every entry is claimed, the box
            // shows the image of colorArray[1] and Tags[2] stays null.
            int lancolorIndex = -1;
            for (int i = 0; i < lancolorArray.Count; i++)
            {
                if (lancolorArray[i][2] != "true")
                {
                    lancolorIndex = i;
                    lancolorArray[i][2] = "true";
                    break;
                }
            }

            if (lancolorIndex >= 0)
            {
                lancolorbox.Source = new BitmapImage(new Uri(lancolorArray[lancolorIndex][1], UriKind.RelativeOrAbsolute));
                // Field 1 of a color entry is the image path and field 3 is the id kept in the
                // row's Tag. lantmpcolor_MouseUp maps a swatch image back to this id by comparing
                // against field 1.
                Tags[2] = lancolorArray[lancolorIndex][3];
            }
            else
            {
                lancolorbox.Source = new BitmapImage(new Uri(colorArray[1][1], UriKind.RelativeOrAbsolute));
            }

            lancolorbox.Name = "colorbox";
            lancolorbox.Height = 13;
            lancolorbox.Width = 13;
            lancolorbox.Margin = new Thickness(31, 15, 0, 0);
            lancolorbox.HorizontalAlignment = HorizontalAlignment.Left;
            lancolorbox.VerticalAlignment = VerticalAlignment.Top;
            // The box's Tag is the row name. lancolorBord_MouseUp compares it with Tags[0] of each
            // row to find which palette to open.
            lancolorbox.Tag = lanname;
            lancolorbox.MouseDown += lancolorBord_MouseDown;
            lancolorbox.MouseEnter += lancolorBord_MouseEnter;
            lancolorbox.MouseLeave += lancolorBord_MouseLeave;
            lancolorbox.MouseUp += lancolorBord_MouseUp;

            Image lancolormask = new Image();
            lancolormask.Name = "colorMask";
            lancolormask.Height = 13;
            lancolormask.Width = 13;

            lancolormask.Margin = new Thickness(31, 15, 0, 0);
            lancolormask.HorizontalAlignment = HorizontalAlignment.Left;
            lancolormask.VerticalAlignment = VerticalAlignment.Top;

            Image lanimg = new Image();
            lanimg.Source = new BitmapImage(new Uri(path, UriKind.RelativeOrAbsolute));
            lanimg.Height = 30;
            lanimg.Width = 30;
            lanimg.Margin = new Thickness(70, 6, 0, 0);
            lanimg.HorizontalAlignment = HorizontalAlignment.Left;
            lanimg.VerticalAlignment = VerticalAlignment.Top;

            Label lanlabel = new Label();
            lanlabel.Content = lanname;
            lanlabel.FontFamily = new FontFamily("Arial");
            lanlabel.FontSize = 14;
            lanlabel.Width = 130;
            lanlabel.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
            lanlabel.HorizontalAlignment = HorizontalAlignment.Left;
            lanlabel.VerticalAlignment = VerticalAlignment.Top;
            lanlabel.Margin = new Thickness(107, 8, 0, 0);

            // The palette is also tagged with the row name. lancolorBord_MouseUp looks for it
            // among the row's children by that Tag to make it visible; it starts hidden.
            Grid colorSelectPanel = new Grid();
            colorSelectPanel.Tag = lanname;
            colorSelectPanel.Width = 183;
            colorSelectPanel.Height = 17;
            ImageBrush btnbrush = new ImageBrush();
            Image btnimg = new Image();
            btnimg.Source = new BitmapImage(new Uri("images/monitor/color/colorbox_bg.png", UriKind.Relative));
            btnbrush.ImageSource = btnimg.Source;
            colorSelectPanel.Background = btnbrush;
            colorSelectPanel.HorizontalAlignment = HorizontalAlignment.Left;
            colorSelectPanel.VerticalAlignment = VerticalAlignment.Top;

            // Adds one 13x13 swatch per colorArray entry, laid out left to right 15 apart from x =
            // 2, so swatch i = 3 sits at x = 47. Each swatch has a hidden mask image at the same
            // spot, and both carry the row name as Tag so lantmpcolor_MouseUp can find the row
            // that owns them.
            for (int i = 0; i < colorArray.Count; i++)
            {
                Image btnone = new Image();
                btnone.Name = "_" + i;
                btnone.Width = 13;
                btnone.Height = 13;
                btnone.Tag = lanname;
                btnone.Source = new BitmapImage(new Uri(lancolorArray[i][1], UriKind.RelativeOrAbsolute));
                btnone.Margin = new Thickness(2 + (i * 15), 2, 0, 0);
                btnone.HorizontalAlignment = HorizontalAlignment.Left;
                btnone.VerticalAlignment = VerticalAlignment.Top;
                btnone.MouseDown += lantmpcolor_MouseDown;
                btnone.MouseEnter += lantmpcolor_MouseEnter;
                btnone.MouseLeave += lantmpcolor_MouseLeave;
                btnone.MouseUp += lantmpcolor_MouseUp;

                Image btnonemask = new Image();
                btnonemask.Name = "mask_" + i;
                btnonemask.Width = 13;
                btnonemask.Height = 13;
                btnonemask.Tag = lanname;
                btnonemask.Source = new BitmapImage(new Uri("images/monitor/color/colorbox_mask.png", UriKind.Relative));
                btnonemask.Margin = new Thickness(2 + (i * 15), 2, 0, 0);
                btnonemask.HorizontalAlignment = HorizontalAlignment.Left;
                btnonemask.VerticalAlignment = VerticalAlignment.Top;
                btnonemask.Visibility = Visibility.Hidden;

                colorSelectPanel.Children.Add(btnone);
                colorSelectPanel.Children.Add(btnonemask);
            }
            colorSelectPanel.Visibility = Visibility.Hidden;
            colorSelectPanel.Margin = new Thickness(50, 25, 0, 0);
            colorSelectPanel.MouseLeave += colorSelectPanel_MouseLeave;

            // The palette is added as the last child, so when shown it is drawn over the box, icon
            // and label it overlaps.
            lanlist.Children.Add(lancolorbox);
            lanlist.Children.Add(lanimg);
            lanlist.Children.Add(lanlabel);
            lanlist.Children.Add(colorSelectPanel);
            lan_Monitor_list.Children.Add(lanlist);
        }

        /// <summary>
        /// Applies a released palette swatch to its row. The row whose colorbox Tag equals the
        /// swatch's Tag (the row name) takes the swatch's image. That row's Tags[2] is then set to
        /// the id of the lancolorArray entry whose path matches the image.
        /// </summary>
        private void lantmpcolor_MouseUp(object sender, MouseButtonEventArgs e)
        {
            string[] Tags = null;
            for (int i = 0; i < lan_Monitor_list.Children.Count; i++)
            {
                if (lan_Monitor_list.Children[i] is Grid)
                {
                    Grid thisGrid = (Grid)lan_Monitor_list.Children[i];

                    // Every Grid in lan_Monitor_list must carry an enumerable Tag, as addLanItems
                    // gives it. The Tag is copied into a new string[], so changes to Tags reach
                    // the row only through the assignment back to Tag below, which is made only
                    // for the matching row.
                    Tags = ((IEnumerable)((Grid)lan_Monitor_list.Children[i]).Tag).Cast<object>().Select(x => x.ToString()).ToArray();

                    for (int j = 0; j < thisGrid.Children.Count; j++)
                    {
                        if (thisGrid.Children[j] is Image)
                        {
                            if (((Image)thisGrid.Children[j]).Name == "colorbox")
                            {
                                if (((Image)sender).Tag.ToString() == ((Image)thisGrid.Children[j]).Tag.ToString())
                                {
                                    if (((Image)sender).Source != null)
                                    {
                                        ((Image)thisGrid.Children[j]).Source = ((Image)sender).Source;
                                        // Turns the swatch's source text into the form stored in
                                        // field 1 of lancolorArray. The text is cut after its last
                                        // ',', split on '/', and the non-empty segments are joined
                                        // again. Text ending in ",,,/a/b.png" becomes "a/b.png";
                                        // text without a ',' is used whole.
                                        string[] senderSource = ((Image)sender).Source.ToString().Split(',');
                                        string[] senderImgName = senderSource[senderSource.Length - 1].Split('/');
                                        string realImgName = null;
                                        for (int k = 0; k < senderImgName.Length; k++)
                                        {
                                            if (senderImgName[k] != "")
                                            {
                                                if (k < (senderImgName.Length - 1))
                                                {
                                                    realImgName = realImgName + senderImgName[k] + "/";
                                                }
                                                else
                                                {
                                                    realImgName = realImgName + senderImgName[k];
                                                }
                                            }
                                        }
                                        // If no entry's path matches, Tags[2] keeps its previous
                                        // id while the box already shows the new image.
                                        for (int k = 0; k < lancolorArray.Count; k++)
                                        {
                                            if (lancolorArray[k][1] == realImgName)
                                            {
                                                Tags[2] = lancolorArray[k][3];
                                                break;
                                            }
                                        }

                                        ((Grid)lan_Monitor_list.Children[i]).Tag = Tags;
                                    }

                                }

                            }

                        }
                    }
                }
            }

        }

        private void lantmpcolor_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void lantmpcolor_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void lantmpcolor_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Opens the palette for the row whose color box was released. The row is found by Tags[0]
        /// equal to the box's Tag, and each child Grid of that row tagged with the same name is
        /// made visible.
        /// </summary>
        private void lancolorBord_MouseUp(object sender, MouseButtonEventArgs e)
        {
            for (int i = 0; i < lan_Monitor_list.Children.Count; i++)
            {
                if (lan_Monitor_list.Children[i] is Grid)
                {
                    Grid thisGrid = (Grid)lan_Monitor_list.Children[i];

                    string[] Tags = ((IEnumerable)((Grid)lan_Monitor_list.Children[i]).Tag).Cast<object>().Select(x => x.ToString()).ToArray();
                    if (Tags[0] == ((Image)sender).Tag.ToString())
                    {
                        for (int j = 0; j < thisGrid.Children.Count; j++)
                        {
                            if (thisGrid.Children[j] is Grid)
                            {
                                if (((Grid)thisGrid.Children[j]).Tag.ToString() == Tags[0])
                                {
                                    ((Grid)thisGrid.Children[j]).Visibility = Visibility.Visible;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void lancolorBord_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void lancolorBord_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void lancolorBord_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Toggles a row's selected flag in Tags[1]. Deselecting sets field 1 of every
        /// LanmonitorChartList entry with that name to "0" but removes nothing. Selecting appends a
        /// new entry of name, "1" and the color id in Tags[2]. So a row that is selected,
        /// deselected and selected again has two entries, the older one marked "0". The background
        /// is not repainted here.
        /// </summary>
        private void lan_monitor_list_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Grid lstb = (Grid)sender;
            string[] Tags = ((IEnumerable)((Grid)sender).Tag).Cast<object>().Select(x => x.ToString()).ToArray();
            if (Tags[1] == "1")
            {
                Tags[1] = "0";

                for (int i = 0; i < LanmonitorChartList.Count; i++)
                {
                    if (LanmonitorChartList[i][0].ToString() == Tags[0])
                    {
                        LanmonitorChartList[i][1] = "0";
                    }
                }
                lstb.Tag = Tags;
            }
            else
            {
                Tags[1] = "1";
                object[] LanDiscription = new object[3];
                LanDiscription[0] = Tags[0];
                LanDiscription[1] = Tags[1];
                LanDiscription[2] = Tags[2];
                LanmonitorChartList.Add(LanDiscription);
                lstb.Tag = Tags;
            }
        }

        /// <summary>
        /// Hover feedback for unselected rows only: leaving shows focus_n. A row whose Tags[1] is
        /// "1" keeps its selected background through leave, enter and press.
        /// </summary>
        private void lan_monitor_list_MouseLeave(object sender, MouseEventArgs e)
        {
            Grid lstb = (Grid)sender;
            string[] Tags = ((IEnumerable)((Grid)sender).Tag).Cast<object>().Select(x => x.ToString()).ToArray();
            if (Tags[1] != "1")
            {
                ImageBrush ibrush = new ImageBrush();
                Image imgbrush = new Image();
                imgbrush.Source = new BitmapImage(new Uri("images/monitor/list/focus_n.png", UriKind.Relative));
                ibrush.ImageSource = imgbrush.Source;

                lstb.Background = ibrush;
            }
        }

        /// <summary>
        /// Entering an unselected row shows focus_o.
        /// </summary>
        private void lan_monitor_list_MouseEnter(object sender, MouseEventArgs e)
        {
            Grid lstb = (Grid)sender;
            string[] Tags = ((IEnumerable)((Grid)sender).Tag).Cast<object>().Select(x => x.ToString()).ToArray();
            if (Tags[1] != "1")
            {
                ImageBrush ibrush = new ImageBrush();
                Image imgbrush = new Image();
                imgbrush.Source = new BitmapImage(new Uri("images/monitor/list/focus_o.png", UriKind.Relative));
                ibrush.ImageSource = imgbrush.Source;

                lstb.Background = ibrush;
            }
        }

        /// <summary>
        /// Pressing an unselected row shows focus_d before the release toggles its flag.
        /// </summary>
        private void lan_monitor_list_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Grid lstb = (Grid)sender;
            string[] Tags = ((IEnumerable)((Grid)sender).Tag).Cast<object>().Select(x => x.ToString()).ToArray();
            if (Tags[1] != "1")
            {
                ImageBrush ibrush = new ImageBrush();
                Image imgbrush = new Image();
                imgbrush.Source = new BitmapImage(new Uri("images/monitor/list/focus_d.png", UriKind.Relative));
                ibrush.ImageSource = imgbrush.Source;

                lstb.Background = ibrush;
            }
        }

    }
}
