/*
 * Stand-in for setupapi.dll as EvmeVia.ShoutInterface's USBPathGenerator calls it (built as
 * libsetupapi.so, found on LD_LIBRARY_PATH). The present HID interfaces are one whose path is the
 * value of the environment variable HIDSTUB_DEVICE when that path exists, none otherwise.
 * Errors are reported through errno, which Mono hands out as the last Win32 error.
 */
#include <errno.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define ERROR_NO_MORE_ITEMS 259
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_INVALID_USER_BUFFER 1784

typedef struct { uint32_t Data1; uint16_t Data2, Data3; uint8_t Data4[8]; } GUID;
typedef struct { uint32_t cbSize; GUID InterfaceClassGuid; uint32_t Flags; uintptr_t Reserved; } DeviceInterfaceData;
typedef struct { uint32_t cbSize; char DevicePath[1]; } DeviceInterfaceDetailData;
typedef struct { int count; char *path; } DeviceInfoSet;

void *SetupDiGetClassDevs(GUID *classGuid, const char *enumerator, void *hwndParent, uint32_t flags)
{
    DeviceInfoSet *set = calloc(1, sizeof *set);
    const char *path = getenv("HIDSTUB_DEVICE");
    if (path && access(path, F_OK) == 0) {
        set->path = strdup(path);
        set->count = 1;
    }
    return set;
}

int SetupDiDestroyDeviceInfoList(DeviceInfoSet *set)
{
    free(set->path);
    free(set);
    return 1;
}

int SetupDiEnumDeviceInterfaces(DeviceInfoSet *set, void *devInfo, GUID *guid, uint32_t index, DeviceInterfaceData *data)
{
    if ((int)index >= set->count) {
        errno = ERROR_NO_MORE_ITEMS;
        return 0;
    }
    data->InterfaceClassGuid = *guid;
    data->Flags = 1; /* SPINT_ACTIVE */
    data->Reserved = index;
    return 1;
}

/* Without a buffer it fails and reports the size; with one it fills DevicePath after the size field. */
int SetupDiGetDeviceInterfaceDetail(DeviceInfoSet *set, DeviceInterfaceData *data, DeviceInterfaceDetailData *detail,
                                    uint32_t detailSize, uint32_t *requiredSize, void *devInfo)
{
    const char *path = set->path;
    uint32_t size = (uint32_t)(4 + strlen(path) + 1);
    if (requiredSize)
        *requiredSize = size;
    if (!detail) {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    if (detail->cbSize != sizeof(void *)) {
        errno = ERROR_INVALID_USER_BUFFER;
        return 0;
    }
    if (detailSize < size) {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    memcpy(detail->DevicePath, path, strlen(path) + 1);
    return 1;
}
