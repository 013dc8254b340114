/*
 * Exception carrying a message; the three-argument constructor also stores its first argument in
 * Source.
 */
using System;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Utils
{
    public class DBridgeNetException : Exception
    {
        public DBridgeNetException()
            : base()
        {
            
        }


        public DBridgeNetException(string source, string method, string message)
            : base(message)
        {
            this.Source = source;
        }
    }
}
