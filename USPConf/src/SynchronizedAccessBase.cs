/*
 * Gives subclasses one reader-writer lock. ReadLocked lets several callers run func at once,
 * WriteLocked runs it exclusively, and finally releases the lock even when func throws.
 */
using System;
using System.Threading;

internal class SynchronizedAccessBase
{
    /// <summary>
    /// Created without recursion support, so calling ReadLocked or WriteLocked from inside func
    /// throws.
    /// </summary>
    private readonly ReaderWriterLockSlim _rwLockSlim = new ReaderWriterLockSlim();

    protected T1 WriteLocked<T1>(Func<T1> func)
    {
        try
        {
            _rwLockSlim.EnterWriteLock();
            return func();
        }
        finally
        {
            _rwLockSlim.ExitWriteLock();
        }
    }

    protected T1 ReadLocked<T1>(Func<T1> func)
    {
        try
        {
            _rwLockSlim.EnterReadLock();
            return func();
        }
        finally
        {
            _rwLockSlim.ExitReadLock();
        }
    }
}
