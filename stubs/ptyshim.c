/*
 * Стенд-ин нуль-модемного кабеля: под Mono 6.8 SerialPort.Open на псевдотерминале
 * падает ("Inappropriate ioctl for device"), потому что ioctl линий модема
 * (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) на pty дают ENOTTY.
 * Загружается через LD_PRELOAD: на эти четыре запроса, если они не прошли с ENOTTY,
 * отвечает успехом (линии читаются как 0), все остальное передает дальше как есть.
 * Сборка: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int r;

    va_start(ap, req);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (real_ioctl == 0)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    r = real_ioctl(fd, req, arg);
    if (r == -1 && errno == ENOTTY &&
        (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC))
    {
        if (req == TIOCMGET)
            *(int *)arg = 0;
        errno = 0;
        r = 0;
    }
    return r;
}
