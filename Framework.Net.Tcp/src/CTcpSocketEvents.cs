/*
 * Delegate for data events, carrying a byte buffer and a size.
 */
namespace Framework.Net.Tcp
{
	public delegate void CDataEventHandler(object sender, byte[] Data, int Size);
}
