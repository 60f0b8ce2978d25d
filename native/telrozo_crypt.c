/*
 * Stand-in for the .telrozo file crypt of ShapeData (CryptTelrozoFileEx, DeCryptTelrozoFile).
 *
 * The maker's algorithm is not here, and none is made up: the zip and the meta block are written as
 * they are. The 64-byte head that ShapeData writes first follows the file header the shell extensions
 * read (ShapeGradingInfoTipProvider.FileHeader, little-endian): 01 01 (the mark LoadFile looks for) at
 * the start of the first magic, the head length (2 bytes) at 10, the meta block length (4 bytes) at 12;
 * the zip length (4 bytes) at 16, then zeros.
 * DeCryptTelrozoFile moves the zip of such a file to the start of the buffer and zeros the rest, so
 * that a .telrozo file this program saves loads back. Files of the maker's own crypt are not readable.
 */
#include <stdint.h>
#include <string.h>

#ifdef _WIN32
#define EXPORT __declspec(dllexport)
#else
#define EXPORT
#endif

#define HEAD_LENGTH 64

static void put32(uint8_t *at, uint32_t value)
{
    for (int i = 0; i < 4; i++)
        at[i] = (uint8_t) (value >> (8 * i));
}

static uint32_t get32(const uint8_t *at)
{
    return at[0] | at[1] << 8 | at[2] << 16 | (uint32_t) at[3] << 24;
}

EXPORT void CryptTelrozoFileEx(uint8_t *zip, uint32_t zipLength, uint8_t *metaBlock, uint32_t metaBlockLength,
                               uint8_t *head)
{
    memset(head, 0, HEAD_LENGTH);
    head[0] = 1;
    head[1] = 1;
    head[10] = HEAD_LENGTH;
    put32(head + 12, metaBlockLength);
    put32(head + 16, zipLength);
}

EXPORT int32_t DeCryptTelrozoFile(uint8_t *file)
{
    uint32_t metaBlockLength = get32(file + 12);
    uint32_t zipLength = get32(file + 16);
    memmove(file, file + HEAD_LENGTH + metaBlockLength, zipLength);
    memset(file + zipLength, 0, HEAD_LENGTH + metaBlockLength);
    return 0;
}
