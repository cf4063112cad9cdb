/*
 * Kinds of application an update target can be; only Executable targets are relaunched after an
 * update.
 */
namespace Updater
{
    public enum ApType
    {
        Executable,
        Service,
        Driver
    }
}
