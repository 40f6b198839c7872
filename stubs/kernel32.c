/* Stand-in for kernel32's SetEnvironmentVariableA, which Form1 calls through DllImport("kernel32")
   to point HOME at the kit folder before it starts kit\unself.exe. Built as libkernel32.so beside
   the .exe, where mono looks for it. It sets the variable in this process's environment, which the
   started helper inherits. */
#include <stdlib.h>

long SetEnvironmentVariableA(const char *lpName, const char *lpValue)
{
    return setenv(lpName, lpValue, 1) == 0;
}
