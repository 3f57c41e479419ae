/*
 * Declares a callback type that reports a stream's total length and current position.
 */
using Framework.Serialization;

namespace Framework.IO
{
    public delegate void CStreamProcessStatus(
            long Length,
            long Position
        );
}
