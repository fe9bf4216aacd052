/* Stand-in for ttsParseURL.dll, the native URL parser (PublicUntility.ffPlayer.NativeMethods),
 * built as libttsParseURL.so. It exports only the calls the program makes: SetWorkPath,
 * GetWebSiteID, StartParse, ParseImageURL, GetJumpAddress and DeleteVideoQuality.
 * Its input is a plain HTML5 video page: the title, the <video>'s <source> elements (their
 * width and height attributes, else the video's), the poster or og:image, the meta refresh and
 * the video:duration meta. Every answer comes from the page, which it fetches over HTTP itself
 * when the caller gives no page text. Strings are UTF-16, as CharSet.Unicode passes them. */
#define _GNU_SOURCE
#include <ctype.h>
#include <netdb.h>
#include <stdio.h>
#include <strings.h>
#include <sys/socket.h>
#include <unistd.h>

#include "utf16.h"

/* The layout of PublicUntility.VideoQuality: Pack=1, UTF-16 strings, chained through Next. */
#pragma pack(push, 1)
typedef struct VideoQuality {
    int32_t DimensionWidth;
    int32_t DimensionHeight;
    uint16_t *DownloadUrl;
    uint16_t *Extention;
    int64_t Length;
    int64_t VideoSize;
    uint16_t *VideoTitle;
    struct VideoQuality *Next;
    uint16_t *ImageURL;
} VideoQuality;
#pragma pack(pop)

#define PARSE_OK 0
#define PARSE_NO_PAGE 1001
#define PARSE_NO_VIDEO 1002
#define PARSE_NOT_FOUND 1003
#define JUMP_FOUND 3001

static char workPath[4096];
/* The string last handed to the caller on this thread; it lives until the next call. */
static __thread uint16_t *lastResult;

/* ---- HTTP ---- */

/* Splits http://host[:port]/path; false for anything else. */
static int split_url(const char *url, char *host, size_t hostSize, char *port, const char **path)
{
    const char *p, *end, *colon;
    if (strncasecmp(url, "http://", 7) != 0)
        return 0;
    p = url + 7;
    end = p + strcspn(p, "/?#");
    colon = memchr(p, ':', end - p);
    if ((size_t)((colon ? colon : end) - p) >= hostSize || end == p)
        return 0;
    snprintf(host, hostSize, "%.*s", (int)((colon ? colon : end) - p), p);
    snprintf(port, 8, "%.*s", colon ? (int)(end - colon - 1) : 2, colon ? colon + 1 : "80");
    *path = *end == '/' ? end : "/";
    return 1;
}

/* The body of a 200 answer to GET url, malloc'd; NULL on any failure. */
static char *http_get(const char *url)
{
    char host[256], port[8], *buf = NULL, *body = NULL;
    const char *path;
    struct addrinfo hints = { 0 }, *addr;
    size_t len = 0, cap = 0;
    ssize_t n;
    int fd;

    if (!split_url(url, host, sizeof host, port, &path))
        return NULL;
    hints.ai_socktype = SOCK_STREAM;
    if (getaddrinfo(host, port, &hints, &addr) != 0)
        return NULL;
    fd = socket(addr->ai_family, addr->ai_socktype, addr->ai_protocol);
    if (fd >= 0 && connect(fd, addr->ai_addr, addr->ai_addrlen) == 0) {
        char request[8192];
        int reqLen = snprintf(request, sizeof request,
                              "GET %.*s HTTP/1.0\r\nHost: %s:%s\r\nAccept: text/html, */*\r\nConnection: close\r\n\r\n",
                              (int)strcspn(path, "#"), path, host, port);
        if (write(fd, request, reqLen) == reqLen) {
            do {
                if (len + 4096 >= cap)
                    buf = realloc(buf, cap = cap * 2 + 8192);
                n = read(fd, buf + len, cap - len - 1);
                if (n > 0)
                    len += n;
            } while (n > 0);
        }
    }
    if (fd >= 0)
        close(fd);
    freeaddrinfo(addr);
    if (buf) {
        char *headEnd;
        buf[len] = 0;
        headEnd = strstr(buf, "\r\n\r\n");
        if (headEnd && strncmp(buf, "HTTP/1.", 7) == 0 && strncmp(buf + 8, " 200", 4) == 0)
            body = strdup(headEnd + 4);
        free(buf);
    }
    return body;
}

/* ---- HTML ---- */

/* The next "<name" tag at or after p (case-insensitive, whole name), or NULL. */
static const char *find_tag(const char *p, const char *name)
{
    size_t n = strlen(name);
    for (p = strchr(p, '<'); p; p = strchr(p + 1, '<')) {
        if (strncasecmp(p + 1, name, n) == 0 && (isspace((unsigned char)p[n + 1]) || p[n + 1] == '>' || p[n + 1] == '/'))
            return p;
    }
    return NULL;
}

/* The value of attribute name in the tag starting at tag, malloc'd with &amp; decoded; or NULL. */
static char *tag_attr(const char *tag, const char *name)
{
    const char *end = strchr(tag, '>'), *p = tag;
    size_t n = strlen(name);
    if (!end)
        return NULL;
    while ((p = strcasestr(p + 1, name)) && p < end) {
        const char *v = p + n;
        if (!isspace((unsigned char)p[-1]))
            continue;
        while (isspace((unsigned char)*v))
            v++;
        if (*v != '=')
            continue;
        for (v++; isspace((unsigned char)*v); v++)
            ;
        {
            char quote = (*v == '"' || *v == '\'') ? *v++ : 0;
            size_t len = quote ? strcspn(v, quote == '"' ? "\"" : "'") : strcspn(v, " \t\r\n>");
            char *value = malloc(len + 1), *amp;
            memcpy(value, v, len);
            value[len] = 0;
            while ((amp = strstr(value, "&amp;")))
                memmove(amp + 1, amp + 5, strlen(amp + 5) + 1);
            return value;
        }
    }
    return NULL;
}

/* The content of the first <meta> whose property, name or http-equiv is key; or NULL. */
static char *meta_content(const char *html, const char *key)
{
    for (const char *tag = find_tag(html, "meta"); tag; tag = find_tag(tag + 1, "meta")) {
        const char *attrs[] = { "property", "name", "http-equiv" };
        for (int i = 0; i < 3; i++) {
            char *value = tag_attr(tag, attrs[i]);
            int match = value && strcasecmp(value, key) == 0;
            free(value);
            if (match)
                return tag_attr(tag, "content");
        }
    }
    return NULL;
}

/* The text of <title>, trimmed; or NULL. */
static char *page_title(const char *html)
{
    const char *start = find_tag(html, "title"), *end;
    if (!start || !(start = strchr(start, '>')) || !(end = strcasestr(start, "</title")))
        return NULL;
    for (start++; start < end && isspace((unsigned char)*start); start++)
        ;
    while (end > start && isspace((unsigned char)end[-1]))
        end--;
    return strndup(start, end - start);
}

/* ref made absolute against the page's url, malloc'd. */
static char *resolve_url(const char *base, const char *ref)
{
    char *out;
    size_t keep;
    if (strstr(ref, "://"))
        return strdup(ref);
    if (strncmp(ref, "//", 2) == 0) {
        out = malloc(strlen(ref) + 6);
        sprintf(out, "http:%s", ref);
        return out;
    }
    if (ref[0] == '/') {
        const char *hostStart = strstr(base, "://");
        keep = hostStart ? (size_t)(hostStart + 3 - base) + strcspn(hostStart + 3, "/?#") : 0;
    } else {
        const char *pathEnd = base + strcspn(base, "?#"), *slash = pathEnd;
        while (slash > base && slash[-1] != '/')
            slash--;
        keep = slash - base;
    }
    out = malloc(keep + strlen(ref) + 1);
    memcpy(out, base, keep);
    strcpy(out + keep, ref);
    return out;
}

/* The extension of a URL's path, without the dot; "" when it has none. */
static char *url_extension(const char *url)
{
    size_t pathLen = strcspn(url, "?#");
    const char *p = url + pathLen;
    while (p > url && p[-1] != '.' && p[-1] != '/')
        p--;
    if (p == url || p[-1] != '.')
        return strdup("");
    return strndup(p, url + pathLen - p);
}

/* The page text: the caller's, else fetched from url. malloc'd, or NULL. */
static char *page_text(const char *url, const uint16_t *htmlContent)
{
    if (htmlContent && htmlContent[0])
        return utf16_to_utf8(htmlContent);
    return http_get(url);
}

static int32_t int_attr(const char *tag, const char *name, int32_t fallback)
{
    char *value = tag_attr(tag, name);
    int32_t result = value ? (int32_t)atol(value) : fallback;
    free(value);
    return result;
}

/* Hands s to the caller as UTF-16 through *out, kept until this thread's next call. */
static void set_result(uint16_t **out, const char *s)
{
    free(lastResult);
    lastResult = utf8_to_utf16(s);
    *out = lastResult;
}

/* The page's poster, else its og:image, made absolute; malloc'd or NULL. */
static char *poster_url(const char *url, const char *html)
{
    const char *video = find_tag(html, "video");
    char *image = video ? tag_attr(video, "poster") : NULL, *absolute;
    if (!image)
        image = meta_content(html, "og:image");
    if (!image)
        return NULL;
    absolute = resolve_url(url, image);
    free(image);
    return absolute;
}

/* ---- exports ---- */

void SetWorkPath(const uint16_t *path)
{
    char *p = utf16_to_utf8(path);
    snprintf(workPath, sizeof workPath, "%s", p ? p : "");
    free(p);
}

/* The URL's host mapped to PublicUntility.WebSite_ID; 0 (WEBPAGE_IDENTITY_NONE) for any other. */
int GetWebSiteID(const uint16_t *htmlUrl)
{
    static const char *sites[] = { "youtube.com", "liveleak.com", "break.com", "metacafe.com", "vimeo.com",
                                   "veoh.com", "collegehumor.com", "sevenload.com", "tu.tv", "ina.fr",
                                   "wimp.com", "keek.com", "funnyordie.com", "justin.tv", "dailymotion.com",
                                   "youku.com" };
    char *url = utf16_to_utf8(htmlUrl), host[256], port[8];
    const char *path;
    int id = 0;
    if (url && split_url(url, host, sizeof host, port, &path)) {
        size_t hostLen = strlen(host);
        for (int i = 0; i < (int)(sizeof sites / sizeof sites[0]) && !id; i++) {
            size_t n = strlen(sites[i]);
            if (hostLen >= n && strcasecmp(host + hostLen - n, sites[i]) == 0 && (hostLen == n || host[hostLen - n - 1] == '.'))
                id = 1001 + i;
        }
    }
    free(url);
    return id;
}

/* One VideoQuality for each source of each <video> on the page, in page order. */
int StartParse(const uint16_t *htmlUrl, const uint16_t *htmlContent, VideoQuality **structVideoInfo)
{
    char *url = utf16_to_utf8(htmlUrl), *html = url ? page_text(url, htmlContent) : NULL;
    char *title, *poster, *duration;
    VideoQuality *head = NULL, **tail = &head;

    *structVideoInfo = NULL;
    if (!html) {
        free(url);
        return PARSE_NO_PAGE;
    }
    title = page_title(html);
    if (!title)
        title = meta_content(html, "og:title");
    poster = poster_url(url, html);
    duration = meta_content(html, "video:duration");
    for (const char *video = find_tag(html, "video"); video; video = find_tag(video + 1, "video")) {
        const char *videoEnd = strcasestr(video, "</video");
        const char *source = video;
        /* The <video>'s own src counts as its first source. */
        for (; source && (!videoEnd || source < videoEnd); source = find_tag(source + 1, "source")) {
            char *src = tag_attr(source, "src"), *absolute;
            VideoQuality *vq;
            if (!src)
                continue;
            absolute = resolve_url(url, src);
            vq = calloc(1, sizeof *vq);
            vq->DimensionWidth = int_attr(source, "width", int_attr(video, "width", 0));
            vq->DimensionHeight = int_attr(source, "height", int_attr(video, "height", 0));
            vq->DownloadUrl = utf8_to_utf16(absolute);
            {
                char *ext = url_extension(absolute);
                vq->Extention = utf8_to_utf16(ext);
                free(ext);
            }
            vq->Length = duration ? atoll(duration) : 0;
            vq->VideoTitle = utf8_to_utf16(title);
            vq->ImageURL = utf8_to_utf16(poster);
            *tail = vq;
            tail = &vq->Next;
            free(src);
            free(absolute);
        }
    }
    free(title);
    free(poster);
    free(duration);
    free(html);
    free(url);
    *structVideoInfo = head;
    return head ? PARSE_OK : PARSE_NO_VIDEO;
}

/* The page's poster, else its og:image, made absolute. */
int ParseImageURL(const uint16_t *htmlUrl, const uint16_t *htmlContent, uint16_t **imageUrl)
{
    char *url = utf16_to_utf8(htmlUrl), *html = url ? page_text(url, htmlContent) : NULL;
    char *image = html ? poster_url(url, html) : NULL;
    int result = html ? (image ? PARSE_OK : PARSE_NOT_FOUND) : PARSE_NO_PAGE;
    *imageUrl = NULL;
    if (image)
        set_result(imageUrl, image);
    free(image);
    free(html);
    free(url);
    return result;
}

/* 3001 and the target of the page's meta refresh; PARSE_NOT_FOUND for a page that does not jump. */
int GetJumpAddress(const uint16_t *htmlUrl, const uint16_t *htmlContent, uint16_t **jumpUrl)
{
    char *url = utf16_to_utf8(htmlUrl), *html = url ? page_text(url, htmlContent) : NULL;
    char *refresh = html ? meta_content(html, "refresh") : NULL;
    const char *target = refresh ? strcasestr(refresh, "url=") : NULL;
    int result = html ? PARSE_NOT_FOUND : PARSE_NO_PAGE;
    *jumpUrl = NULL;
    if (target) {
        char *absolute;
        target += 4;
        if (*target == '\'' || *target == '"')
            target++;
        absolute = resolve_url(url, target);
        absolute[strcspn(absolute, "'\"")] = 0;
        set_result(jumpUrl, absolute);
        free(absolute);
        result = JUMP_FOUND;
    }
    free(refresh);
    free(html);
    free(url);
    return result;
}

void DeleteVideoQuality(VideoQuality **structVideoInfo)
{
    VideoQuality *vq = *structVideoInfo;
    while (vq) {
        VideoQuality *next = vq->Next;
        free(vq->DownloadUrl);
        free(vq->Extention);
        free(vq->VideoTitle);
        free(vq->ImageURL);
        free(vq);
        vq = next;
    }
    *structVideoInfo = NULL;
}
