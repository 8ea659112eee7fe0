/* Stand-in modem lines, so that Mono opens a pseudo-terminal as a serial port. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <asm/ioctls.h>

int ioctl(int fd, unsigned long request, int *arg)
{
    if (request == TIOCMGET)
        return *arg = 0;
    if (request == TIOCMSET)
        return 0;
    return ((int (*)()) dlsym(RTLD_NEXT, "ioctl"))(fd, request, arg);
}
