/*
 * Keeps cookies across runs in one shared text file, one line per cookie as url,name,value,expiry
 * ticks,domain,path. GetAllCookies pulls every cookie out of a CookieContainer by reading its
 * non-public fields through reflection. saveCookieContainer uses it to rewrite the lines of one
 * url while keeping those of other urls. getCookieContainer reads matching lines back into a new
 * container, and both file methods share the static path field.
 */
using System;
using System.Net;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace PublicUntility
{
    public class CookiesManage
    {
        /// <summary>
        ///  获取所有的Cookie
        /// </summary>
        public static List<Cookie> GetAllCookies(CookieContainer cc)
        {
            List<Cookie> lstCookies = new List<Cookie>();

            // Reads the container's non-public m_domainTable field by reflection; on a runtime
            // whose CookieContainer has no such field, InvokeMember throws.
            Hashtable table = (Hashtable)cc.GetType().InvokeMember("m_domainTable",
                                                                   BindingFlags.NonPublic |
                                                                   BindingFlags.GetField |
                                                                   BindingFlags.Instance, null, cc, new object[] { });

            foreach (object pathList in table.Values)
            {
                // Each domain entry keeps its per-path collections in a non-public m_list
                // SortedList, whose values are CookieCollections.
                SortedList lstCookieCol = (SortedList)pathList.GetType().InvokeMember("m_list",
                                                                                       BindingFlags.NonPublic |
                                                                                       BindingFlags.GetField |
                                                                                       BindingFlags.Instance, null,
                                                                                       pathList, new object[] { });
                foreach (CookieCollection colCookies in lstCookieCol.Values)
                    foreach (Cookie c in colCookies) lstCookies.Add(c);
            }

            return lstCookies;
        }

        public static void saveCookieContainer(CookieContainer Cookies, string url)
        {
            StringBuilder strCookies = new StringBuilder();
            // A null or empty container returns before the file is touched, so lines already saved
            // for this url are left as they are.
            if (Cookies == null || Cookies.Count == 0)
            {
                return;
            }
            if (!File.Exists(path))
            {
                FileInfo fi = new FileInfo(path);
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }
            }
            else
            {
                // The file is shared by all URLs: the lines of the others stay, this URL's are replaced.
                foreach (string line in File.ReadAllLines(path))
                {
                    // The comma is part of the prefix, so saving url "a" does not drop the lines
                    // of url "ab".
                    if (!line.StartsWith(url + ","))
                    {
                        strCookies.Append(line + "\r\n");
                    }
                }
            }
            List<Cookie> lstcookie = CookiesManage.GetAllCookies(Cookies);
            foreach (Cookie c in lstcookie)
            {
                // Expires is stored as ticks; an unset expiry is DateTime.MinValue and is written
                // as 0.
                strCookies.AppendFormat("{0},{1},{2},{3},{4},{5}\r\n", url, c.Name, c.Value, c.Expires.Ticks, c.Domain,
                   c.Path);

            }

            File.WriteAllText(path, strCookies.ToString());

        }

        /// <summary>
        ///   获取cookiecontain
        /// </summary>
        /// <param name="url"> 域名 </param>
        public static CookieContainer getCookieContainer(string url)
        {
            CookieContainer cookies = new CookieContainer();
            if (!File.Exists(path))
            {
                return cookies;
            }
            string[] cookiesContext = File.ReadAllLines(path);
            foreach (string context in cookiesContext)
            {

                // Any line containing url anywhere in it is taken, not only lines that start with
                // it.
                if (context.Contains(url))
                {
                    string[] cvalue = context.Split(new string[] { "," }, StringSplitOptions.None);
                    // Lines with fewer than six comma-separated fields are skipped.
                    if (cvalue.Length >= 6)
                    {
                        Cookie c = new Cookie();
                        c.Name = cvalue[1];
                        c.Value = cvalue[2];
                        // A stored 0 becomes DateTime.MinValue, the unset expiry again.
                        // CookieContainer.Add throws ArgumentException for a cookie whose domain
                        // field is empty.
                        c.Expires = new DateTime(Convert.ToInt64(cvalue[3]));
                        c.Domain = cvalue[4];
                        c.Path = cvalue[5];
                        cookies.Add(c);
                    }

                }
            }
            return cookies;
        }
        /// <summary>
        /// The file name is appended directly to the path of the Cookies special folder.
        /// </summary>
        private static string path = Environment.GetFolderPath(Environment.SpecialFolder.Cookies) + "VideoDownCookies.txt";
    }
}
