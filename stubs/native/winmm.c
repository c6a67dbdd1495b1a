/* Stand-in for the waveOut half of winmm.dll (Windows sound output) that
 * Services/PcmWaveOutPlayer.cs declares. A device here plays nothing: it accepts each buffer and
 * marks its header done (WHDR_DONE) as soon as the device runs, which is at once, or at
 * waveOutRestart after waveOutPause. waveOutReset returns every queued buffer done. The callback
 * the player passes is a CALLBACK_EVENT wait handle of the managed runtime, which native code
 * cannot signal; the player rechecks its headers every 100 ms, so finished buffers are still
 * found. Built as libwinmm.so and mapped by <dllmap> in the program's App.config. See README
 * "Stand-ins". */

#include <stdint.h>
#include <stdlib.h>
#include <pthread.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_BADDEVICEID 2
#define MMSYSERR_INVALHANDLE 5
#define MMSYSERR_NOMEM 7
#define MMSYSERR_INVALPARAM 11
#define WAVERR_BADFORMAT 32
#define WAVERR_STILLPLAYING 33
#define WAVERR_UNPREPARED 34

#define WAVE_MAPPER 0xffffffffu
#define WAVE_FORMAT_PCM 1

#define WHDR_DONE 0x1u
#define WHDR_PREPARED 0x2u
#define WHDR_INQUEUE 0x10u

typedef struct
{
    uint16_t wFormatTag;
    uint16_t nChannels;
    uint32_t nSamplesPerSec;
    uint32_t nAvgBytesPerSec;
    uint16_t nBlockAlign;
    uint16_t wBitsPerSample;
    uint16_t cbSize;
} WAVEFORMATEX;

typedef struct wavehdr_tag
{
    void *lpData;
    uint32_t dwBufferLength;
    uint32_t dwBytesRecorded;
    uintptr_t dwUser;
    uint32_t dwFlags;
    uint32_t dwLoops;
    struct wavehdr_tag *lpNext;
    uintptr_t reserved;
} WAVEHDR;

typedef struct
{
    pthread_mutex_t lock;
    int paused;
    WAVEHDR *first; /* queued headers, in order, linked by lpNext */
    WAVEHDR *last;
} WaveOutDevice;

static int ValidHeader(WAVEHDR *header, uint32_t size)
{
    return header != NULL && size >= sizeof(WAVEHDR);
}

/* Marks every queued header done. The caller holds the lock. */
static void CompleteQueue(WaveOutDevice *device)
{
    WAVEHDR *header = device->first;
    while (header != NULL)
    {
        WAVEHDR *next = header->lpNext;
        header->lpNext = NULL;
        header->dwFlags = (header->dwFlags & ~WHDR_INQUEUE) | WHDR_DONE;
        header = next;
    }
    device->first = NULL;
    device->last = NULL;
}

int waveOutOpen(void **waveOut, uint32_t deviceId, const WAVEFORMATEX *format, uintptr_t callback, uintptr_t instance, uint32_t flags)
{
    WaveOutDevice *device;
    (void)callback;
    (void)instance;
    (void)flags;
    if (waveOut == NULL || format == NULL)
        return MMSYSERR_INVALPARAM;
    if (deviceId != WAVE_MAPPER && deviceId != 0)
        return MMSYSERR_BADDEVICEID;
    if (format->wFormatTag != WAVE_FORMAT_PCM || format->nChannels == 0 || format->nSamplesPerSec == 0
        || (format->wBitsPerSample != 8 && format->wBitsPerSample != 16))
        return WAVERR_BADFORMAT;
    device = calloc(1, sizeof(WaveOutDevice));
    if (device == NULL)
        return MMSYSERR_NOMEM;
    pthread_mutex_init(&device->lock, NULL);
    *waveOut = device;
    return MMSYSERR_NOERROR;
}

int waveOutPrepareHeader(void *waveOut, WAVEHDR *header, uint32_t size)
{
    if (waveOut == NULL)
        return MMSYSERR_INVALHANDLE;
    if (!ValidHeader(header, size) || header->lpData == NULL)
        return MMSYSERR_INVALPARAM;
    header->dwFlags = (header->dwFlags & ~WHDR_DONE) | WHDR_PREPARED;
    return MMSYSERR_NOERROR;
}

int waveOutUnprepareHeader(void *waveOut, WAVEHDR *header, uint32_t size)
{
    if (waveOut == NULL)
        return MMSYSERR_INVALHANDLE;
    if (!ValidHeader(header, size))
        return MMSYSERR_INVALPARAM;
    if (header->dwFlags & WHDR_INQUEUE)
        return WAVERR_STILLPLAYING;
    header->dwFlags &= ~WHDR_PREPARED;
    return MMSYSERR_NOERROR;
}

int waveOutWrite(void *waveOut, WAVEHDR *header, uint32_t size)
{
    WaveOutDevice *device = waveOut;
    if (device == NULL)
        return MMSYSERR_INVALHANDLE;
    if (!ValidHeader(header, size))
        return MMSYSERR_INVALPARAM;
    if (!(header->dwFlags & WHDR_PREPARED))
        return WAVERR_UNPREPARED;
    pthread_mutex_lock(&device->lock);
    header->dwFlags = (header->dwFlags & ~WHDR_DONE) | WHDR_INQUEUE;
    header->lpNext = NULL;
    if (device->last != NULL)
        device->last->lpNext = header;
    else
        device->first = header;
    device->last = header;
    if (!device->paused)
        CompleteQueue(device);
    pthread_mutex_unlock(&device->lock);
    return MMSYSERR_NOERROR;
}

int waveOutPause(void *waveOut)
{
    WaveOutDevice *device = waveOut;
    if (device == NULL)
        return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&device->lock);
    device->paused = 1;
    pthread_mutex_unlock(&device->lock);
    return MMSYSERR_NOERROR;
}

int waveOutRestart(void *waveOut)
{
    WaveOutDevice *device = waveOut;
    if (device == NULL)
        return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&device->lock);
    device->paused = 0;
    CompleteQueue(device);
    pthread_mutex_unlock(&device->lock);
    return MMSYSERR_NOERROR;
}

int waveOutReset(void *waveOut)
{
    WaveOutDevice *device = waveOut;
    if (device == NULL)
        return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&device->lock);
    CompleteQueue(device);
    pthread_mutex_unlock(&device->lock);
    return MMSYSERR_NOERROR;
}

int waveOutClose(void *waveOut)
{
    WaveOutDevice *device = waveOut;
    if (device == NULL)
        return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&device->lock);
    if (device->first != NULL)
    {
        pthread_mutex_unlock(&device->lock);
        return WAVERR_STILLPLAYING;
    }
    pthread_mutex_unlock(&device->lock);
    pthread_mutex_destroy(&device->lock);
    free(device);
    return MMSYSERR_NOERROR;
}
