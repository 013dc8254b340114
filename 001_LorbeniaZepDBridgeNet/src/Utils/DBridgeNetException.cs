/*
 * Exception for bridge call failures; Source holds the source name the caller supplied.
 */
using System;

namespace Lorbenia.Zep.DBridgeNet.Utils {
public class DBridgeNetException : Exception {
public DBridgeNetException() {
}
public DBridgeNetException(String source, String method, String message) : base(message) {
this.Source = source;
}
}
}
