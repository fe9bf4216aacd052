/* UTF-8 <-> UTF-16 for the stand-ins: the program's CharSet.Unicode strings are 2-byte UTF-16. */
#ifndef STUBS_UTF16_H
#define STUBS_UTF16_H

#include <stdint.h>
#include <stdlib.h>
#include <string.h>

/* A malloc'd UTF-8 copy of a NUL-terminated UTF-16 string (NULL stays NULL). */
static inline char *utf16_to_utf8(const uint16_t *s)
{
    size_t n = 0, o = 0;
    char *out;
    if (!s)
        return NULL;
    while (s[n])
        n++;
    out = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) {
            out[o++] = (char)c;
        } else if (c < 0x800) {
            out[o++] = (char)(0xC0 | c >> 6);
            out[o++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[o++] = (char)(0xE0 | c >> 12);
            out[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[o++] = (char)(0xF0 | c >> 18);
            out[o++] = (char)(0x80 | ((c >> 12) & 0x3F));
            out[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[o++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[o] = 0;
    return out;
}

/* A malloc'd NUL-terminated UTF-16 copy of a UTF-8 string (NULL stays NULL). */
static inline uint16_t *utf8_to_utf16(const char *s)
{
    const unsigned char *p = (const unsigned char *)s;
    size_t o = 0;
    uint16_t *out;
    if (!s)
        return NULL;
    out = malloc((strlen(s) + 1) * sizeof(uint16_t));
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more)
            c &= 0x3F >> more;
        for (; more && (*p & 0xC0) == 0x80; more--)
            c = c << 6 | (*p++ & 0x3F);
        if (c >= 0x10000) {
            out[o++] = (uint16_t)(0xD800 + ((c - 0x10000) >> 10));
            out[o++] = (uint16_t)(0xDC00 + ((c - 0x10000) & 0x3FF));
        } else {
            out[o++] = (uint16_t)c;
        }
    }
    out[o] = 0;
    return out;
}

#endif
