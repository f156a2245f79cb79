/*
 * Stand-in for the Windows USB host (setupapi.dll and user32.dll), for running the driver
 * library under Mono, where Singletons.dll.config maps both DLLs to this library.
 *
 * It keeps a table of present device interfaces (class GUID and path) that attach and detach
 * change, and the windows registered for the arrivals and removals of a class. The SetupAPI and
 * notification functions answer from those tables with Windows' meaning; failures set errno,
 * which Mono reads as the last Win32 error. UsbHost.cs sends the broadcasts.
 */
#include <errno.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define ERROR_INVALID_HANDLE 6
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NO_MORE_ITEMS 259
#define DIGCF_DEVICEINTERFACE 0x10
#define DBT_DEVTYP_DEVICEINTERFACE 5
#define SPINT_ACTIVE 1
#define MAX_ENTRIES 64
#define MAX_PATH_LENGTH 512

typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } GUID;

typedef struct {
    uint32_t cbSize;
    GUID interfaceClassGuid;
    uint32_t flags;
    uintptr_t reserved;
} SP_DEVICE_INTERFACE_DATA;

typedef struct {
    uint32_t size, deviceType, reserved;
    GUID classGuid;
} DEV_BROADCAST_DEVICEINTERFACE;

struct device { int used; GUID guid; char path[MAX_PATH_LENGTH]; };
struct registration { int used; void *window; GUID guid; };
struct snapshot { int count; GUID guid; char paths[MAX_ENTRIES][MAX_PATH_LENGTH]; };

static struct device devices[MAX_ENTRIES];
static struct registration registrations[MAX_ENTRIES];

static int same_guid(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

static struct device *find_device(const char *path)
{
    for (int i = 0; i < MAX_ENTRIES; i++)
        if (devices[i].used && strcasecmp(devices[i].path, path) == 0)
            return &devices[i];
    return NULL;
}

/* A snapshot of the present interfaces of one class, as an HDEVINFO. */
void *SetupDiGetClassDevs(const GUID *classGuid, const void *enumerator, void *parent, uint32_t flags)
{
    struct snapshot *set;
    if (classGuid == NULL || !(flags & DIGCF_DEVICEINTERFACE)) {
        errno = ERROR_INVALID_PARAMETER;
        return (void *)-1;
    }
    set = calloc(1, sizeof(struct snapshot));
    if (set == NULL) {
        errno = ERROR_NOT_ENOUGH_MEMORY;
        return (void *)-1;
    }
    set->guid = *classGuid;
    for (int i = 0; i < MAX_ENTRIES; i++)
        if (devices[i].used && same_guid(&devices[i].guid, classGuid))
            strcpy(set->paths[set->count++], devices[i].path);
    return set;
}

int SetupDiEnumDeviceInterfaces(struct snapshot *set, void *deviceInfoData, const GUID *classGuid,
                                uint32_t index, SP_DEVICE_INTERFACE_DATA *data)
{
    if (!same_guid(classGuid, &set->guid) || index >= (uint32_t)set->count) {
        errno = ERROR_NO_MORE_ITEMS;
        return 0;
    }
    data->interfaceClassGuid = *classGuid;
    data->flags = SPINT_ACTIVE;
    data->reserved = index;
    return 1;
}

/* Writes the path after the 4-byte cbSize of SP_DEVICE_INTERFACE_DETAIL_DATA. */
int SetupDiGetDeviceInterfaceDetail(struct snapshot *set, const SP_DEVICE_INTERFACE_DATA *data,
                                    char *detail, uint32_t detailSize, uint32_t *requiredSize,
                                    void *deviceInfoData)
{
    const char *path;
    uint32_t needed;
    if (data->reserved >= (uintptr_t)set->count) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    path = set->paths[data->reserved];
    needed = sizeof(uint32_t) + strlen(path) + 1;
    if (requiredSize != NULL)
        *requiredSize = needed;
    if (detail == NULL || detailSize < needed) {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    strcpy(detail + sizeof(uint32_t), path);
    return 1;
}

int SetupDiDestroyDeviceInfoList(struct snapshot *set)
{
    free(set);
    return 1;
}

/* Records the window and class; the handle is the slot number plus one. */
void *RegisterDeviceNotification(void *recipient, const DEV_BROADCAST_DEVICEINTERFACE *filter, uint32_t flags)
{
    if (recipient == NULL || filter == NULL || filter->deviceType != DBT_DEVTYP_DEVICEINTERFACE) {
        errno = ERROR_INVALID_PARAMETER;
        return NULL;
    }
    for (int i = 0; i < MAX_ENTRIES; i++) {
        if (!registrations[i].used) {
            registrations[i].used = 1;
            registrations[i].window = recipient;
            registrations[i].guid = filter->classGuid;
            return (void *)(intptr_t)(i + 1);
        }
    }
    errno = ERROR_NOT_ENOUGH_MEMORY;
    return NULL;
}

int UnregisterDeviceNotification(void *handle)
{
    intptr_t slot = (intptr_t)handle - 1;
    if (slot < 0 || slot >= MAX_ENTRIES || !registrations[slot].used) {
        errno = ERROR_INVALID_HANDLE;
        return 0;
    }
    registrations[slot].used = 0;
    return 1;
}

/* Plugs a device in: its interface becomes present. Returns 0 when the table is full. */
int usbhost_attach(const GUID *classGuid, const char *path)
{
    if (find_device(path) != NULL)
        return 1;
    for (int i = 0; i < MAX_ENTRIES; i++) {
        if (!devices[i].used && strlen(path) < MAX_PATH_LENGTH) {
            devices[i].used = 1;
            devices[i].guid = *classGuid;
            strcpy(devices[i].path, path);
            return 1;
        }
    }
    return 0;
}

/* Unplugs a device; gives its class. Returns 0 when no such device is present. */
int usbhost_detach(const char *path, GUID *classGuid)
{
    struct device *device = find_device(path);
    if (device == NULL)
        return 0;
    *classGuid = device->guid;
    device->used = 0;
    return 1;
}

/* The windows registered for a class: fills at most capacity of them, returns how many. */
int usbhost_windows(const GUID *classGuid, void **windows, int capacity)
{
    int count = 0;
    for (int i = 0; i < MAX_ENTRIES && count < capacity; i++)
        if (registrations[i].used && same_guid(&registrations[i].guid, classGuid))
            windows[count++] = registrations[i].window;
    return count;
}
