/* Stand-in for Windows' kernel32.dll off Windows (App.config's dllmap sends HostMain here):
   only the two calls HostMain declares, LoadLibrary over dlopen and FreeLibrary over dlclose. */
#include <dlfcn.h>

void *LoadLibrary(const char *path)
{
    return dlopen(path, RTLD_NOW);
}

int FreeLibrary(void *handle)
{
    return handle != 0 && dlclose(handle) == 0;
}
