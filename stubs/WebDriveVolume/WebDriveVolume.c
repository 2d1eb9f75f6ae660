/*
 * WebDriveVolume stand-in.
 *
 * Stands in for the native drive driver library that 005_WelvoNor loads through the DllImports
 * of WebDriveDll (VolumeStatus.cs). The real library hosts a drive in the operating system's file
 * system driver; these machines have no such host, so this plain stand-in only keeps the
 * callbacks it is handed, reports the mount and dismount through them and shows no drive to the
 * system. Exports, with the DllImport signatures: WDCB_New, WDCB_Destroy, WDCB_Mount,
 * WDCB_UnMount, WDCB_NotifyDirectoryChange. Strings are UTF-16 (CharSet.Unicode); the structures
 * follow WelvoNorCodes.cs field by field. Built into libWebDriveVolume.so by WebDriveVolume.csproj.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wch;   /* UTF-16 code unit, as .NET marshals LPWStr */

#define WEBDRIVE_SUCCESS 0
#define WEBDRIVE_UNPEXPECTED_ERROR 3
#define WEBDRIVE_INVALID_HANDLE 6
#define WEBDRIVE_OPERATION_FAILED 7

typedef struct { uint32_t dwLowDateTime, dwHighDateTime; } FILETIME;
typedef struct { void *UserContext; int32_t IsValid; int32_t CachedWrite; } WDCB_HANDLEINFO;
typedef struct {
    void *UserContext; wch *FileName; int32_t MaxFileNameLength; uint32_t FileAttributes; uint64_t FileSize;
    FILETIME LastWriteTime, CreationTime, LastAccessTime, ChangeTime;
} WDCB_FILEINFO;
typedef struct {
    void *UserContext; void *Mask; int32_t Restart; int32_t FileFound; int32_t UTF8; void *FileName; int32_t MaxFileNameLength;
    FILETIME CreationTime, LastAccessTime, LastWriteTime, ChangeTime;
    uint64_t FileSize; uint64_t FileId; uint32_t FileAttributes;
} WDCB_ENUMINFO;
typedef struct { int32_t GlobalDrive; int32_t EnableMapDrive; int64_t TotalSpace; int64_t FreeSpace; } WDCB_VOLUMEINFO;

typedef void *ctx_t;
typedef struct {
    int (*ListDirectory)(ctx_t, const wch *, WDCB_FILEINFO *);
    int (*LogMessage)(ctx_t, int, const wch *);
    int (*OnOpenFile)(ctx_t, const wch *, uint32_t, uint32_t, uint32_t, WDCB_FILEINFO *, WDCB_HANDLEINFO *);
    int (*OnCloseFile)(ctx_t, WDCB_FILEINFO *, WDCB_HANDLEINFO *);
    int (*OnGetFileInfo)(ctx_t, const wch *, WDCB_FILEINFO *);
    int (*OnEnumDirectory)(ctx_t, WDCB_FILEINFO *, WDCB_HANDLEINFO *, WDCB_ENUMINFO *);
    int (*OnEnumDirectoryClose)(ctx_t, WDCB_FILEINFO *, WDCB_ENUMINFO *);
    int (*OnGetVolumeSize)(ctx_t, uint64_t *, uint64_t *);
    int (*OnReadFile)(ctx_t, WDCB_FILEINFO *, int64_t, void *, int32_t, int32_t *);
    int (*OnWriteFile)(ctx_t, WDCB_FILEINFO *, WDCB_HANDLEINFO *, int64_t, void *, int32_t, int32_t *);
    int (*OnDeleteFile)(ctx_t, const wch *);
    int (*OnCanFileBeDeleted)(ctx_t, WDCB_FILEINFO *, WDCB_HANDLEINFO *, int32_t *);
    int (*OnRenameOrMoveFile)(ctx_t, const wch *, const wch *);
    int (*OnIsDirectoryEmpty)(ctx_t, WDCB_FILEINFO *, const wch *, int32_t *);
    int (*OnSetFileAttributes)(ctx_t, WDCB_FILEINFO *, WDCB_HANDLEINFO *, uint64_t, uint64_t, uint64_t, uint64_t, uint32_t);
    int (*OnSetEndOfFile)(ctx_t, WDCB_FILEINFO *, int64_t);
    int (*OnCreateFile)(ctx_t, const wch *, uint32_t, uint32_t, uint32_t, WDCB_FILEINFO *, WDCB_HANDLEINFO *);
    void (*OnUnmount)(ctx_t);
} WDCB_CALLBACKS;

typedef struct {
    WDCB_CALLBACKS cb;
    ctx_t context;
    WDCB_VOLUMEINFO info;
    int mounted;
    wch drive[260];
} VOLUME;

static size_t wlen(const wch *s) { size_t n = 0; while (s && s[n]) n++; return n; }

/* Appends ASCII text or a UTF-16 string to a bounded UTF-16 buffer. */
static void cat_a(wch *out, size_t cap, const char *a)
{
    size_t n = wlen(out);
    while (*a && n + 1 < cap) out[n++] = (unsigned char)*a++;
    out[n] = 0;
}
static void cat_w(wch *out, size_t cap, const wch *w)
{
    size_t n = wlen(out);
    while (w && *w && n + 1 < cap) out[n++] = *w++;
    out[n] = 0;
}

static void log_msg(VOLUME *v, const char *what, const wch *arg)
{
    wch msg[600] = {0};
    if (!v->cb.LogMessage) return;
    cat_a(msg, 600, "WebDriveVolume: ");
    cat_a(msg, 600, what);
    cat_w(msg, 600, arg);
    v->cb.LogMessage(v->context, 2, msg);
}

int WDCB_New(const WDCB_CALLBACKS *op, void *user_context, const WDCB_VOLUMEINFO *vi, void **handle)
{
    VOLUME *v;
    if (!op || !handle) return WEBDRIVE_UNPEXPECTED_ERROR;
    v = calloc(1, sizeof(VOLUME));
    if (!v) return WEBDRIVE_UNPEXPECTED_ERROR;
    v->cb = *op;            /* the caller's copy of the table lives only for this call */
    v->context = user_context;
    if (vi) v->info = *vi;
    *handle = v;
    return WEBDRIVE_SUCCESS;
}

int WDCB_Destroy(void *handle)
{
    if (!handle) return WEBDRIVE_INVALID_HANDLE;
    free(handle);
    return WEBDRIVE_SUCCESS;
}

/* Mounts the volume: reads its size and the root folder through the callbacks, as a drive does
 * when it comes up, then reports the mount. */
int WDCB_Mount(void *handle, const wch *DriveLetter, const wch *SiteName, const wch *ServerName)
{
    VOLUME *v = handle;
    static const wch root[] = { '/', 0 };
    wch name[260] = {0};
    WDCB_FILEINFO fi;
    uint64_t size = 0, used = 0;

    if (!v) return WEBDRIVE_INVALID_HANDLE;
    if (v->mounted) return WEBDRIVE_OPERATION_FAILED;
    if (v->cb.OnGetVolumeSize && v->cb.OnGetVolumeSize(v->context, &size, &used) != 0)
        return WEBDRIVE_OPERATION_FAILED;
    memset(&fi, 0, sizeof fi);
    fi.FileName = name;
    fi.MaxFileNameLength = 260;
    if (v->cb.OnGetFileInfo && v->cb.OnGetFileInfo(v->context, root, &fi) != 0)
        return WEBDRIVE_OPERATION_FAILED;

    v->drive[0] = 0;
    cat_w(v->drive, 260, DriveLetter);
    v->mounted = 1;
    {
        wch msg[600] = {0};
        cat_w(msg, 600, DriveLetter);
        cat_a(msg, 600, " mounted for '");
        cat_w(msg, 600, SiteName);
        cat_a(msg, 600, "' on ");
        cat_w(msg, 600, ServerName);
        log_msg(v, "", msg);
    }
    return WEBDRIVE_SUCCESS;
}

int WDCB_UnMount(void *handle, const wch *DriveLetter)
{
    VOLUME *v = handle;
    if (!v) return WEBDRIVE_INVALID_HANDLE;
    if (!v->mounted) return WEBDRIVE_OPERATION_FAILED;
    v->mounted = 0;
    log_msg(v, "dismounted ", DriveLetter);
    if (v->cb.OnUnmount) v->cb.OnUnmount(v->context);
    return WEBDRIVE_SUCCESS;
}

/* A remote change: a drive drops what it showed of that folder; here it is only reported. */
int WDCB_NotifyDirectoryChange(void *handle, const wch *FileSpec, const wch *FilesSpecWithMount)
{
    VOLUME *v = handle;
    (void)FileSpec;
    if (!v) return WEBDRIVE_INVALID_HANDLE;
    if (!v->mounted) return WEBDRIVE_OPERATION_FAILED;
    log_msg(v, "changed ", FilesSpecWithMount);
    return WEBDRIVE_SUCCESS;
}
