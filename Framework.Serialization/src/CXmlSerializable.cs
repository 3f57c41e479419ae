/*
 * Gives derived classes ToString and ToByteArray that return their XML serialization, based on the
 * runtime type.
 */
namespace Framework.Serialization
{
    public class CXmlSerializable
    {

        public override string ToString()
        {
            return CXmlSerializer.Serialize(this);
        }

        public byte[] ToByteArray()
        {
            return CXmlSerializer.SerializeToByteArray(this);
        }
    }
}
