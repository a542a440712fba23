/*
 * Drives the profile selector on the application tab, where each profile is a list of
 * "tag;priority" strings for apps. Hovering and pressing a profile button only swaps its image and
 * text colour until it is released. Releasing it calls loadprofile, which rewrites
 * database\qos_list.log from the list for the current mode and profile, and then click_*_btn,
 * which sets every app row's priorityCB combo box from the same list. Helpers load the five lists,
 * empty the temp folder, and clear the teaming list when an adapter's stored value no longer
 * matches. Another helper reads the chassis and baseboard via WMI.
 */
using Microsoft.Win32;
using nfapinet;
using System;
using System.Drawing;
using System.IO;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
namespace GameFirst_IV_3
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /********** Control_Tab KeyFunctions **********/
        // [Profile_Group] Mediamode Mouse Action Functions
        private void mediamode_down(object sender, MouseButtonEventArgs e)
        {
            // Each profile button has three images: _d while pressed, _o while hovered and _n when
            // idle. All three handlers do nothing for the button that is already selected, so that
            // button keeps its _d image and red text.
            if (profileselect != "media")
            {
                // Set Button Image Source
                profile_media_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/MediaStreaming/media_d.png", UriKind.Relative));
                profile_media.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF981818");
            }
        }
        /// <summary>
        /// Hovering uses the _o image but the same red text as pressing, so enter and down differ
        /// only in the image.
        /// </summary>
        private void mediamode_enter(object sender, MouseEventArgs e)
        {
            if (profileselect != "media")
            {
                // Set Button Image Source
                profile_media_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/MediaStreaming/media_o.png", UriKind.Relative));
                profile_media.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF981818");
            }
        }
        /// <summary>
        /// Leaving drops the button back to _n and gray #FF333333, undoing either the hover or a
        /// press that ended outside the button.
        /// </summary>
        private void mediamode_leave(object sender, MouseEventArgs e)
        {
            if (profileselect != "media")
            {
                // Set Button Image Source
                profile_media_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/MediaStreaming/media_n.png", UriKind.Relative));
                profile_media.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF333333");
            }
        }
        private void mediamode_up(object sender, MouseButtonEventArgs e)
        {
            // The release does the actual switch, and it is skipped when media is already
            // selected, so clicking the active profile neither rewrites the log nor resets the
            // combo boxes.
            if (profileselect != "media")
            {
                // profileselect must change before loadprofile runs, because loadprofile picks the
                // list to write by switching on profileselect.
                profileselect = "media";
                // Set Button Image Source
                profile_game_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/Game/game_n.png", UriKind.Relative));
                profile_media_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/MediaStreaming/media_d.png", UriKind.Relative));
                profile_file_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/FileSharing/share_n.png", UriKind.Relative));
                profile_user_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/UserDefine/optimize_n.png", UriKind.Relative));
                profile_game.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF333333");
                profile_media.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF981818");
                profile_file.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF333333");
                profile_user.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF333333");
                // The log is written first and the combo boxes are updated after, both from
                // mediamode_List.
                loadprofile();
                click_mediamode_btn();
            }
        }
        /// <summary>
        /// Sets the title from the "profile_media" resource, then walks each Grid in app_list_panel
        /// and selects a priority in its priorityCB combo box. A Grid whose Tag matches the first
        /// field of a mediamode_List entry gets the priority from that entry. Any other Grid, or
        /// any Grid when the list is empty, gets the third item. Children that are not Grids are
        /// skipped.
        /// </summary>
        private void click_mediamode_btn()
        {
            title_name.Content = this.FindResource("profile_media").ToString();
            // changeTab is true only while the SelectedItem assignments below run and is set back
            // to false at the end. Code that reads it during those selection changes can tell that
            // they come from a profile switch.
            changeTab = true;
            for (int i = 0; i < app_list_panel.Children.Count; ++i)                     // Check every children of app list
            {
                if (app_list_panel.Children[i] is Grid)                                 // If children is a Grid
                {
                    Grid grid = (Grid)app_list_panel.Children[i];                       // Set this children as a Grid
                    // An empty list skips the search entirely and falls through to the default
                    // selection in the outer else.
                    if (mediamode_List.Count > 0)
                    {
                        string[] appinfo = null;
                        bool inProfile = false;
                        // The entries are scanned in order and the scan stops at the first one
                        // whose tag matches, so for duplicate tags the earlier entry wins. appinfo
                        // keeps that entry's fields for the selection below.
                        for (int p = 0; p < mediamode_List.Count; ++p)
                        {
                            appinfo = mediamode_List[p].Split(';');
                            // The Tag is compared as an exact, case-sensitive string against the
                            // text before the first ';'. The Tag must not be null, because
                            // ToString is called on it.
                            if (grid.Tag.ToString() == appinfo[0])
                            {
                                inProfile = true;
                                break;
                            }
                        }
                        if (inProfile)
                        {
                            for (int j = 0; j < grid.Children.Count; ++j)               // Check every Item in the Grid
                            {
                                if (grid.Children[j] is ComboBox)
                                {												// If the Item is a ComboBox
                                    // The stored priority is 1-based, so an entry "app;2" selects
                                    // Items[1] and "app;3" selects Items[2]. The value must be an
                                    // integer from 1 to the item count or the indexing throws.
                                    if (((ComboBox)grid.Children[j]).Name == "priorityCB")
                                    {												// If Name is "priorityCB"
                                        ((ComboBox)grid.Children[j]).SelectedItem = ((ComboBox)grid.Children[j]).Items[Convert.ToInt32(appinfo[1]) - 1];
                                    }
                                }
                            }	
                        }
                        else
                        {
                            // A Grid with no entry in the profile gets Items[2], the same item an
                            // entry with priority 3 would pick.
                            for (int j = 0; j < grid.Children.Count; ++j)               // Check every Item in the Grid
                            {
                                if (grid.Children[j] is ComboBox)
                                {                                               // If the Item is a ComboBox
                                    if (((ComboBox)grid.Children[j]).Name == "priorityCB")
                                    {                                               // If Name is "priorityCB"
                                        ((ComboBox)grid.Children[j]).SelectedItem = ((ComboBox)grid.Children[j]).Items[2];
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no entries at all, every Grid gets the default third item.
                        for (int j = 0; j < grid.Children.Count; ++j)               // Check every Item in the Grid
                        {
                            if (grid.Children[j] is ComboBox)
                            {                                               // If the Item is a ComboBox
                                if (((ComboBox)grid.Children[j]).Name == "priorityCB")
                                {                                               // If Name is "priorityCB"
                                    ((ComboBox)grid.Children[j]).SelectedItem = ((ComboBox)grid.Children[j]).Items[2];
                                }
                            }
                        }
                    }
                }
            }
            // Lowered only after every Grid has been visited.
            changeTab = false;
        }

        // [Profile_Group] Filemode Mouse Action Functions
        private void filemode_down(object sender, MouseButtonEventArgs e)
        {
            // The file-sharing button follows the same down, enter and leave image scheme as the
            // media button, using the share_d, share_o and share_n images.
            if (profileselect != "file")
            {
                // Set Button Image Source
                profile_file_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/FileSharing/share_d.png", UriKind.Relative));
                profile_file.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF981818");
            }
        }
        /// <summary>
        /// Hover shows share_o with red text, unless file is already the selected profile.
        /// </summary>
        private void filemode_enter(object sender, MouseEventArgs e)
        {
            if (profileselect != "file")
            {
                // Set Button Image Source
                profile_file_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/FileSharing/share_o.png", UriKind.Relative));
                profile_file.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF981818");
            }
        }
        /// <summary>
        /// Restores share_n and gray text when the pointer leaves an unselected button.
        /// </summary>
        private void filemode_leave(object sender, MouseEventArgs e)
        {
            if (profileselect != "file")
            {
                // Set Button Image Source
                profile_file_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/FileSharing/share_n.png", UriKind.Relative));
                profile_file.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF333333");
            }
        }
        private void filemode_up(object sender, MouseButtonEventArgs e)
        {
            // Switches to the file profile only if it is not already active. The later steps read
            // profileselect, so it is updated first.
            if (profileselect != "file")
            {
                profileselect = "file";
                // Set Button Image Source
                profile_game_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/Game/game_n.png", UriKind.Relative));
                profile_media_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/MediaStreaming/media_n.png", UriKind.Relative));
                profile_file_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/FileSharing/share_d.png", UriKind.Relative));
                profile_user_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/UserDefine/optimize_n.png", UriKind.Relative));
                profile_game.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF333333");
                profile_media.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF333333");
                profile_file.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF981818");
                profile_user.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF333333");
                // qos_list.log is rewritten from filemode_List before the combo boxes are set from
                // that same list.
                loadprofile();
                click_filemode_btn();
            }
        }
        /// <summary>
        /// Mirrors click_mediamode_btn but reads filemode_List and the "profile_file" resource
        /// title. Matching Grids take their stored 1-based priority and the rest take Items[2].
        /// </summary>
        private void click_filemode_btn()
        {
            title_name.Content = this.FindResource("profile_file").ToString();
            // Held true for the whole pass over the Grids so the selection changes made here can
            // be told apart from user choices.
            changeTab = true;
            for (int i = 0; i < app_list_panel.Children.Count; ++i)                     // Check every children of app list
            {
                if (app_list_panel.Children[i] is Grid)                                 // If children is a Grid
                {
                    Grid grid = (Grid)app_list_panel.Children[i];                       // Set this children as a Grid
                    if (filemode_List.Count > 0)
                    {
                        string[] appinfo = null;
                        bool inProfile = false;
                        // The first entry whose tag equals grid.Tag decides the priority. Later
                        // duplicates are never read.
                        for (int p = 0; p < filemode_List.Count; ++p)
                        {
                            appinfo = filemode_List[p].Split(';');
                            if (grid.Tag.ToString() == appinfo[0])
                            {
                                inProfile = true;
                                break;
                            }
                        }
                        if (inProfile)
                        {
                            for (int j = 0; j < grid.Children.Count; ++j)               // Check every Item in the Grid
                            {
                                if (grid.Children[j] is ComboBox)
                                {												// If the Item is a ComboBox
                                    // For example, an entry "x;1" selects Items[0], the first
                                    // priority item.
                                    if (((ComboBox)grid.Children[j]).Name == "priorityCB")
                                    {												// If Name is "priorityCB"
                                        ((ComboBox)grid.Children[j]).SelectedItem = ((ComboBox)grid.Children[j]).Items[Convert.ToInt32(appinfo[1]) - 1];
                                    }
                                }
                            }
                        }
                        else
                        {
                            // This Grid's Tag is not in filemode_List, so it gets the default
                            // third item.
                            for (int j = 0; j < grid.Children.Count; ++j)               // Check every Item in the Grid
                            {
                                if (grid.Children[j] is ComboBox)
                                {                                               // If the Item is a ComboBox
                                    if (((ComboBox)grid.Children[j]).Name == "priorityCB")
                                    {                                               // If Name is "priorityCB"
                                        ((ComboBox)grid.Children[j]).SelectedItem = ((ComboBox)grid.Children[j]).Items[2];
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // filemode_List is empty, so every Grid gets Items[2].
                        for (int j = 0; j < grid.Children.Count; ++j)               // Check every Item in the Grid
                        {
                            if (grid.Children[j] is ComboBox)
                            {                                               // If the Item is a ComboBox
                                if (((ComboBox)grid.Children[j]).Name == "priorityCB")
                                {                                               // If Name is "priorityCB"
                                    ((ComboBox)grid.Children[j]).SelectedItem = ((ComboBox)grid.Children[j]).Items[2];
                                }
                            }
                        }
                    }
                }
            }
            changeTab = false;
        }

        // [Profile_Group] Usermode Mouse Action Functions
        private void usermode_down(object sender, MouseButtonEventArgs e)
        {
            // The user-defined button uses the optimize_d, optimize_o and optimize_n images, under
            // the same rule that the selected button is left untouched.
            if (profileselect != "user")
            {
                // Set Button Image Source
                profile_user_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/UserDefine/optimize_d.png", UriKind.Relative));
                profile_user.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF981818");
            }
        }
        /// <summary>
        /// Hover image and red text apply only while user is not the active profile.
        /// </summary>
        private void usermode_enter(object sender, MouseEventArgs e)
        {
            if (profileselect != "user")
            {
                // Set Button Image Source
                profile_user_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/UserDefine/optimize_o.png", UriKind.Relative));
                profile_user.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF981818");
            }
        }
        /// <summary>
        /// Returns an unselected user button to its idle image and gray text.
        /// </summary>
        private void usermode_leave(object sender, MouseEventArgs e)
        {
            if (profileselect != "user")
            {
                // Set Button Image Source
                profile_user_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/UserDefine/optimize_n.png", UriKind.Relative));
                profile_user.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF333333");
            }
        }
        private void usermode_up(object sender, MouseButtonEventArgs e)
        {
            // Releasing the user button runs the same switch sequence as the other profiles,
            // setting profileselect before loadprofile reads it.
            if (profileselect != "user")
            {
                profileselect = "user";
                // Set Button Image Source
                profile_game_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/Game/game_n.png", UriKind.Relative));
                profile_media_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/MediaStreaming/media_n.png", UriKind.Relative));
                profile_file_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/FileSharing/share_n.png", UriKind.Relative));
                profile_user_btn.Source = new BitmapImage(new Uri(@"images/application/modeprofile/UserDefine/optimize_d.png", UriKind.Relative));
                profile_game.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF333333");
                profile_media.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF333333");
                profile_file.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF333333");
                profile_user.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF981818");
                // usermode_List goes to qos_list.log first, then drives the combo boxes.
                loadprofile();
                click_usermode_btn();
            }
        }
        /// <summary>
        /// Same matching as the media and file versions, driven by usermode_List and titled from
        /// the "profile_user" resource.
        /// </summary>
        private void click_usermode_btn()
        {
            title_name.Content = this.FindResource("profile_user").ToString();
            changeTab = true;
            for (int i = 0; i < app_list_panel.Children.Count; ++i)                     // Check every children of app list
            {
                if (app_list_panel.Children[i] is Grid)                                 // If children is a Grid
                {
                    Grid grid = (Grid)app_list_panel.Children[i];                       // Set this children as a Grid
                    if (usermode_List.Count > 0)
                    {
                        string[] appinfo = null;
                        bool inProfile = false;
                        // The scan stops at the first entry whose tag equals this Grid's Tag.
                        for (int p = 0; p < usermode_List.Count; ++p)
                        {
                            appinfo = usermode_List[p].Split(';');
                            if (grid.Tag.ToString() == appinfo[0])
                            {
                                inProfile = true;
                                break;
                            }
                        }
                        if (inProfile)
                        {
                            for (int j = 0; j < grid.Children.Count; ++j)               // Check every Item in the Grid
                            {
                                if (grid.Children[j] is ComboBox)
                                {												// If the Item is a ComboBox
                                    // Converts the 1-based stored priority to an item index. A
                                    // priority of 4 selects Items[3].
                                    if (((ComboBox)grid.Children[j]).Name == "priorityCB")
                                    {												// If Name is "priorityCB"
                                        ((ComboBox)grid.Children[j]).SelectedItem = ((ComboBox)grid.Children[j]).Items[Convert.ToInt32(appinfo[1]) - 1];
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No matching entry, so the third item is selected.
                            for (int j = 0; j < grid.Children.Count; ++j)               // Check every Item in the Grid
                            {
                                if (grid.Children[j] is ComboBox)
                                {                                               // If the Item is a ComboBox
                                    if (((ComboBox)grid.Children[j]).Name == "priorityCB")
                                    {                                               // If Name is "priorityCB"
                                        ((ComboBox)grid.Children[j]).SelectedItem = ((ComboBox)grid.Children[j]).Items[2];
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // An empty user profile leaves every Grid on Items[2].
                        for (int j = 0; j < grid.Children.Count; ++j)               // Check every Item in the Grid
                        {
                            if (grid.Children[j] is ComboBox)
                            {                                               // If the Item is a ComboBox
                                if (((ComboBox)grid.Children[j]).Name == "priorityCB")
                                {                                               // If Name is "priorityCB"
                                    ((ComboBox)grid.Children[j]).SelectedItem = ((ComboBox)grid.Children[j]).Items[2];
                                }
                            }
                        }
                    }
                }
            }
            changeTab = false;
        }

        /// <summary>
        /// Overwrites database\qos_list.log with one list entry per line, chosen by modeselect and
        /// profileselect. In "auto" mode automode_List is written whatever profile is selected. In
        /// "manual" mode the list of the selected profile is written. Any other modeselect or
        /// profileselect value leaves the file untouched. An empty list produces an empty file.
        /// </summary>
        private void loadprofile()
        {
            switch (modeselect)
            {
                // Any exception restarts the whole write, with a fresh truncating StreamWriter, so
                // the case only finishes once every line has been written and the file closed.
                // There is no limit on retries, so the caller waits as long as the file cannot be
                // written.
                case "auto":
                    while (true)
                    {
                        try
                        {
                            StreamWriter file = new StreamWriter(@"database\qos_list.log", false);
                            for (int i = 0; i < automode_List.Count; ++i)
                            {
                                file.WriteLine(automode_List[i]);
                            }
                            file.Close();
                            break;
                        }
                        catch
                        {
                            continue;
                        }
                    }
                    break;
                // In manual mode the file follows the selected profile button. The four cases
                // below differ only in the list they write.
                case "manual":
                    switch (profileselect)
                    {
                        // "game" writes gamemode_List, retrying the full write on any exception
                        // just as the auto case does.
                        case "game":
                            while (true)
                            {
                                try
                                {
                                    StreamWriter file = new StreamWriter(@"database\qos_list.log", false);
                                    for (int i = 0; i < gamemode_List.Count; ++i)
                                    {
                                        file.WriteLine(gamemode_List[i]);
                                    }
                                    file.Close();
                                    break;
                                }
                                catch
                                {
                                    continue;
                                }
                            }
                            break;
                        // "media" writes mediamode_List, so it must be set before mediamode_up
                        // calls this.
                        case "media":
                            while (true)
                            {
                                try
                                {
                                    StreamWriter file = new StreamWriter(@"database\qos_list.log", false);
                                    for (int i = 0; i < mediamode_List.Count; ++i)
                                    {
                                        file.WriteLine(mediamode_List[i]);
                                    }
                                    file.Close();
                                    break;
                                }
                                catch
                                {
                                    continue;
                                }
                            }
                            break;
                        // "file" writes filemode_List line by line.
                        case "file":
                            while (true)
                            {
                                try
                                {
                                    StreamWriter file = new StreamWriter(@"database\qos_list.log", false);
                                    for (int i = 0; i < filemode_List.Count; ++i)
                                    {
                                        file.WriteLine(filemode_List[i]);
                                    }
                                    file.Close();
                                    break;
                                }
                                catch
                                {
                                    continue;
                                }
                            }
                            break;
                        // "user" writes usermode_List line by line.
                        case "user":
                            while (true)
                            {
                                try
                                {
                                    StreamWriter file = new StreamWriter(@"database\qos_list.log", false);
                                    for (int i = 0; i < usermode_List.Count; ++i)
                                    {
                                        file.WriteLine(usermode_List[i]);
                                    }
                                    file.Close();
                                    break;
                                }
                                catch
                                {
                                    continue;
                                }
                            }
                            break;
                    }
                    break;
            }
        }

        // Get Profileinfo From Profileinfo database file 
        private void loadprofiledata()
        {
            // Replaces all five lists with those returned by defualtValue. loadprofile and the
            // click_*_btn methods read only these fields, so this must run before either is used.
            automode_List = defualtValue.getautomodeList();
            gamemode_List = defualtValue.getgamemodeList();
            mediamode_List = defualtValue.getmediamodeList();
            filemode_List = defualtValue.getfilemodeList();
            usermode_List = defualtValue.getusemodeList();
        }
        private void cleantmpdata()
        {
            // Deletes every file directly inside database/tmp/ and leaves subfolders alone.
            // GetFiles throws if the folder does not exist.
            DirectoryInfo di = new DirectoryInfo(@"database/tmp/");
            foreach (FileInfo file in di.GetFiles())
            {
                // Each deletion is retried until it succeeds, so the method returns only after
                // every listed file is gone.
                while (true)
                {
                    try
                    {
                        file.Delete();
                        break;
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
        }
        // If MAC changed, then clean teaming list file
        private void cleanteamingdata(bool mustclean)
        {
            // cleanflag starts true, so an empty or blank teaming list, or an empty
            // NetWorkCardInfo, ends with the file being cleared.
            bool cleanflag = true;
            // NetWorkCardInfo is read only while this handle is held. The finally block releases
            // it even when reading the file throws.
            networkcardinfoFlag.WaitOne();
            try
            {
                StreamReader readfile = new StreamReader(@"database/teaming_list.log");
                // The file is split on '\n', and each '\r' is removed from the row before it is
                // parsed, so files with either line ending parse alike.
                string[] row = readfile.ReadToEnd().Split('\n');
                readfile.Close();
                for (int i = 0; i < row.Length; ++i)
                {
                    if (row[i] != "")
                    {
                        // A non-blank row is read as ';'-separated fields, where field 1 is
                        // compared with a card's element 2 and field 2 with its element 3. A row
                        // with fewer than three fields throws and lands in the catch.
                        string[] rows = System.Text.RegularExpressions.Regex.Replace(row[i], @"\r", string.Empty).Split(';');
                        for (int j = 0; j < NetWorkCardInfo.Count; ++j)
                        {
                            // The loop looks for the first card whose element 3 equals the row's
                            // field 2, and a card that does not match sets cleanflag to false and
                            // moves on.
                            if (NetWorkCardInfo[j][3] == rows[2])
                            {
                                // Given a row "a;X;K", if a card has element 3 equal to "K" and
                                // element 2 equal to "X", the row is kept. If element 2 differs,
                                // cleanflag becomes true and the file will be cleared.
                                if (NetWorkCardInfo[j][2] == rows[1])
                                {
                                    cleanflag = false;
                                    break;
                                }
                                else
                                {
                                    cleanflag = true;
                                    break;
                                }
                            }
                            else
                            {
                                // If no card matches the row's field 2 at all, cleanflag ends
                                // false for that row, so unknown entries do not trigger clearing.
                                cleanflag = false;
                            }
                        }
                        // The first row that calls for clearing stops the scan, and later rows are
                        // not checked.
                        if (cleanflag)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A missing or unreadable file, or a malformed row, counts as a reason to clear.
                cleanflag = true;
            }
            finally
            {
                networkcardinfoFlag.ReleaseMutex();
            }

            // mustclean forces the clear regardless of what the scan found. Both operands are
            // plain bools, so | gives the same result as ||.
            if (cleanflag|mustclean)
            {
                StreamWriter writefile = null;
                try
                {
                    writefile = new StreamWriter(@"database/teaming_list.log", false);
                    // Clearing truncates the file and leaves a single empty line, which the scan
                    // above skips as a blank row.
                    writefile.WriteLine("");
                    writefile.Close();
                }
                catch
                {
                    // A failed clear is ignored after closing the writer if it was opened, so the
                    // method never throws from this step.
                    if (writefile != null)
                    {
                        writefile.Close();
                    }
                }
            }
        }
        
        /// <summary>
        /// Queries WMI twice and updates the UI, so it must run on the window's thread. If the
        /// first value in the enclosure's ChassisTypes is 3 or 10, the update button is hidden and
        /// the help button takes its place. The return value is the first baseboard's manufacturer
        /// and product joined by ';', or null when WMI returns no baseboard.
        /// </summary>
        public string getupdateInfo()
        {
           
            // https://msdn.microsoft.com/en-us/library/aa394474(v=vs.85).aspx
            // 取得為筆電or桌機
            ushort[] chassisType = null;

            string productname = null;
            ManagementObjectSearcher sysobj = new ManagementObjectSearcher("select * from Win32_SystemEnclosure");
            // When WMI returns several enclosures, chassisType holds the ChassisTypes of the last
            // one. Only its first element is checked below.
            foreach (ManagementObject item in sysobj.Get())
            {
                chassisType = (UInt16[])item["ChassisTypes"];
            }
            if (chassisType[0] == 3)
            {
               update_btn.Visibility = Visibility.Hidden;
               // The help button gets the hidden update button's margin, so it moves into the
               // freed slot. The two branches below do the same thing.
               help_btn.Margin = update_btn.Margin;
            }
            else if (chassisType[0] == 10)
            {
                update_btn.Visibility = Visibility.Hidden;
                help_btn.Margin = update_btn.Margin;
            }


            ManagementObjectSearcher searcher2 =
                new ManagementObjectSearcher("select * from Win32_BaseBoard");
            // Only the first baseboard is read because the loop breaks after it. Manufacturer and
            // Product must both be non-null, since ToString is called on each.
            foreach (ManagementObject item in searcher2.Get())
            {
                string mbManu = item["Manufacturer"].ToString();
                string mbProduct = item["Product"].ToString();
                // Gives a string in the form "Manufacturer;Product".
                productname = mbManu + ";" + mbProduct;
                break;
            }
            return productname;
        }
        /********** Control_Tab KeyFunctions **********/
        // [TabItem_Group] App Mouse Action Functions
        private void application_tab_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Pressing always shows the tab_d image with white text, even when the app tab is
            // already selected.
            application_tab.Source = new BitmapImage(new Uri(@"images/tabs/level1/tab_d.png", UriKind.Relative));
            application_label.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
        }
        private void application_tab_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover and leave change nothing while the app tab is the selected one, so its
            // selected look stays in place.
            if (tabselect != "app")
            {
                application_tab.Source = new BitmapImage(new Uri(@"images/tabs/level1/tab_o.png", UriKind.Relative));
                application_label.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#c8c8c8");
            }
        }
        private void application_tab_MouseLeave(object sender, MouseEventArgs e)
        {
            if (tabselect != "app")
            {
                application_tab.Source = new BitmapImage(new Uri(@"images/tabs/level1/tab_n.png", UriKind.Relative));
                application_label.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#a9a9a9");
            }
        }
        private void application_tab_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // tabselect is set before resettab is called and the tab item is switched. resettab
            // receives the new selection as its argument.
            tabselect = "app";
            resettab(tabselect);
            main_tabcontrol.SelectedItem = application_controltab;
        }

        // [Reset_Button_Group] Reset Mouse Action Functions
        private void reset_down(object sender, MouseButtonEventArgs e)
        {
            // The reset button has no selected state, so every event swaps the image
            // unconditionally.
            reset_btn.Source = new BitmapImage(new Uri(@"images/button/style1/button_style1_d.png", UriKind.Relative));
            reset_btn_label.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFF");
        }
        private void reset_enter(object sender, MouseEventArgs e)
        {
            reset_btn.Source = new BitmapImage(new Uri(@"images/button/style1/button_style1_o.png", UriKind.Relative));
            reset_btn_label.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#e4e4e4");
        }
        private void reset_leave(object sender, MouseEventArgs e)
        {
            reset_btn.Source = new BitmapImage(new Uri(@"images/button/style1/button_style1_n.png", UriKind.Relative));
            reset_btn_label.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#e4e4e4");
        }
        private void reset_up(object sender, MouseButtonEventArgs e)
        {
            // The button is shown idle again before resetFunction runs, and releasing the mouse
            // over the button is what triggers the reset.
            reset_btn.Source = new BitmapImage(new Uri(@"images/button/style1/button_style1_n.png", UriKind.Relative));
            reset_btn_label.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#e4e4e4");
            resetFunction();
        }
    }
}
