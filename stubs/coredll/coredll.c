/*
 * Stand-in for the Windows CE coredll.dll entry points the program calls, for Mono on Linux.
 *  - KernelIoControl(IOCTL_HAL_GET_DEVICEID) answers a DEVICE_ID whose preset id and platform id are the two
 *    halves of the device id in the setting COREDLL_DEVICE_ID ("<preset id>-<platform id>", each part text,
 *    e.g. "SERIAL0001-WPA1200"); without the setting the call fails with ERROR_NOT_SUPPORTED.
 *  - GetSystemPowerStatusEx / GetSystemPowerStatusEx2 answer the battery percentages in the setting
 *    COREDLL_BATTERY ("<main>,<backup>", e.g. "87,100"); without it they report failure.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <stdio.h>
#include <errno.h>

#define IOCTL_HAL_GET_DEVICEID ((0x101 << 16) | (21 << 2))
#define ERROR_NOT_SUPPORTED 50
#define ERROR_INSUFFICIENT_BUFFER 122

static void set_error(int code)
{
    errno = code; /* Mono reads the last error from errno for SetLastError = true */
}

int KernelIoControl(int code, void *in, int in_size, uint8_t *out, int out_size, int *returned)
{
    const char *id = getenv("COREDLL_DEVICE_ID");
    const char *dash = id ? strchr(id, '-') : NULL;
    if (code != IOCTL_HAL_GET_DEVICEID || dash == NULL) {
        set_error(ERROR_NOT_SUPPORTED);
        return 0;
    }
    int32_t preset_len = (int32_t)(dash - id), platform_len = (int32_t)strlen(dash + 1);
    int32_t size = 20 + preset_len + platform_len;
    if (out == NULL || out_size < size) {
        if (out != NULL && out_size >= 4)
            memcpy(out, &size, 4);
        set_error(ERROR_INSUFFICIENT_BUFFER);
        return 0;
    }
    int32_t header[5] = { size, 20, preset_len, 20 + preset_len, platform_len };
    memcpy(out, header, sizeof header);
    memcpy(out + 20, id, preset_len);
    memcpy(out + 20 + preset_len, dash + 1, platform_len);
    if (returned)
        *returned = size;
    return 1;
}

/* Byte offsets of BatteryLifePercent and BackupBatteryLifePercent in SYSTEM_POWER_STATUS_EX(2). */
#define BATTERY_PERCENT 2
#define BACKUP_PERCENT 14

static int battery(uint8_t *status)
{
    int main_percent, backup_percent;
    const char *setting = getenv("COREDLL_BATTERY");
    if (setting == NULL || sscanf(setting, "%d,%d", &main_percent, &backup_percent) != 2)
        return 0;
    status[0] = 1;
    status[BATTERY_PERCENT] = (uint8_t)main_percent;
    status[BACKUP_PERCENT] = (uint8_t)backup_percent;
    return 1;
}

uint32_t GetSystemPowerStatusEx(uint8_t *status, int update)
{
    memset(status, 0, 24);
    return battery(status);
}

uint32_t GetSystemPowerStatusEx2(uint8_t *status, uint32_t len, int update)
{
    memset(status, 0, len);
    return battery(status) ? len : 0;
}
