/*
 * Turns a once-a-second snapshot of raw traffic records into per-card and per-process byte totals,
 * loads QoS, teaming, speed-limit and whitelist tables from text files under database, and handles
 * the tray icon, closing and shutdown of the window. getrawdataFun refreshes tmprawdata and counts
 * ticks in cleanTop5. getTranInformation copies those records, resets the card and process tables,
 * then adds each record's LEN to them through SessionData, NetWorkCardInfo and teamingData
 * matches. Each shared list has its own Mutex field, taken with WaitOne and released in a finally.
 * ApplicationUIControl adds panel rows for visible processes, and closeWindow stops threads and
 * resets files.
 */
using Microsoft.Win32;
using C1.WPF;
using nfapinet;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.ComponentModel;
#pragma warning disable CS4014
#pragma warning disable CS0162
namespace GameFirst_IV_3
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Rebuilds the card totals and both per-process tables from the current raw snapshot
        /// instead of adding to the previous pass. Each record is split on ';', with TYPE=,
        /// TRANID=, PROCESSNAME= and LEN= tags at fields 1 to 4. totalTranList is the exception: it
        /// is kept across calls and cleared only once cleanTop5 passes 10800. A LEN that is not a
        /// decimal integer makes Convert throw out of the method, after the finally has released
        /// the locks.
        /// </summary>
        private void getTranInformation()
        {
            // reading is true only while the snapshot below is copied, and is set back to false
            // before any totals are touched.
            this.reading = true;

            String[] templocaldata = null;

            // Holding rawdataflag keeps getrawdataFun from assigning a new tmprawdata list while
            // its elements are being copied, since it makes that assignment under the same mutex.
            this.rawdataflag.WaitOne();
            try
            {
                // The two card-total lists are emptied here and refilled further down with one
                // zero row per card, so no total carries over from one call to the next.
                this.totalLenReceiveList.Clear();
                this.totalLenSendList.Clear();
                templocaldata = new String[this.tmprawdata.Count];
                // Each element copy sits in an endless retry that leaves only on success, so an
                // exception on one index repeats that copy instead of skipping the record.
                for (int i = 0; i < this.tmprawdata.Count; i++)
                    for (;;)
                    {
                        try
                        {
                            templocaldata[i] = this.tmprawdata[i];
                            break;
                        }
                        catch
                        {

                        }
                    }
            }
            finally
            {
                // The mutex is let go here and taken again before the totals pass. In between,
                // getrawdataFun may swap in a new list, but the pass works only on the copied
                // array.
                this.rawdataflag.ReleaseMutex();
            }

            this.reading = false;

            // init is a local set to false just before the test, so the reset block runs on every
            // call.
            bool init = false;
            if (!init)
            {
                // appReceiveData gets one row per process in processData, laid out as [column 1,
                // "0", column 0]. Column 1 is the process name matched below, and column 0 is the
                // value ApplicationUIControl passes to Process.GetProcessById.
                this.appReceiveFlag.WaitOne();
                this.processListFlag.WaitOne();
                try
                {
                    this.appReceiveData.Clear();
                    for (int i = 0; i < this.processData.Count; i++)
                    {
                        String[] templocaldata2 = new String[3];
                        // An exception from a short processData row is swallowed here, so that
                        // process simply gets no receive row. The send copy below has no such
                        // catch, and the same exception would leave the method there.
                        try
                        {
                            templocaldata2[0] = this.processData[i][1];
                            templocaldata2[1] = "0";
                            templocaldata2[2] = this.processData[i][0];
                            this.appReceiveData.Add(templocaldata2);
                        }
                        catch
                        {

                        }
                    }
                }
                finally
                {
                    this.appReceiveFlag.ReleaseMutex();
                    this.processListFlag.ReleaseMutex();
                }
                // appSendData is built with the same layout under its own lock pair, so both
                // per-process tables start each pass with the same process rows.
                this.appSendFlag.WaitOne();
                this.processListFlag.WaitOne();
                try
                {
                    this.appSendData.Clear();
                    for (int i = 0; i < this.processData.Count; i++)
                    {
                        String[] templocaldata2 = new String[3];
                        templocaldata2[0] = this.processData[i][1];
                        templocaldata2[1] = "0";
                        templocaldata2[2] = this.processData[i][0];
                        this.appSendData.Add(templocaldata2);
                    }
                }
                finally
                {
                    this.appSendFlag.ReleaseMutex();
                    this.processListFlag.ReleaseMutex();
                }
                // Each card gets one starting row keyed by its column 0 with a total of "0". The
                // third slot of these arrays stays null, while rows appended later in the pass
                // have only two slots.
                this.totalLenReceiveFlag.WaitOne();
                this.networkcardinfoFlag.WaitOne();
                try
                {
                    for (int i = 0; i < this.NetWorkCardInfo.Count; i++)
                    {
                        String[] templocaldata2 = new String[3];
                        templocaldata2[0] = this.NetWorkCardInfo[i][0];
                        templocaldata2[1] = "0";
                        this.totalLenReceiveList.Add(templocaldata2);
                    }
                }
                finally
                {
                    this.totalLenReceiveFlag.ReleaseMutex();
                    this.networkcardinfoFlag.ReleaseMutex();
                }
                // The send list gets the same set of zero rows, so receive and send totals line up
                // card for card.
                this.totalLenSendFlag.WaitOne();
                this.networkcardinfoFlag.WaitOne();
                try
                {

                    for (int i = 0; i < this.NetWorkCardInfo.Count; i++)
                    {
                        String[] templocaldata2 = new String[3];
                        templocaldata2[0] = this.NetWorkCardInfo[i][0];
                        templocaldata2[1] = "0";
                        this.totalLenSendList.Add(templocaldata2);
                    }
                }
                finally
                {
                    this.totalLenSendFlag.ReleaseMutex();
                    this.networkcardinfoFlag.ReleaseMutex();
                }
                init = true;
            }
            // All seven mutexes are held together for the whole accumulation pass, taken in this
            // order. Any code that takes the same mutexes therefore sees the totals only before or
            // after a full pass. rawdataflag is held here even though the pass reads only the
            // local copy.
            this.rawdataflag.WaitOne();
            this.totalLenReceiveFlag.WaitOne();
            this.totalLenSendFlag.WaitOne();
            this.sessionFlag.WaitOne();
            this.networkcardinfoFlag.WaitOne();
            this.appReceiveFlag.WaitOne();
            this.appSendFlag.WaitOne();

            try
            {
                // The pass runs only when the snapshot is non-empty and its first record is not
                // blank once carriage returns are stripped. A blank first record skips every
                // record, including later non-blank ones.
                if (templocaldata.Length != 0)
                    if (templocaldata != null)
                        if (templocaldata[0] != null)
                            if (Regex.Replace(templocaldata[0], @"\r", String.Empty) != "")
                            {
                                // Receive pass: the LEN of each RECEIVE record is credited to a
                                // card row in totalLenReceiveList.
                                for (int i = 0; i < templocaldata.Length; i++)
                                {
                                    if (templocaldata[i] != null)
                                    {
                                        // The list normally holds the zero rows added above, so
                                        // this branch is the usual one. The else branch runs only
                                        // when no zero rows were added, that is, when
                                        // NetWorkCardInfo had no rows at reset time.
                                        if (this.totalLenReceiveList.Count > 0)
                                        {
                                            bool appsendadd = false;
                                            // For example, a record whose fields 1 to 4 are
                                            // TYPE=RECEIVE, TRANID=42,
                                            // PROCESSNAME=C:\Games\play.exe and LEN=1500 yields
                                            // "RECEIVE" from field 1 and "42" from field 2 once
                                            // the tags are stripped, and 1500 bytes from field 4.
                                            String[] getData = Regex.Replace(templocaldata[i], @"\r", String.Empty).Split(';');
                                            if (Regex.Replace(templocaldata[i], @"\r", String.Empty) != "")
                                                if (templocaldata[i] != "")
                                                    if (Regex.Replace(getData[1], @"TYPE=", String.Empty) == "RECEIVE")
                                                    {
                                                        String[] location = Regex.Replace(templocaldata[i], @"\r", String.Empty).Split(';');
                                                        // A record reaches a card through two joins. Its
                                                        // TRANID must equal column 0 of a SessionData row,
                                                        // and that session's column 1 must equal column 2 of
                                                        // a NetWorkCardInfo row. For each card found this
                                                        // way, every total row is examined.
                                                        for (int j = 0; j < this.SessionData.Count; j++)
                                                        {
                                                            if (this.SessionData[j][0] == Regex.Replace(location[2], @"TRANID=", String.Empty))
                                                                for (int k = 0; k < this.NetWorkCardInfo.Count; k++)
                                                                {
                                                                    if (this.SessionData[j][1] == this.NetWorkCardInfo[k][2])
                                                                        for (int l = 0; l < this.totalLenReceiveList.Count; l++)
                                                                        {
                                                                            // With more than one card, the process may be bound
                                                                            // to a particular card through teamingData, so the
                                                                            // credited row can belong to a card other than the
                                                                            // session's card k.
                                                                            if (this.NetWorkCardInfo.Count > 1)
                                                                            {
                                                                                // The process name is the last backslash-separated
                                                                                // segment of PROCESSNAME, so "C:\Games\play.exe"
                                                                                // gives "play.exe", the form in which teamingData
                                                                                // column 0 is compared.
                                                                                String[] pathParts = Regex.Replace(location[3], @"PROCESSNAME=", String.Empty).Split('\\');
                                                                                String processName = pathParts[pathParts.Length - 1];
                                                                                bool team = false;
                                                                                // Only the first teamingData row naming the process
                                                                                // is used. Once it is found, team becomes true and
                                                                                // the search stops, even if no card matched that
                                                                                // row.
                                                                                for (int x = 0; x < this.teamingData.Count; x++)
                                                                                {
                                                                                    if (this.teamingData[x][0] == processName)
                                                                                    {
                                                                                        for (int y = 0; y < this.NetWorkCardInfo.Count; y++)
                                                                                        {
                                                                                            // A card with more than three columns qualifies only
                                                                                            // when its column 3 equals the teaming row's column
                                                                                            // 2. A card with three or fewer columns qualifies
                                                                                            // whatever the teaming row holds. The first
                                                                                            // qualifying card whose name equals the current
                                                                                            // total row's name gets the bytes.
                                                                                            if (this.NetWorkCardInfo[y].Length > 3)
                                                                                            {
                                                                                                if (this.teamingData[x][2] == this.NetWorkCardInfo[y][3])
                                                                                                {
                                                                                                    if (this.totalLenReceiveList[l][0] == this.NetWorkCardInfo[y][0])
                                                                                                    {
                                                                                                        // Totals are stored as decimal strings and re-parsed
                                                                                                        // each time, so a row holding "250" plus LEN=1500
                                                                                                        // becomes "1750". The break leaves only the card
                                                                                                        // search, so the loop over total rows goes on, and
                                                                                                        // another row can also be credited for the same
                                                                                                        // record.
                                                                                                        this.totalLenReceiveList[l][1] = (Convert.ToInt32(this.totalLenReceiveList[l][1]) + Convert.ToInt32(Regex.Replace(location[4], @"LEN=", String.Empty))).ToString();
                                                                                                        appsendadd = true;
                                                                                                        break;
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (this.totalLenReceiveList[l][0] == this.NetWorkCardInfo[y][0])
                                                                                                {
                                                                                                    this.totalLenReceiveList[l][1] = (Convert.ToInt32(this.totalLenReceiveList[l][1]) + Convert.ToInt32(Regex.Replace(location[4], @"LEN=", String.Empty))).ToString();
                                                                                                    appsendadd = true;
                                                                                                    break;
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                        team = true;
                                                                                    }
                                                                                    if (team)
                                                                                        break;
                                                                                }
                                                                                // A process with no teamingData row falls back to
                                                                                // the session's own card k. Here the break ends the
                                                                                // loop over total rows once that card's row is
                                                                                // credited.
                                                                                if (!team)
                                                                                {
                                                                                    if (this.totalLenReceiveList[l][0] == this.NetWorkCardInfo[k][0])
                                                                                    {
                                                                                        this.totalLenReceiveList[l][1] = (Convert.ToInt32(this.totalLenReceiveList[l][1]) + Convert.ToInt32(Regex.Replace(location[4], @"LEN=", String.Empty))).ToString();
                                                                                        appsendadd = true;
                                                                                        break;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                // Single-card case: the bytes go straight to the row
                                                                                // named after card k, with no teaming lookup.
                                                                                if (this.totalLenReceiveList[l][0] == this.NetWorkCardInfo[k][0])
                                                                                {
                                                                                    this.totalLenReceiveList[l][1] = (Convert.ToInt32(this.totalLenReceiveList[l][1]) + Convert.ToInt32(Regex.Replace(location[4], @"LEN=", String.Empty))).ToString();
                                                                                    appsendadd = true;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                }
                                                        }
                                                        // appsendadd stays false when no existing row took
                                                        // the bytes. A new two-slot row [card name, LEN] is
                                                        // then appended for every matching session and card
                                                        // pair, so the same card name can appear in more
                                                        // than one row.
                                                        if (!appsendadd)
                                                        {
                                                            String[] templocaldata2 = new String[2];
                                                            if (templocaldata[i] != "")
                                                            {
                                                                for (int j = 0; j < this.SessionData.Count; j++)
                                                                    if (this.SessionData[j][0] == Regex.Replace(location[2], @"TRANID=", String.Empty))
                                                                        for (int k = 0; k < this.NetWorkCardInfo.Count; k++)
                                                                        {
                                                                            if (this.SessionData[j][1] == this.NetWorkCardInfo[k][2])
                                                                            {
                                                                                templocaldata2[0] = this.NetWorkCardInfo[k][0];
                                                                                templocaldata2[1] = Regex.Replace(location[4], @"LEN=", String.Empty);
                                                                                this.totalLenReceiveList.Add(templocaldata2);
                                                                            }
                                                                        }
                                                            }
                                                        }
                                                    }
                                        }
                                    }
                                    else
                                    {
                                        // Reached only while totalLenReceiveList is empty. Any
                                        // record with a matching session and card becomes a new
                                        // row here whatever its TYPE, so a send record can land in
                                        // the receive list. After the first such row the list is
                                        // no longer empty, and later records take the TYPE-checked
                                        // branch.
                                        String[] templocaldata2 = new String[2];
                                        if (templocaldata.Length != 0)
                                            if (templocaldata[i] != null)
                                                if (templocaldata[i] != "")
                                                {
                                                    String[] location = Regex.Replace(templocaldata[i], @"\r", String.Empty).Split(';');
                                                    for (int j = 0; j < this.SessionData.Count; j++)
                                                    {
                                                        if (location.Length > 1)
                                                            if (this.SessionData[j][0] == Regex.Replace(location[2], @"TRANID=", String.Empty))
                                                                for (int k = 0; k < this.NetWorkCardInfo.Count; k++)
                                                                {
                                                                    if (this.SessionData[j][1] == this.NetWorkCardInfo[k][2])
                                                                    {
                                                                        templocaldata2[0] = this.NetWorkCardInfo[k][0];
                                                                        templocaldata2[1] = Regex.Replace(location[4], @"LEN=", String.Empty);
                                                                        this.totalLenReceiveList.Add(templocaldata2);
                                                                    }
                                                                }
                                                    }
                                                }
                                    }
                                }
                                // Send pass, mirroring the receive pass: SEND records are credited
                                // to totalLenSendList with the same session, card and teaming
                                // matching.
                                for (int i = 0; i < templocaldata.Length; i++)
                                {
                                    if (templocaldata[i] != null)
                                    {
                                        if (Regex.Replace(templocaldata[0], @"\r", String.Empty) != "")
                                        {
                                            if (this.totalLenSendList.Count > 0)
                                            {
                                                bool appsendadd = false;
                                                String[] getData = Regex.Replace(templocaldata[i], @"\r", String.Empty).Split(';');
                                                // A record without any ';' is skipped here before
                                                // field 1 is read.
                                                if (getData.Length > 1)
                                                    if (templocaldata[i] != "")
                                                        if (Regex.Replace(getData[1], @"TYPE=", String.Empty) == "SEND")
                                                        {
                                                            String[] location = Regex.Replace(templocaldata[i], @"\r", String.Empty).Split(';');
                                                            for (int j = 0; j < this.SessionData.Count; j++)
                                                            {
                                                                if (this.SessionData[j][0] == Regex.Replace(location[2], @"TRANID=", String.Empty))
                                                                    for (int k = 0; k < this.NetWorkCardInfo.Count; k++)
                                                                    {
                                                                        if (this.SessionData[j][1] == this.NetWorkCardInfo[k][2])
                                                                        {
                                                                            for (int l = 0; l < this.totalLenSendList.Count; l++)
                                                                            {
                                                                                // As in the receive pass, with more than one card
                                                                                // the lookup goes through teamingData before falling
                                                                                // back to card k.
                                                                                if (this.NetWorkCardInfo.Count > 1)
                                                                                {
                                                                                    String[] pathParts = Regex.Replace(location[3], @"PROCESSNAME=", String.Empty).Split('\\');
                                                                                    String processName = pathParts[pathParts.Length - 1];
                                                                                    bool team = false;
                                                                                    for (int x = 0; x < this.teamingData.Count; x++)
                                                                                    {
                                                                                        if (this.teamingData[x][0] == processName)
                                                                                        {
                                                                                            for (int y = 0; y < this.NetWorkCardInfo.Count; y++)
                                                                                            {
                                                                                                if (this.NetWorkCardInfo[y].Length > 3)
                                                                                                {
                                                                                                    if (this.teamingData[x][2] == this.NetWorkCardInfo[y][3])
                                                                                                    {
                                                                                                        if (this.totalLenSendList[l][0] == this.NetWorkCardInfo[y][0])
                                                                                                        {
                                                                                                            // Same string arithmetic as the receive pass: the
                                                                                                            // stored total and LEN are each parsed with
                                                                                                            // Convert.ToInt32, added, and written back as text.
                                                                                                            this.totalLenSendList[l][1] = (Convert.ToInt32(this.totalLenSendList[l][1]) + Convert.ToInt32(Regex.Replace(location[4], @"LEN=", String.Empty))).ToString();
                                                                                                            appsendadd = true;
                                                                                                            break;
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (this.totalLenSendList[l][0] == this.NetWorkCardInfo[y][0])
                                                                                                    {
                                                                                                        this.totalLenSendList[l][1] = (Convert.ToInt32(this.totalLenSendList[l][1]) + Convert.ToInt32(Regex.Replace(location[4], @"LEN=", String.Empty))).ToString();
                                                                                                        appsendadd = true;
                                                                                                        break;
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                            team = true;
                                                                                        }
                                                                                        if (team)
                                                                                            break;
                                                                                    }
                                                                                    // With no teamingData row for the process, card k's
                                                                                    // row is credited and the scan of total rows stops.
                                                                                    if (!team)
                                                                                    {
                                                                                        if (this.totalLenSendList[l][0] == this.NetWorkCardInfo[k][0])
                                                                                        {
                                                                                            this.totalLenSendList[l][1] = (Convert.ToInt32(this.totalLenSendList[l][1]) + Convert.ToInt32(Regex.Replace(location[4], @"LEN=", String.Empty))).ToString();
                                                                                            appsendadd = true;
                                                                                            break;
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (this.totalLenSendList[l][0] == this.NetWorkCardInfo[k][0])
                                                                                    {
                                                                                        this.totalLenSendList[l][1] = (Convert.ToInt32(this.totalLenSendList[l][1]) + Convert.ToInt32(Regex.Replace(location[4], @"LEN=", String.Empty))).ToString();
                                                                                        appsendadd = true;
                                                                                        break;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                            }
                                                            // If no existing send row took the bytes, a new
                                                            // [card name, LEN] row is appended for each matching
                                                            // session and card pair, as in the receive pass.
                                                            if (!appsendadd)
                                                            {
                                                                String[] templocaldata2 = new String[2];
                                                                if (templocaldata[i] != "")
                                                                {
                                                                    for (int j = 0; j < this.SessionData.Count; j++)
                                                                        if (this.SessionData[j][0] == Regex.Replace(location[2], @"TRANID=", String.Empty))
                                                                            for (int k = 0; k < this.NetWorkCardInfo.Count; k++)
                                                                            {
                                                                                if (this.SessionData[j][1] == this.NetWorkCardInfo[k][2])
                                                                                {
                                                                                    templocaldata2[0] = this.NetWorkCardInfo[k][0];
                                                                                    templocaldata2[1] = Regex.Replace(location[4], @"LEN=", String.Empty);
                                                                                    this.totalLenSendList.Add(templocaldata2);
                                                                                }
                                                                            }
                                                                }
                                                            }
                                                        }
                                            }
                                            else
                                            {
                                                // Reached only while totalLenSendList is empty. Any
                                                // record with a matching session and card becomes a
                                                // row regardless of TYPE, and once one is added
                                                // later records use the checked branch.
                                                String[] templocaldata2 = new String[2];
                                                if (templocaldata[i] != "")
                                                {
                                                    String[] location = Regex.Replace(templocaldata[i], @"\r", String.Empty).Split(';');
                                                    for (int j = 0; j < this.SessionData.Count; j++)
                                                    {
                                                        if (location.Length > 1)
                                                            if (this.SessionData[j][0] == Regex.Replace(location[2], @"TRANID=", String.Empty))
                                                                for (int k = 0; k < this.NetWorkCardInfo.Count; k++)
                                                                {
                                                                    if (this.SessionData[j][1] == this.NetWorkCardInfo[k][2])
                                                                    {
                                                                        templocaldata2[0] = this.NetWorkCardInfo[k][0];
                                                                        templocaldata2[1] = Regex.Replace(location[4], @"LEN=", String.Empty);
                                                                        this.totalLenSendList.Add(templocaldata2);
                                                                    }
                                                                }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Per-process pass. For every record it ensures each process in
                                // processData has a row in appReceiveData and in totalTranList. It
                                // then credits the record's LEN to the matching process row in
                                // appSendData or appReceiveData, and in totalTranList.
                                for (int i = 0; i < templocaldata.Length; i++)
                                {
                                    if (templocaldata[i] != null)
                                    {
                                        if (templocaldata[i] != "")
                                        {
                                            String[] location = Regex.Replace(templocaldata[i], @"\r", String.Empty).Split(';');
                                            // The process rows are topped up once per record
                                            // rather than once per pass, so these existence checks
                                            // repeat for every record, and the work grows with
                                            // records times processes.
                                            for (int j = 0; j < this.processData.Count; j++)
                                            {
                                                bool exist = false;
                                                for (int k = 0; k < this.appReceiveData.Count; k++)
                                                {
                                                    if (this.processData[j][1] == this.appReceiveData[k][0])
                                                    {
                                                        exist = true;
                                                        break;
                                                    }
                                                }
                                                // A process that appeared after the reset block gets
                                                // a zero receive row here. appSendData is not topped
                                                // up, so such a process has no send row until the
                                                // next call rebuilds the table.
                                                if (!exist)
                                                {
                                                    String[] templocaldata2 = new String[3];
                                                    templocaldata2[0] = this.processData[j][1];
                                                    templocaldata2[1] = "0";
                                                    templocaldata2[2] = this.processData[j][0];
                                                    this.appReceiveData.Add(templocaldata2);
                                                }

                                                // getrawdataFun adds one to cleanTop5 per loop and
                                                // sleeps 1000 ms each time, so 10800 ticks is
                                                // roughly three hours. At that point totalTranList,
                                                // the only table not rebuilt each call, starts over
                                                // empty and the counter goes back to 0.
                                                if (cleanTop5 > 10800)
                                                {
                                                    this.totalTranList.Clear();
                                                    cleanTop5 = 0;
                                                }
                                                // totalTranList rows use the same [name, "0", id]
                                                // layout and are added at most once per process
                                                // name. The else branch seeds the first row when the
                                                // list is empty.
                                                if (this.totalTranList.Count > 0)
                                                {
                                                    bool exist2 = false;
                                                    for (int k = 0; k < this.totalTranList.Count; k++)
                                                    {
                                                        if (this.processData[j][1] == this.totalTranList[k][0])
                                                        {
                                                            exist2 = true;
                                                            break;
                                                        }
                                                    }
                                                    if (!exist2)
                                                    {
                                                        String[] templocaldata2 = new String[3];
                                                        templocaldata2[0] = this.processData[j][1];
                                                        templocaldata2[1] = "0";
                                                        templocaldata2[2] = this.processData[j][0];
                                                        this.totalTranList.Add(templocaldata2);
                                                    }
                                                }
                                                else
                                                {
                                                    String[] templocaldata2 = new String[3];
                                                    templocaldata2[0] = this.processData[j][1];
                                                    templocaldata2[1] = "0";
                                                    templocaldata2[2] = this.processData[j][0];
                                                    this.totalTranList.Add(templocaldata2);
                                                }
                                            }


                                            // Records without a ';' are credited to no process,
                                            // and TYPE values other than SEND and RECEIVE fall
                                            // through the switch untouched.
                                            if (location.Length > 1)
                                                switch (Regex.Replace(location[1], @"TYPE=", String.Empty))
                                                {
                                                    case "SEND":
                                                        {
                                                            for (int k = 0; k < this.appSendData.Count; k++)
                                                            {
                                                                // SEND credits the first appSendData row whose name
                                                                // equals the last segment of PROCESSNAME. For
                                                                // example, a SEND record with
                                                                // PROCESSNAME=C:\Games\play.exe and LEN=1500 turns
                                                                // the row ["play.exe", "200", id] into ["play.exe",
                                                                // "1700", id].
                                                                String[] location2 = Regex.Replace(location[3], @"PROCESSNAME=", String.Empty).Split('\\');
                                                                if (this.appSendData[k][0] == location2[location2.Length - 1])
                                                                {
                                                                    int appsenddataLen = Convert.ToInt32(Regex.Replace(location[4], @"LEN=", String.Empty));
                                                                    int number = Convert.ToInt32(this.appSendData[k][1]) + appsenddataLen;
                                                                    this.appSendData[k][1] = number.ToString();
                                                                    break;
                                                                }
                                                            }
                                                            for (int k = 0; k < this.totalTranList.Count; k++)
                                                            {
                                                                String[] location2 = Regex.Replace(location[3], @"PROCESSNAME=", String.Empty).Split('\\');
                                                                if (this.totalTranList[k][0] == location2[location2.Length - 1])
                                                                {
                                                                    int appsenddataLen = Convert.ToInt32(Regex.Replace(location[4], @"LEN=", String.Empty));
                                                                    // The running total in totalTranList is parsed and
                                                                    // summed as Int64 because it survives across calls
                                                                    // for up to the cleanTop5 period. LEN itself is
                                                                    // still parsed as Int32.
                                                                    long number = Convert.ToInt64(this.totalTranList[k][1]) + appsenddataLen;
                                                                    this.totalTranList[k][1] = number.ToString();
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        break;
                                                    // RECEIVE mirrors SEND against appReceiveData and
                                                    // the same totalTranList row, so totalTranList ends
                                                    // up holding send plus receive bytes per process.
                                                    case "RECEIVE":
                                                        {
                                                            for (int k = 0; k < this.appReceiveData.Count; k++)
                                                            {
                                                                String[] location2 = Regex.Replace(location[3], @"PROCESSNAME=", String.Empty).Split('\\');
                                                                if (this.appReceiveData[k][0] == location2[location2.Length - 1])
                                                                {
                                                                    int appsenddataLen = Convert.ToInt32(Regex.Replace(location[4], @"LEN=", String.Empty));
                                                                    int number = Convert.ToInt32(this.appReceiveData[k][1]) + appsenddataLen;
                                                                    this.appReceiveData[k][1] = number.ToString();
                                                                    break;
                                                                }
                                                            }
                                                            for (int k = 0; k < this.totalTranList.Count; k++)
                                                            {
                                                                String[] location2 = Regex.Replace(location[3], @"PROCESSNAME=", String.Empty).Split('\\');
                                                                if (this.totalTranList[k][0] == location2[location2.Length - 1])
                                                                {
                                                                    int appsenddataLen = Convert.ToInt32(Regex.Replace(location[4], @"LEN=", String.Empty));
                                                                    long number = Convert.ToInt64(this.totalTranList[k][1]) + appsenddataLen;
                                                                    this.totalTranList[k][1] = number.ToString();
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        break;
                                                }
                                        }
                                    }
                                }
                            }
            }
            finally
            {
                // All seven mutexes are released here even when a parse throws partway through the
                // pass. In that case the totals stay partly updated for that call.
                this.rawdataflag.ReleaseMutex();
                this.totalLenReceiveFlag.ReleaseMutex();
                this.totalLenSendFlag.ReleaseMutex();
                this.sessionFlag.ReleaseMutex();
                this.networkcardinfoFlag.ReleaseMutex();
                this.appReceiveFlag.ReleaseMutex();
                this.appSendFlag.ReleaseMutex();
            }
        }

        /// <summary>
        /// Reloads qosData from database\qos_list.log. Each non-blank record has its '\r' removed
        /// and is split on ';' into a row, and rows from the previous load are discarded.
        /// </summary>
        private void getQosList()
        {
            String[] locallocaldata = null;
            // The read is retried with no delay until it succeeds, logging each failure through
            // Trace, so the method does not return until the file can be read.
            for (;;)
            {
                try
                {
                    StreamReader sr = new StreamReader("database\\qos_list.log");
                    // Splitting on '\n' leaves a trailing '\r' on each record from a CRLF file,
                    // which is removed before the blank check and the field split.
                    locallocaldata = sr.ReadToEnd().Split('\n');
                    sr.Close();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Reading qos_list.log failed : " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ex);
                    continue;
                }
                break;
            }
            // The file is read before the mutex is taken, so qosdataflag is held only while the
            // list is cleared and refilled.
            this.qosdataflag.WaitOne();
            try
            {
                this.qosData.Clear();
                for (int i = 0; i < locallocaldata.Length; i++)
                {
                    if (Regex.Replace(locallocaldata[i], @"\r", String.Empty) != "")
                    {
                        try
                        {
                            String[] location = Regex.Replace(locallocaldata[i], @"\r", String.Empty).Split(';');
                            this.qosData.Add(location);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            finally
            {
                this.qosdataflag.ReleaseMutex();
            }
        }

        /// <summary>
        /// Loads teamingData from database\teaming_list.log the same way, retrying until the read
        /// succeeds and replacing the whole list under teamingdataFlag.
        /// </summary>
        private void getTeamingList()
        {
            String[] locallocaldata = null;
            for (;;)
            {
                try
                {
                    StreamReader sr = new StreamReader("database\\teaming_list.log");
                    locallocaldata = sr.ReadToEnd().Split('\n');
                    sr.Close();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Reading teaming_list.log failed : " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ex);
                    continue;
                }
                break;
            }
            this.teamingdataFlag.WaitOne();
            try
            {
                this.teamingData.Clear();
                for (int i = 0; i < locallocaldata.Length; i++)
                {
                    if (Regex.Replace(locallocaldata[i], @"\r", String.Empty) != "")
                    {
                        // getTranInformation compares column 0 of these rows with a process file
                        // name, and column 2 with a card's column 3.
                        String[] location = Regex.Replace(locallocaldata[i], @"\r", String.Empty).Split(';');
                        this.teamingData.Add(location);
                    }
                }
            }
            finally
            {
                this.teamingdataFlag.ReleaseMutex();
            }
        }

        /// <summary>
        /// Loads download and upload speed-limit rows from their two log files, each only if the
        /// file exists, replacing speedcontroldown and speedcontrolup. Unlike the other loaders,
        /// the mutex is taken inside the retry, so each attempt clears and refills its list under
        /// the lock.
        /// </summary>
        private void getspeedsetdata()
        {
            String[] locallocaldata = null;
            if (File.Exists("database\\setspeed_list_down.log"))
            {
                for (;;)
                {
                    this.speedcontroldownflag.WaitOne();
                    try
                    {
                        try
                        {
                            // Clearing at the start of each attempt throws away any rows left by
                            // an earlier failed attempt.
                            this.speedcontroldown.Clear();
                            StreamReader sr = new StreamReader("database\\setspeed_list_down.log");
                            locallocaldata = sr.ReadToEnd().Split('\n');
                            for (int i = 0; i < locallocaldata.Length; i++)
                            {
                                // The empty test runs before '\r' is removed, so a record of just
                                // "\r" passes it. That record then splits into a single field and
                                // is dropped by the Length check. After closeWindow leaves the
                                // file as one blank line, this yields an empty list.
                                if (locallocaldata[i] != "")
                                {
                                    String[] localtemp = Regex.Replace(locallocaldata[i], @"\r", String.Empty).Split(';');
                                    if (localtemp.Length > 1)
                                    {
                                        // Column 0 is parsed as a double and truncated toward
                                        // zero, so "12.7" is stored as "12". A non-numeric value
                                        // throws, and the attempt is logged and repeated.
                                        localtemp[0] = ((int)Convert.ToDouble(localtemp[0])).ToString();
                                        this.speedcontroldown.Add(localtemp);
                                    }
                                }
                            }
                            sr.Close();
                            // The break runs inside the try, and the enclosing finally still
                            // releases the mutex on the way out.
                            break;
                        }
                        catch (Exception ex)
                        {
                            // After a failure the finally releases the mutex and the loop retries
                            // at once.
                            Trace.WriteLine("Reading setspeed_list_down.log failed : " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ex);
                        }
                    }
                    finally
                    {
                        this.speedcontroldownflag.ReleaseMutex();
                    }
                }
            }
            // The upload file is handled the same way under speedcontrolupflag.
            if (File.Exists("database\\setspeed_list_up.log"))
            {
                for (;;)
                {
                    this.speedcontrolupflag.WaitOne();
                    try
                    {
                        try
                        {
                            this.speedcontrolup.Clear();
                            StreamReader sr = new StreamReader("database\\setspeed_list_up.log");
                            locallocaldata = sr.ReadToEnd().Split('\n');
                            for (int i = 0; i < locallocaldata.Length; i++)
                            {
                                if (locallocaldata[i] != "")
                                {
                                    String[] localtemp = Regex.Replace(locallocaldata[i], @"\r", String.Empty).Split(';');
                                    if (localtemp.Length > 1)
                                    {
                                        localtemp[0] = ((int)Convert.ToDouble(localtemp[0])).ToString();
                                        this.speedcontrolup.Add(localtemp);
                                    }
                                }
                            }
                            sr.Close();
                            break;
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine("Reading setspeed_list_up.log failed : " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ex);
                        }
                    }
                    finally
                    {
                        this.speedcontrolupflag.ReleaseMutex();
                    }
                }
            }
        }

        /// <summary>
        /// Reloads whitelistData with one string per non-blank record, '\r' removed.
        /// ApplicationUIControl compares these strings with process names.
        /// </summary>
        private void getWhiteList()
        {
            String[] locallocaldata = null;
            // The list is cleared before the file is read and without any mutex, so it stays empty
            // until the read succeeds.
            this.whitelistData.Clear();
            for (;;)
            {
                try
                {
                    StreamReader sr = new StreamReader("database\\white_list.log");
                    locallocaldata = sr.ReadToEnd().Split('\n');
                    sr.Close();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Reading white_list.log failed : " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ex);
                    continue;
                }
                break;
            }
            for (int i = 0; i < locallocaldata.Length; i++)
            {
                if (Regex.Replace(locallocaldata[i], @"\r", String.Empty) != "")
                {
                    String location = Regex.Replace(locallocaldata[i], @"\r", String.Empty);
                    this.whitelistData.Add(location);
                }
            }
        }

        /// <summary>
        /// Collector loop. About once a second it copies the static NFtmprawdata into a new list
        /// for getTranInformation and advances cleanTop5. Nothing inside the loop ends it.
        /// </summary>
        private void getrawdataFun()
        {
            while(true)
            {
                this.rawdataflag.WaitOne();
                try
                {
                    // ToList builds a new list, so tmprawdata is replaced rather than edited. An
                    // exception from the copy is swallowed, and the previous snapshot stays in
                    // place.
                    this.tmprawdata = MainWindow.NFtmprawdata.ToList<String>();
                }
                    
                catch
                {
                }
                finally
                {
                    this.rawdataflag.ReleaseMutex();
                }
                // cleanTop5 is incremented outside the mutex and compared with 10800 in
                // getTranInformation.
                this.cleanTop5++;
                Debug.Print(this.cleanTop5.ToString());
                System.Threading.Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Minimizing only makes the tray icon visible; the window itself is not hidden here.
        /// </summary>
        private void Window_StateChanged_1(object sender, EventArgs e)
        {
            if (this.WindowState == System.Windows.WindowState.Minimized)
                this.notifiyicon.Visible = true;
        }

        /// <summary>
        /// Double-clicking the tray icon restores a normal, visible window, and the icon's Visible
        /// setting is left as it is.
        /// </summary>
        private void notifiyicon_DoubleClick(object sender, EventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Normal;
            this.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Goes through the normal close path, so Window_Closing_1 and Window_Closed_1 both run.
        /// </summary>
        private void notifyIconMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shutdown cleanup runs only when hasstart is false. With hasstart true, the window closes
        /// without aborting threads or resetting files, and Window_Closed_1 brings another
        /// process's window forward instead.
        /// </summary>
        private void Window_Closing_1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.hasstart)
            {
                this.closeWindow();
            }
        }

        /// <summary>
        /// Stops the worker threads, calls NFAPI.nf_free, kills every process with the core name in
        /// the code, then clears database\tmp and resets the speed-limit and onoff files.
        /// </summary>
        private void closeWindow()
        {
            // Thread.Abort raises ThreadAbortException in each target thread, which runs its
            // finally blocks. A thread stopped inside one of the locked try sections above
            // therefore releases its mutex.
            this.datacontrol.Abort();
            ApplicationThread.Abort();
            ApplicationMonitorThread.Abort();
            MonitorThread.Abort();
            MonitorDataThread.Abort();
            MonitorLanDataThread.Abort();
            SortThread.Abort();
            getrawdata.Abort();
            CheckProcess.Abort();
            NFAPI.nf_free();
            // Every running process with this name is killed, not only one started by this window.
            foreach (Process tProcess in Process.GetProcessesByName("GameFirst_IV_Core"))
            {
                tProcess.Kill();
            }
            // The whole file cleanup is retried with no delay until one attempt completes, logging
            // each failure. Deletes already done are simply repeated on the next attempt.
            for (;;)
            {
                try
                {
                    DirectoryInfo dir = new DirectoryInfo("database\\tmp");
                    foreach (FileInfo file in dir.GetFiles())
                        File.Delete(file.FullName);
                    // The speed-limit files are truncated rather than deleted. WriteLine("",
                    // false) uses the format overload, writing an empty string and a line break,
                    // so the next getspeedsetdata finds the file and loads no rows.
                    if (File.Exists("database\\setspeed_list_down.log"))
                    {
                        StreamWriter sw1 = new StreamWriter("database\\setspeed_list_down.log");
                        sw1.WriteLine("", false);
                        sw1.Close();
                    }
                    if (File.Exists("database\\setspeed_list_up.log"))
                    {
                        StreamWriter sw2 = new StreamWriter("database\\setspeed_list_up.log");
                        sw2.WriteLine("", false);
                        sw2.Close();
                    }
                    // onoff.log is opened twice without append. "off" is written first, then the
                    // second writer truncates the file and writes "on", which is what the file
                    // holds when the loop ends.
                    StreamWriter sw = new StreamWriter("database\\onoff.log", false);
                    sw.WriteLine("off", false);
                    sw.Close();
                    StreamWriter sw3 = new StreamWriter("database\\onoff.log", false);
                    try
                    {
                        sw3.WriteLine("on");
                    }
                    catch
                    { }
                    sw3.Close();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Close clean files failed : " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ex);
                    continue;
                }
                break;
            }
        }
        private void Window_Closed_1(object sender, EventArgs e)
        {
            if (this.update)
            {
                Process updatefile = new Process();
                updatefile.StartInfo.FileName = "file\\updatefile.exe";
                updatefile.Start();
            }
            // With hasstart set, the first process found under the name in the code has its main
            // window handle passed to ShowWindow with 1.
            if (this.hasstart)
            {
                Process[] lastinstance = Process.GetProcessesByName("GameFirst_IV_3");
                if (lastinstance.Length > 0)
                {
                    // ToInt32 narrows the window handle to a 32-bit value before it is passed on.
                    int setfocus = lastinstance[0].MainWindowHandle.ToInt32();
                    MainWindow.ShowWindow(setfocus, 1);
                }
            }
        }

        /// <summary>
        /// Adds a panel row for each process that is neither whitelisted nor already shown. It
        /// reads and changes app_list_panel, a WPF element, so it must run on the thread that owns
        /// the window.
        /// </summary>
        private void ApplicationUIControl()
        {
            List<String[]> templocalprocessData = new List<string[]>();

            // Only the row references are copied under the lock. The arrays themselves are shared
            // with processData.
            this.processListFlag.WaitOne();
            try
            {
                for (int i = 0; i < this.processData.Count; i++)
                {
                    templocalprocessData.Add((String[])(this.processData[i]));
                }
            }
            finally
            {
                this.processListFlag.ReleaseMutex();
            }
            if (templocalprocessData != null)
            {
                for (int j = 0; j < templocalprocessData.Count; j++ )
                {
                    // A whitelist match is exact, case-sensitive string equality on the process
                    // name in column 1.
                    bool iswhitelist = false;
                    for (int i = 0; i < this.whitelistData.Count; i++)
                    {

                        if (templocalprocessData[j][1] == this.whitelistData[i])
                            iswhitelist = true;
                    }
                    if (!iswhitelist)
                    {
                        // Existing rows are recognized by Grid children whose Tag text equals the
                        // process name, and other child types are ignored. The else branch below
                        // does the same add without the duplicate check, for an empty panel.
                        if (app_list_panel.Children.Count > 0)
                        {
                            bool issame = false;
                            for (int i = 0; i < app_list_panel.Children.Count; i++ )
                                if (app_list_panel.Children[i].GetType() == typeof(Grid))
                                {
                                    if (templocalprocessData[j][1] == ((Grid)app_list_panel.Children[i]).Tag.ToString())
                                        {
                                            issame = true;
                                            break;
                                        }
                                }
                            if (!issame)
                            {
                                try
                                {
                                    String processlocation;
                                    // Column 0 is the process id, and MainModule.FileName gives
                                    // the executable path handed to ApplicationAddList. Disposing
                                    // the Process object does not affect the running process.
                                    using (Process process = Process.GetProcessById(Convert.ToInt32(templocalprocessData[j][0])))
                                    {
                                        processlocation = process.MainModule.FileName;
                                    }

                                    ApplicationAddList(templocalprocessData[j][0], templocalprocessData[j][1], processlocation);
                                }
                                catch (Exception ex)
                                {
                                    // If the process has exited or its main module cannot be read,
                                    // the failure is logged. Three specific process names then get
                                    // fixed executable paths, and every other process gets the
                                    // bundled default icon image path as the third argument.
                                    Trace.WriteLine("Application " + templocalprocessData[j][1] + " get Icon failed " + ex);
                                    if (templocalprocessData[j][1] == "MicrosoftEdgeCP.exe")
                                        ApplicationAddList(templocalprocessData[j][0], templocalprocessData[j][1], "C:\\Windows\\SystemApps\\Microsoft.MicrosoftEdge_8wekyb3d8bbwe\\MicrosoftEdge.exe");
                                    else if(templocalprocessData[j][1] == "chrome.exe")
                                        ApplicationAddList(templocalprocessData[j][0], templocalprocessData[j][1], "C:\\Program Files (x86)\\Google\\Chrome\\Application\\chrome.exe");
                                    else if (templocalprocessData[j][1] == "MicrosoftEdge.exe")
                                        ApplicationAddList(templocalprocessData[j][0], templocalprocessData[j][1], "C:\\Windows\\SystemApps\\Microsoft.MicrosoftEdge_8wekyb3d8bbwe\\MicrosoftEdge.exe");
                                    else
                                    ApplicationAddList(templocalprocessData[j][0], templocalprocessData[j][1], "images/application/ico_default.png");
                                }
                            }
                        }

                        else
                        {
                            // Same lookup and fallbacks for rows added to an empty panel.
                            try
                            {
                                String processlocation;
                                using (Process process = Process.GetProcessById(Convert.ToInt32(templocalprocessData[j][0])))
                                {
                                    processlocation = process.MainModule.FileName;
                                }

                                ApplicationAddList(templocalprocessData[j][0], templocalprocessData[j][1], processlocation);
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine("Application " + templocalprocessData[j][1] + " get Icon failed " + ex);
                                if (templocalprocessData[j][1] == "MicrosoftEdgeCP.exe")
                                    ApplicationAddList(templocalprocessData[j][0], templocalprocessData[j][1], "C:\\Windows\\SystemApps\\Microsoft.MicrosoftEdge_8wekyb3d8bbwe\\MicrosoftEdge.exe");
                                else if(templocalprocessData[j][1] == "chrome.exe")
                                    ApplicationAddList(templocalprocessData[j][0], templocalprocessData[j][1], "C:\\Program Files (x86)\\Google\\Chrome\\Application\\chrome.exe");
                                else if (templocalprocessData[j][1] == "MicrosoftEdge.exe")
                                    ApplicationAddList(templocalprocessData[j][0], templocalprocessData[j][1], "C:\\Windows\\SystemApps\\Microsoft.MicrosoftEdge_8wekyb3d8bbwe\\MicrosoftEdge.exe");
                                else
                                ApplicationAddList(templocalprocessData[j][0], templocalprocessData[j][1], "images/application/ico_default.png");
                            }
                        }
                    }
                }
            }
        }
    }
}
