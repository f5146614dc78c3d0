/*
 * Distinguishes feature data recorded as plain values from feature data recorded as timings.
 */
namespace EQATEC.Analytics.Monitor.Model
{
    internal enum FeatureValueType
    {
        Value,
        Timing
    }
}
