using System;
using System.Collections.Generic;

namespace GameFirst_IV_3
{
    /// <summary>
    /// Built-in tables and list-file readers. Every method builds a new list on each call, so
    /// callers may change the result without affecting later calls.
    /// </summary>
    class defualtValue
    {
        /// <summary>
        /// Each entry is {background type, board model}. The type is the key that SetBackground
        /// switches on, and only "rog" and "pro" get an image there.
        /// </summary>
        public static List<String[]> setDefaultBasebordType()
        {
            List<String[]> reTempList = new List<string[]>(){ new string[] { "rog", "MAXIMUS VII FROMULA" },
                                                               new string[] { "rog", "MAXIMUS VII GENE" },
                                                               new string[] { "rog", "MAXIMUS VII HERO" },
                                                               new string[] { "rog", "MAXIMUS VII RANGER" },
                                                               new string[] { "rog", "MAXIMUS VII IMPACT" },
                                                               new string[] { "rog", "RAMPAGE V EXTREME" },
                                                               new string[] { "rog", "CROSSBLADE RANGER" },
                                                               new string[] { "rog", "MAXIMUS VIII GENE" },
                                                               new string[] { "rog", "MAXIMUS VIII HERO" },
                                                               new string[] { "rog", "MAXIMUS VIII RANGER" },
                                                               new string[] { "rog", "MAXIMUS VIII EXTREME" },
                                                               new string[] { "rog", "MAXIMUS VIII IMPACT" },
                                                               new string[] { "pro", "Z170 PRO GAMING" },
                                                               new string[] { "pro", "Z170I PRO GAMING" },
                                                               new string[] { "pro", "H170 PRO GAMING" },
                                                               new string[] { "pro", "B150 PRO GAMING D3" },
                                                               new string[] { "pro", "B150 PRO GAMING/AURA" },
                                                               new string[] { "pro", "B150 PRO GAMING"},
                                                               };
            return reTempList;
        }

        /// <summary>
        /// Each entry is {index, swatch image path, selected flag as text, hex RGB}. Indexes run 1
        /// to 12 and every swatch starts unselected ("false").
        /// </summary>
        public static List<String[]> setDefaultColorArray()
        {
            List<String[]> reTempList = new List<string[]>(){   new string[] { "1", "images/monitor/color/colorbox_1.png", "false","#FE0000"},// 紅
                                                               new string[] { "2", "images/monitor/color/colorbox_2.png", "false","#EC008C"},// 紅紫
                                                               new string[] { "3", "images/monitor/color/colorbox_3.png", "false","#F730CB"},// 粉紅
                                                               new string[] { "4", "images/monitor/color/colorbox_4.png", "false","#F97744"},// 橘紅
                                                               new string[] { "5", "images/monitor/color/colorbox_5.png", "false","#EDBA1E"},// 橘
                                                               new string[] { "6", "images/monitor/color/colorbox_6.png", "false","#FFFF00"},// 黃
                                                               new string[] { "7", "images/monitor/color/colorbox_7.png", "false","#38FF38"},// 綠
                                                               new string[] { "8", "images/monitor/color/colorbox_8.png", "false","#1DF6EC"},// 青綠
                                                               new string[] { "9", "images/monitor/color/colorbox_9.png", "false","#08C3FB"},// 青(藍綠)
                                                               new string[] { "10", "images/monitor/color/colorbox_10.png", "false","#0000FF"},// 藍
                                                               new string[] { "11", "images/monitor/color/colorbox_11.png", "false","#952BFF"},// 紫
                                                               new string[] { "12", "images/monitor/color/colorbox_12.png", "false","#FFFFFF"},// 白
                                                               };
            return reTempList;
        }

        /// <summary>
        /// Same twelve entries as setDefaultColorArray, but built as separate arrays, so changing a
        /// flag in one list never shows in the other.
        /// </summary>
        public static List<String[]> setDefaultLanColorArray()
        {
            List<String[]> reTempList = new List<string[]>(){   new string[] { "1", "images/monitor/color/colorbox_1.png", "false","#FE0000"},
                                                               new string[] { "2", "images/monitor/color/colorbox_2.png", "false","#EC008C"},
                                                               new string[] { "3", "images/monitor/color/colorbox_3.png", "false","#F730CB"},
                                                               new string[] { "4", "images/monitor/color/colorbox_4.png", "false","#F97744"},
                                                               new string[] { "5", "images/monitor/color/colorbox_5.png", "false","#EDBA1E"},
                                                               new string[] { "6", "images/monitor/color/colorbox_6.png", "false","#FFFF00"},
                                                               new string[] { "7", "images/monitor/color/colorbox_7.png", "false","#38FF38"},
                                                               new string[] { "8", "images/monitor/color/colorbox_8.png", "false","#1DF6EC"},
                                                               new string[] { "9", "images/monitor/color/colorbox_9.png", "false", "#08C3FB" },
                                                               new string[] { "10", "images/monitor/color/colorbox_10.png", "false", "#0000FF" },
                                                               new string[] { "11", "images/monitor/color/colorbox_11.png", "false", "#952BFF" },
                                                               new string[] { "12", "images/monitor/color/colorbox_12.png", "false", "#FFFFFF" }
                                                           };
            return reTempList;
        }

        /// <summary>
        /// Reads database\game_list.log relative to the working directory, one entry per line. Any
        /// failure, including a missing or locked file, is swallowed and yields an empty list
        /// rather than an exception.
        /// </summary>
        public static List<String> getgamemodeList()
        { 

            List<String> reTempList = new List<String>();
            try
            {
                System.IO.StreamReader file = new System.IO.StreamReader(@"database\game_list.log");//設定path資訊    

                // Splitting on \n and then stripping \r gives the same entries for LF and CRLF
                // files. Empty pieces, such as the one after a trailing \n, are skipped. Leading
                // or trailing spaces are kept.
                String[] list = file.ReadToEnd().Split('\n');

                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != "")
                    {
                        reTempList.Add(System.Text.RegularExpressions.Regex.Replace(list[i], @"\r", string.Empty));
                    }

                }
                file.Close();
            }
            catch (Exception e)
            {
                
            }
            return reTempList;
        }

        /// <summary>
        /// Same line format and failure rule as getgamemodeList, reading database\media_list.log.
        /// </summary>
        public static List<String> getmediamodeList()
        {

            List<String> reTempList = new List<String>();
            try
            {
                System.IO.StreamReader file = new System.IO.StreamReader(@"database\media_list.log");//設定path資訊    

                String[] list = file.ReadToEnd().Split('\n');

                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != "")
                    {
                        reTempList.Add(System.Text.RegularExpressions.Regex.Replace(list[i], @"\r", string.Empty));
                    }
                }
                file.Close();
            }
            catch (Exception e)
            {

            }
            return reTempList;
        }

        /// <summary>
        /// Same line format and failure rule as getgamemodeList, reading database\sharing_list.log.
        /// </summary>
        public static List<String> getfilemodeList()
        {

            List<String> reTempList = new List<String>();
            try
            {
                System.IO.StreamReader file = new System.IO.StreamReader(@"database\sharing_list.log");//設定path資訊    

                String[] list = file.ReadToEnd().Split('\n');

                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != "")
                    {
                        reTempList.Add(System.Text.RegularExpressions.Regex.Replace(list[i], @"\r", string.Empty));
                    }

                }
                file.Close();
            }
            catch (Exception e)
            {

            }
            return reTempList;
        }

        /// <summary>
        /// Same line format and failure rule as getgamemodeList, reading database\Userqos_list.log.
        /// </summary>
        public static List<String> getusemodeList()
        {

            List<String> reTempList = new List<String>();

            try
            {
                System.IO.StreamReader file = new System.IO.StreamReader(@"database\Userqos_list.log");//設定path資訊    

                String[] list = file.ReadToEnd().Split('\n');

                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != "")
                    {
                        reTempList.Add(System.Text.RegularExpressions.Regex.Replace(list[i], @"\r", string.Empty));
                    }
                }
                file.Close();
            }
            catch (Exception e)
            {

            }
            return reTempList;
        }

        /// <summary>
        /// Same line format and failure rule as getgamemodeList, reading database\auto_list.log.
        /// </summary>
        public static List<String> getautomodeList()
        {

            List<String> reTempList = new List<String>();
            try
            {
                System.IO.StreamReader file = new System.IO.StreamReader(@"database\auto_list.log");//設定path資訊    

                String[] list = file.ReadToEnd().Split('\n');

                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != "")
                    {
                        reTempList.Add(System.Text.RegularExpressions.Regex.Replace(list[i], @"\r", string.Empty));
                    }
                }
                file.Close();
            }
            catch (Exception e)
            {

            }
            return reTempList;
        }
    }
}
