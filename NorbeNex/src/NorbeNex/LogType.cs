/*
 * Two log severities, Warning (0) and Error (1), with no level below a warning.
 */
namespace NorbeNex
{
    public enum LogType
    {
        Warning,
        Error
    }
}
