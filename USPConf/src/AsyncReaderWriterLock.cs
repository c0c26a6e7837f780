/*
 * Lets several readers or one updater hold the lock at a time. Every entry and exit first takes an
 * async semaphore that guards the two counters. Entry methods retry every 100 ms until the
 * counters allow entry or the timeout passes, and -1 means no timeout. StateChanged is raised only
 * when an updater enters or leaves.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NLog;

class AsyncReaderWriterLock
{
    private readonly ILogger logger = AppServices.CreateLogger("UpdateLocker");
    /// <summary>
    /// Acts as a mutex of count one around each read and change of the counters; it is held only
    /// briefly and never while waiting for the lock itself.
    /// </summary>
    private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1);
    private int readerCount;
    private int updaterCount;

    protected virtual void OnStateChanged()
    {
        stateChanged?.Invoke(this, EventArgs.Empty);
    }

    private EventHandler stateChanged;
    public event EventHandler StateChanged
    {
        add
        {
            EventHandler current = stateChanged;
            EventHandler previous;
            // Retries when another thread replaced the handler list between the read and the
            // CompareExchange, so concurrent subscriptions are not lost.
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref stateChanged, combined, previous);
            }
            while (current != previous);
        }
        remove
        {
            EventHandler current = stateChanged;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler removed = (EventHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref stateChanged, removed, previous);
            }
            while (current != previous);
        }
    }
    public bool IsUpdateLocked { get { return (updaterCount > 0); } }

    public async Task EnterReadLockAsync()
    {
        // With -1 the timeout check is skipped, so the loop only ends once the read lock is taken.
        await TryEnterReadLockAsync(-1);
    }

    public async Task EnterUpdateLockAsync()
    {
        await TryEnterUpdateLockAsync(-1);
    }

    public async Task<bool> TryEnterReadLockAsync(int timeoutMilliseconds)
    {
        logger.Debug("{0} TryEnterReadLock({1})", GetHashCode(), timeoutMilliseconds);
        DateTime startTime = DateTime.Now;
        while (true)
        {
            await semaphore.WaitAsync();
            // Readers share the lock, so only a held update lock blocks entry here.
            if (updaterCount == 0)
            {
                readerCount++;
                semaphore.Release();
                logger.Debug("{0} TryEnterReadLock({1}): true {2}", GetHashCode(), timeoutMilliseconds, readerCount);
                return true;
            }
            semaphore.Release();

            // The timeout is checked after each failed attempt, so a timeout of 0 still makes one
            // attempt; with 250 ms, failed tries near 0, 100 and 200 ms continue, and the one near
            // 300 ms returns false.
            if (timeoutMilliseconds != -1)
            {
                var delay = (DateTime.Now - startTime);
                if (delay.TotalMilliseconds > timeoutMilliseconds)
                {
                    logger.Debug("{0} TryEnterReadLock({1}): false", GetHashCode(), timeoutMilliseconds);
                    return false;
                }
            }
            await Task.Delay(100);
        }
    }

    public async Task ExitReadLockAsync()
    {
        await semaphore.WaitAsync();
        // Throws when no reader holds the lock, releasing the semaphore first so later callers are
        // not blocked.
        if (readerCount == 0)
        {
            semaphore.Release();
            throw new InvalidOperationException();
        }
        readerCount--;
        logger.Debug("{0} ExitReadLock(): {1}", GetHashCode(), readerCount);
        semaphore.Release();
    }

    public async Task<bool> TryEnterUpdateLockAsync(int timeoutMilliseconds)
    {
        logger.Debug("{0} TryEnterUpdateLock({1})", GetHashCode(), timeoutMilliseconds);
        DateTime startTime = DateTime.Now;
        while(true)
        {
            await semaphore.WaitAsync();
            // An updater needs exclusive access, so any current reader or updater makes it wait
            // and retry.
            if (readerCount == 0 && updaterCount == 0)
            {
                updaterCount++;
                semaphore.Release();
                logger.Debug("{0} TryEnterUpdateLock({1}): true {2}", GetHashCode(), timeoutMilliseconds, updaterCount);
                // Raised after the semaphore is released, so a handler that enters or exits the
                // lock does not wait on a semaphore held here.
                OnStateChanged();
                return true;
            }
            semaphore.Release();

            if (timeoutMilliseconds != -1)
            {
                var delay = (DateTime.Now - startTime);
                if (delay.TotalMilliseconds > timeoutMilliseconds)
                {
                    logger.Debug("{0} TryEnterUpdateLock({1}): false", GetHashCode(), timeoutMilliseconds);
                    return false;
                }
            }
            await Task.Delay(100);
        }
    }

    public async Task ExitUpdateLockAsync()
    {
        await semaphore.WaitAsync();
        if (updaterCount == 0)
        {
            semaphore.Release();
            throw new InvalidOperationException();
        }
        updaterCount--;
        logger.Debug("{0} ExitUpdateLock(): {1}", GetHashCode(), updaterCount);
        semaphore.Release();
        // Listeners run after the count drops, so IsUpdateLocked reads false unless another
        // updater has entered since.
        OnStateChanged();
    }
}
