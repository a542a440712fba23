/*
 * Reads the whitelist log and returns its non-empty lines with carriage returns removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Text.RegularExpressions;

namespace GameFirst_IV_3
{
    class readdata
    {
        public static List<String> getWhitelist()
        {

            String[] data = new String[0];

            List<String> reTempList = new List<String>();

            // The loop retries every 100 ms on any other exception, such as a sharing violation,
            // with no limit on attempts. A missing file or folder, or denied access, ends the loop
            // and returns an empty list.
            while (true)
            {
                try
                {
                    StreamReader sr = new StreamReader("database\\white_list.log");
                    data = sr.ReadToEnd().Split('\n');
                    sr.Close();
                }
                catch (Exception e)
                {
                    if (e is FileNotFoundException || e is DirectoryNotFoundException || e is UnauthorizedAccessException)
                    {
                        break; //no whitelist: nothing to read again
                    }
                    Thread.Sleep(100); //locked by a writer: read again shortly
                    continue;
                }
                break;
            }

            for (int i = 0; i < data.Length; i++)
            {
                // Splitting on '\n' leaves '\r' from CRLF endings. For example, "a\r\n\r\nb"
                // yields "a", "" and "b", and the blank line is dropped.
                if (System.Text.RegularExpressions.Regex.Replace(data[i], @"\r", string.Empty) != "")
                {
                    String entry = System.Text.RegularExpressions.Regex.Replace(data[i], @"\r", string.Empty);
                    reTempList.Add(entry);
                }

            }

            return reTempList;
        }
    }
}
