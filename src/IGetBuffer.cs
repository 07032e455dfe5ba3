/*
 * Contract with one method, GetBuffer, that returns a byte array.
 */
namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// IGetBuffer.
    /// </summary>
    public interface IGetBuffer
    {
        byte[] GetBuffer();
    }
}
