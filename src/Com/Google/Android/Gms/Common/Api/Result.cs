/*
 * Contract for an API result: every implementer exposes the Status describing how its operation
 * ended.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
        Status getStatus();
    }
}
