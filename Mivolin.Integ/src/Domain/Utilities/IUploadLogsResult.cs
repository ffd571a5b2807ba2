/*
 * Declares no members, so it serves only as a result type.
 */
namespace Mivolin.Integ.Domain.Utilities
{
    public interface IUploadLogsResult
    {
    }
}
