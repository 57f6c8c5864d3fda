/*
 * Declares outcomes of processing received data and a contract for request bytes.
 */
using System.Xml.Serialization;

namespace IED.Protocols
{
    public enum DataProcessResult
    {
        None,
        Part,
        Full,
        Fail
    }

    public interface IRequestBuilder
    {
        byte[] GetBytes();
    }
}
