/*
 * Runs the bandwidth page of the main window: the hover and press image swaps for its buttons, an
 * on/off switch, a background loop that adds filter rules for listed processes, and the
 * upload/download limit fields. The switch flips core_static, mirrors it into onoff and rewrites
 * database\onoff.log. The TextChanged handlers keep each limit box between 1 and 10000 through
 * checkValue. apply_up then saves both limits into defaultSpeed_d/defaultSpeed_u and speedset.log,
 * and pushes them into every app row of app_list_panel. getprocess shares rulelist with NFAPI,
 * adding each matched process id once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.IO;
using System.Diagnostics.Eventing.Reader;
using System.Threading;
using System.Windows.Threading;
using nfapinet;
using System.Windows.Controls.Primitives;

namespace GameFirst_IV_3
{
    public partial class MainWindow : Window
    {
        #region yesbtn

        /// <summary>
        /// Each of these handlers casts the sender to Image and swaps only its Source, so any Image
        /// wired to them gets the same n/o/d pictures, and any other element type throws
        /// InvalidCastException.
        /// </summary>
        private void yesbtn_MouseLeave(object sender, MouseEventArgs e)
        {
            ((Image)sender).Source = new BitmapImage(new Uri(@"images/popup/button/n.png", UriKind.RelativeOrAbsolute));
        }

        private void yesbtn_MouseEnter(object sender, MouseEventArgs e)
        {
            ((Image)sender).Source = new BitmapImage(new Uri(@"images/popup/button/o.png", UriKind.RelativeOrAbsolute));
        }

        private void yesbtn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((Image)sender).Source = new BitmapImage(new Uri(@"images/popup/button/d.png", UriKind.RelativeOrAbsolute));
        }

        #endregion yesbtn

        // Process On/Off
        private void onoff_down(object sender, MouseButtonEventArgs e)
        {
            // The flag is flipped before the test, so the branch below acts on the new state.
            core_static = !core_static;

            if (core_static == true)     // ON
            {
                // Hiding the mask in the ON state and showing it in the OFF state is the only
                // visual change besides the switch picture.
                onoff_mask.Visibility = Visibility.Hidden;
                on_off.Source = new BitmapImage(new Uri(@"images/onoffSwitch/on.png", UriKind.RelativeOrAbsolute));
                
                // ON  record
                StreamWriter writer = new StreamWriter("database\\onoff.log", false);
                // The writer was opened with append false, which truncates the log so it holds
                // only the latest state. Opening happens outside the try, so a missing database
                // folder throws from this handler.
                try {   writer.WriteLine("on");  }
                catch { }             
	            writer.Close();
                // onoff is set only after the log write, and always ends up equal to core_static.
                onoff = true;
            }
            else                        // OFF
            {
                onoff_mask.Visibility = Visibility.Visible;
                on_off.Source = new BitmapImage(new Uri(@"images/onoffSwitch/off.png", UriKind.RelativeOrAbsolute));

                // OFF record
                StreamWriter writer = new StreamWriter("database\\onoff.log", false);
                // Same truncating write as the ON branch, with "off" as the single line.
                try { writer.WriteLine("off"); }
                catch { }
                writer.Close(); 
                onoff = false;
            }
        }

        // process detection
        private static void getprocess()
        {
            // Names carry no ".exe", which is the form Process.GetProcessesByName matches against.
            List<string> game_list = new List<string>();            // game list
                    game_list.Add("IxChariot");
                    game_list.Add("chariot");
                    game_list.Add("endpoint");
                    game_list.Add("iperf3");
                    game_list.Add("NvBackend");
                    game_list.Add("ScriptedSandbox64");
                    game_list.Add("WUDFHost");
            // The loop has no exit, so getprocess never returns and must run on its own thread.
            // Each pass scans every name and then sleeps 100 ms.
            for (; ;)
            {
                for (int i = 0; i < game_list.Count; i++)
                {
                    Process[] aName = Process.GetProcessesByName(game_list[i]);             // game list detection
                    if(aName.Length != 0)                                                  // game process exist
                    {
                        for (int j = 0; j < aName.Length; j++)
                        {
                            bool isexist = false;
                            NF_RULE tempRule = new NF_RULE();
                            // The flag value 16 and the process id are the only fields set on the
                            // rule.
                            tempRule.filteringFlag = 16;                                           //filter
                            tempRule.processId = (uint)aName[j].Id;                                //binding process
                            for (int k = 0; k < rulelist.Count; k++)
                            {
                                // A fresh NF_RULE is built each time, so this scan finds a
                                // duplicate only if NF_RULE.Equals compares the rules' contents.
                                if (tempRule.Equals(rulelist[k]))           // check for repetition
                                {
                                    isexist = true;
                                    break;
                                }
                            }
                            if (!isexist)                                   // if not exist
                            {
                                rulelist.Add(tempRule);                     // add rule
                                // Adding to rulelist is what stops the same process id from being
                                // sent to NFAPI again on the next 100 ms pass.
                                NFAPI.nf_addRule(tempRule, 1);              // add rule to nfapi
                            }
                        }
                    }
                }
                Thread.Sleep(100);
            }
        }

        #region bandwidth limiter

        /// <summary>
        /// Both limit boxes share checkValue, which receives the TextBox that raised the event.
        /// </summary>
        private void bandwidth_upload_TextChanged(object sender, TextChangedEventArgs e)
        {
            checkValue(sender);
        }

        private void bandwidth_download_TextChanged(object sender, TextChangedEventArgs e)
        {
            checkValue(sender);
        }

        // check value
        private void checkValue(object obj)
        {
            // The result always lands in 1..10000. For example, "-20000" becomes 20000 after
            // Math.Abs and is clamped to "10000", "0" becomes "1", and "007" is rewritten as "7".
            string tbContext = ((TextBox)obj).Text;
            int value = 1;
            try
            {
                // Empty or non-numeric text throws FormatException, and values past the int range
                // throw OverflowException; both reach the catch, which writes "1".
                value = Convert.ToInt32(tbContext);
                // Math.Abs(int.MinValue) throws OverflowException, which the same catch turns into
                // "1".
                value = Math.Abs(value);
                if (value <= 10000 && value >0)
                {
                    ((TextBox)obj).Text = value.ToString();
                }
                else if (value > 10000)
                {
                    value = 10000;
                    ((TextBox)obj).Text = value.ToString();
                }
                else if(value == 0)
                {
                    value = 1;
                    ((TextBox)obj).Text = value.ToString();
                }
            }
            catch (Exception)
            {
                ((TextBox)obj).Text = "1";
            }
        }

        // test button
        private void test_down(object sender, MouseButtonEventArgs e)
        {
            // The pressed state uses the d image and a white label. The enter and leave states
            // both keep the label at #e4e4e4 and differ only in the o and n images.
            bandwidth_test_btn.Source = new BitmapImage(new Uri(@"images/button/style1/button_style1_d.png", UriKind.RelativeOrAbsolute));
            bandwidth_test_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
        }

        private void test_enter(object sender, MouseEventArgs e)
        {
            bandwidth_test_btn.Source = new BitmapImage(new Uri(@"images/button/style1/button_style1_o.png", UriKind.RelativeOrAbsolute));
            bandwidth_test_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#e4e4e4"));
        }

        private void test_leave(object sender, MouseEventArgs e)
        {
            bandwidth_test_btn.Source = new BitmapImage(new Uri(@"images/button/style1/button_style1_n.png", UriKind.RelativeOrAbsolute));
            bandwidth_test_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#e4e4e4"));
        }
        private void test_up(object sender, MouseButtonEventArgs e)
        {
            // Releasing the button opens the speed-test site with the system's default handler for
            // the URL.
            System.Diagnostics.Process.Start("http://www.speedtest.net/");
        }

        // apply button
        private void apply_down(object sender, MouseButtonEventArgs e)
        {
            bandwidth_apply_btn.Source = new BitmapImage(new Uri(@"images/button/style1/button_style1_d.png", UriKind.RelativeOrAbsolute));
            bandwidth_apply_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
        }

        private void apply_enter(object sender, MouseEventArgs e)
        {
            bandwidth_apply_btn.Source = new BitmapImage(new Uri(@"images/button/style1/button_style1_o.png", UriKind.RelativeOrAbsolute));
            bandwidth_apply_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#e4e4e4"));
        }

        private void apply_leave(object sender, MouseEventArgs e)
        {
            bandwidth_apply_btn.Source = new BitmapImage(new Uri(@"images/button/style1/button_style1_n.png", UriKind.RelativeOrAbsolute));
            bandwidth_apply_label.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#e4e4e4"));
        }

        private void apply_up(object sender, MouseButtonEventArgs e)
        {
            //save as default
            defaultSpeed_d = bandwidth_download.Text;
            // The defaults are kept as the raw box text, which checkValue has already limited to
            // 1..10000.
            defaultSpeed_u = bandwidth_upload.Text;

            //save as log
            StreamWriter writer = new StreamWriter("database\\speedset.log", false);
            // The line order is download first, then upload, separated by ";".
            try { writer.WriteLine(bandwidth_download.Text + ";" + bandwidth_upload.Text); }
            catch (Exception) { }
            writer.Close();

            //set all max to new value
            for (int i = 0; i < app_list_panel.Children.Count; i++)
            {
                // Only Grid children of app_list_panel are treated as per-app rows; any other
                // child is skipped.
                if(app_list_panel.Children[i] is Grid)
                {
                    Grid newgrid = (Grid)(app_list_panel.Children[i]);
                    // Both values restart at 0 for each row, so a row's labels show its own bar
                    // values, or 0 if its bar comes after its label.
                    int d_value = 0; //the row's bars come before its labels
                    int u_value = 0;
                    for (int j = 0; j < newgrid.Children.Count; j++)
                    {
                        if (newgrid.Children[j] is ProgressBar)
                        {
                            if (((ProgressBar)(newgrid.Children[j])).Name == "upload_progressBar")
                            {
                                ((ProgressBar)(newgrid.Children[j])).Maximum = Convert.ToDouble(bandwidth_upload.Text);
                                // Value is read after the new Maximum is set, and RangeBase
                                // coerces Value to fit. An old value of 80 under a new maximum of
                                // 50 yields 50.
                                u_value = Convert.ToInt32(((ProgressBar)(newgrid.Children[j])).Value);
                            }
                            if (((ProgressBar)(newgrid.Children[j])).Name == "download_progressBar")
                            {
                                ((ProgressBar)(newgrid.Children[j])).Maximum = Convert.ToDouble(bandwidth_download.Text);
                                // Convert.ToInt32 rounds the double to the nearest integer, with
                                // halves going to even: 37.6 gives 38 and 2.5 gives 2.
                                d_value = Convert.ToInt32(((ProgressBar)(newgrid.Children[j])).Value);
                            }
                        }
                        if (newgrid.Children[j] is Label)
                        {
                            if (((Label)(newgrid.Children[j])).Name == "showspeed_d")
                            {
                                ((Label)(newgrid.Children[j])).Content = this.FindResource("sort_download").ToString() + " : " + d_value.ToString() + " / " + bandwidth_download.Text + " Mbps";
                                
                            }
                            if (((Label)(newgrid.Children[j])).Name == "showspeed_u")
                            {
                                ((Label)(newgrid.Children[j])).Content = this.FindResource("sort_upload").ToString() + " : " + u_value.ToString() + " / " + bandwidth_upload.Text + " Mbps";
                            }
                        }
                        if (newgrid.Children[j] is Slider)
                        {                            
                            // Each row's slider is reset to the new maximum, so any per-app limit
                            // set earlier is replaced by the full new cap.
                            if(((Slider)(newgrid.Children[j])).Name == "slider_d")
                            {
                                ((Slider)(newgrid.Children[j])).Maximum = Convert.ToDouble(bandwidth_download.Text);
                                ((Slider)(newgrid.Children[j])).Value = ((Slider)(newgrid.Children[j])).Maximum;
                            }
                            if (((Slider)(newgrid.Children[j])).Name == "slider_u")
                            {
                                ((Slider)(newgrid.Children[j])).Maximum = Convert.ToDouble(bandwidth_upload.Text);
                                ((Slider)(newgrid.Children[j])).Value = ((Slider)(newgrid.Children[j])).Maximum;                                
                            }
                        }
                        if (newgrid.Children[j] is TextBox)
                        {
                            // The row's own max boxes receive the same text as the global fields,
                            // so they match the bar and slider maxima set above.
                            if (((TextBox)(newgrid.Children[j])).Name == "setMaxDSpeed")
                            {
                                ((TextBox)(newgrid.Children[j])).Text = bandwidth_download.Text;
                            }
                            if (((TextBox)(newgrid.Children[j])).Name == "setMaxUSpeed")
                            {
                                ((TextBox)(newgrid.Children[j])).Text = bandwidth_upload.Text;
                            }
                        }
                    }
                }
            }
        }
        #endregion bandwidth limiter
    }

}
