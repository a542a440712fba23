/*
 * Drives the clickable monitor lists of the main window, the per-row colour picker, the select-all
 * check boxes and the initial chart type. Each list row is a Grid whose Tag holds an id, a "1"/"0"
 * selection flag and a third value that the colour picker replaces. Selecting a row adds an
 * id/flag/value entry to monitorChartList (or LanmonitorChartList), and deselecting sets that
 * entry's flag to "0". colorArray is shared by the colour handlers: column 1 holds an image path,
 * column 2 a "true"/"false" in-use flag and column 3 the value copied into the row Tag. Because
 * every Tag read makes a fresh string array, each handler must assign the array back to Tag for a
 * change to persist.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Collections;
using System.Windows.Input;
using System.Management;
using System.Windows.Threading;
using C1.WPF.C1Chart;
using C1.WPF.C1Chart.Rendering;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.VisualBasic.Devices;
using System.Management.Instrumentation;
using System.Net.Sockets;
using System.Windows.Media.TextFormatting;

namespace GameFirst_IV_3
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs when a colour swatch Image is released. It finds every row colorbox whose Tag
        /// matches the swatch Tag, clears the in-use flag and mask of the colour that box showed,
        /// sets the flag and mask of the swatch's colour, and then gives the colorbox the swatch
        /// image. The row Tag's third element becomes the new colour's column 3 value. Nothing
        /// happens when the swatch has no Source.
        /// </summary>
        private void tmpcolor_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Holds a copy of the current row's Tag. It is rebuilt for each row and written back
            // only when that row's colorbox matches the swatch.
            string[] colorGridTag = null;
            for(int j = 0; j < app_Monitor_list.Children.Count; j++)
            {
                if(app_Monitor_list.Children[j] is System.Windows.Controls.Grid)
                {

                    Grid tmpGrid = (Grid)app_Monitor_list.Children[j];
                    // Makes the row Tag into a string array. A Tag that is not enumerable throws
                    // InvalidCastException here, and a null Tag throws from Cast.
                    colorGridTag = ((IEnumerable)((Grid)app_Monitor_list.Children[j]).Tag).Cast<object>().Select(x => x.ToString()).ToArray();
                    for (int i = 0; i < tmpGrid.Children.Count; i++)
                    {
                        if (tmpGrid.Children[i] is Image)
                        {

                            // Only the Image named "colorbox" is the row's colour indicator. Other
                            // images in the row are skipped.
                            if (((Image)tmpGrid.Children[i]).Name == "colorbox")
                            {
                                // The swatch Tag and the colorbox Tag must render to the same
                                // string, so one swatch set only changes rows whose colorbox
                                // shares its Tag.
                                if (((Image)sender).Tag.ToString() == ((Image)tmpGrid.Children[i]).Tag.ToString())
                                {
                                    if (((Image)sender).Source != null)
                                    {
                                        string[] tmpList = ((Image)sender).Source.ToString().Split(',');
                                        string[] tmpList2 = tmpList[tmpList.Length - 1].Split('/');
                                        string tmpString = null;
                                        for (int k = 0; k < tmpList2.Length; k++)
                                        {
                                            if (tmpList2[k] != "")
                                            {
                                                if (k < tmpList2.Length - 1)
                                                {
                                                   tmpString+= tmpList2[k] + "/";
                                                }
                                                else
                                                {
                                                    tmpString +=tmpList2[k];
                                                }
                                            }

                                        }
                                        // Looks for the colorArray entry whose path equals the
                                        // swatch's path. If no entry matches, no flag or Tag value
                                        // changes, but the mask step and the image swap below
                                        // still run.
                                        for (int j1 = 0; j1 < colorArray.Count; j1++)
                                        {


                                            if (colorArray[j1][1] == tmpString)
                                            {
                                                // Scans colorArray again to find the colour the
                                                // colorbox shows now, before its Source is replaced,
                                                // so that colour can be released.
                                                for (int j2 = 0; j2 < colorArray.Count; j2++)
                                                {
                                                    // Builds the colorbox's current path the same way as
                                                    // the swatch path. The result is the same on every
                                                    // j2 pass, because the colorbox Source does not
                                                    // change inside this loop.
                                                    string[] tmpList5 = ((Image)tmpGrid.Children[i]).Source.ToString().Split(',');
                                                    
                                                    string[] tmpList6 = tmpList5[tmpList5.Length - 1].Split('/');
                                                    string tmpString2 = null;
                                                    for (int k = 0; k < tmpList6.Length; k++)
                                                    {
                                                        if (tmpList6[k] != "")
                                                        {
                                                            if (k < tmpList6.Length - 1)
                                                            {
                                                                tmpString2 += tmpList6[k] + "/";
                                                            }
                                                            else
                                                            {
                                                                tmpString2 += tmpList6[k];
                                                            }
                                                        }

                                                    }
                                                    if (colorArray[j2][1] == tmpString2)
                                                    {

                                                        // The masks sit in a child Grid of the row whose Tag
                                                        // matches the colorbox Tag, so the search is limited
                                                        // to that panel.
                                                        for (int j4 = 0; j4 < tmpGrid.Children.Count; j4++)
                                                        {
                                                            if (tmpGrid.Children[j4] is Grid)
                                                            {
                                                                if (((Grid)tmpGrid.Children[j4]).Tag.ToString() == ((Image)tmpGrid.Children[i]).Tag.ToString())
                                                                {
                                                                    Grid tmpGrid2 = (Grid)tmpGrid.Children[j4];
                                                                    for (int j5 = 0; j5 < tmpGrid2.Children.Count; j5++)
                                                                    {
                                                                        if (tmpGrid2.Children[j5] is Image)
                                                                        {
                                                                            // Masks are named "mask_" plus the colorArray index,
                                                                            // which ties each mask image to one colour entry.
                                                                            if (((Image)tmpGrid2.Children[j5]).Name == "mask_" + j2.ToString())
                                                                            {
                                                                                ((Image)tmpGrid2.Children[j5]).Visibility = Visibility.Hidden;
                                                                                // Marks the old colour as free, so colorBord_MouseUp
                                                                                // keeps its mask hidden when it refreshes the panel.
                                                                                colorArray[j2][2] = "false";
                                                                            }
                                                                        }



                                                                    }
                                                                }

                                                            }
                                                        }


                                                    }
                                                }
                                                // Copies the chosen colour's column 3 value into the
                                                // Tag's third slot. The break stops the search at
                                                // the first matching path, so a repeated path in
                                                // colorArray never gets its later entries used.
                                                colorGridTag[2] = colorArray[j1][3];
                                                break;
                                            }
                                        }
                                        // Shows the mask for the swatch that was picked and marks
                                        // its colour as in use. After this the colorbox takes the
                                        // swatch's Source and the row Tag is replaced with
                                        // colorGridTag. The hide step ran first, so if the new
                                        // colour is the old one, it ends up visible and "true".
                                        for (int j7 = 0; j7 < tmpGrid.Children.Count; j7++)
                                        {
                                            if (tmpGrid.Children[j7] is Grid)
                                            {
                                                if (((Grid)tmpGrid.Children[j7]).Tag.ToString() == ((Image)tmpGrid.Children[i]).Tag.ToString())
                                                {
                                                    Grid tmpGrid2 = (Grid)tmpGrid.Children[j7];
                                                    for (int j8 = 0; j8 < tmpGrid2.Children.Count; j8++)
                                                    {
                                                        if (tmpGrid2.Children[j8] is Image)
                                                        {
                                                            // The mask name is "mask" joined directly to the
                                                            // swatch's Name. It matches the "mask_" + index
                                                            // pattern only when the swatch Name is "_" followed
                                                            // by the index.
                                                            if (((Image)tmpGrid2.Children[j8]).Name == "mask" + ((Image)sender).Name)
                                                            {
                                                                // Reads the colorArray index from the text after the
                                                                // last '_' in the swatch Name. For a Name of "_3"
                                                                // this gives "3", so colorArray[3] is flagged. Text
                                                                // that is not a number makes Convert.ToInt32 throw.
                                                                string[] tmpStrings = ((Image)sender).Name.Split('_');
                                                                string tmpString2 = tmpStrings[tmpStrings.Length - 1];
                                                                colorArray[Convert.ToInt32(tmpString2)][2] = "true";
                                                                ((Image)tmpGrid2.Children[j8]).Visibility = Visibility.Visible;
                                                                


                                                            }
                                                        }



                                                    }
                                                }

                                            }
                                        }

                                        ((Image)tmpGrid.Children[i]).Source = ((Image)sender).Source;
                                        ((Grid)app_Monitor_list.Children[j]).Tag = colorGridTag;
                                    }
                                }
                            }
                        }


                    }
                }

            }
        }





        
        private void tmpcolor_MouseLeave(object sender, MouseEventArgs e)
        {

        }

        private void tmpcolor_MouseEnter(object sender, MouseEventArgs e)
        {

        }

        private void tmpcolor_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Opens the colour panel of the row whose id (Tag element 0) equals the clicked Image's
        /// Tag. It then sets every mask in that panel from the in-use flags in colorArray, so the
        /// panel shows which colours are already taken.
        /// </summary>
        private void colorBord_MouseUp(object sender, MouseButtonEventArgs e)
        {
            for (int j = 0; j < app_Monitor_list.Children.Count; j++)
            {
                if(app_Monitor_list.Children[j] is Grid)
                {
                    Grid tmpGrid = (Grid)app_Monitor_list.Children[j];
                   
                    // Tag element 0 is the row id. The child panel Grid is found by matching its
                    // Tag to that same id.
                    string[] tmpTag = ((IEnumerable)tmpGrid.Tag).Cast<object>().Select(x => x.ToString()).ToArray();

                    if (tmpTag[0] == ((Image)sender).Tag.ToString())
                    {
                        
                        for (int i = 0; i < tmpGrid.Children.Count; i++)
                        {
                            if (tmpGrid.Children[i] is Grid)
                            {
                                if (((Grid)tmpGrid.Children[i]).Tag.ToString() == tmpTag[0])
                                {
                                    ((Grid)tmpGrid.Children[i]).Visibility = Visibility.Visible;

                                    Grid mymaskGt = (Grid)tmpGrid.Children[i];

                                    for (int x = 0; x < mymaskGt.Children.Count; x++)
                                    {
                                        if (mymaskGt.Children[x] is Image)
                                        {
                                            // Only images whose Name starts with '_' (such as
                                            // "_3") count as swatches here. The piece after the
                                            // first '_' is compared with colorArray column 0.
                                            string[] s1 = ((Image)mymaskGt.Children[x]).Name.Split('_');
                                            if (s1[0] == "")
                                            {
                                                string[] s2 = ((Image)mymaskGt.Children[x]).Name.Split('_');
                                                for (int j1 = 0; j1 < colorArray.Count; j1++)
                                                {


                                                    // Every colorArray entry whose column 0 matches the
                                                    // swatch key is handled, so duplicate keys each set
                                                    // their own "mask_" + index image.
                                                    if (colorArray[j1][0] == s2[1])
                                                    {
                                                        // An in-use flag of "true" shows that entry's mask.
                                                        // Any other value, including a missing flag, hides
                                                        // it, which also clears masks left from earlier
                                                        // clicks.
                                                        if (colorArray[j1][2] == "true")
                                                        {
                                                            for (int y = 0; y < mymaskGt.Children.Count; y++)
                                                            {
                                                                if (mymaskGt.Children[y] is Image)
                                                                {
                                                                    if (((Image)mymaskGt.Children[y]).Name == "mask_" + j1.ToString())
                                                                    {
                                                                        ((Image)mymaskGt.Children[y]).Visibility = Visibility.Visible;
                                                                    }
                                                                }



                                                            }
                                                        }
                                                        else
                                                        {
                                                            for (int y = 0; y < mymaskGt.Children.Count; y++)
                                                            {
                                                                if (mymaskGt.Children[y] is Image)
                                                                {
                                                                    if (((Image)mymaskGt.Children[y]).Name == "mask_" + j1.ToString())
                                                                    {
                                                                        ((Image)mymaskGt.Children[y]).Visibility = Visibility.Hidden;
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
                            }
                        }
                    }
                }
            }
        }

        private void colorBord_MouseLeave(object sender, MouseEventArgs e)
        {

        }

        private void colorBord_MouseEnter(object sender, MouseEventArgs e)
        {

        }

        private void colorBord_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }
        /// <summary>
        /// Puts back the normal row background when the pointer leaves. Selected rows (flag "1")
        /// keep the pressed background.
        /// </summary>
        private void monitor_list_MouseLeave(object sender, MouseEventArgs e)
        {
            Grid tmpGrid = (Grid)sender;

            string[] tmpTag = ((IEnumerable)((Grid)sender).Tag).Cast<object>().Select(x => x.ToString()).ToArray();

            // Tag element 1 is the selection flag, kept as the string "1" or "0". The hover, press
            // and leave images apply only to unselected rows.
            if (tmpTag[1] != "1")
            {
                ImageBrush myBrush = new ImageBrush();
                Image image = new Image();
                image.Source = new BitmapImage(new Uri("images/monitor/list/focus_n.png", UriKind.RelativeOrAbsolute));
                myBrush.ImageSource = image.Source;
                tmpGrid.Background = myBrush;
            }
        }

        /// <summary>
        /// Shows the pressed background on an unselected row. If MouseUp then selects the row, this
        /// pressed image stays as its selected look, because the other handlers skip selected rows.
        /// </summary>
        private void monitor_list_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Grid tmpGrid = (Grid)sender;

            string[] tmpTag = ((IEnumerable)((Grid)sender).Tag).Cast<object>().Select(x => x.ToString()).ToArray();

            if (tmpTag[1] != "1")
            {
                ImageBrush myBrush = new ImageBrush();
                Image image = new Image();
                image.Source = new BitmapImage(new Uri("images/monitor/list/focus_d.png", UriKind.RelativeOrAbsolute));
                myBrush.ImageSource = image.Source;
                tmpGrid.Background = myBrush;
            }
        }

        /// <summary>
        /// Shows the hover background on an unselected row only.
        /// </summary>
        private void monitor_list_MouseEnter(object sender, MouseEventArgs e)
        {
            Grid tmpGrid = (Grid)sender;

            string[] tmpTag = ((IEnumerable)((Grid)sender).Tag).Cast<object>().Select(x => x.ToString()).ToArray();
            if (tmpTag[1] != "1")
            {
                ImageBrush myBrush = new ImageBrush();
                Image image = new Image();
                image.Source = new BitmapImage(new Uri("images/monitor/list/focus_o.png", UriKind.RelativeOrAbsolute));
                myBrush.ImageSource = image.Source;
                tmpGrid.Background = myBrush;
            }
        }

        /// <summary>
        /// Switches the row between selected and not selected and updates monitorChartList.
        /// Deselecting does not change the background, because MouseDown skipped the selected row.
        /// The row returns to the normal image on the next MouseLeave.
        /// </summary>
        private void monitor_list_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Grid tmpGrid = (Grid)sender;
            string[] tmpTag = ((IEnumerable)((Grid)sender).Tag).Cast<object>().Select(x => x.ToString()).ToArray();

            // Deselecting keeps the chart entries and only sets their flag to "0". A later select
            // adds another entry for the same id, so the list can hold several entries per row,
            // with only the newest flagged "1".
            if (tmpTag[1] == "1")
            {
                tmpTag[1] = "0";

                for (int i = 0; i < monitorChartList.Count(); i++)
                {
                    // Every entry with this id is flagged off, including older ones left from
                    // earlier selections.
                    if (monitorChartList[i][0].ToString()==tmpTag[0])
                    {
                        monitorChartList[i][1] = "0";
                    }
                }
                // The new flag is stored only when the modified array replaces the Tag. Without
                // this, the next event would still read the old flag.
                tmpGrid.Tag = tmpTag;
            }
            else
            {
                tmpTag[1] = "1";

                // Builds a new chart entry of id, "1" and the Tag's third value. Later colour
                // changes update the Tag but not this entry.
                object[] tmpObj = new object[3];
                tmpObj[0] = tmpTag[0];
                tmpObj[1] = tmpTag[1];
                tmpObj[2] = tmpTag[2];
                monitorChartList.Add(tmpObj);
                tmpGrid.Tag = tmpTag;
            }
        }

        /// <summary>
        /// Shows the hover variant of the current check state on press: check_o when not all are
        /// selected, check_d_o when all are. The state itself changes only on MouseUp.
        /// </summary>
        private void app_check_down(object sender, MouseButtonEventArgs e)
        {

            if (appselectall == false)
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_o.png", UriKind.RelativeOrAbsolute));
            }
            else
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_d_o.png", UriKind.RelativeOrAbsolute));
            }
        }

        /// <summary>
        /// Uses the same hover images as the press, chosen by appselectall.
        /// </summary>
        private void app_check_enter(object sender, MouseEventArgs e)
        {

            if (appselectall == false)
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_o.png", UriKind.RelativeOrAbsolute));
            }
            else
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_d_o.png", UriKind.RelativeOrAbsolute));
            }
        }

        /// <summary>
        /// Shows the normal image of the current state: check_n when not all are selected, check_d
        /// when all are.
        /// </summary>
        private void app_check_leave(object sender, MouseEventArgs e)
        {

            if (appselectall == false)
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_n.png", UriKind.RelativeOrAbsolute));
            }
            else
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_d.png", UriKind.RelativeOrAbsolute));
            }
        }

        /// <summary>
        /// Shows the hover image of the state being switched to, then flips appselectall and
        /// applies it to every app row.
        /// </summary>
        private void app_check_up(object sender, MouseButtonEventArgs e)
        {

            if (appselectall == false)
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_d_o.png", UriKind.RelativeOrAbsolute));
            }
            else
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_o.png", UriKind.RelativeOrAbsolute));
            }
            // The flag is flipped after the image is picked, so the image matches the new state
            // because the branches are reversed.
            appselectall = !appselectall;
            app_check_all_fun(appselectall);

        }

        /// <summary>
        /// Sets every Grid row in app_Monitor_list to one state. monitorChartList is cleared first,
        /// so earlier entries, including deselected ones, are dropped.
        /// </summary>
        private void app_check_all_fun(Boolean selectall)
        {
            if (selectall == true)
            {
                // After clearing, each row adds one entry, so select-all leaves exactly one entry
                // flagged "1" per row.
                monitorChartList.Clear();
                for (int i = 0; i < app_Monitor_list.Children.Count; i++)
                {
                    if (app_Monitor_list.Children[i] is Grid){
                        ImageBrush myBrush = new ImageBrush();
                        Image image = new Image();
                        image.Source = new BitmapImage(new Uri("images/monitor/list/focus_d.png", UriKind.RelativeOrAbsolute));
                        myBrush.ImageSource = image.Source;
                        ((Grid)app_Monitor_list.Children[i]).Background = myBrush;
                        // The row Tag is copied, changed and written back, the same as in the
                        // single-row handlers. Row ids and colour values are kept.
                        string[] tmpTag = ((IEnumerable)((Grid)app_Monitor_list.Children[i]).Tag).Cast<object>().Select(x => x.ToString()).ToArray();

                        tmpTag[1] = "1";
                        object[] tmpObj = new object[3];
                        tmpObj[0] = tmpTag[0];
                        tmpObj[1] = tmpTag[1];
                        tmpObj[2] = tmpTag[2];
                        monitorChartList.Add(tmpObj);
                        ((Grid)app_Monitor_list.Children[i]).Tag = tmpTag;

                    }
                }
            }
            else
            {
                // Deselect-all leaves monitorChartList empty, because no entries are added after
                // the clear.
                monitorChartList.Clear();
                for (int i = 0; i < app_Monitor_list.Children.Count; i++)
                {
                    if (app_Monitor_list.Children[i] is Grid)
                    {
                        ImageBrush myBrush = new ImageBrush();
                        Image image = new Image();
                        image.Source = new BitmapImage(new Uri("images/monitor/list/focus_n.png", UriKind.RelativeOrAbsolute));
                        myBrush.ImageSource = image.Source;
                       ((Grid)app_Monitor_list.Children[i]).Background = myBrush;
                        string[] tmpTag = ((IEnumerable)((Grid)app_Monitor_list.Children[i]).Tag).Cast<object>().Select(x => x.ToString()).ToArray();

                        // Sets each row's flag to "0", so the hover and press images work on every
                        // row again.
                        tmpTag[1] = "0";
                        object[] tmpObj = new object[3];
                        tmpObj[0] = tmpTag[0];
                        tmpObj[1] = tmpTag[1];
                        tmpObj[2] = tmpTag[2];

                        ((Grid)app_Monitor_list.Children[i]).Tag = tmpTag;

                    }
                }
            }
        }

        /// <summary>
        /// Works the same as app_check_down but reads lanselectall, for the LAN check box.
        /// </summary>
        private void lan_check_down(object sender, MouseButtonEventArgs e)
        {

            if (lanselectall == false)
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_o.png", UriKind.RelativeOrAbsolute));
            }
            else
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_d_o.png", UriKind.RelativeOrAbsolute));
            }
        }

        /// <summary>
        /// Shows the LAN check box hover image for the current lanselectall state.
        /// </summary>
        private void lan_check_enter(object sender, MouseEventArgs e)
        {

            if (lanselectall == false)
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_o.png", UriKind.RelativeOrAbsolute));
            }
            else
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_d_o.png", UriKind.RelativeOrAbsolute));
            }
        }

        /// <summary>
        /// Puts back the LAN check box's normal image for the current state.
        /// </summary>
        private void lan_check_leave(object sender, MouseEventArgs e)
        {

            if (lanselectall == false)
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_n.png", UriKind.RelativeOrAbsolute));
            }
            else
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_d.png", UriKind.RelativeOrAbsolute));
            }
        }

        /// <summary>
        /// Flips lanselectall and applies it to every row of lan_Monitor_list.
        /// </summary>
        private void lan_check_up(object sender, MouseButtonEventArgs e)
        {

            if (lanselectall == false)
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_d_o.png", UriKind.RelativeOrAbsolute));
            }
            else
            {
                (((Image)sender)).Source = new BitmapImage(new Uri("images/checkbtn/check_o.png", UriKind.RelativeOrAbsolute));
            }
            lanselectall = !lanselectall;
            lan_check_all_fun(lanselectall);

        }

        /// <summary>
        /// Does for lan_Monitor_list and LanmonitorChartList what app_check_all_fun does for the
        /// app list. Select-all gives one "1" entry per row, and deselect-all leaves the list
        /// empty.
        /// </summary>
        private void lan_check_all_fun(Boolean selectall)
        {
            if (selectall == true)
            {
                LanmonitorChartList.Clear();
                for (int i = 0; i < lan_Monitor_list.Children.Count; i++)
                {
                    if (lan_Monitor_list.Children[i] is Grid)
                    {
                        ImageBrush myBrush = new ImageBrush();
                        Image image = new Image();
                        image.Source = new BitmapImage(new Uri("images/monitor/list/focus_d.png", UriKind.RelativeOrAbsolute));
                        myBrush.ImageSource = image.Source;
                        ((Grid)lan_Monitor_list.Children[i]).Background = myBrush;
                        // Each LAN row Tag follows the same layout of id, flag and value as the
                        // app rows.
                        string[] tmpTag = ((IEnumerable)((Grid)lan_Monitor_list.Children[i]).Tag).Cast<object>().Select(x => x.ToString()).ToArray();

                        tmpTag[1] = "1";
                        object[] tmpObj = new object[3];
                        tmpObj[0] = tmpTag[0];
                        tmpObj[1] = tmpTag[1];
                        tmpObj[2] = tmpTag[2];
                        LanmonitorChartList.Add(tmpObj);
                        ((Grid)lan_Monitor_list.Children[i]).Tag = tmpTag;

                    }
                }
            }
            else
            {
                LanmonitorChartList.Clear();
                for (int i = 0; i < lan_Monitor_list.Children.Count; i++)
                {
                    if (lan_Monitor_list.Children[i] is Grid)
                    {
                        ImageBrush myBrush = new ImageBrush();
                        Image image = new Image();
                        image.Source = new BitmapImage(new Uri("images/monitor/list/focus_n.png", UriKind.RelativeOrAbsolute));
                        myBrush.ImageSource = image.Source;
                        ((Grid)lan_Monitor_list.Children[i]).Background = myBrush;
                        string[] tmpTag = ((IEnumerable)((Grid)lan_Monitor_list.Children[i]).Tag).Cast<object>().Select(x => x.ToString()).ToArray();

                        tmpTag[1] = "0";
                        object[] tmpObj = new object[3];
                        tmpObj[0] = tmpTag[0];
                        tmpObj[1] = tmpTag[1];
                        tmpObj[2] = tmpTag[2];

                        ((Grid)lan_Monitor_list.Children[i]).Tag = tmpTag;

                    }
                }
            }
        }

        /// <summary>
        /// Sets both usage charts to spline lines when the load event fires, so the curves are
        /// smooth from the first time they are drawn.
        /// </summary>
        private void appusage_load(object sender, RoutedEventArgs e)
        {

            appusage_chart.ChartType = ChartType.Spline;
            lanusage_chart.ChartType = ChartType.Spline;


        }

    }




}
