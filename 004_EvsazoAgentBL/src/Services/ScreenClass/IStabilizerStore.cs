/*
 * String key-value storage contract with one get and one put operation.
 */
namespace Evsazo.Agent.BL.Services.ScreenClass
{
    public interface IStabilizerStore
    {
        string Get(string key);

        void Put(string key, string value);
    }
}
