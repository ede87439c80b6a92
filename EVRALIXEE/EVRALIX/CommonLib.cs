/*
 * Static helpers shared by the application's forms. Settings live in an INI file in the public
 * documents folder, all under the section named by Session, and every single read or write opens
 * that file afresh. Help and article links come from OnlineUrl, whose {0} is filled with an
 * article ID taken from a form's Tag or passed in. The rest covers WMI-based OS detection, a
 * weighted moving-average filter over a float array, a reflection-based deep copy of properties,
 * and small console, clipboard and message-box wrappers.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Management;

namespace EVRALIX
{
    public class CommonLib
    {
        public static string OnlineUrl = @"https://kb.example/portal/en/kb/articles/{0}";
        public static int MaxDegreeOfParallelism = 3;
        public static long MAX_TIME_SERIES_FILE_SIZE = 300L;
        /// <summary>
        /// Folder under the shared public documents where the settings INI file is kept.
        /// </summary>
        public static string USER_PUBLIC_FOLDER = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "Example Instruments", "eCube");
        public static string EEMS10_SETTING_FILE = "eCube2021.ini";
        /// <summary>
        /// Section name used for every key that SaveSetting writes and GetSetting reads.
        /// </summary>
        public static string Session = "EEMS10";
        public static bool IsCVLGridApp = false;
        public static string AppName = "EVRALIX";

        /// <summary>
        /// Reports the progress of a long task (e.g. a grid flip) on the console.
        /// </summary>
        public static void SetStatus(string status)
        {
            Console.WriteLine(status);
        }

        /// <summary>Field separators of the data lines the 006 modules read: blanks, tabs or commas (regular expressions); one blank.</summary>
        public static string Delimiters = @"[\s,]+", RxSplitStr = @"[\s,]+", blankDelimiter = " ";
        public static void ShowHelp(Form form)
        {
            // The Tag must hold a string ID: a null Tag does nothing, and a Tag of another type
            // throws InvalidCastException at the cast.
            if (form.Tag != null)
            {
                string id = (string)form.Tag;
                ShowHelp(form, id);
            }
        }

        public static void ClipboardSetText(string str)
        {
            bool ret = Clipboard.ContainsText();
            // copy=true keeps the text on the clipboard after the application exits; the call
            // retries up to 10 times, 200 ms apart, if the clipboard is busy.
            Clipboard.SetDataObject(str, true, 10, 200);
        }

       

        public static void ShowHelp(Form form, string Id)
        {
            if (String.IsNullOrEmpty(Id))
                return;
            string url = String.Format(OnlineUrl, Id);
            Help.ShowHelp(form, url);
        }

        public static string getOSInfo()
        {
            string osInfo = "";

            //Get Operating system information.
           
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption, CSDVersion FROM Win32_OperatingSystem"))
            {
                ManagementObjectCollection information = searcher.Get();
                if (information != null)
                {
                    foreach (ManagementObject obj in information)
                    {
                        // Only the last returned row is kept; a null CSDVersion adds an empty
                        // string.
                        osInfo = obj["Caption"].ToString() + " " + Convert.ToString(obj["CSDVersion"]);
                    }
                }
                // Rewrites the two listed version strings to short names; any other caption is
                // returned as WMI gave it.
                osInfo = osInfo.Replace("NT 5.1.2600", "XP");
                osInfo = osInfo.Replace("NT 5.2.3790", "Server 2003");
                return osInfo;
            }
        }

        public static bool isWindows10()
        {
            // Lower-casing makes the match case-insensitive; any caption containing "windows 10"
            // counts, and an empty result from WMI gives false.
            if (getOSInfo().ToLower().Contains("windows 10"))
                return true;
            else
                return false;
        }
        public static string HelpLink(string Id, bool showDirectLink = false)
        {
            // With showDirectLink the ID is taken to be a link already and is returned unchanged.
            if (!showDirectLink)
                return String.Format(OnlineUrl, Id);
            else
                return Id;
        }
        public static void OpenKBURL(string ID)
        {
            // Without a network the call does nothing; otherwise ID goes to Process.Start as is,
            // so it must be a full URL or path the shell can open.
            if (!NetworkInterface.GetIsNetworkAvailable())
                return;
            Process.Start(ID);
        }
        
        
		/// <summary>
		/// Show warning message if file is protected.
		/// </summary>
		/// <param name="FileName"></param>
        public static void ShowReadWriteFileError(String FileName, Exception ex, bool isReading = true)
        {
            if (isReading)
            {
                Console.WriteLine("Can not load the file, {0}, due to {1}", Path.GetFileName(FileName), ex.Message);
            }
            else
            {
                Console.WriteLine("Can not save the file, {0}, due to {1}", Path.GetFileName(FileName), ex.Message);
            }

            // The console line is always written; a message box follows only for these
            // access-related exceptions, so other failures are not shown to the user.
            if (ex is IOException || ex is UnauthorizedAccessException || ex is AccessViolationException)
            {
                MessageBox.Show(ex.Message, "eCube Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        
        public static void SaveSetting(string key, string value)
        {
            using (IniFile ini = new IniFile(Path.Combine(USER_PUBLIC_FOLDER, EEMS10_SETTING_FILE)))
            {
                ini.WriteString(Session, key, value);
            }
        }

        public static void SaveSetting(string key, Control control)
        {
            // Each key is written through its own open of the INI file; the suffixes, including
            // the upper-case _TOP, must match the ones GetSetting(string, Control) reads.
            SaveSetting(key + "_TOP", control.Top.ToString());
            SaveSetting(key + "_Left", control.Left.ToString());
            SaveSetting(key + "_Height", control.Height.ToString());
            SaveSetting(key + "_Width", control.Width.ToString());
        }
        public static void GetSetting(String key, Control control)
        {
            int originalWidth = control.Width;
            int originalHeight = control.Height;

            // Each bound falls back to the control's current value when no key is stored, so a
            // first run leaves the control where it already is.
            control.Top = GetSetting(key + "_TOP", control.Top);
            control.Left = GetSetting(key + "_Left", control.Left);
            control.Height = GetSetting(key + "_Height", originalHeight);
            control.Width = GetSetting(key + "_Width", originalWidth);
        }

        public static int GetSetting(string key, int value)
        {
            int newvalue = value;
            string strvalue = GetSetting(key, value.ToString());
            if (!string.IsNullOrEmpty(strvalue))
            {
                // If the stored text does not parse, TryParse sets newvalue to 0, so the caller
                // gets 0 rather than the default.
                int.TryParse(strvalue, out newvalue);
            }
            return newvalue;
        }

        public static float GetFloatSetting(string key, float value)
        {
            float newvalue = value;
            string strvalue = GetSetting(key, value.ToString());
            if (!string.IsNullOrEmpty(strvalue))
            {
                // As in the int overload, text that does not parse yields 0, not the default.
                float.TryParse(strvalue, out newvalue);
            }
            return newvalue;
        }
        
        public static string GetSetting(string key, string value)
        {
            string newvalue = value;
            using (IniFile ini = new IniFile(Path.Combine(USER_PUBLIC_FOLDER, EEMS10_SETTING_FILE)))
            {
                // The default is handed to ReadString as the fallback for a missing key.
                newvalue = ini.ReadString(Session, key, value);
            }
            return newvalue;
        }
        public static string printOriginalHeader(List<String> header)
        {
            StringWriter sw = new StringWriter();
            // Joins the lines with newlines and no trailing newline; the list must hold at least
            // one line, because an empty list makes header[Count - 1] throw.
            for (int i = 0; i < header.Count - 1; i++)
                sw.WriteLine(header[i]);
            sw.Write(header[header.Count - 1]);
            return sw.ToString();
        }

        public static bool containString(List<String> list, params String[] str)
        {
            bool r = true;
            for (int l = 0; l < str.Length; l++)
                r = list.Exists(x => String.Equals(x, str[l], StringComparison.OrdinalIgnoreCase)) && r;
            return r;
        }

        
        /// <summary>
        /// Smooths inData in place with a symmetric window of 2*nUD+1 weights: the centre weight is
        /// 1.0, the outermost m/nUD with m = (sWeight-1)/2, and each step inward adds m/nUD; each
        /// weighted sum is divided by sWeight. Example: sWeight = 3, nUD = 1 gives m = 1 and
        /// weights 1, 1, 1, so a point becomes the plain mean of itself and its two neighbours.
        /// </summary>
        public static void Smooth_S(float[] inData, int nNpts, double sWeight, int nUD)
        {
            // Apply a digital smoothing filter of width 2*nWidth+1. 
            if (sWeight < 1.01 || nUD < 1) return;
            double m, w;
            int j, k, idx;
            double[] weig = new double[2 * nUD + 1];
            double[] tmp;

            weig[nUD] = 1.0;
            m = (double)(sWeight - 1.0) / 2.0;
            if (nUD == 1)
            {
                weig[nUD * 2] = (double)m / nUD;
                weig[0] = weig[nUD * 2];
            }
            else
            {
                weig[nUD * 2] = (double)m / nUD;
                weig[0] = weig[nUD * 2];
                // Fills the right half from the outside in and mirrors each weight to the left;
                // e.g. nUD = 2, sWeight = 3 gives 0.5, 1.0, 1.0, 1.0, 0.5.
                for (k = (2 * nUD - 1); k > nUD; k--)
                {
                    weig[k] = weig[k + 1] + m / nUD;
                    weig[2 * nUD - k] = weig[k];
                }
            }
            // The sums read from this copy, so points already smoothed do not feed into their
            // neighbours' sums.
            tmp = new double[nNpts];
            for (j = 1; j < nNpts; j++)
            {
                tmp[j] = inData[j];
            }
            // Only indices from 2*nUD+1 up to nNpts-nUD-1 are rewritten; points nearer either end
            // keep their values, and the window never reaches past the array.
            for (k = (2 * nUD + 1); k < (nNpts - nUD); k++)
            {
                w = 0;
                for (j = 0, idx = k - nUD; idx <= (k + nUD); idx++, j++)
                {
                    w = w + weig[j] * tmp[idx];
                }

                inData[k] = (float)(w / sWeight);
            }
        }

		public static string LayoutFile
        {
            get
            {
                // Resolved beside the executing assembly, not in the working directory.
                return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "_Default_.cvlgridlayout"); 
            }
        }
        public static string NumberFormatGuideFile
        {
            get
            {
                return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "NumberFormatGuide.txt");
            }
        }
        
        public static DialogResult ShowYesNoWarningMessage(string text, string caption)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo);
        }

        public static bool isClose(double x1, double x2, double epsilon)
        {
            // The absolute value of epsilon lets a negative tolerance act like a positive one:
            // isClose(1.0, 1.05, -0.1) is true.
            return (Math.Abs(x1 - x2) <= Math.Abs(epsilon));
        }

        /// <summary>
        /// Builds a new instance through the type's parameterless constructor, which Activator
        /// requires, and copies every writable, non-indexed property, public or not. Value types,
        /// enums and strings are assigned directly; other property values are cloned by recursion,
        /// so the copy shares no such objects with the source. Fields not exposed as properties are
        /// not copied.
        /// </summary>
        public static object CloneObject(object objSource)
        {
            //Gets the Type of the object
            Type typeSource = objSource.GetType();

            //Creates a new object based on typeSource
            object objTarget = Activator.CreateInstance(typeSource);

            //Gets all the Properties of typeource
            //Returns an array of PropertyInfo objects     
            PropertyInfo[] propertyInfo = typeSource.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            //Assigns the value of each property in the soure object
            //to the respoective property in the target object
            foreach (PropertyInfo property in propertyInfo)
            {
                    //Check whether property can be written to and takes no index
                    if (property.CanWrite && property.GetIndexParameters().Length == 0)
                    {
                        //check whether property type is value type, enum or string type
                        if (property.PropertyType.IsValueType || property.PropertyType.IsEnum || property.PropertyType.Equals(typeof(System.String)))
                        {
                            property.SetValue(objTarget, property.GetValue(objSource, null), null);
                        }
                        //else property type is object/complex types, so need to recursively call this method until the end of the tree is reached
                        else
                        {
                            object objPropertyValue = property.GetValue(objSource, null);
                            // A null reference stays null instead of being cloned.
                            if (objPropertyValue == null)
                            {
                                property.SetValue(objTarget, null, null);
                            }
                            else
                            {
                                property.SetValue(objTarget, CloneObject(objPropertyValue), null);
                            }
                        }
                    }
            }
            return objTarget;
        }
    }
}
