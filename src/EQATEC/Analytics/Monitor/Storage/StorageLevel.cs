/*
 * Lists storage scopes with explicit values 0 through 4, so the numbers stay fixed even if the
 * members are reordered.
 */
namespace EQATEC.Analytics.Monitor.Storage
{
    internal enum StorageLevel
    {
        All = 0,
        CurrentSession = 1,
        OnlyMonitorSettings = 2,
        CurrentSessionDivided = 3,
        CurrentSessionEmpty = 4,
    }
}
