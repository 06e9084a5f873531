/*
 * Stand-in for Windows' mpr.dll: WNetOpenEnum, WNetEnumResource and WNetCloseEnum over a network
 * that a text file describes, named by the environment variable GUI_NETWORK_FILE
 * (sample: stubs/sample/network.txt). Each line is
 *     DISPLAYTYPE|remote name|remote name of its container (empty at the top)
 * with DISPLAYTYPE one of Win32's RESOURCEDISPLAYTYPE_ names less the prefix, for example
 *     SERVER|\\srv|WORKGROUP
 * Shares are connectable, everything else is a container. Built with gcc into libmpr.so.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint32_t DWORD;

typedef struct {
    DWORD dwScope;
    DWORD dwType;
    DWORD dwDisplayType;
    DWORD dwUsage;
    char *lpLocalName;
    char *lpRemoteName;
    char *lpComment;
    char *lpProvider;
} NETRESOURCE;

#define NO_ERROR 0
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_NO_NETWORK 1222
#define RESOURCETYPE_DISK 1
#define RESOURCEUSAGE_CONNECTABLE 1
#define RESOURCEUSAGE_CONTAINER 2
#define RESOURCEDISPLAYTYPE_SHARE 3

static const char *display_types[] = {
    "GENERIC", "DOMAIN", "SERVER", "SHARE", "FILE", "GROUP",
    "NETWORK", "ROOT", "SHAREADMIN", "DIRECTORY", "TREE", "NDSCONTAINER"
};
#define DISPLAY_TYPES (sizeof display_types / sizeof display_types[0])

typedef struct entry {
    DWORD display;
    char *name;
    struct entry *next;
} entry;

typedef struct {
    DWORD scope;
    entry *first;
    entry *next;
} enumeration;

/* The entries of the file whose container is the given one (the top when it is NULL). */
DWORD WNetOpenEnum(DWORD scope, DWORD type, DWORD usage, NETRESOURCE *container, void **handle)
{
    const char *path = getenv("GUI_NETWORK_FILE");
    const char *owner = container && container->lpRemoteName ? container->lpRemoteName : "";
    char line[1024];
    FILE *f = path ? fopen(path, "r") : NULL;
    enumeration *e;
    entry **tail;

    (void)type;
    (void)usage;
    if (!f)
        return ERROR_NO_NETWORK;
    e = calloc(1, sizeof *e);
    e->scope = scope;
    tail = &e->first;
    while (fgets(line, sizeof line, f)) {
        char *name, *parent;
        DWORD d;
        entry *n;

        line[strcspn(line, "\r\n")] = 0;
        if (!(name = strchr(line, '|')) || !(parent = strchr(name + 1, '|')))
            continue;
        *name++ = 0;
        *parent++ = 0;
        if (strcmp(parent, owner) != 0)
            continue;
        for (d = 0; d < DISPLAY_TYPES && strcmp(display_types[d], line) != 0; d++)
            ;
        if (d == DISPLAY_TYPES)
            continue;
        n = calloc(1, sizeof *n);
        n->display = d;
        n->name = strdup(name);
        *tail = n;
        tail = &n->next;
    }
    fclose(f);
    e->next = e->first;
    *handle = e;
    return NO_ERROR;
}

/* Fills the buffer with as many entries as fit: the structures first, their names from the end. */
DWORD WNetEnumResource(void *handle, DWORD *count, void *buffer, DWORD *size)
{
    enumeration *e = handle;
    NETRESOURCE *out = buffer;
    char *strings = (char *)buffer + *size;
    DWORD n = 0;

    if (!e->next)
        return ERROR_NO_MORE_ITEMS;
    while (e->next && n < *count) {
        size_t length = strlen(e->next->name) + 1;

        if ((char *)(out + n + 1) + length > strings)
            break;
        strings -= length;
        memcpy(strings, e->next->name, length);
        memset(&out[n], 0, sizeof out[n]);
        out[n].dwScope = e->scope;
        out[n].dwType = RESOURCETYPE_DISK;
        out[n].dwDisplayType = e->next->display;
        out[n].dwUsage = e->next->display == RESOURCEDISPLAYTYPE_SHARE ? RESOURCEUSAGE_CONNECTABLE : RESOURCEUSAGE_CONTAINER;
        out[n].lpRemoteName = strings;
        n++;
        e->next = e->next->next;
    }
    if (n == 0) {
        *size = sizeof(NETRESOURCE) + strlen(e->next->name) + 1;
        return ERROR_MORE_DATA;
    }
    *count = n;
    return NO_ERROR;
}

DWORD WNetCloseEnum(void *handle)
{
    enumeration *e = handle;

    while (e->first) {
        entry *n = e->first->next;
        free(e->first->name);
        free(e->first);
        e->first = n;
    }
    free(e);
    return NO_ERROR;
}
