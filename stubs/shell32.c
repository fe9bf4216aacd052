/* Stand-in for Windows' shell32.dll, built as libshell32.so: ExtractIcon only, the one call the
 * program makes (MainForm's and settingFrm's constructors). It loads icon.ico from the folder of
 * the file it is given, else (a test host, say) from the working folder, through libgdiplus, and
 * returns that bitmap: under Mono an icon handle is a libgdiplus bitmap pointer, which
 * Icon.FromHandle takes. NULL when there is no icon. */
#include <dlfcn.h>
#include <stdio.h>

#include "utf16.h"

typedef int (*CreateBitmapFromFileFunc)(const uint16_t *fileName, void **bitmap);

void *ExtractIcon(int hInst, const char *exeFileName, int iconIndex)
{
    static CreateBitmapFromFileFunc createBitmap;
    char path[4096];
    const char *slash = strrchr(exeFileName, '/');
    uint16_t *wpath;
    void *bitmap = NULL;

    (void)hInst;
    (void)iconIndex;
    if (!createBitmap) {
        void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
        if (!gdiplus)
            gdiplus = dlopen("libgdiplus.so", RTLD_LAZY);
        if (!gdiplus)
            return NULL;
        createBitmap = (CreateBitmapFromFileFunc)dlsym(gdiplus, "GdipCreateBitmapFromFile");
        if (!createBitmap)
            return NULL;
    }
    snprintf(path, sizeof path, "%.*sicon.ico", slash ? (int)(slash - exeFileName + 1) : 0, exeFileName);
    for (int i = 0; i < 2 && !bitmap; i++) {
        wpath = utf8_to_utf16(i == 0 ? path : "icon.ico");
        if (createBitmap(wpath, &bitmap) != 0)
            bitmap = NULL;
        free(wpath);
    }
    return bitmap;
}
