namespace GameFirst_IV_3
{
    using C1.WPF.C1Chart;
    using C1.WPF.C1Chart.Animations;
    using System;
    using System.Collections.Generic;
    using System.Management;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Forms;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.IO;
    using System.Net;
    using Microsoft.Win32;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using nfapinet;
    using MouseEventArgs = System.Windows.Input.MouseEventArgs;

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Imports ShowWindow from user32, with the window handle and show command both passed as
        /// int.
        /// </summary>
        [DllImport("user32", EntryPoint = "ShowWindow")]
        public static extern int ShowWindow(int hwnd, int nCmdShow);


        /// <summary>
        /// close_btn_MouseUp makes this icon visible when it hides the window, so the icon must be
        /// assigned before that button can be released.
        /// </summary>
        NotifyIcon notifiyicon;

        //thread control
        private Thread ApplicationThread, ApplicationMonitorThread, MonitorThread, MonitorDataThread, MonitorLanDataThread, datacontrol, getrawdata, SortThread, downloadThread;

        /**********************
         *  version variable  *
         **********************/
        private string VerID = "1.5.23"; //check version to update

        /**********************
         *    color variable  *
         **********************/
        private List<string[]> colorArray = new List<string[]>(); //for application
        /// <summary>
        /// The constructor replaces both colour lists with the defualtValue defaults, so these
        /// empty lists only exist until then.
        /// </summary>
        private List<string[]> lancolorArray = new List<string[]>(); //for lan

        /**********************
         *    mode variable   *
         **********************/
        private string tabselect = "app";
        /// <summary>
        /// These string tokens are the selection state before loadprofiledata and loadprofile run.
        /// </summary>
        private string modeselect = "auto";
        private string profileselect = "game";
        private string information_tab2 = "network";
        private string monitor_tab2 = "top5";
        private string monitor_appusage = "download";
        private string monitor_lanusage = "download";
        private string wifimode = "2.4";
        private string sort_mode = "name";

        /// <summary>
        /// Both speeds are kept as text, and the constructor overwrites them with the first two
        /// ';'-separated fields of database\speedset.log; for example, "50;10" gives download "50"
        /// and upload "10".
        /// </summary>
        private string defaultSpeed_d = "100"; //defalut download speed
        private string defaultSpeed_u = "100"; //defalut upload speed

        /// <summary>
        /// Set to true when the constructor finds a second copy running, just before it calls
        /// Close.
        /// </summary>
        private bool hasstart = false; //if program is running
        private bool changeTab = false; //if tab is changing
        private bool reading = false; //if is reading rawdata
        private bool uiControl = false; //if ui is controling

        /**********************
         *   source variable  *
         **********************/
        //sorting
        private List<string> tmprawdata = new List<string>(); //for copy speedcontrollist and storaget for sorting

        //profile
        private List<string> automode_List = new List<string>();
        private List<string> gamemode_List = new List<string>();
        private List<string> mediamode_List = new List<string>();
        private List<string> filemode_List = new List<string>();
        private List<string> usermode_List = new List<string>();

        /// <summary>
        /// Each row comes from defualtValue.setDefaultBasebordType. The constructor matches row[1]
        /// against the second field of getupdateInfo() and passes row[0] to SetBackground as the
        /// background key.
        /// </summary>
        private List<string[]> AllbasebordType = new List<string[]>(); //for setting window frame

        private List<string[]> processData = new List<string[]>(); //for getting process data of client
        private List<string[]> SessionData = new List<string[]>(); //for seting app rawdata which client
        private List<string[]> NetWorkCardInfo = new List<string[]>(); //getting network card information

        private List<string[]> qosData = new List<string[]>(); //getting qos infomation
        private List<string[]> teamingData = new List<string[]>(); //getting teaming infomation

        private List<string> whitelistData = new List<string>(); //getting whitelist data for user

        //monitor
        private List<string[]> appReceiveData = new List<string[]>();
        private List<string[]> appSendData = new List<string[]>();
        private List<string[]> totalTranList = new List<string[]>();
        private List<string[]> totalLenReceiveList = new List<string[]>();
        private List<string[]> totalLenSendList = new List<string[]>();
        private List<object[]> applicationListData = new List<object[]>();
        private List<object[]> monitorChartList = new List<object[]>();

        //lan monitor
        private List<object[]> LanmonitorChartList = new List<object[]>();

        //block
        private List<string> tmpBlockList = new List<string>();

        //lan list color
        private List<string[]> LanColorList = new List<string[]>();

        private List<string[]> speedcontroldown = new List<string[]>();
        private List<string[]> speedcontrolup = new List<string[]>();

        //mutex flag
        private readonly Mutex networkcardinfoFlag = new Mutex(); //for network card data
        /// <summary>
        /// A Mutex is owned by the thread that acquires it and must be released by that same
        /// thread. It cannot be released from another thread the way a flag can simply be cleared.
        /// </summary>
        private readonly Mutex LanColorListFlag = new Mutex(); //for Lan Color List

        private readonly Mutex processListFlag = new Mutex(); //for processData
        private readonly Mutex sessionFlag = new Mutex(); //for SessionData

        //for monitor
        private readonly Mutex appReceiveFlag = new Mutex();
        private readonly Mutex appSendFlag = new Mutex();
        private readonly Mutex totalLenReceiveFlag = new Mutex();
        private readonly Mutex totalLenSendFlag = new Mutex();

        //for user
        private readonly Mutex qosdataflag = new Mutex();
        private readonly Mutex teamingdataFlag = new Mutex();

        //speed control
        private int cleanTop5 = 0;
        private List<string[]> speedcontrollist = new List<string[]>();
        private List<string[]> speedcontrollist_down = new List<string[]>();
        private readonly Mutex speedcontroldownflag = new Mutex();
        private readonly Mutex speedcontrolupflag = new Mutex();

        //from nfapiFILTER
        private readonly Mutex rawdataflag = new Mutex(); //for net data

        //for block list
        private List<string> blockList = new List<string>();
        private readonly Mutex blockflag = new Mutex();

        //for item count
        private int maxValue = 2;
        private int bmaxValue = 0;

        private int maxUValue = 2;
        private int bmaxUValue = 0;

        private bool appselectall = false;
        private bool lanselectall = false;

        private bool haveadd = false;

        /// <summary>
        /// Stays null until CheckUpdate_Navigated reads the "file" element of the page returned by
        /// the database server.
        /// </summary>
        private string DownLoadPath = null;
        private bool noline = false;
        private bool update = false;
        private bool core_static = true;

        //shared with the packet filter (EventHandler)
        public static bool onoff = true; //filter switch, starts on as core_static
        public static bool datareading; //EventHandler is writing NFtmprawdata
        public static List<string> NFtmprawdata = new List<string>(); //traffic lines handed on by EventHandler

        //nfapi
        private static List<NF_RULE> rulelist = new List<NF_RULE>(); //rules added for the game list
        /// <summary>
        /// Passed to NFAPI.nf_init in the constructor, so it receives the driver's callbacks.
        /// </summary>
        EventHandler m_eh = new EventHandler(); //packet filter callbacks
        /// <summary>
        /// This thread is created whenever a window is constructed. The constructor starts it only
        /// when nf_init returns a value of zero or less, and only after the catch-all rule has been
        /// added.
        /// </summary>
        Thread CheckProcess = new Thread(new ThreadStart(getprocess)); //adds rules for running game processes

        delegate void uicontrol();

        public MainWindow()
        {
            // The current process is included in the result, so a length above one means another
            // process with this name is already running.
            Process[] processes = Process.GetProcessesByName("GameFirst IV");
            
            //check system is running 
            StreamReader logfile = new StreamReader("database\\onoff.log");
            // isOn stays null if reading fails. Stripping "\r\n" makes a file holding "on" plus a
            // line break compare equal to "on".
            string isOn = null;
            try
            {
                isOn = Regex.Replace(logfile.ReadToEnd(), "\r\n", string.Empty);
            }
            catch (Exception)
            {
            }
            logfile.Close();

            //check sys if run
            if (processes.Length > 1 && isOn == "on")
            {
                // Both branches do the same thing. A second copy whose onoff.log holds neither
                // "on" nor "off", or could not be read, falls through to the full start-up in the
                // else branch.
                System.Windows.MessageBox.Show("GameFirst IV has started");
                hasstart = true;
                this.Close();
            }
            else if (processes.Length > 1 && isOn == "off")
            {
                System.Windows.MessageBox.Show("GameFirst IV has started");
                hasstart = true;
                this.Close();
            }
            else
            {
                // getlang runs before InitializeComponent and LoadLanguage after it, and this
                // order is kept.
                getlang();
                InitializeComponent();
                LoadLanguage();

                //get whitelist data
                whitelistData = readdata.getWhitelist();

                // ver, Windows_title and the other named controls exist only after
                // InitializeComponent, so these assignments must stay below it.
                ver.Content = "Ver " + VerID; //put current version
                colorArray = defualtValue.setDefaultColorArray(); //set DefaultColorArray
                lancolorArray = defualtValue.setDefaultLanColorArray(); //set Default Lan ColorArray
                AllbasebordType = defualtValue.setDefaultBasebordType(); //set BaseBordType
                // Runs after the colour and board defaults are set.
                loadprofiledata(); //load lastest setting

                string[] tmp = null;

                //get default bandwidth
                StreamReader speedfile = new StreamReader("database\\speedset.log");
                try
                {
                    // For example, "100;20\r\n" becomes "100;20" and then ["100", "20"]. tmp stays
                    // null if the read throws.
                    tmp = Regex.Replace(speedfile.ReadToEnd(), @"\r\n", string.Empty).Split(';');
                }
                catch (Exception)
                {

                }
                speedfile.Close();

                //get block_list
                StreamReader blockfile = new StreamReader("database\\block_list.log");
                try
                {
                    // Splitting on '\n', dropping empty entries and stripping '\r' makes LF and
                    // CRLF files give the same names; for example, "a\r\nb\r\n" gives "a" and "b".
                    string[] blockInfo = blockfile.ReadToEnd().Split('\n');
                    for (int i = 0; i < blockInfo.Length; i++)
                    {
                        if (blockInfo[i] != "")
                        {
                            tmpBlockList.Add(Regex.Replace(blockInfo[i], @"\r", string.Empty));
                        }
                    }
                }
                catch
                {

                }
                blockfile.Close();


                // The first field is the download default and the second is the upload default, so
                // speedset.log must provide both.
                defaultSpeed_d = tmp[0];
                defaultSpeed_u = tmp[1];

                bool isset = false; //check background color
                var background_selector = new setBackground();
                // Only the second ';'-separated field of getupdateInfo() is used here, as the
                // board identifier matched against each row's [1].
                string[] baseboard = getupdateInfo().Split(';');//find base

                // A linear scan where the first matching row wins and the loop breaks.
                for (int i = 0; i < AllbasebordType.Count; i++)
                {
                    if (baseboard[1] == AllbasebordType[i][1])
                    {
                        try
                        {
                            // SetBackground is called twice, once for the window brush and once
                            // for the title image. If either call throws, isset is still set to
                            // true, so the "rog" fallback is not tried.
                            this.Background = background_selector.SetBackground(AllbasebordType[i][0]); //setting background
                            Windows_title.Source = background_selector.SetBackground(AllbasebordType[i][0]).ImageSource; //set main tab image
                        }
                        catch (Exception)
                        {
                        }
                        isset = true;
                        break;
                    }
                }
                // Used when no AllbasebordType row matches the board identifier.
                if (!isset)
                {
                    //default base ROG
                    try //setting background
                    {

                        this.Background = background_selector.SetBackground("rog"); //setting background
                        Windows_title.Source = background_selector.SetBackground("rog").ImageSource; //set main tab image
                    }
                    catch (Exception)
                    {
                    }
                }
                

                //check service
                bool openCheck = (int)NFAPI.nf_init("gfdriver", m_eh) > 0;
                // The driver setup below runs only when nf_init returns zero or less.
                if (!openCheck)
                {
                    // Only filteringFlag is set, combining NF_FILTER with
                    // NF_INDICATE_CONNECT_REQUESTS; the other rule fields keep their defaults.
                    NF_RULE rule = new NF_RULE();
                    rule.filteringFlag = (uint)(NF_FILTERING_FLAG.NF_FILTER | NF_FILTERING_FLAG.NF_INDICATE_CONNECT_REQUESTS);
                    NFAPI.nf_addRule(rule, 1);

                    // Opening the key with writable set to true needs write access to
                    // HKEY_LOCAL_MACHINE.
                    RegistryKey reg = Registry.LocalMachine;
                    String parameters = @"System\CurrentControlSet\Services\TcpIp6\Parameters";
                    RegistryKey hklm_rkey = reg.OpenSubKey(parameters, true);
                    // Under TcpIp6\Parameters, a DisabledComponents value of 0 leaves all IPv6
                    // components enabled.
                    hklm_rkey.SetValue("DisabledComponents", 0);

                    // Starts the getprocess thread after the general rule is in place.
                    CheckProcess.Start();
                }
            }
        }

        /// <summary>
        /// Runs after the constructor has finished and the window is loaded.
        /// </summary>
        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {//update database

            //check database catch time
            string[] dbstate = null;
            StreamReader file = new StreamReader("database\\update.log");
            try
            {
                // The cache format is "version;yyyy/M/d", as written by CheckUpdate_Navigated.
                dbstate = Regex.Replace(file.ReadToEnd(), @"\r\n", string.Empty).Split(';'); //[0]:db version,[1]:cache date(yyyy/m/d)
                file.Close();
            }
            catch (Exception)
            {
            }

            //over two weeks will catch info
            //compare date
            if (DateTime.Compare(DateTime.Now, Convert.ToDateTime(dbstate[1]).AddDays(14)) > 0) //update database in 14 days
            {
                // Runs once the current time is later than the cached date plus 14 days; for
                // example, a date cached 15 days ago triggers it and one cached 10 days ago does
                // not. On this path DBver is set only by CheckUpdate_Navigated, and only when the
                // server's version is newer.
                updatedatabase();
            }
            else
            {
                DBver.Content = "DBDate：" + dbstate[0];
            }

            // These three calls run on both branches without waiting for the asynchronous
            // navigation to finish.
            setDefault();
            loadprofile();
            startThreadPool();
        }

        private void updatedatabase()
        {//update application database
            // The WebBrowser control is never shown; it is used only to load the page. Navigate
            // returns before loading, and the Navigated event is raised later through the UI
            // message loop, so subscribing after the Navigate call still catches it.
            var getdata = new System.Windows.Forms.WebBrowser();
            getdata.Navigate(System.Configuration.ConfigurationManager.AppSettings["DatabaseUpdateServer"] + "/update/getupdatevalue.php");
            getdata.Navigated += CheckUpdate_Navigated; //find database update time
        }

        private void CheckUpdate_Navigated(object sender, System.Windows.Forms.WebBrowserNavigatedEventArgs e)
        {
            //read cache
            string[] dbstate = null;

            StreamReader file = new StreamReader("database\\update.log");
            try
            {
                dbstate = Regex.Replace(file.ReadToEnd(), @"\r\n", string.Empty).Split(';'); //[0]:db version,[1]:cache date(yyyy/m/d)
                file.Close();
            }
            catch (Exception)
            {
            }

            //php
            string ver = ((System.Windows.Forms.WebBrowser)sender).Document.GetElementById("version").InnerText; //application DB version
            // Both values are read as element text, so an element missing from the page makes
            // GetElementById return null here.
            DownLoadPath = ((System.Windows.Forms.WebBrowser)sender).Document.GetElementById("file").InnerText; //application DB download path
                                                                                                                 //set dbversion
            if (DateTime.Compare(Convert.ToDateTime(ver), Convert.ToDateTime(dbstate[0])) > 0)
            {
                // A newer server version is shown and stored with today's date as the cache date.
                DBver.Content = "DBDate：" + ver;
                //Write new file update.log
                try
                {
                    StreamWriter file2 = new StreamWriter("database\\update.log");
                    file2.WriteLine(ver + ";" + DateTime.Now.ToString("yyyy/M/d"));
                    file2.Close();
                }
                catch (Exception)
                {
                }
            }
            else
            {
                try
                {
                    StreamWriter file2 = new StreamWriter("database\\update.log");
                    // The cached version is kept but the date is refreshed, so the 14-day wait
                    // restarts on either branch.
                    file2.WriteLine(dbstate[0] + ";" + DateTime.Now.ToString("yyyy/M/d"));
                    file2.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        //main_tab drag and close,minmize function
        private void Windows_title_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //move window
            try
            {
                // DragMove throws if the left button is no longer pressed; the empty catch ignores
                // that case.
                this.DragMove();
            }
            catch
            {

            }
        }

        //close btn event
        private void close_btn_MouseEnter(object sender, MouseEventArgs e)
        {
            // Across each button's handlers, the _o image is shown on enter and release, _n on
            // leave, and _d on press.
            close_btn.Source = new BitmapImage(new Uri("images/mainbutton/close/max_o.png", UriKind.Relative));
        }

        private void close_btn_MouseLeave(object sender, MouseEventArgs e)
        {
            close_btn.Source = new BitmapImage(new Uri("images/mainbutton/close/max_n.png", UriKind.Relative));
        }

        private void close_btn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            close_btn.Source = new BitmapImage(new Uri("images/mainbutton/close/max_d.png", UriKind.Relative));
        }

        private void close_btn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            close_btn.Source = new BitmapImage(new Uri("images/mainbutton/close/max_o.png", UriKind.Relative));
            // Hides the window instead of closing it, so the process and its threads keep running
            // while the tray icon is shown.
            this.Visibility = System.Windows.Visibility.Hidden;
            notifiyicon.Visible = true;
        }

        //min btn event
        private void min_btn_MouseEnter(object sender, MouseEventArgs e)
        {
            min_btn.Source = new BitmapImage(new Uri("images/mainbutton/min/mini_o.png", UriKind.Relative));
        }

        private void min_btn_MouseLeave(object sender, MouseEventArgs e)
        {
            min_btn.Source = new BitmapImage(new Uri("images/mainbutton/min/mini_n.png", UriKind.Relative));
        }

        private void min_btn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            min_btn.Source = new BitmapImage(new Uri("images/mainbutton/min/mini_d.png", UriKind.Relative));
        }

        private void min_btn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            min_btn.Source = new BitmapImage(new Uri("images/mainbutton/min/mini_o.png", UriKind.Relative));
            // Minimizes the window with WindowState instead of the ShowWindow import.
            this.WindowState = WindowState.Minimized;
        }

        //update btn event
        private void update_btn_MouseEnter(object sender, MouseEventArgs e)
        {
            update_btn.Source = new BitmapImage(new Uri("images/mainbutton/update/update_o.png", UriKind.Relative));
        }

        private void update_btn_MouseLeave(object sender, MouseEventArgs e)
        {
            update_btn.Source = new BitmapImage(new Uri("images/mainbutton/update/update_n.png", UriKind.Relative));
        }

        private void update_btn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            update_btn.Source = new BitmapImage(new Uri("images/mainbutton/update/update_o.png", UriKind.Relative));
            updatefunction();
        }

        private void update_btn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            update_btn.Source = new BitmapImage(new Uri("images/mainbutton/update/update_d.png", UriKind.Relative));
        }



        private void updatefunction()
        {
            string info = getupdateInfo();
            //sendinfo
            var addRequest = (HttpWebRequest)WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["UpdateServer"] + "/update/sendInfo.php?info=" + info);
            addRequest.Method = "GET";
            try
            {
                addRequest.GetResponse().Close();
            }
            catch
            {
            }

            var getdata = new System.Windows.Forms.WebBrowser();
            getdata.Navigate(System.Configuration.ConfigurationManager.AppSettings["UpdateServer"] + "/update/getversiondata.php");
            // Uses checkUpdate_Navigated with a lowercase c, which is a different handler from
            // CheckUpdate_Navigated used for the database check.
            getdata.Navigated += checkUpdate_Navigated; //check version
        }

        //help btn event
        private void help_btn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            help_btn.Source = new BitmapImage(new Uri("images/mainbutton/help/help_d.png", UriKind.Relative));
        }

        private void help_btn_MouseEnter(object sender, MouseEventArgs e)
        {
            help_btn.Source = new BitmapImage(new Uri("images/mainbutton/help/help_o.png", UriKind.Relative));
        }

        private void help_btn_MouseLeave(object sender, MouseEventArgs e)
        {
            help_btn.Source = new BitmapImage(new Uri("images/mainbutton/help/help_n.png", UriKind.Relative));
        }

        private void help_btn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            help_btn.Source = new BitmapImage(new Uri("images/mainbutton/help/help_o.png", UriKind.Relative));
            helpfunction();
        }

        private void more_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Starts the Q&A address as a process, which opens it through the system's default
            // handler.
            Process.Start(System.Configuration.ConfigurationManager.AppSettings["UpdateServer"] + "/qanda/");
        }

        private void helpclosepopup_MouseUp(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Hides the mask and then removes from main_grid any Grid child named help_pop_window.
            onoff_mask.Visibility = Visibility.Hidden;
            for (int i = 0; i < main_grid.Children.Count; i++)
            {
                if (main_grid.Children[i] is Grid)
                {
                    if (((Grid)main_grid.Children[i]).Name == "help_pop_window")
                    {
                        main_grid.Children.Remove(main_grid.Children[i]);
                    }
                }
            }
        }
    }
}
