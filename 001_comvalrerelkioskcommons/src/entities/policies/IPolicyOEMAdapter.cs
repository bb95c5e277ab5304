/*
 * Declares a boxed-Boolean check that takes a default setting, plus a setter supplying an
 * ILauncherManagerAdapter.
 */
namespace com.valrerel.kiosk.commons.entities.policies
{
    public interface IPolicyOEMAdapter
    {
        java.lang.Boolean checkEnableOnlyDefault(java.lang.Boolean defaultSetting);

        void setILauncherManagerAdapter(ILauncherManagerAdapter ilma);
    }
}
