/*
 * Licence connection and monitor data of Lanvemex.Vision.Infrastructure.Data.DataManager.
 *
 * ConnectMonitorEx is the licence check: it always refuses (FALSE, every out value 0), so DataManager
 * throws its LicenseException. Nothing passes it.
 *
 * Stand-in: the rest talks to a monitor program of the maker that is not here. It stores nothing and
 * lets its callers run: SendDataEx accepts and drops the data, RequestDataEx finds nothing stored
 * (TRUE with no block), no change is ever broadcast, and disconnecting does nothing.
 */
#include <stdint.h>
#include <stdlib.h>

#ifdef _WIN32
#define EXPORT __declspec(dllexport)
#else
#define EXPORT
#endif

typedef void (*DataChangedCallback)(const char *key);

EXPORT int32_t ConnectMonitorEx(const char *helpKey, void *window, int32_t *dbType, int32_t *pageCount,
                                int32_t *rowLineCount, int32_t *stitchesPerCm)
{
    *dbType = 0;
    *pageCount = 0;
    *rowLineCount = 0;
    *stitchesPerCm = 0;
    return 0;
}

EXPORT void DisconnectMonitor(uint8_t clientId)
{
}

EXPORT void SetBrodcastCallback(uint8_t clientId, DataChangedCallback callback)
{
}

EXPORT int32_t SendDataEx(uint8_t clientId, const char *key, uint8_t writeMode, uint8_t dataType,
                          uint8_t machineClass, uint32_t size, const uint8_t *data)
{
    return 1;
}

EXPORT int32_t RequestDataEx(uint8_t clientId, const char *key, uint8_t machineClass, void **data)
{
    *data = NULL;
    return 1;
}

EXPORT void FreeRequestedData(void *data)
{
    free(data);
}
