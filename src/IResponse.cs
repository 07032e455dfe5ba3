/*
 * Contract for messages that fill their fields by reading a binary stream.
 */
namespace Zaltetec.Monitoring.Client
{
    using System.IO;

    /// <summary>
    /// IResponse.
    /// </summary>
    public interface IResponse
    {
         void Read(BinaryReader reader);
    }
}
