/*
 * Declares a single boolean query, isKioskActive, for implementers to answer.
 */
namespace com.valrerel.kiosk.commons.entities.policies
{
    public interface ILauncherManagerAdapter
    {
        bool isKioskActive();
    }
}
