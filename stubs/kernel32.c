/*
 * Stand-in for the library loader of Windows' kernel32 (LoadLibraryEx, GetProcAddress and
 * FreeLibrary, as Interface/NativeMethods.cs declares them), built as libkernel32.so, which Mono
 * takes for "kernel32". The calls do the real work through dlopen, dlsym and dlclose; the flags of
 * LoadLibraryEx are not needed there, as a library opened by its full path is found as it is.
 */
#include <dlfcn.h>

void *LoadLibraryEx(const char *fileName, void *reserved, unsigned int flags)
{
    return dlopen(fileName, RTLD_NOW | RTLD_LOCAL);
}

void *GetProcAddress(void *module, const char *procedureName)
{
    return dlsym(module, procedureName);
}

int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}
