/*
 * Maps a Windows locale ID to the name of a XAML culture file and loads that file as a
 * ResourceDictionary. When no explicit language is given, the code falls back to the current
 * culture's locale.
 */
using System;
using System.Globalization;
using System.Security.Principal;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;

namespace GameFirst_IV_3
{
    class language
    {

        /// <summary>
        /// The result is null if the culture file cannot be loaded.
        /// </summary>
        public ResourceDictionary selectLanguage(int languageCode)
        {
            ResourceDictionary dictionary = null;
            string culture = null;
            // A negative code means automatic selection, using CultureInfo.CurrentCulture.LCID.
            // For example, -1 on a system with LCID 1041 gives "JP".
            if (languageCode < 0)
            {
                // Some keys are ISO-style names such as "zh-TW", and others are short tags such as
                // "GM". Each one must match a file name under Cultures/.
                switch (CultureInfo.CurrentCulture.LCID)
                {
                    case 1028:
                        culture = "zh-TW"; // Taiwan
                        break;
                    case 2052:

                        culture = "zh-CN";  // CN
                        break;
                    case 1031:

                        culture = "GM";  // German
                        break;
                    case 1041:

                        culture = "JP";  // Japanese
                        break;
                    case 1049:

                        culture = "RU";  // Russian
                        break;
                    case 1042:

                        culture = "KR";  // Korean
                        break;
                    case 1036:

                        culture = "FR";  // French
                        break;
                    case 3082:

                        culture = "SP";  // Spanish
                        break;
                    default:
                        culture = "en-US"; //English
                        break;
                }
            }
            else
            {
                // This table matches the automatic one, so a code like 1036 gives "FR". An
                // unlisted code such as 1033 falls to "en-US".
                switch (languageCode)
                {
                    case 1028:
                        culture = "zh-TW"; // Taiwan
                        break;
                    case 2052:

                        culture = "zh-CN";  // CN
                        break;
                    case 1031:

                        culture = "GM";  // German
                        break;
                    case 1041:

                        culture = "JP";  // Japanese
                        break;
                    case 1049:

                        culture = "RU";  // Russian
                        break;
                    case 1042:

                        culture = "KR";  // Korean
                        break;
                    case 1036:

                        culture = "FR";  // French
                        break;
                    case 3082:

                        culture = "SP";  // Spanish
                        break;
                    default:
                        culture = "en-US"; //English
                        break;
                }
            }
            
            try
            {
                // The relative URI resolves to a XAML resource of the application. For example,
                // "KR" loads Cultures/KR.xaml.
                dictionary = (ResourceDictionary)Application.LoadComponent(new Uri(@"Cultures/" + culture + ".xaml", UriKind.Relative));
            }
            catch (Exception e)
            {
            }
            // Any exception during loading is caught, leaving dictionary at null.
            return dictionary;
        }    
    }
}
