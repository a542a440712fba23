/*
 * Refreshes the per-application bandwidth rows and the monitor list of the main window from lists
 * that other code fills. ApplicationUIItemControl reads a one-word switch from database\onoff.log.
 * It copies the shared receive and send lists under their mutexes, finds each application's row in
 * app_list_panel by its Tag, and updates that row's progress bars, speed labels, slider ceilings,
 * network-card combo box and colour strip; when the switch is not "on" it zeroes the bars instead.
 * MonitorUIControl copies the process list, skips whitelisted or already listed names, and calls
 * MonitorAddList to build a monitor row with an icon, a colour swatch and a hidden colour palette.
 * Shared lists are read only while their named mutex is held, and each WaitOne is paired with a
 * ReleaseMutex in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using System.Windows.Interop;
using C1.WPF.C1Chart;
using Microsoft.VisualBasic.Devices;
using System.Collections;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Management;
using Application = System.Windows.Application;
using ListBox = System.Windows.Controls.ListBox;
using TextBox = System.Windows.Controls.TextBox;
using ContextMenu = System.Windows.Controls.ContextMenu;
using ToolTip = System.Windows.Controls.ToolTip;

namespace GameFirst_IV_3
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        #region "UIControl"
        /// <summary>
        /// Updates every application row of app_list_panel from the latest download and upload
        /// samples. Each sample is a string array whose element 0 is the application name, matched
        /// against a row Grid's Tag, and whose element 1 is a byte count converted to Mbps. It also
        /// moves the shared ceilings maxValue (download) and maxUValue (upload), which every row's
        /// sliders, bars and labels then follow.
        /// </summary>
        void ApplicationUIItemControl()
        {
            // Defaults to "on", so if reading the file throws, the full update still runs.
            string flag = "on";
            StreamReader onoffReader = new StreamReader("database\\onoff.log");
            try
            {
                // Line breaks are removed so a file holding "on" followed by a newline still
                // compares equal to "on".
                flag = Regex.Replace(onoffReader.ReadToEnd(), @"\r\n", string.Empty);
            }
            catch (Exception ex)
            {

            }
            onoffReader.Close();

            // Any other content, including an empty file, takes the else branch, which only zeroes
            // the bars and labels of listed applications.
            if (flag == "on")
            {
                List<string[]> receiveList = new List<string[]>();

                // The samples are copied into a local list while the mutex is held, so the long UI
                // walk below runs without blocking the writers of appReceiveData. Only the list is
                // copied; the arrays inside are shared.
                appReceiveFlag.WaitOne();
                try
                {
                    for (int i = 0; i < appReceiveData.Count; i++)
                    {
                        receiveList.Add(appReceiveData[i]);
                    }
                }
                finally
                {
                    appReceiveFlag.ReleaseMutex();
                }


                // Holds the last "networkcardCB" combo box handled in this pass. The colour-strip
                // step further down reads its selected item, so that step only works for children
                // that come after the combo box in a row's Children order.
                ComboBox networkcardCB = null;

                //Download Speed Mapping UI action
                for (int i = 0; i < receiveList.Count; i++)
                {
                    #region download data

                    //Power
                    for (int j = 0; j < app_list_panel.Children.Count; j++)
                    {
                        // Rows are Grids whose Tag holds the application name; other kinds of
                        // children of the panel are ignored.
                        if (app_list_panel.Children[j] is Grid)
                        {
                            Grid onPowerGrid = (Grid)app_list_panel.Children[j];
                            String processappname = onPowerGrid.Tag.ToString();
                            // A null sample is skipped for every row.
                            if (receiveList[i] != null)
                            {

                                String appname = receiveList[i][0];


                                if (processappname == appname)
                                {
                                    // The cap the download bar and label are clamped to. It starts
                                    // at the slider's value and is replaced below by a stored
                                    // speed-control entry for this application, if one exists.
                                    double slidervalue = 0;
                                    //bandwidth value
                                    for (int k = 0; k < onPowerGrid.Children.Count; k++)
                                    {
                                        if (onPowerGrid.Children[k] is Slider)
                                        {
                                            if (((Slider)onPowerGrid.Children[k]).Name == "slider_d")
                                            {
                                                // When the shared ceiling has moved, the slider gets
                                                // the new Maximum and is pushed to it, so the user's
                                                // cap resets to "unlimited". Because this loop runs
                                                // before the progress-bar loop, a ceiling raised
                                                // later in this pass reaches the slider only on the
                                                // next call.
                                                if (((Slider)onPowerGrid.Children[k]).Maximum != maxValue)
                                                {
                                                    ((Slider)onPowerGrid.Children[k]).Maximum = maxValue;
                                                    ((Slider)onPowerGrid.Children[k]).Value = ((Slider)onPowerGrid.Children[k]).Maximum;
                                                }
                                                // Read after any reset, so it is the slider's
                                                // current position, which may be the new maximum.
                                                slidervalue = ((Slider)onPowerGrid.Children[k]).Value;
                                            }
                                        }
                                    }
                                    

                                    // A second pass over the same children. Bars, labels, the
                                    // combo box and the colour strip each need slidervalue, which
                                    // is known only after the slider pass above.
                                    for (int k = 0; k < onPowerGrid.Children.Count; k++)
                                    {
                                        //download
                                        if (onPowerGrid.Children[k] is ProgressBar)
                                        {
                                            if (((ProgressBar)onPowerGrid.Children[k]).Name == "download_progressBar")
                                            {

                                                // speedcontroldown entries hold the application name
                                                // in element 2 and a cap in element 1. The first
                                                // entry whose name matches this row replaces the
                                                // slider value; with no match, the slider value
                                                // stays.
                                                speedcontroldownflag.WaitOne();
                                                try
                                                {
                                                    for (int l = 0; l < speedcontroldown.Count; l++)
                                                    {
                                                        if (onPowerGrid.Tag.ToString() == speedcontroldown[l][2])
                                                        {
                                                            slidervalue = Convert.ToDouble(speedcontroldown[l][1]);
                                                            break;
                                                        }
                                                    }
                                                }
                                                finally
                                                {
                                                    speedcontroldownflag.ReleaseMutex();
                                                }


                                                // Worked conversion: 262144 bytes / 1024 / 1024 =
                                                // 0.25, times 8 = 2.0 Mbps.
                                                String speed = receiveList[i][1];
                                                double d_speed = Convert.ToDouble(speed);
                                                double pro_speed = d_speed / 1024 / 1024 * 8;//bytes to Mbps
                                                // The ceiling grows only when a sample exceeds the
                                                // bar's current Maximum and never shrinks here. For
                                                // example, 10.6 Mbps against a maximum of 10 gives
                                                // Convert.ToInt32(10.6) + 2 = 11 + 2 = 13, because
                                                // Convert.ToInt32 rounds to the nearest integer.
                                                if (pro_speed > ((ProgressBar)onPowerGrid.Children[k]).Maximum)
                                                {
                                                    maxValue = Convert.ToInt32(pro_speed) + 2;
                                                }
                                                // bmaxValue records the bar's maximum from before it
                                                // is overwritten with the shared ceiling on the next
                                                // line.
                                                bmaxValue = Convert.ToInt32(((ProgressBar)onPowerGrid.Children[k]).Maximum);
                                                ((ProgressBar)onPowerGrid.Children[k]).Maximum = maxValue;

                                                // The bar shows the smaller of the measured speed
                                                // and the cap. For example, 8 Mbps measured against
                                                // a cap of 5 fills the bar to 5.
                                                if (pro_speed > slidervalue)
                                                {
                                                    ((ProgressBar)onPowerGrid.Children[k]).Value = slidervalue;
                                                }
                                                else
                                                {
                                                    ((ProgressBar)onPowerGrid.Children[k]).Value = pro_speed;
                                                }
                                            }
                                        }

                                        //Speed Text
                                        if (onPowerGrid.Children[k] is Label)
                                        {
                                            #region onPowerGrid.Children[k] is Label
                                            // The label applies the same clamp as the bar and adds
                                            // the shared ceiling, for example "<download text> :
                                            // 5.0 / 13 Mbps". The leading word comes from the
                                            // window resource "sort_download".
                                            if (((Label)onPowerGrid.Children[k]).Name == "showspeed_d")
                                            {
                                                String d_appSpeed = receiveList[i][1];
                                                double speed = Convert.ToDouble(d_appSpeed);
                                                double pro_speed = speed / 1024 / 1024 * 8;//bytes to Mbps

                                                if (pro_speed > slidervalue)
                                                {
                                                    ((Label)onPowerGrid.Children[k]).Content = this.FindResource("sort_download").ToString() + " : " + slidervalue.ToString("0.0") + " / " + maxValue + " Mbps";
                                                }
                                                else
                                                {
                                                    ((Label)onPowerGrid.Children[k]).Content = this.FindResource("sort_download").ToString() + " : " + pro_speed.ToString("0.0") + " / " + maxValue + " Mbps";
                                                }
                                            }
                                            #endregion onPowerGrid.Children[k] is Label
                                        }

                                        //Choose the interface
                                        if (onPowerGrid.Children[k] is ComboBox)
                                        {
                                            // The mutex is held for the whole combo box update,
                                            // because both the item list and the teaming lookup
                                            // read NetWorkCardInfo.
                                            networkcardinfoFlag.WaitOne();
                                            try
                                            {
                                                // Entries of NetWorkCardInfo hold the display name
                                                // in element 0, the MAC in element 3 and a type in
                                                // element 4. When the list is empty, the else branch
                                                // clears this row's combo box.
                                                if (NetWorkCardInfo.Count > 0)
                                                {
                                                    ComboBox matchnetworkipCB = (ComboBox)onPowerGrid.Children[k];
                                                    if (matchnetworkipCB.Name == "networkcardCB")
                                                    {
                                                        // If any card has type "ppp", that connection takes
                                                        // precedence and the box is rebuilt to offer only
                                                        // that card.
                                                        Boolean haspppoe = false;
                                                        for (int l = 0; l < NetWorkCardInfo.Count; l++)
                                                        {
                                                            if (NetWorkCardInfo[l][4] == "ppp")
                                                            {
                                                                haspppoe = true;
                                                            }
                                                        }

                                                        // uiControl is set to true for the whole time this
                                                        // code changes the combo box's items and selection,
                                                        // and set back to false afterwards.
                                                        uiControl = true;
                                                        if (haspppoe == false)
                                                        {
                                                            // Without a ppp card, the items are rebuilt only
                                                            // when the count differs from NetWorkCardInfo. A
                                                            // same-sized list with different names is left as it
                                                            // is, and the selection is not reapplied on later
                                                            // passes.
                                                            if (NetWorkCardInfo.Count != matchnetworkipCB.Items.Count)
                                                            {
                                                                matchnetworkipCB.Items.Clear();
                                                                for (int l = 0; l < NetWorkCardInfo.Count; l++)
                                                                {
                                                                    matchnetworkipCB.Items.Add(NetWorkCardInfo[l][0]);
                                                                }

                                                                // The selection defaults to the first card when no
                                                                // teaming entry for this application matches a
                                                                // card's MAC.
                                                                int index = 0;
                                                                teamingdataFlag.WaitOne();
                                                                try
                                                                {
                                                                    // teamingData entries hold the application name in
                                                                    // element 0 and a MAC in element 2. Every matching
                                                                    // entry is scanned, so the last matching entry that
                                                                    // finds a card decides the index.
                                                                    for (int l = 0; l < teamingData.Count; l++)
                                                                    {
                                                                        if (teamingData[l][0] == onPowerGrid.Tag.ToString())
                                                                        {
                                                                            for (int m = 0; m < matchnetworkipCB.Items.Count; m++)
                                                                            {

                                                                                String mac = null;
                                                                                // This takes networkcardinfoFlag again while the
                                                                                // outer WaitOne still holds it. A Mutex can be
                                                                                // re-entered by the thread that owns it, so this
                                                                                // does not block, and the ReleaseMutex below undoes
                                                                                // only this inner acquisition.
                                                                                networkcardinfoFlag.WaitOne();
                                                                                try
                                                                                {
                                                                                    for (int n = 0; n < NetWorkCardInfo.Count; n++)
                                                                                    {
                                                                                        if (matchnetworkipCB.Items[m].ToString() == NetWorkCardInfo[n][0])
                                                                                        {
                                                                                            mac = NetWorkCardInfo[n][3];
                                                                                            break;
                                                                                        }
                                                                                    }
                                                                                }
                                                                                finally
                                                                                {
                                                                                    networkcardinfoFlag.ReleaseMutex();
                                                                                }

                                                                                // mac stays null when the item's name has no card
                                                                                // entry; then it matches only a teaming entry whose
                                                                                // MAC is also null.
                                                                                if (mac == teamingData[l][2])
                                                                                {
                                                                                    index = m;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                finally
                                                                {
                                                                    teamingdataFlag.ReleaseMutex();
                                                                }
                                                                // Setting SelectedIndex happens while uiControl is
                                                                // still true.
                                                                matchnetworkipCB.SelectedIndex = index;

                                                            }
                                                        }
                                                        else
                                                        {
                                                            // With a ppp card present, the box is cleared and
                                                            // refilled on every pass. The loop adds only the
                                                            // first ppp card, selects it and stops.
                                                            matchnetworkipCB.Items.Clear();
                                                            for (int l = 0; l < NetWorkCardInfo.Count; l++)
                                                            {
                                                                if (NetWorkCardInfo[l][4] == "ppp")
                                                                {
                                                                    // cleanteamingdata(true) is called whenever a ppp
                                                                    // card is found, before that card is added to the
                                                                    // box.
                                                                    cleanteamingdata(true);
                                                                    matchnetworkipCB.Items.Add(NetWorkCardInfo[l][0]);
                                                                    matchnetworkipCB.SelectedIndex = 0;
                                                                    break;
                                                                }
                                                            }
                                                        }

                                                        // Reset only on the path where uiControl was set;
                                                        // the empty-list branch below never changes it.
                                                        uiControl = false;
                                                        // Passed on to the colour-strip step, which reads
                                                        // this box's selected item later in the loop.
                                                        networkcardCB = matchnetworkipCB;
                                                    }
                                                }
                                                else
                                                {
                                                    // With no cards known, only the combo box named
                                                    // "networkcardCB" is emptied; other combo boxes in
                                                    // the row are left alone.
                                                    ComboBox matchnetworkipCB = (ComboBox)onPowerGrid.Children[k];
                                                    if (matchnetworkipCB.Name == "networkcardCB")
                                                    {
                                                        matchnetworkipCB.Items.Clear();
                                                    }
                                                }
                                            }
                                            finally
                                            {
                                                networkcardinfoFlag.ReleaseMutex();
                                            }
                                        }


                                        // The "netcolor" grid is tinted from LanColorList, whose
                                        // entries hold a card name in element 0 and a colour
                                        // string in element 1; the first entry matching the
                                        // selected card wins.
                                        if (onPowerGrid.Children[k] is Grid)
                                        {
                                            //Color Mapping
                                            LanColorListFlag.WaitOne();
                                            try
                                            {
                                                Grid colorgColor = (Grid)onPowerGrid.Children[k];
                                                // Only the inner grid named "netcolor" is
                                                // recoloured; other nested grids are ignored.
                                                if (colorgColor.Name == "netcolor")
                                                {
                                                    try
                                                    {
                                                        for (int l = 0; l < LanColorList.Count; l++)
                                                        {
                                                            #region colorgColor Background map
                                                            // If networkcardCB is still null, or nothing is
                                                            // selected, or the colour string cannot be
                                                            // converted, the exception is caught below and the
                                                            // background stays as it was.
                                                            if (networkcardCB.SelectedItem.ToString() == LanColorList[l][0])
                                                            {
                                                                colorgColor.Background = new SolidColorBrush(
                                                                            (Color)ColorConverter.ConvertFromString(LanColorList[l][1])
                                                                            );
                                                                break;
                                                            }
                                                            #endregion colorgColor Background map
                                                        }
                                                    }
                                                    catch (Exception ex) { }
                                                }
                                            }
                                            finally
                                            {
                                                LanColorListFlag.ReleaseMutex();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }

                // The upload half repeats the download steps using appSendData, speedcontrolup,
                // slider_u, upload_progressBar, showspeed_u and the separate ceiling maxUValue.
                List<string[]> sendList = new List<string[]>();

                // As with the receive list, only a local copy is walked, so appSendFlag is held
                // just for the copy.
                appSendFlag.WaitOne();
                try
                {
                    for (int i = 0; i < appSendData.Count; i++)
                    {
                        sendList.Add(appSendData[i]);
                    }
                }
                finally
                {
                    appSendFlag.ReleaseMutex();
                }


                //Upload Speed Mapping UI action
                for (int i = 0; i < sendList.Count; i++)
                {
                    #region Upload data
                    //Upload
                    for (int j = 0; j < app_list_panel.Children.Count; j++)
                    {
                        if (app_list_panel.Children[j] is Grid)
                        {
                            Grid onPowerGrid = (Grid)app_list_panel.Children[j];
                            String processappname = onPowerGrid.Tag.ToString();
                            if (sendList[i] != null)
                            {
                                String appname = sendList[i][0];

                                if (processappname == appname)
                                {
                                    double slidervalue = 0;
                                    //bandwidth value
                                    for (int k = 0; k < onPowerGrid.Children.Count; k++)
                                    {
                                        if (onPowerGrid.Children[k] is Slider)
                                        {
                                            if (((Slider)onPowerGrid.Children[k]).Name == "slider_u")
                                            {
                                                // The same ceiling reset as on the download side: a
                                                // changed maxUValue moves the slider's maximum and
                                                // pushes the slider to it.
                                                if (((Slider)onPowerGrid.Children[k]).Maximum != maxUValue)
                                                {
                                                    ((Slider)onPowerGrid.Children[k]).Maximum = maxUValue;
                                                    ((Slider)onPowerGrid.Children[k]).Value = ((Slider)onPowerGrid.Children[k]).Maximum;
                                                }
                                                slidervalue = ((Slider)onPowerGrid.Children[k]).Value;
                                            }
                                        }
                                    }

                                    for (int k = 0; k < onPowerGrid.Children.Count; k++)
                                    {
                                        // Any exception while handling one child, such as a sample
                                        // that does not parse as a number, skips only that child.
                                        // The remaining children of the row are still updated.
                                        try
                                        {
                                            if (onPowerGrid.Children[k] is ProgressBar)
                                            {
                                                if (((ProgressBar)onPowerGrid.Children[k]).Name == "upload_progressBar")
                                                {
                                                    speedcontrolupflag.WaitOne();
                                                    try
                                                    {
                                                        for (int l = 0; l < speedcontrolup.Count; l++)
                                                        {
                                                            if (onPowerGrid.Tag.ToString() == speedcontrolup[l][2])
                                                            {
                                                                slidervalue = Convert.ToDouble(speedcontrolup[l][1]);
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        speedcontrolupflag.ReleaseMutex();
                                                    }

                                                    // Same conversion as on the download side: bytes
                                                    // divided by 1024 twice, then times 8, gives Mbps.
                                                    String speed = sendList[i][1];
                                                    double d_speed = Convert.ToDouble(speed);
                                                    double pro_speed = d_speed / 1024 / 1024 * 8;//bytes to Mbps
                                                    // Grows the upload ceiling to the rounded speed plus
                                                    // 2 when a sample exceeds the bar's Maximum, for
                                                    // example 20.4 Mbps gives 22.
                                                    if (pro_speed > ((ProgressBar)onPowerGrid.Children[k]).Maximum)
                                                    {
                                                        maxUValue = Convert.ToInt32(pro_speed) + 2;
                                                    }
                                                    bmaxValue = Convert.ToInt32(((ProgressBar)onPowerGrid.Children[k]).Maximum);
                                                    ((ProgressBar)onPowerGrid.Children[k]).Maximum = maxUValue;

                                                    // The upload bar is clamped to the cap the same way
                                                    // as the download bar.
                                                    if (pro_speed > slidervalue)
                                                    {
                                                        ((ProgressBar)onPowerGrid.Children[k]).Value = slidervalue;
                                                    }
                                                    else
                                                    {
                                                        ((ProgressBar)onPowerGrid.Children[k]).Value = pro_speed;
                                                    }
                                                }
                                            }

                                            //Speed Text
                                            if (onPowerGrid.Children[k] is Label)
                                            {
                                                if (((Label)onPowerGrid.Children[k]).Name == "showspeed_u")
                                                {
                                                    String d_appSpeed = sendList[i][1];
                                                    double speed = Convert.ToDouble(d_appSpeed);
                                                    double pro_speed = speed / 1024 / 1024 * 8;//bytes to Mbps
                                                    ((Label)onPowerGrid.Children[k]).Content = this.FindResource("sort_upload") + " : " + pro_speed.ToString("0.0") + " / " + maxUValue + " Mbps";

                                                    // This branch sets the final label text, using the
                                                    // clamped speed and the ceiling.
                                                    if (pro_speed > slidervalue)
                                                    {
                                                        ((Label)onPowerGrid.Children[k]).Content = this.FindResource("sort_upload").ToString() + " : " + slidervalue.ToString("0.0") + " / " + maxUValue + " Mbps";
                                                    }
                                                    else
                                                    {
                                                        ((Label)onPowerGrid.Children[k]).Content = this.FindResource("sort_upload").ToString() + " : " + pro_speed.ToString("0.0") + " / " + maxUValue + " Mbps";
                                                    }
                                                }
                                            }

                                            // Checking the slider again in this loop lets a
                                            // ceiling raised by the bar earlier in the same loop
                                            // reach a slider that comes later in Children during
                                            // this pass. Download sliders get no such recheck.
                                            if (onPowerGrid.Children[k] is Slider)
                                            {
                                                if (((Slider)onPowerGrid.Children[k]).Name == "slider_u")
                                                {
                                                    if (((Slider)onPowerGrid.Children[k]).Maximum != maxUValue)
                                                    {
                                                        ((Slider)onPowerGrid.Children[k]).Maximum = maxUValue;
                                                        ((Slider)onPowerGrid.Children[k]).Value = ((Slider)onPowerGrid.Children[k]).Maximum;
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Moves on to the next child of the same row.
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            else
            {
                // Switch is off: samples are still copied so that only rows with a current sample
                // are reset.
                List<string[]> receiveList = new List<string[]>();

                appReceiveFlag.WaitOne();
                try
                {
                    for (int i = 0; i < appReceiveData.Count; i++)
                    {
                        receiveList.Add(appReceiveData[i]);
                    }
                }
                finally
                {
                    appReceiveFlag.ReleaseMutex();
                }

                //Download Speed Mapping UI action
                for (int i = 0; i < receiveList.Count; i++)
                {
                    #region download data
                    //Power
                    for (int j = 0; j < app_list_panel.Children.Count; j++)
                    {
                        if (app_list_panel.Children[j] is Grid)
                        {
                            Grid onPowerGrid = (Grid)app_list_panel.Children[j];
                            String processappname = onPowerGrid.Tag.ToString();
                            if (receiveList[i] != null)
                            {

                                String appname = receiveList[i][0];
                                if (processappname == appname)
                                {
                                    // Each matched row's download bar is set to 0 and its label
                                    // reads zero against the current ceiling; sliders and ceilings
                                    // are left unchanged.
                                    for (int k = 0; k < onPowerGrid.Children.Count; k++)
                                    {
                                        if (onPowerGrid.Children[k] is ProgressBar)
                                        {

                                            if (((ProgressBar)onPowerGrid.Children[k]).Name == "download_progressBar")
                                            {
                                                ((ProgressBar)onPowerGrid.Children[k]).Value = 0;
                                            }
                                        }
                                        if (onPowerGrid.Children[k] is Label)
                                        {
                                            if (((Label)onPowerGrid.Children[k]).Name == "showspeed_d")
                                            {
                                                ((Label)onPowerGrid.Children[k]).Content = this.FindResource("sort_download").ToString() + " : " + 0 + ".0 / " + maxValue + " Mbps";

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                }

                // The same reset for upload rows, using the send list and maxUValue.
                List<string[]> sendList = new List<string[]>();

                appSendFlag.WaitOne();
                try
                {
                    for (int i = 0; i < appSendData.Count; i++)
                    {
                        sendList.Add(appSendData[i]);
                    }
                }
                finally
                {
                    appSendFlag.ReleaseMutex();
                }

                //Upload Speed Mapping UI action
                for (int i = 0; i < sendList.Count; i++)
                {
                    #region Upload data
                    //Upload

                    for (int j = 0; j < app_list_panel.Children.Count; j++)
                    {
                        if (app_list_panel.Children[j] is Grid)
                        {
                            Grid onPowerGrid = (Grid)app_list_panel.Children[j];
                            String processappname = onPowerGrid.Tag.ToString();
                            if (sendList[i] != null)
                            {
                                String appname = sendList[i][0];

                                if (processappname == appname)
                                {
                                    for (int k = 0; k < onPowerGrid.Children.Count; k++)
                                    {
                                        // As on the "on" path, a failure on one child skips only
                                        // that child.
                                        try
                                        {
                                            if (onPowerGrid.Children[k] is ProgressBar)
                                            {
                                                if (((ProgressBar)onPowerGrid.Children[k]).Name == "upload_progressBar")
                                                {

                                                    ((ProgressBar)onPowerGrid.Children[k]).Value = 0;
                                                }
                                            }

                                            //Speed Text
                                            if (onPowerGrid.Children[k] is Label)
                                            {
                                                if (((Label)onPowerGrid.Children[k]).Name == "showspeed_u")
                                                {

                                                    ((Label)onPowerGrid.Children[k]).Content = this.FindResource("sort_upload") + " : " + 0 + ".0 / " + maxUValue + " Mbps";
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Adds a monitor row for each running process that is neither whitelisted nor already
        /// shown. Process entries hold a process ID string in element 0 and an executable name in
        /// element 1. Rows are matched by name, so a second process with the same name gets no row
        /// of its own.
        /// </summary>
        void MonitorUIControl()
        {
            // processData is copied under processListFlag so that icon lookups and row building
            // run without holding the mutex.
            List<string[]> tmpprocessData = new List<string[]>();

            processListFlag.WaitOne();
            try
            {
                for (int i = 0; i < processData.Count; i++)
                {
                    tmpprocessData.Add(processData[i]);
                }
            }
            finally
            {
                processListFlag.ReleaseMutex();
            }

            // tmpprocessData is created above, so this check is always true.
            if (tmpprocessData != null)
            {
                for (int i = 0; i < tmpprocessData.Count; i++)
                {
                    // whitelistData is scanned for an exact, case-sensitive match on the
                    // executable name.
                    bool whitelisted = false;
                    for (int j = 0; j < whitelistData.Count; j++)
                    {
                        try
                        {
                            if (tmpprocessData[i][1] == whitelistData[j])
                            {
                                whitelisted = true;
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // If the comparison throws, for example because the entry has no
                            // element 1, the process is treated as whitelisted and skipped.
                            whitelisted = true;
                            break;
                        }
                    }
                    if (whitelisted == false)
                    {
                        // With an empty monitor list the duplicate check is skipped. Once one row
                        // exists, later processes in the same pass go through the check.
                        if (app_Monitor_list.Children.Count > 0)
                        {
                            bool listed = false;
                            try
                            {
                                for (int j = 0; j < app_Monitor_list.Children.Count; j++)
                                {
                                    if (app_Monitor_list.Children[j] is Grid)
                                    {
                                        // Each row's Tag is read as a sequence of objects turned
                                        // into strings. Element 0 is the application name that
                                        // MonitorAddList stores.
                                        String[] brushtag = ((IEnumerable)((Grid)app_Monitor_list.Children[j]).Tag).Cast<object>().Select(x => x.ToString()).ToArray();
                                        if (tmpprocessData[i][1] == brushtag[0])
                                        {
                                            listed = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A Tag that cannot be read this way makes the process count as
                                // listed, so no row is added for it.
                                listed = true;
                            }

                            if (listed == false)
                            {
                                try
                                {
                                    String fullpath;
                                    // The full executable path is needed for the row's icon. It
                                    // throws if the ID is not a number, the process has ended, or
                                    // its main module cannot be read.
                                    using (Process process = Process.GetProcessById(Convert.ToInt32(tmpprocessData[i][0])))
                                    {
                                        fullpath = process.MainModule.FileName;
                                    }
                                    MonitorAddList(tmpprocessData[i][0], tmpprocessData[i][1], fullpath);
                                }
                                catch (Exception ex)
                                {
                                    // When the path cannot be read, a few known process names get
                                    // a fixed executable path for the icon; every other name gets
                                    // the default icon path, which MonitorAddList recognises by
                                    // exact string comparison.
                                    if (tmpprocessData[i][1] == "MicrosoftEdgeCP.exe")
                                        MonitorAddList(tmpprocessData[i][0], tmpprocessData[i][1], (@"C:\Windows\SystemApps\Microsoft.MicrosoftEdge_8wekyb3d8bbwe\MicrosoftEdge.exe"));
                                    else if (tmpprocessData[i][1] == "chrome.exe")
                                        MonitorAddList(tmpprocessData[i][0], tmpprocessData[i][1], (@"C:\Program Files (x86)\Google\Chrome\Application\chrome.exe"));
                                    else if (tmpprocessData[i][1] == "MicrosoftEdge.exe")
                                        MonitorAddList(tmpprocessData[i][0], tmpprocessData[i][1], (@"C:\Windows\SystemApps\Microsoft.MicrosoftEdge_8wekyb3d8bbwe\MicrosoftEdge.exe"));
                                    else
                                        MonitorAddList(tmpprocessData[i][0], tmpprocessData[i][1], ("images/application/ico_default.png"));
                                }
                            }
                        }
                        else
                        {
                            // The same path lookup and fallback as above, used for the first row
                            // when the list is still empty.
                            try
                            {
                                String fullpath;
                                using (Process process = Process.GetProcessById(Convert.ToInt32(tmpprocessData[i][0])))
                                {
                                    fullpath = process.MainModule.FileName;
                                }
                                MonitorAddList(tmpprocessData[i][0], tmpprocessData[i][1], fullpath);
                            }
                            catch (Exception ex)
                            {
                                if (tmpprocessData[i][1] == "MicrosoftEdgeCP.exe")
                                    MonitorAddList(tmpprocessData[i][0], tmpprocessData[i][1], (@"C:\Windows\SystemApps\Microsoft.MicrosoftEdge_8wekyb3d8bbwe\MicrosoftEdge.exe"));
                                else if (tmpprocessData[i][1] == "chrome.exe")
                                    MonitorAddList(tmpprocessData[i][0], tmpprocessData[i][1], (@"C:\Program Files (x86)\Google\Chrome\Application\chrome.exe"));
                                else if (tmpprocessData[i][1] == "MicrosoftEdge.exe")
                                    MonitorAddList(tmpprocessData[i][0], tmpprocessData[i][1], (@"C:\Windows\SystemApps\Microsoft.MicrosoftEdge_8wekyb3d8bbwe\MicrosoftEdge.exe"));
                                else
                                    MonitorAddList(tmpprocessData[i][0], tmpprocessData[i][1], ("images/application/ico_default.png"));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Monitor UI Item 
        /// </summary>

        #region IPAddressMonitor Ui control
        void MonitorAddList(String processID, String appname, string path)
        {

            // Builds one monitor row and appends it to app_Monitor_list. The row's Tag is a
            // three-element string array: the application name, "1" or "0" depending on
            // appselectall, and the colour value claimed from colorArray. Both the duplicate check
            // in MonitorUIControl and monitorChartList read this array.
            Grid monitorList = new Grid();
            monitorList.Height = 42;

            // Element 1 is "0" for an unselected row and "1" for a selected one; element 2 is
            // filled in after a colour is claimed below.
            String[] btag = null;
            // appselectall decides whether a new row starts selected; only selected rows are added
            // to monitorChartList.
            if (appselectall == false)
            {
                btag = new String[3];
                btag[0] = appname;
                btag[1] = "0";

                // An unselected row uses the focus_n background image; the selected branch below
                // uses focus_d.
                ImageBrush imgb = new ImageBrush();
                Image patternImg = new Image();
                patternImg.Source = new BitmapImage(new Uri(@"images/monitor/list/focus_n.png", UriKind.RelativeOrAbsolute));
                imgb.ImageSource = patternImg.Source;

                monitorList.Tag = btag;
                monitorList.Background = imgb;
            }
            else
            {
                btag = new String[3];
                btag[0] = appname;
                btag[1] = "1";
                ImageBrush imgb = new ImageBrush();
                Image patternImg = new Image();
                patternImg.Source = new BitmapImage(new Uri(@"images/monitor/list/focus_d.png", UriKind.RelativeOrAbsolute));
                imgb.ImageSource = patternImg.Source;

                monitorList.Tag = btag;
                monitorList.Background = imgb;
                // The same array object is stored here and in the Tag, so the colour written into
                // btag[2] further down is also seen through monitorChartList.
                monitorChartList.Add(btag);
            }
            // The row gets the monitor_list mouse handlers for enter, down, leave and up.
            monitorList.MouseEnter += new MouseEventHandler(monitor_list_MouseEnter);
            monitorList.MouseDown += new MouseButtonEventHandler(monitor_list_MouseDown);
            monitorList.MouseLeave += new MouseEventHandler(monitor_list_MouseLeave);
            monitorList.MouseUp += new MouseButtonEventHandler(monitor_list_MouseUp);

            Image tc = new Image();
            // colorArray entries hold an image URI in element 1, an in-use flag in element 2 and a
            // colour value in element 3. The first entry whose flag is not "true" is claimed by
            // setting the flag.
            int availableColor = -1;
            for (int i = 0; i < colorArray.Count; i++)
            {
                // Any value other than the exact string "true" counts as free.
                if (colorArray[i][2] != "true")
                {
                    availableColor = i;
                    colorArray[i][2] = "true";
                    break;
                }
            }
            if (availableColor >= 0)
            {
                tc.Source = new BitmapImage(new Uri(colorArray[availableColor][1], UriKind.RelativeOrAbsolute));
                btag[2] = colorArray[availableColor][3];
            }
            else
            {
                // When every colour is taken, the last entry is reused without being marked, so
                // several rows can share it.
                tc.Source = new BitmapImage(new Uri(colorArray[colorArray.Count - 1][1], UriKind.RelativeOrAbsolute));
                btag[2] = colorArray[colorArray.Count - 1][3];
            }

            // The swatch carries the name "colorbox" and the application name as its Tag; the
            // colorBord handlers are attached to it.
            tc.Name = "colorbox";
            tc.Height = 13;
            tc.Width = 13;
            tc.Margin = new Thickness(31, 15, 0, 0);
            tc.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            tc.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            tc.Tag = appname;

            tc.MouseDown += new MouseButtonEventHandler(colorBord_MouseDown);
            tc.MouseEnter += new MouseEventHandler(colorBord_MouseEnter);
            tc.MouseLeave += new MouseEventHandler(colorBord_MouseLeave);
            tc.MouseUp += new MouseButtonEventHandler(colorBord_MouseUp);

            Image systemicon = new Image();
            // A real executable path gets its icon through FileToImageIconConverter. Only the
            // exact default-icon string is loaded as a plain image resource instead.
            if (path != "images/application/ico_default.png")
            {
                FileToImageIconConverter ficon = new FileToImageIconConverter(path);
                System.Windows.Media.ImageSource imgicon = ficon.Icon;
                systemicon.Source = imgicon;
            }
            else
            {
                Image org = new Image();
                org.Source = new BitmapImage(new Uri(path, UriKind.RelativeOrAbsolute));
                System.Windows.Media.ImageSource imgicon = org.Source;
                systemicon.Source = imgicon;
            }
            systemicon.Height = 30;
            systemicon.Width = 30;
            systemicon.Margin = new Thickness(70, 6, 0, 0);
            systemicon.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            systemicon.VerticalAlignment = System.Windows.VerticalAlignment.Top;

            Label nameLabel = new Label();
            // The visible name goes through cutAppNameMonString, while the tooltip holds the full
            // application name.
            nameLabel.Content = cutAppNameMonString(appname);

            Label toolLabel = new Label();
            toolLabel.Content = appname;
            nameLabel.ToolTip = toolLabel;
            nameLabel.FontFamily = new System.Windows.Media.FontFamily("Arial");
            nameLabel.FontSize = 14;
            nameLabel.Width = 130;
            nameLabel.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#888888"));
            nameLabel.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            nameLabel.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            nameLabel.Margin = new Thickness(107, 8, 0, 0);

            // The colour palette opens hidden; it is 183 pixels wide and holds one swatch per
            // colorArray entry.
            Grid colorSelectPanel = new Grid();
            colorSelectPanel.Tag = appname;
            colorSelectPanel.Width = 183;
            colorSelectPanel.Height = 17;
            ImageBrush SelectPanelBG = new ImageBrush();
            Image SelectPanelBGImg = new Image();
            SelectPanelBGImg.Source = new BitmapImage(new Uri(@"images/monitor/color/colorbox_bg.png", UriKind.RelativeOrAbsolute));
            SelectPanelBG.ImageSource = SelectPanelBGImg.Source;
            colorSelectPanel.Background = SelectPanelBG;
            colorSelectPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            colorSelectPanel.VerticalAlignment = System.Windows.VerticalAlignment.Top;

            // Each colour gets a swatch named "_" plus its index and a hidden mask named "mask_"
            // plus the same index at the same spot. The tmpcolor handlers are attached only to the
            // swatch.
            for (int i = 0; i < colorArray.Count; i++)
            {
                Image tc1 = new Image();
                tc1.Name = "_" + i;
                tc1.Width = 13;
                tc1.Height = 13;
                tc1.Tag = appname; // Classfy create object
                tc1.Source = new BitmapImage(new Uri(colorArray[i][1], UriKind.RelativeOrAbsolute));
                // Swatches sit 15 pixels apart from a 2-pixel start: index 0 at 2, index 3 at 47.
                // Twelve 13-pixel swatches end at 180, inside the 183-pixel width.
                tc1.Margin = new Thickness(2 + i * 15, 2, 0, 0);
                tc1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                tc1.VerticalAlignment = System.Windows.VerticalAlignment.Top;

                tc1.MouseDown += new MouseButtonEventHandler(tmpcolor_MouseDown);
                tc1.MouseEnter += new MouseEventHandler(tmpcolor_MouseEnter);
                tc1.MouseLeave += new MouseEventHandler(tmpcolor_MouseLeave);
                tc1.MouseUp += new MouseButtonEventHandler(tmpcolor_MouseUp);

                Image tc1_ = new Image();
                tc1_.Name = "mask_" + i;
                tc1_.Width = 13;
                tc1_.Height = 13;
                tc1_.Tag = appname; // Classfy create object
                tc1_.Source = new BitmapImage(new Uri(@"images/monitor/color/colorbox_mask.png", UriKind.RelativeOrAbsolute));
                tc1_.Margin = new Thickness(2 + i * 15, 2, 0, 0);
                tc1_.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                tc1_.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                // The mask starts hidden and is added right after its swatch, so it draws on top
                // of it.
                tc1_.Visibility = Visibility.Hidden;

                colorSelectPanel.Children.Add(tc1);
                colorSelectPanel.Children.Add(tc1_);
            }
            // The palette starts hidden and is hidden again when the pointer leaves it.
            colorSelectPanel.Visibility = Visibility.Hidden;
            colorSelectPanel.Margin = new Thickness(50, 25, 0, 0);
            colorSelectPanel.MouseLeave += new MouseEventHandler(colorSelectPanel_MouseLeave);

            // Child order sets drawing order: the palette is added last, so when shown it draws
            // over the icon and the name.
            monitorList.Children.Add(tc);
            monitorList.Children.Add(systemicon);
            monitorList.Children.Add(nameLabel);
            monitorList.Children.Add(colorSelectPanel);
            app_Monitor_list.Children.Add(monitorList);
        }
        #endregion IPAddressMonitor Ui control

        /// <summary>
        /// Hides whichever palette grid the pointer has just left.
        /// </summary>
        private void colorSelectPanel_MouseLeave(object sender, MouseEventArgs e)
        {
            ((Grid)sender).Visibility = Visibility.Hidden;
        }
        #endregion
    }
}
