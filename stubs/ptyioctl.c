/* Stand-in for the modem-control lines of a real serial port, loaded with LD_PRELOAD. Mono's
 * SerialPort sets DTR and RTS through the TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC ioctls,
 * which a pseudo-terminal refuses with ENOTTY; this lets just those succeed where the device
 * refuses them, so the program can open the power-supply stand-in's pseudo-terminal. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, request, arg);
    if (r < 0 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET ||
                                     request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET) *(int *)arg = 0;
        return 0;
    }
    return r;
}
