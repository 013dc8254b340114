// Stand-in for the vendor's websocket-sharp fork: event data and close codes of WebSocket.
using System;

namespace Lorbenia.Zep.WebSocketSharp
{
    /// <summary>
    /// Only Normal and Abnormal are defined here, unlike websocket-sharp, whose CloseStatusCode
    /// also has the other close codes of the WebSocket protocol.
    /// </summary>
    public enum CloseStatusCode : ushort
    {
        Normal = 1000,
        Abnormal = 1006
    }

    public class MessageEventArgs : EventArgs
    {
        internal MessageEventArgs(string data)
        {
            Data = data;
        }

        public string Data { get; }
    }

    public class ErrorEventArgs : EventArgs
    {
        internal ErrorEventArgs(string message, Exception exception)
        {
            Message = message;
            Exception = exception;
        }

        public string Message { get; }
        public Exception Exception { get; }
    }

    public class CloseEventArgs : EventArgs
    {
        internal CloseEventArgs(ushort code, string reason, bool wasClean)
        {
            Code = code;
            Reason = reason;
            WasClean = wasClean;
        }

        public ushort Code { get; }
        public string Reason { get; }
        public bool WasClean { get; }
    }
}
