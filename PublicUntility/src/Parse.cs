/*
 * Fetches web pages and images over HTTP and passes page text to native parsing functions in
 * NativeMethods. Those functions identify a site, follow redirect pages, locate a preview image
 * and build a linked list of video-quality entries. IsJump and parseImageUrl both start from
 * DownloadWebPage. parseUrl copies the native list into a managed list, fills in each entry's
 * title and size, and sorts the list. DownloadWebPage and getUrlPhoto swallow every exception and
 * return an empty string or null, so callers must check the result rather than catch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static PublicUntility.ffPlayer;
namespace PublicUntility
{
    /// <summary>
    /// Has no fields; every method is static and depends only on its arguments, the native parser
    /// and the shared cookie store.
    /// </summary>
    public class Parse
    {
        /// <summary>
        /// 下载网单查缺目标页HTML
        /// </summary>
        /// <param name="url"></param>
        /// <param name="webSiteId"></param>
        /// <returns></returns>
        public static string DownloadWebPage(string url, int webSiteId)
        {
            WebClient httpDownLoadPage = null;
            string text = string.Empty;
            try
            {
                httpDownLoadPage = new WebClient();
                // Selects Latin-1 decoding for the one site id and UTF-8 for every other id.
                // Latin-1 maps each byte to exactly one character, so the page's bytes come
                // through unchanged for later handling.
                if (webSiteId.ToString() == WebSite_ID.WEBPAGE_IDENTITY_TUTV.ToString())
                {
                    httpDownLoadPage.Encoding = Encoding.GetEncoding("iso-8859-1");
                }
                else
                {
                    httpDownLoadPage.Encoding = Encoding.UTF8;
                }
                // The headers are set before DownloadString because that call sends whatever is in
                // Headers at that moment.
                httpDownLoadPage.Headers.Set("Accept", "text/html, application/xhtml+xml, */*");
                httpDownLoadPage.Headers.Set("User-Agent", "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");

                text = httpDownLoadPage.DownloadString(url);

            }
            catch(System.Exception)
            {

            }
            finally
            {
                // Runs on success and on failure alike. The null check covers the case where the
                // WebClient constructor itself threw.
                if (httpDownLoadPage != null)
                {
                    httpDownLoadPage.Dispose();
                }
            }
            return text;
        }
        /// <summary>
        /// 返回网站标识
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static int getIndentity(string url)
        {
            return NativeMethods.GetWebSiteID(url);
        }
        /// <summary>
        /// 解析图片URL
        /// </summary>
        /// <param name="imageUrl"></param>
        /// <returns></returns>
        public static Image getUrlPhoto(string imageUrl)
        {
            HttpWebResponse response = null;
            Stream stream = null;
            Image image = null;
            HttpWebRequest request = null;
            // The container is fetched before the request so cookies that earlier requests stored
            // for this URL are sent with this one.
            CookieContainer cookieContainer = CookiesManage.getCookieContainer(imageUrl);
            try
            {
                request = (HttpWebRequest)WebRequest.Create(imageUrl);
                request.CookieContainer = cookieContainer;
                request.Accept = "text/html, application/xhtml+xml, */*";
                request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:11.0) Gecko/20100101 Firefox/11.0";
                // GetResponse throws a WebException for HTTP error statuses, and the catch below
                // turns that into a null result.
                response = (HttpWebResponse)request.GetResponse();
                // Only when the server set new cookies are they merged into the container and
                // saved back for the URL, so the next request for it will send them.
                if (response.Cookies.Count > 0)
                {
                    cookieContainer.Add(response.Cookies);
                    CookiesManage.saveCookieContainer(cookieContainer, imageUrl);
                }

                stream = response.GetResponseStream();
                // Any failure returns null, including content that GDI+ cannot read as an image.
                // GDI+ reads the image's stream as long as the image lives, so it gets a copy in
                // memory of its own, not the response's stream that the finally closes.
                MemoryStream imageStream = new MemoryStream();
                stream.CopyTo(imageStream);
                image = Image.FromStream(imageStream);

            }
            catch
            {
               
            }
            finally
            {
                // Cleanup runs on every path. request is non-null as soon as WebRequest.Create has
                // succeeded, even if the request was never sent.
                if (request != null)
                {
                    request.Abort();
                }
                if (response != null)
                {
                    response.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
            // Returns null on any failure, including content that is not an image.
            return image;

        }
        /// <summary>
        /// 解析网单查视频URL
        /// </summary>
        /// <param name="url"></param>
        /// <param name="webSiteId"></param>
        /// <returns></returns>
        public static List<VideoQuality> parseUrl(string url, int webSiteId)
        {
            List<VideoQuality> videoListOfOrign = new List<VideoQuality>();
            VideoQuality temp;
            IntPtr ptr = IntPtr.Zero;
            int ret = 0;
            // Makes up to three attempts to parse and stops early only when the call returns 0 and
            // gives a non-null list head.
            for (int i = 0; i < 3; i++)
            {
                ret = NativeMethods.StartParse(url, null, ref ptr);
                if (ret == 0 && ptr != IntPtr.Zero)
                {
                    break;
                }
            }
            // The list is read whenever the pointer is non-zero, whatever ret held after the last
            // attempt.
            if (ptr != IntPtr.Zero)
            {
                // The head of the list is kept because ptr moves along the Next links, and the
                // whole chain must later be released starting from its first node.
                IntPtr temphain = ptr;
                do
                {
                    temp = (VideoQuality)Marshal.PtrToStructure(ptr, typeof(VideoQuality));
                    // An entry with a missing or empty title takes its name from the download URL.
                    // Any other title is passed through ParamLists.dealWithName.
                    if (temp.VideoTitle == null || temp.VideoTitle == "")
                    {
                        temp.VideoTitle = Down.getVideoFileName(temp.DownloadUrl);
                    }
                    else
                    {
                        temp.VideoTitle = ParamLists.dealWithName(temp.VideoTitle);
                    }

                    // The size is stored here because it breaks ties in the sort below.
                    temp.VideoSize = Down.getVideoSize(temp.DownloadUrl);
                    
                    videoListOfOrign.Add(temp);
                    // The loop follows the Next links and ends at the node whose Next is a null
                    // pointer, so the list is read in the native order.
                    ptr = temp.Next;
                }
                while (ptr != IntPtr.Zero);
                try
                {
                    // The native list is released only after every node has been read. Any
                    // exception while freeing it is ignored, and the managed list is still
                    // returned.
                    NativeMethods.DeleteVideoQuality(ref temphain);
                }
                catch
                { }
            }
            // Sorts ascending by pixel area and then by VideoSize. For example, 1280x720 (921600
            // pixels) comes before 1920x1080 (2073600 pixels), and two 640x360 entries are ordered
            // by size. List.Sort is not stable, so entries that compare equal may swap places.
            videoListOfOrign.Sort(delegate(VideoQuality item1, VideoQuality item2)
            {
                if (item1.DimensionHeight * item1.DimensionWidth < item2.DimensionHeight * item2.DimensionWidth)
                {
                    return -1;
                }
                else if (item1.DimensionHeight * item1.DimensionWidth > item2.DimensionHeight * item2.DimensionWidth)
                {
                    return 1;
                }
                else
                {
                    if (item1.VideoSize < item2.VideoSize)
                    {
                        return -1;
                    }
                    else if (item1.VideoSize > item2.VideoSize)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            
            }
            );
            return videoListOfOrign;
        }
        /// <summary>
        /// 解析原始URL是否需要跳转
        /// </summary>
        /// <param name="originUrl"></param>
        /// <param name="webSiteId"></param>
        /// <returns></returns>
        public static string IsJump(string originUrl, int webSiteId)
        {
            // Each pass downloads the current URL and asks the native parser whether that page
            // redirects. A return of 3001 means there is another hop, and the loop repeats with
            // the new address. For example, A leads to B with 3001, then B returns some other
            // code, and the method returns B. The loop continues for as long as every call returns
            // 3001.
            string parseUrl = originUrl;

            string pageText = string.Empty;
            IntPtr temp = IntPtr.Zero;
            int ret = 0;
            while (true)
            {
                pageText = Parse.DownloadWebPage(parseUrl, webSiteId);
                ret = NativeMethods.GetJumpAddress(parseUrl, pageText, ref temp);

                if (ret != 3001)
                {
                    break;
                }
                // The native function hands back the next address as a UTF-16 string pointer.
                parseUrl = Marshal.PtrToStringUni(temp);
            }
            return parseUrl;
        }
        /// <summary>
        /// 下载页面并解析其中的图片
        /// </summary>
        /// <param name="url"></param>
        /// <param name="webSiteId"></param>
        /// <returns></returns>
        public static Image parseImageUrl(string url, int webSiteId)
        {
            Image image = null;
            string webPageHtmlText = Parse.DownloadWebPage(url, webSiteId);
            IntPtr tmp = IntPtr.Zero;
            string urlOfImage = string.Empty;
            // A URL is taken only when the call returns 0 and the pointer is non-null. Even then,
            // getUrlPhoto can still return null if the image fails to download or decode.
            int parseImageUrlReturn = NativeMethods.ParseImageURL(url, webPageHtmlText, ref tmp);
            if (parseImageUrlReturn == 0 && tmp != IntPtr.Zero)
            {
                urlOfImage = Marshal.PtrToStringUni(tmp);
                image = getUrlPhoto(urlOfImage);
            }
            else
            {
                image = null;
            }
            return image;
        }


    }
}
