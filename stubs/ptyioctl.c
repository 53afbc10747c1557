/* Stand-in for a real serial port's modem lines: an LD_PRELOAD library that lets Mono 6.8's
 * SerialPort open a pseudo-terminal. Mono sets DTR/RTS with TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC,
 * which a pty answers with ENOTTY, and Mono only tolerates EINVAL. Those four requests succeed
 * here when the kernel says ENOTTY; every other call, and every call on a real port, is left as
 * it is. Built by serial-line. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int r;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    r = real_ioctl(fd, request, arg);
    if (r == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return r;
}
