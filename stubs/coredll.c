/* Stand-in for coredll.dll, the Windows CE system library, with the calls that CommDevice
 * (src/CFPrinting/CommDevice.cs) imports, built as libcoredll.so for Mono to load.
 * The serial port is a file: CreateFileW opens the port name as a path, so port "COM1:" writes a
 * file of that name and a device such as /dev/ttyUSB0 may be named instead; output is appended,
 * as paper comes out of a printer. Queue sizes, the control block and timeouts are accepted.
 * Events and comm events are kept here and waited on with one mutex and condition variable, so
 * CommDevice's threads block and wake as on the device. Strings arrive as UTF-8 (Mono's default
 * for DllImport without CharSet); the control block and timeouts arrive as pointers (classes). */
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <time.h>
#include <unistd.h>

#define GENERIC_READ 0x80000000u
#define GENERIC_WRITE 0x40000000u
#define EV_TXEMPTY 0x0004u
#define INFINITE 0xFFFFFFFFu
#define WAIT_OBJECT_0 0
#define WAIT_TIMEOUT 0x102
#define WAIT_FAILED (-1)

typedef struct obj {
    intptr_t h;              /* handle value, never reused */
    int fd;                  /* the port's file, or -1 for an event */
    uint32_t mask, events;   /* port: comm events asked for, and those pending */
    int manual, state, refs; /* event: manual reset, signalled, handles open */
    unsigned pulses;
    char *name;
    struct obj *next;
} obj;

static pthread_mutex_t lk = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cv = PTHREAD_COND_INITIALIZER;
static obj *objs;
static intptr_t last = 0x100;

static obj *find(void *h)
{
    obj *o;
    for (o = objs; o && o->h != (intptr_t)h; o = o->next)
        ;
    return o;
}

static obj *add(int fd)
{
    obj *o = calloc(1, sizeof *o);
    o->h = ++last;
    o->fd = fd;
    o->refs = 1;
    o->next = objs;
    objs = o;
    return o;
}

static void drop(obj *o)
{
    obj **p = &objs;
    while (*p != o)
        p = &(*p)->next;
    *p = o->next;
    free(o->name);
    free(o);
}

static int is_port(void *h)
{
    pthread_mutex_lock(&lk);
    obj *o = find(h);
    int ok = o && o->fd >= 0;
    pthread_mutex_unlock(&lk);
    return ok;
}

void *CreateFileW(const char *name, uint32_t access, uint32_t share, void *security,
                      uint32_t disposition, uint32_t flags, void *template_file)
{
    int mode = !(access & GENERIC_READ) ? O_WRONLY : (access & GENERIC_WRITE) ? O_RDWR : O_RDONLY;
    /* A port always exists, so the file is made when missing whatever the disposition. */
    int fd = open(name, mode | O_CREAT | O_APPEND | O_NOCTTY, 0644);
    if (fd < 0)
        return (void *)(intptr_t)-1; /* INVALID_HANDLE_VALUE */
    pthread_mutex_lock(&lk);
    void *h = (void *)add(fd)->h;
    pthread_mutex_unlock(&lk);
    return h;
}

int SetupComm(void *h, uint32_t in_queue, uint32_t out_queue) { return is_port(h); }

int SetCommState(void *h, const void *dcb) { return is_port(h); }

int SetCommTimeouts(void *h, const void *timeouts) { return is_port(h); }

int WriteFile(void *h, const uint8_t *buf, uint32_t n, int32_t *written, void *overlapped)
{
    uint32_t done = 0;
    ssize_t r;
    pthread_mutex_lock(&lk);
    obj *o = find(h);
    int ok = o && o->fd >= 0;
    while (ok && done < n && ((r = write(o->fd, buf + done, n - done)) > 0 || (r < 0 && errno == EINTR)))
        done += r > 0 ? r : 0;
    if (ok && (o->mask & EV_TXEMPTY)) {
        o->events |= EV_TXEMPTY; /* writes are synchronous: the output is empty again */
        pthread_cond_broadcast(&cv);
    }
    pthread_mutex_unlock(&lk);
    *written = done;
    return ok && done == n;
}

int SetCommMask(void *h, uint32_t mask)
{
    pthread_mutex_lock(&lk);
    obj *o = find(h);
    int ok = o && o->fd >= 0;
    if (ok) {
        o->mask = mask;
        o->events = 0;
        pthread_cond_broadcast(&cv);
    }
    pthread_mutex_unlock(&lk);
    return ok;
}

/* Blocks until an event in the port's mask comes; fails once the port is closed. */
int WaitCommEvent(void *h, uint32_t *mask, void *overlapped)
{
    uint32_t got = 0;
    obj *o;
    pthread_mutex_lock(&lk);
    while ((o = find(h)) && o->fd >= 0 && o->mask && !(got = o->events & o->mask))
        pthread_cond_wait(&cv, &lk);
    if (got)
        o->events &= ~got;
    pthread_mutex_unlock(&lk);
    *mask = got;
    return got != 0;
}

/* Modem lines of a terminal device (MS_CTS_ON, MS_DSR_ON, MS_RING_ON, MS_RLSD_ON); a plain file has none and fails. */
int GetCommModemStatus(void *h, uint32_t *status)
{
    int bits = 0;
    pthread_mutex_lock(&lk);
    obj *o = find(h);
    int ok = o && o->fd >= 0 && ioctl(o->fd, TIOCMGET, &bits) == 0;
    pthread_mutex_unlock(&lk);
    *status = (bits & TIOCM_CTS ? 0x10 : 0) | (bits & TIOCM_DSR ? 0x20 : 0)
        | (bits & TIOCM_RI ? 0x40 : 0) | (bits & TIOCM_CD ? 0x80 : 0);
    return ok;
}

int CloseHandle(void *h)
{
    pthread_mutex_lock(&lk);
    obj *o = find(h);
    if (o && (o->fd >= 0 ? (close(o->fd), 1) : --o->refs == 0))
        drop(o);
    pthread_cond_broadcast(&cv);
    pthread_mutex_unlock(&lk);
    return o != NULL;
}

/* A named event already open is shared, as on the device; its initial state is then ignored. */
void *CreateEvent(void *security, int manual_reset, int initial_state, const char *name)
{
    obj *o;
    pthread_mutex_lock(&lk);
    for (o = objs; o && !(name && o->name && strcmp(o->name, name) == 0); o = o->next)
        ;
    if (o)
        o->refs++;
    else {
        o = add(-1);
        o->manual = manual_reset;
        o->state = initial_state;
        o->name = name ? strdup(name) : NULL;
    }
    void *h = (void *)o->h;
    pthread_mutex_unlock(&lk);
    return h;
}

/* dwFunc: 1 EVENT_PULSE (wakes the current waiters, leaves it reset), 2 EVENT_RESET, 3 EVENT_SET. */
int EventModify(void *h, uint32_t func)
{
    pthread_mutex_lock(&lk);
    obj *o = find(h);
    int ok = o && o->fd < 0 && func >= 1 && func <= 3;
    if (ok) {
        o->state = func == 3;
        o->pulses += func == 1;
        pthread_cond_broadcast(&cv);
    }
    pthread_mutex_unlock(&lk);
    return ok;
}

/* An event is waited for until signalled or pulsed (an auto-reset one is reset by the wait); a port is always signalled. */
int WaitForSingleObject(void *h, uint32_t ms)
{
    struct timespec end;
    int r = WAIT_TIMEOUT;
    clock_gettime(CLOCK_REALTIME, &end);
    end.tv_sec += ms / 1000;
    end.tv_nsec += (long)(ms % 1000) * 1000000L;
    if (end.tv_nsec >= 1000000000L) {
        end.tv_sec++;
        end.tv_nsec -= 1000000000L;
    }
    pthread_mutex_lock(&lk);
    obj *o = find(h);
    unsigned pulses = o ? o->pulses : 0;
    for (;;) {
        if (!(o = find(h))) {
            r = WAIT_FAILED;
            break;
        }
        if (o->fd >= 0 || o->state || o->pulses != pulses) {
            if (o->fd < 0 && !o->manual)
                o->state = 0;
            r = WAIT_OBJECT_0;
            break;
        }
        if ((ms == INFINITE ? pthread_cond_wait(&cv, &lk) : pthread_cond_timedwait(&cv, &lk, &end)) == ETIMEDOUT)
            break;
    }
    pthread_mutex_unlock(&lk);
    return r;
}
