using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace GameFirst_IV_3
{
    class readdata
    {
        public static List<String> getWhitelist()
        {

            String[] data = null;

            List<String> reTempList = new List<String>();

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
                    continue;
                }
                break;
            }

            for (int i = 0; i < data.Length; i++)
            {
                if (System.Text.RegularExpressions.Regex.Replace(data[i], @"\r", string.Empty) != "")
                {
                    String gamePortArrayNdash = System.Text.RegularExpressions.Regex.Replace(data[i], @"\r", string.Empty);
                    reTempList.Add(gamePortArrayNdash);
                }

            }

            return reTempList;
        }
    }
}
