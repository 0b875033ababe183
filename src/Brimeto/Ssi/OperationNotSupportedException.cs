/*
 * Specialised SsiException for unsupported operations; it carries only a message.
 */
namespace Brimeto.Ssi
{
    public class OperationNotSupportedException : SsiException
    {
        public OperationNotSupportedException(string message)
            : base(message)
        {
        }
    }
}
