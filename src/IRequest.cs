/*
 * Contract with one method that writes to a supplied BinaryWriter.
 */
namespace Zaltetec.Monitoring.Client
{
    using System.IO;

    /// <summary>
    /// IRequest.
    /// </summary>
    public interface IRequest
    {
        void Write(BinaryWriter writer);
    }
}
