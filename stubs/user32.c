/* Stand-in for Windows' user32.dll: this machine has no Windows desktop to tell.
   It reports what the desktop would be told on standard error and answers success.
   Built as libuser32.so, where Mono finds it for DllImport("user32.dll"). */
#include <stdio.h>
#include <uchar.h>

int SystemParametersInfoW(unsigned action, unsigned param, const char16_t *value, unsigned flags)
{
    fprintf(stderr, "user32 stand-in: SystemParametersInfo action %u param %u flags %u path ", action, param, flags);
    for (; value && *value; value++)
        fputc(*value < 128 ? (int)*value : '?', stderr);
    fputc('\n', stderr);
    return 1;
}
