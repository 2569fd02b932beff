/*
 * Stored app state; FirstLoad, the zero value, is what gets read when nothing is saved.
 */
namespace QuickSMS
{
    public enum AppStatus
    {
        FirstLoad,
        Loaded,
    }
}
