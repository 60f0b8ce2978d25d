/*
 * Event aggregation of Lanvemex.Components.Infrastructure.EventAggregator (EventAggFunc).
 *
 * One entry point, told apart by its arguments the way EventAggregator calls it:
 *   (callback, messageTypeId < 0, subscriberId > 0)  Subscribe: the callback takes the messages of that type;
 *   (message, messageNumber, messageTypeId < 0)      Publish: the message (a GCHandle) waits for -2;
 *                                                    returns it at once when nobody takes its type;
 *   (NULL, -2, -2)                                   the dispatcher's turn: every waiting message goes
 *                                                    to the callbacks of its type, in subscription order;
 *   (NULL, -1, -1)                                   hands back one delivered message to free, or NULL;
 *   (NULL, -subscriberId, -subscriberId)             Unsubscribe: drops every callback of the subscriber.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#ifdef _WIN32
#include <windows.h>
#define EXPORT __declspec(dllexport)
static SRWLOCK lock = SRWLOCK_INIT;
#define LOCK() AcquireSRWLockExclusive(&lock)
#define UNLOCK() ReleaseSRWLockExclusive(&lock)
#else
#include <pthread.h>
#define EXPORT
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
#define LOCK() pthread_mutex_lock(&lock)
#define UNLOCK() pthread_mutex_unlock(&lock)
#endif

typedef void (*Callback)(void *message);

typedef struct { Callback callback; int64_t typeId; int64_t subscriberId; uint64_t order; } Subscription;
typedef struct { void *message; int64_t typeId; } Waiting;

static Subscription *subscriptions;
static size_t subscriptionCount, subscriptionSize;
static uint64_t subscriptionOrder;
static Waiting *waiting;
static size_t waitingCount, waitingSize;
static void **delivered;
static size_t deliveredCount, deliveredSize;

static void *grow(void *items, size_t *size, size_t count, size_t itemSize)
{
    if (count < *size)
        return items;
    *size = *size ? *size * 2 : 16;
    return realloc(items, *size * itemSize);
}

static void deliver_later(void *message)
{
    delivered = grow(delivered, &deliveredSize, deliveredCount, sizeof *delivered);
    delivered[deliveredCount++] = message;
}

static void execute(void)
{
    for (;;)
    {
        LOCK();
        if (waitingCount == 0)
        {
            UNLOCK();
            return;
        }
        Waiting next = waiting[0];
        memmove(waiting, waiting + 1, --waitingCount * sizeof *waiting);
        UNLOCK();

        /* The lock is left while a subscriber runs, as it may publish, subscribe or unsubscribe. */
        for (uint64_t last = 0;;)
        {
            Callback callback = NULL;
            LOCK();
            for (size_t i = 0; i < subscriptionCount; i++)
            {
                if (subscriptions[i].typeId == next.typeId && subscriptions[i].order > last)
                {
                    callback = subscriptions[i].callback;
                    last = subscriptions[i].order;
                    break;
                }
            }
            UNLOCK();
            if (callback == NULL)
                break;
            callback(next.message);
        }

        LOCK();
        deliver_later(next.message);
        UNLOCK();
    }
}

EXPORT void *EventAggFunc(void *message, int64_t messageId, int64_t subscriberId)
{
    void *result = NULL;
    if (message == NULL && messageId == -2)
    {
        execute();
        return NULL;
    }

    LOCK();
    if (message == NULL && messageId == -1)
    {
        if (deliveredCount > 0)
        {
            result = delivered[0];
            memmove(delivered, delivered + 1, --deliveredCount * sizeof *delivered);
        }
    }
    else if (message == NULL)
    {
        size_t kept = 0;
        for (size_t i = 0; i < subscriptionCount; i++)
        {
            if (subscriptions[i].subscriberId != -subscriberId)
                subscriptions[kept++] = subscriptions[i];
        }
        subscriptionCount = kept;
    }
    else if (subscriberId > 0)
    {
        subscriptions = grow(subscriptions, &subscriptionSize, subscriptionCount, sizeof *subscriptions);
        subscriptions[subscriptionCount++] = (Subscription) { (Callback) message, messageId, subscriberId, ++subscriptionOrder };
    }
    else
    {
        int taken = 0;
        for (size_t i = 0; i < subscriptionCount && !taken; i++)
            taken = subscriptions[i].typeId == subscriberId;
        if (taken)
        {
            waiting = grow(waiting, &waitingSize, waitingCount, sizeof *waiting);
            waiting[waitingCount++] = (Waiting) { message, subscriberId };
        }
        else
        {
            deliver_later(message);
            result = message;
        }
    }
    UNLOCK();
    return result;
}
