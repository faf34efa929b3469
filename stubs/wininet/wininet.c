/*
 * Stand-in for Windows' wininet.dll under Mono (built as libwininet.so beside BrowseUI.exe).
 * It holds only the URL cache calls that the tab toolbar's "clear cache" makes. There is no
 * Internet Explorer cache here, so the cache is always empty: the enumeration ends at once
 * with ERROR_NO_MORE_ITEMS and nothing is deleted.
 */
#include <errno.h>
#include <stddef.h>

#define ERROR_NO_MORE_ITEMS 259

void *FindFirstUrlCacheEntry(const char *pattern, void *entry, int *size)
{
    errno = ERROR_NO_MORE_ITEMS;
    return NULL;
}

int FindNextUrlCacheEntry(void *handle, void *entry, int *size)
{
    errno = ERROR_NO_MORE_ITEMS;
    return 0;
}

int DeleteUrlCacheEntry(const char *url)
{
    return 0;
}

int FindCloseUrlCache(void *handle)
{
    return 1;
}
