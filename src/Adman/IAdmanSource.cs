/*
 * Contract pairing an ad Request call with success and failure events.
 */
namespace Adman
{
    public interface IAdmanSource
    {
        event OnErrorDelegate OnFail;

        event OnSuccessDelegate OnSuccess;

        void Request(AdmanId id, UserId userId, string preview);
    }
}
