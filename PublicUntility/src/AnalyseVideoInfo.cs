using System.Windows;

namespace PublicUntility
{
    /// <summary>
    /// 新建时间:2012-08-15
    /// </summary>
    internal enum ProtocolType
    {
        HTTP,
    }

    /// <summary>
    /// 站点枚举
    /// </summary>
    public enum WebSite_ID
    {
        /// <summary>
        /// Value 0, used when a URL matches no known site.
        /// </summary>
        WEBPAGE_IDENTITY_NONE,            //站点　URL 标识 － 无
        /// <summary>
        /// The other values count up from 1001, so add new sites only at the end to keep existing
        /// numbers.
        /// </summary>
        WEBPAGE_IDENTITY_YOUTUBE = 1001,  //站点　URL 标识 - youtube.com
        WEBPAGE_IDENTITY_LIVELEAK,        //站点　URL 标识 - liveleak
        WEBPAGE_IDENTITY_BREAK,   //站点　URL 标识 - break
        WEBPAGE_IDENTITY_METACAFE,        //站点　URL 标识 - metacafe
        WEBPAGE_IDENTITY_VIMEO,   //站点　URL 标识 - vimeo
        WEBPAGE_IDENTITY_VEOH,    //站点　URL 标识 - veoh
        WEBPAGE_IDENTITY_COLLEGEHUMOR,//站点　URL 标识 - collegehumor
        WEBPAGE_IDENTITY_SEVENLOAD,   //站点　URL 标识 - sevenload
        WEBPAGE_IDENTITY_TUTV,            //站点　URL 标识 - tu.tv
        WEBPAGE_IDENTITY_INA, //站点　URL 标识 - ina
        WEBPAGE_IDENTITY_WIMP,        //站点　URL 标识 - wimp.com
        WEBPAGE_IDENTITY_KEEK,        //站点　URL 标识 - keek.com
        WEBPAGE_IDENTITY_FUNNYORDIE,      //站点　URL 标识 - funnyordie
        WEBPAGE_IDENTITY_JUSTINTV,        //站点　URL 标识 - justin.tv
        WEBPAGE_IDENTITY_DAILYMOTION,     //站点　URL 标识 - dailymotion
        WEBPAGE_IDENTITY_YOUKU,           //站点　URL 标识 - youku
    }

    public delegate void ProcessChangedEventHandler(object sender, ProcessChangedEventArgs e);
}
