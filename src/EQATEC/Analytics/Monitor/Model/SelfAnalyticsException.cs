/*
 * Plain mutable holder pairing an Info string with an integer Count.
 */
namespace EQATEC.Analytics.Monitor.Model
{
    internal class SelfAnalyticsException
    {
        public int Count { get; set; }
        public string Info { get; set; }
    }
}
