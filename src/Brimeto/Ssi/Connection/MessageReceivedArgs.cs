/*
 * Carries a received message buffer and its length; the constructor stores both without checking
 * or copying them.
 */
using System;

namespace Brimeto.Ssi.Connection
{
    public class MessageReceivedArgs : EventArgs
    {
        public MessageReceivedArgs(byte[] message, int length)
        {
            Message = message;
            Length = length;
        }

        public byte[] Message { get; private set; }

        public int Length { get; private set; }
    }
}
