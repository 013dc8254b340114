using System;

namespace Lorbenia.Zep.DBridgeNet.Utils
{
  /// <summary>
  /// Message combines both parts, e.g. "Sign" and "timeout" give "Sign: timeout"; null parts become
  /// empty.
  /// </summary>
  internal class InvokerException : Exception
  {
    /// <summary>
    /// Alap konstruktor.
    /// </summary>
    public InvokerException()
      : base()
    {
    }

    /// <summary>
    /// Konstruktor a hiba üzenet megadásával.
    /// </summary>
    /// <param name="method">A metódus neve, ahol keletkezett a hiba.</param>
    /// <param name="message">A hibaüzenet.</param>
    public InvokerException(string method, string message)
      : base(method + ": " + message)
    {
    }
  }
}
