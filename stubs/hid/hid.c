/*
 * Stand-in for hid.dll (HidD_GetHidGuid) and kernel32.dll (CreateFile) as EvmeVia.ShoutInterface
 * calls them, for Linux under Mono. Built as libhid.so, found on LD_LIBRARY_PATH for hid.dll and
 * loaded with LD_PRELOAD for CreateFile (Mono sends kernel32.dll to __Internal).
 * CreateFile opens the path through Mono's own System.IO.FileStream, since Mono accepts no raw
 * file descriptor as a handle; the stream is kept alive by a GC handle and its Handle returned.
 */
#include <errno.h>
#include <stdint.h>
#include <unistd.h>
#include <mono/jit/jit.h>
#include <mono/metadata/appdomain.h>
#include <mono/metadata/debug-helpers.h>

/* Weak, so that other programs started with this library preloaded still load. */
#pragma weak mono_domain_get
#pragma weak mono_get_corlib
#pragma weak mono_class_from_name
#pragma weak mono_method_desc_new
#pragma weak mono_method_desc_search_in_class
#pragma weak mono_method_desc_free
#pragma weak mono_class_get_method_from_name
#pragma weak mono_object_new
#pragma weak mono_string_new
#pragma weak mono_runtime_invoke
#pragma weak mono_object_unbox
#pragma weak mono_gchandle_new

typedef struct { uint32_t Data1; uint16_t Data2, Data3; uint8_t Data4[8]; } GUID;

/* The GUID of the HID device interface class. */
void HidD_GetHidGuid(GUID *guid)
{
    static const GUID hid = { 0x4d1e55b2, 0xf16f, 0x11cf, { 0x88, 0xcb, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30 } };
    *guid = hid;
}

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_ACCESS_DENIED 5

/* Windows' dispositions, GENERIC_READ/WRITE and FILE_SHARE_* map onto FileMode, FileAccess, FileShare. */
intptr_t CreateFile(const char *path, uint32_t desiredAccess, uint32_t share, void *security,
                    uint32_t disposition, uint32_t flags, void *templ)
{
    if (!mono_runtime_invoke)
        return -1;
    if (access(path, F_OK) != 0 && disposition != 2 && disposition != 4) {
        errno = ERROR_FILE_NOT_FOUND;
        return -1;
    }
    MonoClass *klass = mono_class_from_name(mono_get_corlib(), "System.IO", "FileStream");
    MonoMethodDesc *desc = mono_method_desc_new("System.IO.FileStream:.ctor(string,System.IO.FileMode,System.IO.FileAccess,System.IO.FileShare)", 1);
    MonoMethod *ctor = mono_method_desc_search_in_class(desc, klass);
    mono_method_desc_free(desc);

    int32_t mode = (int32_t)disposition;
    int32_t fileAccess = ((desiredAccess & 0x80000000u) ? 1 : 0) | ((desiredAccess & 0x40000000u) ? 2 : 0);
    int32_t fileShare = (int32_t)(share & 7);
    MonoObject *stream = mono_object_new(mono_domain_get(), klass);
    void *args[] = { mono_string_new(mono_domain_get(), path), &mode, &fileAccess, &fileShare };
    MonoObject *exc = NULL;
    mono_runtime_invoke(ctor, stream, args, &exc);
    if (exc) {
        errno = ERROR_ACCESS_DENIED;
        return -1;
    }
    mono_gchandle_new(stream, 0);
    MonoObject *handle = mono_runtime_invoke(mono_class_get_method_from_name(klass, "get_Handle", 0), stream, NULL, NULL);
    /* The caller's stream owns the handle now: this one must not close it, nor fail closing it when finalized. */
    MonoObject *safeHandle = mono_runtime_invoke(mono_class_get_method_from_name(klass, "get_SafeFileHandle", 0), stream, NULL, NULL);
    mono_runtime_invoke(mono_class_get_method_from_name(mono_class_from_name(mono_get_corlib(), "System.Runtime.InteropServices", "SafeHandle"), "SetHandleAsInvalid", 0), safeHandle, NULL, NULL);
    return *(intptr_t *)mono_object_unbox(handle);
}
