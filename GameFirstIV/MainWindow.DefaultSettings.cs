/*
 * Restores the per-application settings shown in the main window's app list and drives the look of
 * the four sort-column headers. resetFunction unless modeselect is "auto", it re-applies each
 * row's priority ComboBox from the active profile's list, or for the "user" profile it empties the
 * stored lists first. It then sets every speed slider to its maximum, empties the two speed log
 * files, unblocks every app, resets the block icons and clears a flag in applicationListData. The
 * sort handlers swap icons and label colours for hover and press, and a release sets sort_mode,
 * which sortmode_selected_function uses to highlight one header and reset the rest.
 */
using System;
using System.Threading;
using System.Windows;
using System.IO.Ports;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Security.Cryptography;
using Forms = System.Windows.Forms;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;

using System.Timers;

using Process = System.Diagnostics.Process;
using Timer = System.Timers.Timer;
using System.Management;

namespace GameFirst_IV_3
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Works only on direct children of app_list_panel that are Grid rows, and reads each row's
        /// Tag as the application key. Profile-specific priorities are applied first, then the
        /// speed, speed-log and block steps run for every profile, including "auto" and
        /// unrecognised profile names.
        /// </summary>
        private void resetFunction()
        {
            // In "auto" mode the whole priority switch is skipped, so ComboBox selections are left
            // as they are, but the steps after the switch still run.
            if(modeselect !="auto")
            {
                // Any profileselect other than the four listed cases falls into default and leaves
                // priorities untouched.
                switch (profileselect)
                {
                    case "game":
                        // loadprofile runs before the loop, and the loop then reads gamemode_List,
                        // so that list must be filled by the time loadprofile returns.
                        loadprofile();

                        // changeTab is true only while the selections below are being set and goes
                        // back to false after the last row, so any code that reads it during this
                        // loop sees it raised.
                        changeTab = true;
                        // A child that is not a Grid is skipped. A Grid whose Tag is null makes
                        // Tag.ToString() throw, and nothing in this method catches that.
                        for (int o = 0; o < app_list_panel.Children.Count; o++)
                        {
                            if (app_list_panel.Children[o] is Grid)
                            {
                                Grid appgrid = (Grid)app_list_panel.Children[o];

                                // Each entry in gamemode_List is a semicolon-separated string: the
                                // first field is matched to the row's Tag, and the second is a
                                // 1-based priority.
                                if (gamemode_List.Count > 0)
                                {
                                    string[] gmlist = null;
                                    bool insideList = false;
                                    // Linear search that stops at the first match, so if two
                                    // entries share a name, only the earlier one counts. After a
                                    // break, gmlist still holds the fields of the matching entry,
                                    // and the select step below reads them.
                                    for (int gm = 0; gm < gamemode_List.Count; gm++)
                                    {
                                        gmlist = gamemode_List[gm].Split(';');
                                        // Exact, case-sensitive comparison. An entry with no ';'
                                        // still splits into one field and can match, but reading
                                        // gmlist[1] below then throws.
                                        if (appgrid.Tag.ToString() == gmlist[0])
                                        {
                                            insideList = true;
                                            break;
                                        }
                                    }

                                    if (insideList == true)
                                    {
                                        // The stored priority is 1-based and Items is 0-based, so
                                        // "app;1" selects Items[0] and "app;3" selects Items[2]. A
                                        // non-numeric second field makes Convert.ToInt32 throw,
                                        // and a value of 0 or above the item count makes the
                                        // indexer throw.
                                        for (int i = 0; i < appgrid.Children.Count; i++)
                                        {
                                            if (appgrid.Children[i] is ComboBox)
                                            {
                                                if (((ComboBox)appgrid.Children[i]).Name == "priorityCB")
                                                {
                                                    ((ComboBox)appgrid.Children[i]).SelectedItem = ((ComboBox)appgrid.Children[i]).Items[Convert.ToInt32(gmlist[1]) - 1];
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A row with no entry in the list gets Items[2], the same
                                        // item a stored priority of 3 would select.
                                        for (int i = 0; i < appgrid.Children.Count; i++)
                                        {
                                            if (appgrid.Children[i] is ComboBox)
                                            {
                                                if (((ComboBox)appgrid.Children[i]).Name == "priorityCB")
                                                {
                                                    ((ComboBox)appgrid.Children[i]).SelectedItem = ((ComboBox)appgrid.Children[i]).Items[2];
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // With an empty list, every row gets Items[2] without any
                                    // search.
                                    for (int i = 0; i < appgrid.Children.Count; i++)
                                    {
                                        if (appgrid.Children[i] is ComboBox)
                                        {
                                            if (((ComboBox)appgrid.Children[i]).Name == "priorityCB")
                                            {
                                                ((ComboBox)appgrid.Children[i]).SelectedItem = ((ComboBox)appgrid.Children[i]).Items[2];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Lowered only after every row has been processed. An exception thrown
                        // inside the loop would leave it true.
                        changeTab = false;
                        break;

                    case "media":
                        // Same steps as the game case, reading mediamode_List. Entries use the
                        // same "name;priority" layout and 1-based rule, so "app;2" selects
                        // Items[1].
                        loadprofile();

                        changeTab = true;
                        for (int o = 0; o < app_list_panel.Children.Count; o++)
                        {
                            if (app_list_panel.Children[o] is Grid)
                            {
                                Grid appgrid = (Grid)app_list_panel.Children[o];

                                if (mediamode_List.Count > 0)
                                {
                                    string[] mmlist = null;
                                    bool insideList = false;
                                    for (int gm = 0; gm < mediamode_List.Count; gm++)
                                    {
                                        mmlist = mediamode_List[gm].Split(';');
                                        if (appgrid.Tag.ToString() == mmlist[0])
                                        {
                                            insideList = true;
                                            break;
                                        }
                                    }

                                    if (insideList == true)
                                    {
                                        for (int i = 0; i < appgrid.Children.Count; i++)
                                        {
                                            if (appgrid.Children[i] is ComboBox)
                                            {
                                                if (((ComboBox)appgrid.Children[i]).Name == "priorityCB")
                                                {
                                                    ((ComboBox)appgrid.Children[i]).SelectedItem = ((ComboBox)appgrid.Children[i]).Items[Convert.ToInt32(mmlist[1]) - 1];
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0; i < appgrid.Children.Count; i++)
                                        {
                                            if (appgrid.Children[i] is ComboBox)
                                            {
                                                if (((ComboBox)appgrid.Children[i]).Name == "priorityCB")
                                                {
                                                    ((ComboBox)appgrid.Children[i]).SelectedItem = ((ComboBox)appgrid.Children[i]).Items[2];
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < appgrid.Children.Count; i++)
                                    {
                                        if (appgrid.Children[i] is ComboBox)
                                        {
                                            if (((ComboBox)appgrid.Children[i]).Name == "priorityCB")
                                            {
                                                ((ComboBox)appgrid.Children[i]).SelectedItem = ((ComboBox)appgrid.Children[i]).Items[2];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        changeTab = false;
                        break;

                    case "file":
                        // Same steps again, reading filemode_List. Rows with no entry, or all rows
                        // when the list is empty, get Items[2].
                        loadprofile();

                        changeTab = true;
                        for (int o = 0; o < app_list_panel.Children.Count; o++)
                        {
                            if (app_list_panel.Children[o] is Grid)
                            {
                                Grid appgrid = (Grid)app_list_panel.Children[o];

                                if (filemode_List.Count > 0)
                                {
                                    string[] fmlist = null;
                                    bool insideList = false;
                                    for (int gm = 0; gm < filemode_List.Count; gm++)
                                    {
                                        fmlist = filemode_List[gm].Split(';');
                                        if (appgrid.Tag.ToString() == fmlist[0])
                                        {
                                            insideList = true;
                                            break;
                                        }
                                    }

                                    if (insideList == true)
                                    {
                                        for (int i = 0; i < appgrid.Children.Count; i++)
                                        {
                                            if (appgrid.Children[i] is ComboBox)
                                            {
                                                if (((ComboBox)appgrid.Children[i]).Name == "priorityCB")
                                                {
                                                    ((ComboBox)appgrid.Children[i]).SelectedItem = ((ComboBox)appgrid.Children[i]).Items[Convert.ToInt32(fmlist[1]) - 1];
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0; i < appgrid.Children.Count; i++)
                                        {
                                            if (appgrid.Children[i] is ComboBox)
                                            {
                                                if (((ComboBox)appgrid.Children[i]).Name == "priorityCB")
                                                {
                                                    ((ComboBox)appgrid.Children[i]).SelectedItem = ((ComboBox)appgrid.Children[i]).Items[2];
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < appgrid.Children.Count; i++)
                                    {
                                        if (appgrid.Children[i] is ComboBox)
                                        {
                                            if (((ComboBox)appgrid.Children[i]).Name == "priorityCB")
                                            {
                                                ((ComboBox)appgrid.Children[i]).SelectedItem = ((ComboBox)appgrid.Children[i]).Items[2];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        changeTab = false;
                        break;

                    // No loadprofile call here. The user profile's stored data is wiped instead,
                    // and then the same priority loop runs over the now-empty list.
                    case "user":
                        try
                        {
                            // Passing false as the append argument truncates the file, and writing
                            // one empty line leaves only a line terminator, so the file exists but
                            // holds no entries.
                            StreamWriter userlistData = new StreamWriter("database\\Userqos_list.log", false);
                            userlistData.WriteLine("");
                            userlistData.Close();

                            StreamWriter qoslistData = new StreamWriter("database\\qos_list.log", false);
                            qoslistData.WriteLine("");
                            qoslistData.Close();

                            // The in-memory lists are cleared only when both file writes succeed,
                            // because an exception from either StreamWriter jumps straight to the
                            // catch and skips these two calls.
                            qosData.Clear();
                            usermode_List.Clear();

                        }
                        catch (Exception) { }

                        // If the try block failed before usermode_List.Clear, the old entries are
                        // still there and rows are matched against them. On success the count is
                        // 0, so every row gets Items[2].
                        changeTab = true;
                        for (int o = 0; o < app_list_panel.Children.Count; o++)
                        {
                            if (app_list_panel.Children[o] is Grid)
                            {
                                Grid appgrid = (Grid)app_list_panel.Children[o];

                                // Only reachable with a non-empty list when the clearing above was
                                // skipped, as the previous note explains.
                                if (usermode_List.Count > 0)
                                {
                                    string[] umlist = null;
                                    bool insideList = false;
                                    for (int gm = 0; gm < usermode_List.Count; gm++)
                                    {
                                        umlist = usermode_List[gm].Split(';');
                                        if (appgrid.Tag.ToString() == umlist[0])
                                        {
                                            insideList = true;
                                            break;
                                        }
                                    }

                                    if (insideList == true)
                                    {
                                        for (int i = 0; i < appgrid.Children.Count; i++)
                                        {
                                            if (appgrid.Children[i] is ComboBox)
                                            {
                                                if (((ComboBox)appgrid.Children[i]).Name == "priorityCB")
                                                {
                                                    ((ComboBox)appgrid.Children[i]).SelectedItem = ((ComboBox)appgrid.Children[i]).Items[Convert.ToInt32(umlist[1]) - 1];
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int i = 0; i < appgrid.Children.Count; i++)
                                        {
                                            if (appgrid.Children[i] is ComboBox)
                                            {
                                                if (((ComboBox)appgrid.Children[i]).Name == "priorityCB")
                                                {
                                                    ((ComboBox)appgrid.Children[i]).SelectedItem = ((ComboBox)appgrid.Children[i]).Items[2];
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < appgrid.Children.Count; i++)
                                    {
                                        if (appgrid.Children[i] is ComboBox)
                                        {
                                            if (((ComboBox)appgrid.Children[i]).Name == "priorityCB")
                                            {
                                                ((ComboBox)appgrid.Children[i]).SelectedItem = ((ComboBox)appgrid.Children[i]).Items[2];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        changeTab = false;
                        break;
                    // Unknown profile names change nothing here but still go on to the steps
                    // below.
                    default:
                        break;
                }
            }

            //speed slider
            for (int i = 0; i < app_list_panel.Children.Count; i++)
            {
                // Every Slider that is a direct child of a row is set to its own Maximum, whatever
                // its range. A slider nested deeper inside the row is not reached.
                if (app_list_panel.Children[i] is Grid)
                {
                    Grid appgrid = (Grid)app_list_panel.Children[i];
                    for (int j = 0; j < appgrid.Children.Count; j++)
                    {
                        if (appgrid.Children[j] is Slider)
                        {
                            Slider speedSlider = (Slider)appgrid.Children[j];
                            // A slider with Maximum 100 ends at 100. The value is taken from each
                            // slider, not from a shared constant.
                            speedSlider.Value = speedSlider.Maximum;

                        }
                    }
                }
            }


            // Each file is rewritten only if it already exists, so a missing speed log is not
            // created here. Any I/O exception is swallowed and the block reset below still runs.
            try
            {
                if (File.Exists("database\\setspeed_list_down.log"))
                {
                    // The single-argument constructor overwrites the file. In WriteLine("", false)
                    // the false is a format argument, not an append flag, so one empty line is
                    // written.
                    StreamWriter setspeeddownlist = new StreamWriter("database\\setspeed_list_down.log");
                    setspeeddownlist.WriteLine("", false);
                    setspeeddownlist.Close();
                }

                if (File.Exists("database\\setspeed_list_up.log"))
                {
                    StreamWriter setspeeduplist = new StreamWriter("database\\setspeed_list_up.log");
                    setspeeduplist.WriteLine("", false);
                    setspeeduplist.Close();
                }
            }
            catch { }
            //App Bolck function
            for (int o = 0; o < app_list_panel.Children.Count; o++)
            {
                // Unblocks every row and resets the block icon, whatever the current block state
                // is.
                if (app_list_panel.Children[o] is Grid)
                {
                    Grid appgrid = (Grid)app_list_panel.Children[o];

                    string programName = appgrid.Tag.ToString();

                    for (int i = 0; i < appgrid.Children.Count; i++)
                    {
                        // Called inside the child loop, so a row with five children calls
                        // blockAppFunction(false, name) five times with the same arguments, and a
                        // row with no children never calls it.
                        blockAppFunction(false,appgrid.Tag.ToString());

                        if (appgrid.Children[i] is Image)
                        {
                            // Checked before ToString because an Image child may have no Tag. Only
                            // the Image tagged "blockbtn" gets its source reset to the normal
                            // icon.
                            if(((Image)appgrid.Children[i]).Tag != null)
                            {
                                if (((Image)appgrid.Children[i]).Tag.ToString() == "blockbtn")
                                {
                                    ((Image)appgrid.Children[i]).Source = new BitmapImage(new Uri("images/application/block/block_n.png", UriKind.RelativeOrAbsolute));
                                }
                            }
                        }
                    }
                }
            }
            // Sets the fourth element of every applicationListData entry to false, after the UI
            // rows have been reset.
            for (int i = 0; i < applicationListData.Count; i++)
            {
                applicationListData[i][3] = false;
            }
        }

        /// <summary>
        /// Blocks the calling thread for 1000 ms and then re-enables both the reset button and its
        /// label. Touching these controls requires the thread that owns them.
        /// </summary>
        private void restartResetbtn()
        {
            // Any other work on this thread waits for the full second before the controls become
            // usable again.
            Thread.Sleep(1000);
            reset_btn.IsEnabled = true;
            reset_btn_label.IsEnabled = true;
        }
        //Sorting

        #region SortFunction
        void sort_name_down(object sender, MouseButtonEventArgs e)
        {
            // The guard means a press on the header that is already the active sort does nothing,
            // so its selected look stays. The other handlers use the same guard.
            if (sort_mode != "name")
            {
                // Pressed state: the "_d" image with the light #c8c8c8 label, which is also the
                // look sortmode_selected_function gives the active header.
                sort_by_name.Source = new BitmapImage(new Uri("images/application/sort/name/sort_name_d.png", UriKind.RelativeOrAbsolute));
                sort_by_name_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
            }
        }
        /// <summary>
        /// Hover shows the "_o" image. The label keeps #525252, the same colour as the normal
        /// state, so only the icon changes on hover.
        /// </summary>
        void sort_name_enter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sort_mode != "name")
            {
                sort_by_name.Source = new BitmapImage(new Uri("images/application/sort/name/sort_name_o.png", UriKind.RelativeOrAbsolute));
                sort_by_name_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));
            }
        }
        /// <summary>
        /// Leaving an inactive header restores the "_n" image and the #525252 label. This also
        /// undoes a press look if the mouse leaves before the button is released.
        /// </summary>
        void sort_name_leave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sort_mode != "name")
            {
                sort_by_name.Source = new BitmapImage(new Uri("images/application/sort/name/sort_name_n.png", UriKind.RelativeOrAbsolute));
                sort_by_name_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));
            }
        }
        /// <summary>
        /// The release both selects the column and repaints all four headers. For name, no sort
        /// routine is called from here.
        /// </summary>
        void sort_name_up(object sender, MouseButtonEventArgs e)
        {
            sort_mode = "name";
            sortmode_selected_function();
        }

        /// <summary>
        /// Priority header press, same pattern and colours as the name header, guarded on sort_mode
        /// "priority".
        /// </summary>
        void sort_priority_down(object sender, MouseButtonEventArgs e)
        {
            if (sort_mode != "priority")
            {
                sort_by_priority.Source = new BitmapImage(new Uri("images/application/sort/priority/sort_priority_d.png", UriKind.RelativeOrAbsolute));
                sort_by_priority_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
            }
        }
        void sort_priority_enter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sort_mode != "priority")
            {
                sort_by_priority.Source = new BitmapImage(new Uri("images/application/sort/priority/sort_priority_o.png", UriKind.RelativeOrAbsolute));
                sort_by_priority_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));
            }
        }
        void sort_priority_leave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sort_mode != "priority")
            {
                sort_by_priority.Source = new BitmapImage(new Uri("images/application/sort/priority/sort_priority_n.png", UriKind.RelativeOrAbsolute));
                sort_by_priority_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));
            }
        }
        /// <summary>
        /// Like the name release, selecting priority only updates the headers. sortfunction2 is not
        /// called for this mode.
        /// </summary>
        void sort_priority_up(object sender, MouseButtonEventArgs e)
        {
            sort_mode = "priority";
            sortmode_selected_function();
        }

        /// <summary>
        /// Download header press, guarded on sort_mode "download". The handlers are tied to this
        /// header only by these names.
        /// </summary>
        void sort_download_down(object sender, MouseButtonEventArgs e)
        {
            if (sort_mode != "download")
            {
                sort_by_download.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_d.png", UriKind.RelativeOrAbsolute));
                sort_by_download_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
            }
        }
        void sort_download_enter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sort_mode != "download")
            {
                sort_by_download.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_o.png", UriKind.RelativeOrAbsolute));
                sort_by_download_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));
            }
        }
        void sort_download_leave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sort_mode != "download")
            {
                sort_by_download.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_n.png", UriKind.RelativeOrAbsolute));
                sort_by_download_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));
            }
        }
        /// <summary>
        /// Selecting download repaints the headers and then runs sortfunction2 through
        /// sortmode_selected_function.
        /// </summary>
        void sort_download_up(object sender, MouseButtonEventArgs e)
        {
            sort_mode = "download";
            sortmode_selected_function();
        }

        /// <summary>
        /// Upload header press, same pattern, guarded on sort_mode "upload".
        /// </summary>
        void sort_upload_down(object sender, MouseButtonEventArgs e)
        {
            if (sort_mode != "upload")
            {
                sort_by_upload.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_d.png", UriKind.RelativeOrAbsolute));
                sort_by_upload_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));
            }
        }
        void sort_upload_enter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sort_mode != "upload")
            {
                sort_by_upload.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_o.png", UriKind.RelativeOrAbsolute));
                sort_by_upload_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));
            }
        }
        void sort_upload_leave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (sort_mode != "upload")
            {
                sort_by_upload.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_n.png", UriKind.RelativeOrAbsolute));
                sort_by_upload_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));
            }
        }
        /// <summary>
        /// Selecting upload also reaches sortfunction2, the same routine the download case calls.
        /// </summary>
        void sort_upload_up(object sender, MouseButtonEventArgs e)
        {
            sort_mode = "upload";
            sortmode_selected_function();
        }

        /// <summary>
        /// Gives exactly one header the pressed look ("_d" image, #c8c8c8 label) and the other
        /// three the normal look ("_n", #525252). Because the hover and press handlers ignore the
        /// active header, this look stays until another header is released.
        /// </summary>
        void sortmode_selected_function()
        {
            // A sort_mode value not listed here matches no case, so no header is repainted and no
            // sort runs.
            switch (sort_mode)
            {
                #region sort by name
                case "name":
                    // Each case repaints all four headers rather than only the previous one, so
                    // the result does not depend on which mode was active before.
                    sort_by_name.Source = new BitmapImage(new Uri("images/application/sort/name/sort_name_d.png", UriKind.RelativeOrAbsolute));
                    sort_by_name_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));

                    sort_by_priority.Source = new BitmapImage(new Uri("images/application/sort/priority/sort_priority_n.png", UriKind.RelativeOrAbsolute));
                    sort_by_priority_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));

                    sort_by_download.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_n.png", UriKind.RelativeOrAbsolute));
                    sort_by_download_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));

                    sort_by_upload.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_n.png", UriKind.RelativeOrAbsolute));
                    sort_by_upload_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));
                    break;
                #endregion

                #region sort by priority
                case "priority":
                    // Priority case: only the priority header gets the pressed look. Like the name
                    // case, it ends without calling any sort routine.
                    sort_by_name.Source = new BitmapImage(new Uri("images/application/sort/name/sort_name_n.png", UriKind.RelativeOrAbsolute));
                    sort_by_name_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));

                    sort_by_priority.Source = new BitmapImage(new Uri("images/application/sort/priority/sort_priority_d.png", UriKind.RelativeOrAbsolute));
                    sort_by_priority_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));

                    sort_by_download.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_n.png", UriKind.RelativeOrAbsolute));
                    sort_by_download_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));

                    sort_by_upload.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_n.png", UriKind.RelativeOrAbsolute));
                    sort_by_upload_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));
                    break;
                #endregion

                #region sort by download
                case "download":
                    sort_by_name.Source = new BitmapImage(new Uri("images/application/sort/name/sort_name_n.png", UriKind.RelativeOrAbsolute));
                    sort_by_name_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));

                    sort_by_priority.Source = new BitmapImage(new Uri("images/application/sort/priority/sort_priority_n.png", UriKind.RelativeOrAbsolute));
                    sort_by_priority_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));

                    sort_by_download.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_d.png", UriKind.RelativeOrAbsolute));
                    sort_by_download_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));

                    sort_by_upload.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_n.png", UriKind.RelativeOrAbsolute));
                    sort_by_upload_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));

                    // sortfunction2 runs after the headers are repainted. sort_mode is already
                    // "download" at this point, so the routine can read the current mode.
                    sortfunction2();
                    break;
                #endregion
                #region sort by upload
                case "upload":
                    sort_by_name.Source = new BitmapImage(new Uri("images/application/sort/name/sort_name_n.png", UriKind.RelativeOrAbsolute));
                    sort_by_name_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));

                    sort_by_priority.Source = new BitmapImage(new Uri("images/application/sort/priority/sort_priority_n.png", UriKind.RelativeOrAbsolute));
                    sort_by_priority_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));

                    sort_by_download.Source = new BitmapImage(new Uri("images/application/sort/download/sort_download_n.png", UriKind.RelativeOrAbsolute));
                    sort_by_download_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#525252"));

                    sort_by_upload.Source = new BitmapImage(new Uri("images/application/sort/upload/sort_upload_d.png", UriKind.RelativeOrAbsolute));
                    sort_by_upload_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c8c8c8"));

                    // Same call as in the download case, with sort_mode now set to "upload".
                    sortfunction2();
                    break;
                    #endregion
            }

        }

        #endregion
    }
}
