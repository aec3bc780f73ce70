/*
 * Stand-in for the modem lines of a serial port, preloaded into mono (LD_PRELOAD). Mono's
 * SerialPort.Open sets DTR and RTS through ioctl, which a pseudo-terminal refuses (ENOTTY), so a
 * port made by socat (serial-gauge.sh) cannot open. Here TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC
 * succeed on a file that has no modem lines (TIOCMGET reports none); every other call, and every
 * call on a real port, goes to the C library unchanged, so preloading it everywhere does no harm.
 */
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
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        result = 0;
    }
    return result;
}
