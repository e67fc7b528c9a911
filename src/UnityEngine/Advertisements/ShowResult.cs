/*
 * Names three outcomes of showing an ad: failed, skipped or finished.
 */
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }
}
