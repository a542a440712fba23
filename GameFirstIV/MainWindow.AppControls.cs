/*
 * Handles the per-application controls of the main window: upload and download speed caps, network
 * adapter choice, priority level and the block toggle, each saved to a semicolon-separated log
 * file under the database folder. speedControl reloads its cap list from disk, edits the entry for
 * one id and rewrites the whole file. The adapter and priority combo box handlers update
 * teamingData, usermode_List or qosData, keyed by the combo box Tag, and then rewrite their files.
 * The block image handlers swap between the block_n, block_o and block_d images and call
 * blockAppFunction, which updates blockList, the row's mask overlay and block_list.log while
 * holding blockflag. Helpers at the end shorten labels to a fixed length with a trailing "...".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Management;
using nfapinet;
using C1.WPF.C1Chart;

namespace GameFirst_IV_3
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Sets or clears the speed cap for one id. A type of "upload" works on speedcontrollist
        /// and setspeed_list_up.log, and any other value works on speedcontrollist_down and
        /// setspeed_list_down.log. A null val removes the id's entry. A new entry is created only
        /// when the id appears in processData, so an unknown id adds nothing. A cap for an id that
        /// is already listed overwrites that entry.
        /// </summary>
        public void speedControl(string id, string val, string type)
        {
            if (type == "upload") //upload
            {
                // The list is cleared and refilled from the file on each call, so the file is what
                // persists between calls. If the file is missing or unreadable, the empty catch
                // leaves the list empty and the rewrite below starts from nothing.
                speedcontrollist.Clear();
                try
                {
                    
                    StreamReader txt = new StreamReader(@"database\setspeed_list_up.log");
                    // Splitting on '\n' and then stripping '\r' accepts both line-ending styles.
                    // Each nonblank line becomes an array of its ';' fields: id, cap and a third
                    // field.
                    String[] temp = txt.ReadToEnd().Split('\n');
                    for (int i = 0; i < temp.Length; i++)
                    {

                        if (temp[i] != "")
                        {
                            speedcontrollist.Add(Regex.Replace(temp[i], "\r", string.Empty).Split(';'));
                        }
                    }
                    txt.Close();
                }
                catch (Exception)
                {
                }



                if (val == null) //slider at its maximum: no cap
                {
                    // RemoveAll drops every entry with this id, including duplicate lines loaded
                    // from the file.
                    speedcontrollist.RemoveAll(item => item[0] == id);
                }
                else if (speedcontrollist.Count > 0)
                {
                    // isc records whether an existing entry was updated. Only the first matching
                    // entry is changed, so duplicates after it keep their old cap.
                    Boolean isc = false;
                    for (int i = 0; i < speedcontrollist.Count; i++)
                    {
                        if (id == speedcontrollist[i][0])
                        {
                            // val is parsed as a double and rounded with Math.Round's default
                            // to-even rule. For example "12.5" is stored as 12, "13.5" as 14 and
                            // "12.6" as 13. A non-numeric val throws here, before the file is
                            // rewritten.
                            int vals = Convert.ToInt32(Math.Round(Convert.ToDouble(val), 0));
                            speedcontrollist[i][1] = vals.ToString();
                            isc = true;
                            break;
                        }
                    }
                    if (!isc)
                    {
                        // The new row takes its third field from the second column of the matching
                        // processData row.
                        for (int i = 0; i < processData.Count; i++)
                        {
                            if (id == processData[i][0])
                            {
                                int vals = Convert.ToInt32(Math.Round(Convert.ToDouble(val), 0));
                                string[] data = { id, vals.ToString(), processData[i][1] };
                                speedcontrollist.Add(data);
                                break;
                            }
                        }
                    }
                }
                else
                {

                    // With an empty list, the same processData lookup creates the first entry.
                    for (int i = 0; i < processData.Count; i++)
                    {
                        if (id == processData[i][0])
                        {
                            int vals = Convert.ToInt32(Math.Round(Convert.ToDouble(val), 0));
                            string[] data = { id, vals.ToString(), processData[i][1] };
                            speedcontrollist.Add(data);
                            break;
                        }
                    }
                }

                // The file is opened in overwrite mode and fully rewritten from the list. On an
                // exception control goes back to the top of the loop and tries again, and the loop
                // exits only after a write completes.
                while (true)
                {
                    try
                    {
                        StreamWriter writer = new StreamWriter("database\\setspeed_list_up.log", false);
                        for (int i = 0; i < speedcontrollist.Count; i++)
                        {
                            // Rows that split into a single field are not written back.
                            if(speedcontrollist[i].Length > 1)
                            {
                                writer.WriteLine(speedcontrollist[i][0] + ";" + speedcontrollist[i][1] + ";" + speedcontrollist[i][2]);
                            }
                        }
                        writer.Close();
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    break;
                }
            }
            else //download
            {
                // Works like the upload branch with its own list and file, so an upload cap never
                // affects the download file.
                speedcontrollist_down.Clear();
                try
                {

                    StreamReader txt = new StreamReader(@"database\setspeed_list_down.log");
                    String[] temp = txt.ReadToEnd().Split('\n');
                    for (int i = 0; i < temp.Length; i++)
                    {

                        if (temp[i] != "")
                        {
                            speedcontrollist_down.Add(Regex.Replace(temp[i], "\r", string.Empty).Split(';'));
                        }
                    }
                    txt.Close();
                }
                catch (Exception)
                {
                }



                if (val == null) //slider at its maximum: no cap
                {
                    speedcontrollist_down.RemoveAll(item => item[0] == id);
                }
                else if (speedcontrollist_down.Count > 0)
                {
                    Boolean isc = false;
                    for (int i = 0; i < speedcontrollist_down.Count; i++)
                    {
                        if (id == speedcontrollist_down[i][0])
                        {
                            int vals = Convert.ToInt32(Math.Round(Convert.ToDouble(val), 0));
                            speedcontrollist_down[i][1] = vals.ToString();
                            isc = true;
                            break;
                        }
                    }
                    if (!isc)
                    {
                        for (int i = 0; i < processData.Count; i++)
                        {
                            if (id == processData[i][0])
                            {
                                int vals = Convert.ToInt32(Math.Round(Convert.ToDouble(val), 0));
                                string[] data = { id, vals.ToString(), processData[i][1] };
                                speedcontrollist_down.Add(data);
                                break;
                            }
                        }
                    }
                }
                else
                {

                    for (int i = 0; i < processData.Count; i++)
                    {
                        if (id == processData[i][0])
                        {
                            int vals = Convert.ToInt32(Math.Round(Convert.ToDouble(val), 0));
                            string[] data = { id, vals.ToString(), processData[i][1] };
                            speedcontrollist_down.Add(data);
                            break;
                        }
                    }
                }

                while (true)
                {
                    try
                    {
                        StreamWriter writer = new StreamWriter("database\\setspeed_list_down.log", false);
                        for (int i = 0; i < speedcontrollist_down.Count; i++)
                        {
                            if (speedcontrollist_down[i].Length > 1)
                            {
                                writer.WriteLine(speedcontrollist_down[i][0] + ";" + speedcontrollist_down[i][1] + ";" + speedcontrollist_down[i][2]);
                            }
                        }
                        writer.Close();
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    break;
                }
            }
        }
        #region 네트워크 어뎁터 콤보박스
        private void netCombox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // While uiControl is true the whole handler is skipped: the row is not recolored and
            // teaming_list.log is not touched.
            if (!uiControl)
            {
                String setip = null;
                String gateway = null;

                String select = null;
                String tag = null;

                try
                {
                    // The selected adapter name is matched against column 0 of NetWorkCardInfo.
                    // Column 2 gives the address to save, and column 3 gives the gateway when the
                    // row has it.
                    select = ((System.Windows.Controls.ComboBox)sender).SelectedItem.ToString();
                    tag = ((System.Windows.Controls.ComboBox)sender).Tag.ToString();

                    // The lookup runs only when more than one adapter is listed. With one or none,
                    // setip and gateway stay null, and since concatenating null yields an empty
                    // string, empty fields are saved.
                    if (NetWorkCardInfo.Count > 1)
                    {
                        for (int i = 0; i < NetWorkCardInfo.Count; i++)
                        {
                            // There is no break, so if several rows share the name, the last one
                            // wins.
                            if (NetWorkCardInfo[i][0] == select)
                            {
                                setip = NetWorkCardInfo[i][2];

                                if (NetWorkCardInfo[i].Length > 3)
                                {
                                    gateway = NetWorkCardInfo[i][3];
                                }
                                else
                                {
                                    gateway = null;
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception, such as a null SelectedItem or Tag, clears only the gateway;
                    // setip keeps whatever was already found.
                    gateway = null;
                }

                ComboBox com = (ComboBox)sender;

                // Finds the row Grid whose Tag equals the combo box Tag and paints its child Grid
                // named netcolor. The color is paired with the adapter name in LanColorList and
                // stored as a string that ColorConverter parses, such as "#FF00FF00".
                for (int i = 0; i < app_list_panel.Children.Count; i++)
                {
                    if (app_list_panel.Children[i] is Grid)
                    {
                        Grid g = (Grid)app_list_panel.Children[i];
                        if (g.Tag.ToString() == com.Tag.ToString())
                        {
                            for (int j = 0; j < g.Children.Count; j++)
                            {
                                if (g.Children[j] is Grid)
                                {
                                    Grid g2 = (Grid)g.Children[j];
                                    if (g2.Name == "netcolor")
                                    {
                                        for (int k = 0; k < LanColorList.Count; k++)
                                        {
                                            if (LanColorList[k][0] == com.SelectedItem.ToString())
                                            {
                                                g2.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(LanColorList[k][1]));
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }



                ///파일저장
                try
                {
                    // The file is truncated as soon as the writer opens, before the list is built.
                    // teamingList holds the same arrays as teamingData, so updating an existing
                    // entry also changes teamingData. A new entry, however, is added only to
                    // teamingList and the file.
                    StreamWriter writer = new StreamWriter("database\\teaming_list.log", false);
                    List<String[]> teamingList = new List<string[]>();

                    if (teamingData.Count > 0)
                    {
                        bool isused = false;

                        for (int i = 0; i < teamingData.Count; i++)
                        {
                            teamingList.Add(teamingData[i]);

                        }

                        for (int i = 0; i < teamingList.Count; i++)
                        {
                            // Entries are keyed by the combo box Tag, and the first match receives
                            // the new address and gateway.
                            if (teamingList[i][0] == tag)
                            {
                                isused = true;
                                teamingList[i][1] = setip;
                                teamingList[i][2] = gateway;
                                break;
                            }
                        }

                        if (!isused)
                        {
                            String[] temp = new string[3];
                            temp[0] = tag;
                            temp[1] = setip;
                            temp[2] = gateway;
                            teamingList.Add(temp);
                        }
                    }

                    else
                    {
                        String[] temp = new string[3];
                        temp[0] = tag;
                        temp[1] = setip;
                        temp[2] = gateway;                    
                        teamingList.Add(temp);
                    }
                    for (int i = 0; i < teamingList.Count; i++)
                    {
                        // Each line is written as tag;address;gateway.
                        writer.WriteLine(teamingList[i][0] + ";" + teamingList[i][1] + ";" + teamingList[i][2]);
                    }
                    writer.Close();
                }
                catch
                {
                }
            }
        }
        #endregion

        #region 우선순위 콤보박스(TCP, UDP, DNS, HTTP, ANY)
        /// <summary>
        /// Stores the chosen priority as SelectedIndex + 1, so the third item is saved as "3" and
        /// no selection (-1) as "0". While changeTab is true nothing is stored. In the "user"
        /// profile, entries live in usermode_List as "tag;level" strings and go to both
        /// Userqos_list.log and qos_list.log. In any other profile they live in qosData as
        /// two-element arrays, guarded by qosdataflag, and only qos_list.log is written.
        /// </summary>
        private void priorityCombox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (profileselect == "user")
            {
                if (!changeTab)
                {
                    if (usermode_List.Count > 0)
                    {
                        bool istag = false;
                        int tags = -1;
                        for (int i = 0; i < usermode_List.Count; i++)
                        {
                            // Only the text before the first ';' is compared, so the stored level
                            // plays no part in finding the row.
                            String[] temp = usermode_List[i].Split(';');

                            if (temp[0] == ((System.Windows.Controls.ComboBox)sender).Tag.ToString())
                            {
                                istag = true;
                                tags = i;
                                break;
                            }
                        }

                        if (istag)
                        {
                            // The whole string is replaced rather than edited, keeping the
                            // "tag;level" format.
                            usermode_List[tags] = ((System.Windows.Controls.ComboBox)sender).Tag.ToString() + ";" + (((System.Windows.Controls.ComboBox)sender).SelectedIndex + 1).ToString();
                        }
                        else
                        {
                            usermode_List.Add(((System.Windows.Controls.ComboBox)sender).Tag.ToString() + ";" + (((System.Windows.Controls.ComboBox)sender).SelectedIndex + 1).ToString());
                        }
                    }
                    else
                    {
                        usermode_List.Add(((System.Windows.Controls.ComboBox)sender).Tag.ToString() + ";" + (((System.Windows.Controls.ComboBox)sender).SelectedIndex + 1).ToString());
                    }

                    try
                    {
                        StreamWriter writer = new StreamWriter(@"database\Userqos_list.log", false);
                        for (int i = 0; i < usermode_List.Count; i++)
                        {
                            writer.WriteLine(usermode_List[i]);
                        }
                        writer.Close();
                        // qos_list.log receives the same lines as Userqos_list.log, so both hold
                        // the user list after this handler runs.
                        StreamWriter writer2 = new StreamWriter(@"database\qos_list.log", false);
                        for (int i = 0; i < usermode_List.Count; i++)
                        {
                            writer2.WriteLine(usermode_List[i]);
                        }
                        writer2.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {
                if (!changeTab)
                {
                    // qosdataflag is held across both the list change and the file write. The
                    // finally releases it even if reading the Tag throws.
                    qosdataflag.WaitOne();
                    try
                    {
                        if (qosData.Count > 0)
                        {
                            bool istag = false;
                            int tags = -1;
                            for (int i = 0; i < qosData.Count; i++)
                            {

                                if (qosData[i][0] == ((System.Windows.Controls.ComboBox)sender).Tag.ToString())
                                {
                                    istag = true;
                                    tags = i;
                                    break;
                                }
                            }
                            // Only the level column of the existing row changes; its tag stays the
                            // same.
                            if (istag)
                                qosData[tags][1] = (((System.Windows.Controls.ComboBox)sender).SelectedIndex + 1).ToString();
                            else
                            {
                                String[] temp = new string[2];
                                temp[0] = ((System.Windows.Controls.ComboBox)sender).Tag.ToString();
                                temp[1] = (((System.Windows.Controls.ComboBox)sender).SelectedIndex + 1).ToString();
                                qosData.Add(temp);
                            }

                        }
                        else
                        {
                            String[] temp = new string[2];
                            temp[0] = ((System.Windows.Controls.ComboBox)sender).Tag.ToString();
                            temp[1] = (((System.Windows.Controls.ComboBox)sender).SelectedIndex + 1).ToString();
                            qosData.Add(temp);
                        }
                        try
                        {
                            StreamWriter writer = new StreamWriter(@"database\qos_list.log", false);
                            for (int i = 0; i < qosData.Count; i++)
                            {
                                // Lines have the same tag;level shape as the user-profile lines.
                                writer.WriteLine(qosData[i][0] + ";" + qosData[i][1]);
                            }
                            writer.Close();
                        }
                        catch
                        {
                        }
                    }
                    finally
                    {
                        this.qosdataflag.ReleaseMutex();
                    }
                }
            }
        }
        #endregion

        #region 차단on/off 토글 버튼(app_list_panel의 block 마우스 이벤트 3개=> MouseUp,Enter,Leave)
        /// <summary>
        /// The second '_' part of the Image name is the key matched against column 0 of
        /// applicationListData, so a name like "block_7" gives "7". A name without '_' throws
        /// IndexOutOfRangeException. Column 3 holds the blocked flag, which the click flips; column
        /// 1 holds the executable name passed to blockAppFunction.
        /// </summary>
        private void blockbtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            String tag = ((Image)sender).Name.Split('_')[1];


            for (int i = 0; i < applicationListData.Count; i++)
            {
                if (applicationListData[i][0].ToString() == tag)
                {
                    // These two executable names are toggled together. A click on either row
                    // blocks or unblocks both names in blockList, while only this row's flag and
                    // image change.
                    if (applicationListData[i][1].ToString() == "Thunder.exe" ||  applicationListData[i][1].ToString() == "ThunderPlatform.exe")
                    {
                        if (!Convert.ToBoolean(applicationListData[i][3]))
                        {
                            //차단
                            applicationListData[i][3] = true;
                            ((Image)sender).Source = new BitmapImage(new Uri("images/application/block/block_d.png", UriKind.RelativeOrAbsolute));
                            // Each name gets its own blockAppFunction call, so each takes and
                            // releases blockflag separately and rewrites block_list.log in turn.
                            blockAppFunction(true, "Thunder.exe");
                            blockAppFunction(true, "ThunderPlatform.exe");
                        }
                        else
                        {
                            //차단해제
                            applicationListData[i][3] = false;
                            ((Image)sender).Source = new BitmapImage(new Uri("images/application/block/block_n.png", UriKind.RelativeOrAbsolute));
                            blockAppFunction(false, "Thunder.exe");
                            blockAppFunction(false, "ThunderPlatform.exe");
                        }

                    }
                    else
                    {
                        if (!Convert.ToBoolean(applicationListData[i][3]))
                        {
                            //차단
                            applicationListData[i][3] = true;
                            ((Image)sender).Source = new BitmapImage(new Uri("images/application/block/block_d.png", UriKind.RelativeOrAbsolute));
                            // The flag was just set, so this passes true along with the row's
                            // executable name.
                            blockAppFunction(Convert.ToBoolean(applicationListData[i][3]), applicationListData[i][1].ToString());
                        }
                        else
                        {
                            //차단해제
                            applicationListData[i][3] = false;
                            ((Image)sender).Source = new BitmapImage(new Uri("images/application/block/block_n.png", UriKind.RelativeOrAbsolute));
                            blockAppFunction(Convert.ToBoolean(applicationListData[i][3]), applicationListData[i][1].ToString());
                        }
                    }
                    // Only the first row with the key is handled.
                    break;
                }
            }
        }
        #endregion
        #region 마우스 Leave
        /// <summary>
        /// Hover images apply only to unblocked rows. Leaving restores block_n, and a blocked row
        /// keeps block_d.
        /// </summary>
        private void blockbtn_MouseLeave(object sender, MouseEventArgs e)
        {
            String tag = ((Image)sender).Name.Split('_')[1];
            for (int i = 0; i < applicationListData.Count; i++)
            {
                if (applicationListData[i][0].ToString() == tag)
                {
                    if (!Convert.ToBoolean(applicationListData[i][3]))
                    {
                        ((Image)sender).Source = new BitmapImage(new Uri("images/application/block/block_n.png", UriKind.RelativeOrAbsolute));
                    }
                    break;
                }
            }
        }
        #endregion
        #region 마우스 Enter
        /// <summary>
        /// Entering an unblocked row shows block_o as the hover image.
        /// </summary>
        private void blockbtn_MouseEnter(object sender, MouseEventArgs e)
        {
            String tag = ((Image)sender).Name.Split('_')[1];
            for (int i = 0; i < applicationListData.Count; i++)
            {
                if (applicationListData[i][0].ToString() == tag)
                {
                    if (!Convert.ToBoolean(applicationListData[i][3]))
                    {
                        ((Image)sender).Source = new BitmapImage(new Uri("images/application/block/block_o.png", UriKind.RelativeOrAbsolute));
                    }
                    break;
                }
            }
        }
        #endregion
        #region 마우스 Down
        /// <summary>
        /// Pressing shows block_d on an unblocked row. MouseUp then sets block_d or block_n
        /// according to the new flag.
        /// </summary>
        private void blockbtn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            String tag = ((Image)sender).Name.Split('_')[1];
            for (int i = 0; i < applicationListData.Count; i++)
            {
                if (applicationListData[i][0].ToString() == tag)
                {
                    if (!Convert.ToBoolean(applicationListData[i][3]))
                    {
                        ((Image)sender).Source = new BitmapImage(new Uri("images/application/block/block_d.png", UriKind.RelativeOrAbsolute));
                    }
                    break;
                }
            }
        }
        #endregion

        #region  app_list_panel 어플리케이션 리스트에서 차단//해제를 하였을 경우 blockList를 갱신, blockList 리스트
        /// <summary>
        /// Adds or removes blockname in blockList while holding blockflag. It also shows or hides
        /// the Image named mask in each row Grid whose Tag equals blockname, then rewrites
        /// block_list.log. List.Add accepts duplicates and List.Remove deletes only the first
        /// match, so blocking a name twice and unblocking it once leaves it listed.
        /// </summary>
        private void blockAppFunction(bool isblock, string blockname)
        {
            blockflag.WaitOne();
            try
            {
                if (isblock)
                {
                    blockList.Add(blockname);

                    for (int i = 0; i < app_list_panel.Children.Count; i++)
                    {
                        if (app_list_panel.Children[i] is Grid)
                        {
                            Grid g = (Grid)app_list_panel.Children[i];
                            // Rows are matched by Tag against the executable name, not against the
                            // applicationListData key used by the click handlers.
                            if (g.Tag.ToString() == blockname)
                            {
                                for (int j = 0; j < g.Children.Count; j++)
                                {
                                    if (g.Children[j] is Image)
                                    {
                                        if (((Image)g.Children[j]).Name == "mask")
                                        {
                                            ((Image)g.Children[j]).Visibility = Visibility.Visible;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                }
                else
                {
                    // Removing a name that is not in the list does nothing to blockList, but the
                    // mask is still hidden and the file is still rewritten.
                    blockList.Remove(blockname);

                    for (int i = 0; i < app_list_panel.Children.Count; i++)
                    {
                        if (app_list_panel.Children[i] is Grid)
                        {
                            Grid g = (Grid)app_list_panel.Children[i];
                            if (g.Tag.ToString() == blockname)
                            {
                                for (int j = 0; j < g.Children.Count; j++)
                                {
                                    if (g.Children[j] is Image)
                                    {
                                        if (((Image)g.Children[j]).Name == "mask")
                                        {
                                            ((Image)g.Children[j]).Visibility = Visibility.Hidden;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // An empty list still writes one blank line, so the file is truncated instead of
                // keeping old names.
                if (blockList.Count > 0)
                {
                    try
                    {
                        StreamWriter writer = new StreamWriter(@"database\block_list.log", false);

                        for (int i = 0; i < blockList.Count; i++)
                        {
                            writer.WriteLine(blockList[i]);
                        }

                        writer.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    try
                    {
                        StreamWriter writer = new StreamWriter(@"database\block_list.log", false);
                        writer.WriteLine(@"");
                        writer.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            finally
            {
                // Releases blockflag even when the UI walk or file write throws; the file write's
                // own exceptions are swallowed before this point.
                this.blockflag.ReleaseMutex();
            }


        }
        #endregion
        /// <summary>
        /// A string longer than 9 characters becomes its first 8 characters plus "...". For example
        /// "Background" (10 characters) becomes "Backgrou...". A string of 9 or fewer characters is
        /// returned as is, and a null obj throws on Length.
        /// </summary>
        private string cutPriorityString(string obj)
        {
            String str = null;

            if (obj.Length > 9)
            {
                // Indices 0 to 7 copy characters and index 8 appends the ellipsis, so the cut
                // keeps one character fewer than the limit.
                for (int i = 0; i <= 8; i++)
                {
                    if (i <= 7)
                        str = str + obj[i].ToString();
                    else
                        str = str + "...";
                }
            }
            else
            {
                str = obj;
            }
            return str;
        }
        /// <summary>
        /// A string longer than 20 characters becomes its first 19 characters plus "...". A
        /// 21-character name therefore turns into 22 characters, while a 20-character name passes
        /// through unchanged.
        /// </summary>
        private string cutAppNameString(string obj)
        {
            String str = null;


            if (obj.Length > 20)
            {
                for (int i = 0; i <= 19; i++)
                {
                    if (i <= 18)
                        str = str + obj[i].ToString();
                    else
                        str = str + "...";
                }
            }
            else
            {
                str = obj;
            }
            return str;
        }

        /// <summary>
        /// A string longer than 15 characters becomes its first 14 characters plus "...". Shorter
        /// strings are returned unchanged.
        /// </summary>
        private string cutAppNameMonString(string obj)
        {
            String str = null;


            if (obj.Length > 15)
            {
                for (int i = 0; i <= 14; i++)
                {
                    if (i <= 13)
                        str = str + obj[i].ToString();
                    else
                        str = str + "...";
                }
            }
            else
            {
                str = obj;
            }
            return str;
        }
        /// <summary>
        /// A string longer than 40 characters becomes its first 39 characters plus "..."; the loop
        /// follows the same pattern as the other cut helpers.
        /// </summary>
        private string cutLanString(string obj)
        {
            String str = null;

            if (obj.Length > 40)
            {
                for (int i = 0; i <= 39; i++)
                {
                    if (i <= 38)
                        str = str + obj[i].ToString();
                    else
                        str = str + "...";
                }
            }
            else
            {
                str = obj;
            }
            return str;
        }
        private string cutGatewayString(string obj)
        {
            String str = null;

            if (obj.Length > 8)
            {
                for (int i = 0; i <= 7; i++)
                {
                    if (i <= 6)
                        str = str + obj[i].ToString();
                    else
                        str = str + "...";
                }
            }
            else
            {
                str = obj;
            }
            return str;
        }
    }
}
