/*
 * Stand-in for DVDevApp.dll, the API library of the Developer tool, which can't be had here. It
 * exports the six functions that Interface/DVDevApp.cs looks up, with the signatures of its
 * delegates. Each records its call and arguments as a line on standard output and in DVDevApp.log
 * beside this library, and returns 0; no workspace is touched.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <stdio.h>
#include <string.h>

static void Record(const char *format, ...)
{
    char path[4096] = "DVDevApp.log";
    Dl_info info;
    const char *slash;
    FILE *log;
    va_list args;

    if (dladdr((void *)Record, &info) && info.dli_fname && (slash = strrchr(info.dli_fname, '/')))
    {
        snprintf(path, sizeof path, "%.*s/DVDevApp.log", (int)(slash - info.dli_fname), info.dli_fname);
    }
    va_start(args, format);
    vprintf(format, args);
    va_end(args);
    printf("\n");
    fflush(stdout);
    log = fopen(path, "a");
    if (log)
    {
        va_start(args, format);
        vfprintf(log, format, args);
        va_end(args);
        fputc('\n', log);
        fclose(log);
    }
}

int NewWorkspace(const char *dpaFile)
{
    Record("NewWorkspace(\"%s\")", dpaFile);
    return 0;
}

int NewWorkspaceMode(const char *dpaFile, const char *arMode)
{
    Record("NewWorkspaceMode(\"%s\", \"%s\")", dpaFile, arMode);
    return 0;
}

int UpdateECUProject(const char *dpaFile)
{
    Record("UpdateECUProject(\"%s\")", dpaFile);
    return 0;
}

int SaveWorkspaceAs(const char *dpaFile, const char *newWorkspaceFile, const char *oldWorkspaceFile, const char *format)
{
    Record("SaveWorkspaceAs(\"%s\", \"%s\", \"%s\", \"%s\")", dpaFile, newWorkspaceFile, oldWorkspaceFile, format);
    return 0;
}

void ProjectMerge(const char *self, const char *other)
{
    Record("ProjectMerge(\"%s\", \"%s\")", self, other);
}

/* The wrapper marshals its bool as a 4-byte BOOL. */
void SetWait(int wait)
{
    Record("SetWait(%s)", wait ? "true" : "false");
}
