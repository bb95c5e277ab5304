/*
 * Declares two callbacks: one receives a Policy with an update flag, the other takes an integer
 * reason code.
 */
namespace com.valrerel.kiosk.commons.entities.policies
{
    public interface IPolicyRemoteSettingsBundleAdapter
    {
        void handleRemoteSettingsBundle(Policy policy, bool isUpdate);

        void showComplianceDialog(int compliantReason);
    }
}
