/* Stand-in for the Windows CE device's toolhelp.dll: a snapshot of this machine's processes,
   read from /proc. Only the entry's process ID and exe file name are filled. */
#include <ctype.h>
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_PATH 260

typedef struct
{
    unsigned int dwSize, cntUsage, th32ProcessID, th32DefaultHeapID, th32ModuleID;
    unsigned int cntThreads, th32ParentProcessID;
    int pcPriClassBase;
    unsigned int dwFlags;
    char szExeFile[MAX_PATH];
    unsigned int th32MemoryBase, th32AccessKey;
} PROCESSENTRY;

void *CreateToolhelp32Snapshot(unsigned int flags, unsigned int processID)
{
    return opendir("/proc");
}

int CloseToolhelp32Snapshot(void *snapshot)
{
    return closedir(snapshot) == 0;
}

static const char *base_name(const char *path)
{
    const char *slash = strrchr(path, '/');
    return slash ? slash + 1 : path;
}

static int ends_with_exe(const char *arg)
{
    size_t len = strlen(arg);
    return len > 4 && strcasecmp(arg + len - 4, ".exe") == 0;
}

/* The program a process runs: argv[0]'s file name, or the .exe assembly that Mono runs. */
static int read_exe_name(const char *pid, char *name)
{
    char path[64], cmdline[4096];
    snprintf(path, sizeof path, "/proc/%s/cmdline", pid);
    FILE *file = fopen(path, "r");
    if (file == NULL)
        return 0;
    size_t len = fread(cmdline, 1, sizeof cmdline - 1, file);
    fclose(file);
    if (len == 0)
        return 0;
    cmdline[len] = '\0';
    const char *exe = base_name(cmdline);
    if (strncmp(exe, "mono", 4) == 0)
        for (const char *arg = cmdline + strlen(cmdline) + 1; arg < cmdline + len; arg += strlen(arg) + 1)
            if (ends_with_exe(arg))
            {
                exe = base_name(arg);
                break;
            }
    snprintf(name, MAX_PATH, "%s", exe);
    return 1;
}

int Process32Next(void *snapshot, PROCESSENTRY *entry)
{
    struct dirent *dirent;
    while ((dirent = readdir(snapshot)) != NULL)
    {
        if (!isdigit((unsigned char)dirent->d_name[0]) || !read_exe_name(dirent->d_name, entry->szExeFile))
            continue;
        entry->th32ProcessID = (unsigned int)atoi(dirent->d_name);
        return 1;
    }
    return 0;
}

int Process32First(void *snapshot, PROCESSENTRY *entry)
{
    rewinddir(snapshot);
    return Process32Next(snapshot, entry);
}
