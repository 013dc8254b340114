/*
 * Runs JSON-RPC calls to a component over one WebSocket. The constructor attaches handlers and
 * connects. The receive handler stores each reply under its id in responses, and the calling
 * thread sends a request and polls that dictionary for its reply. Typed wrappers turn the reply
 * into int, string, bool, DateTime or nothing and record RPC errors in errorMessage. Most wrappers
 * rethrow DBridgeNetException and turn other exceptions into sentinel values.
 */
using Lorbenia.Zep.WebSocketSharp;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Security.Authentication;

namespace Lorbenia.Zep.DBridgeNet.Utils
{
public class DLauncherInvokerBase{
/// <summary>
/// Set only by the OnOpen handler, on the socket's thread; until then invokeMethod refuses to run.
/// </summary>
private bool isInitialized;
private WebSocket mainWebSocket;
private string source;
/// <summary>
/// Incremented atomically, so concurrent callers get distinct ids.
/// </summary>
private int rpcId;
protected string errorMessage = string.Empty;
protected Dictionary<int, string> responses;
public bool IsInitialized {
get {
return isInitialized;
}
}
internal string Source {
get {
return source;
}
set {
source = value;
}
}
public DLauncherInvokerBase(string url) {
responses = new Dictionary<int, string>();
mainWebSocket = new WebSocket(url);
// Adds TLS 1.1 and 1.2 to the protocols already enabled rather than replacing them.
mainWebSocket.SslConfiguration.EnabledSslProtocols |= SslProtocols.Tls11 | SslProtocols.Tls12; 
mainWebSocket.OnOpen += (sender, e) => {
Console.WriteLine("Connection to component: Open!");
isInitialized = true;
};
mainWebSocket.OnMessage += (sender, e) => {
string jsonRpcMessage = e.Data;
RpcObject rpcObject = RpcProcessor.RpcMessageParser(jsonRpcMessage);
// Every reply must carry an integer id. A reply stays stored until the call with that id collects
// it, and a second reply with the same id makes Add throw. The calling thread reads it under the
// same lock.
lock (responses)
responses.Add((int) rpcObject.Id, jsonRpcMessage);
};
mainWebSocket.OnError += (sender, e) => {
Console.WriteLine("Connection to component: Error!");
};
mainWebSocket.OnClose += (sender, e) => {
Console.WriteLine("Connection to component: Close!");
};
// All handlers are attached before connecting, so OnOpen is not missed. If the connection never
// opens, isInitialized stays false and the first call throws.
mainWebSocket.Connect();
}
public void Finalize() {
if (mainWebSocket != null && mainWebSocket.IsConnected) {
mainWebSocket.Close();
}
}
public string GetErrorMessage() {
return errorMessage;
}
/// <summary>
/// Blocks the calling thread, with no time limit, until the reply arrives or the socket reports
/// that it is disconnected.
/// </summary>
private RpcObject invokeMethod(string method, params object[] parameters) {
if (!isInitialized) {
throw new DBridgeNetException(Source, method, "Pred volanim metod je nutne zavolat metodu Deploy.");
}
if (mainWebSocket == null || !mainWebSocket.IsConnected) {
throw new DBridgeNetException(Source, method, "Komunikacia s komponentom bola prerusena.");
}
// Ids start at 1 and grow by one per call. The caller polls every 10 ms until the reply with its id
// arrives or the connection closes.
int id = Interlocked.Increment(ref rpcId);
RpcObject rpc = new RpcObject(id);
rpc.Method = method;
rpc.Params = parameters;
mainWebSocket.Send(RpcProcessor.RpcMsgGenerator(rpc));
string reply;
while (true) {
// Remove runs only when the id was found, so each reply is taken exactly once.
lock (responses)
if (responses.TryGetValue(id, out reply) && responses.Remove(id))
break;
// Checked after the lookup, so a reply that arrived just before the close is still used.
if (!mainWebSocket.IsConnected) {
throw new DBridgeNetException(Source, method, "Komunikacia s komponentom bola prerusena.");
}
Thread.Sleep(10);
}
RpcObject resultRpc = RpcProcessor.RpcMessageParser(reply);
return resultRpc;
}
/// <summary>
/// A reply error returns its Code as the result and stores its message, and a null Result gives 0.
/// Any other exception, such as a failed int cast of Result, gives -205 with details in
/// errorMessage.
/// </summary>
public int InvokeMethodInt(string method, params object[] parameters) {
try {
RpcObject rpc = invokeMethod(method, parameters); 
if (rpc.Error != null) {
errorMessage = rpc.Error.Message;
return rpc.Error.Code;
}
return rpc.Result != null ? (int) rpc.Result : 0;
} catch (DBridgeNetException ex) {
throw ex;
} catch (Exception ex) {
errorMessage = "Lorbenia.Zep.DBridgeNet.DCommon.invokeMethodInt: Neocakavana chyba: Method=" + method + ": " + ex.ToString();
return -205; 
}
}
/// <summary>
/// A reply error gives "", while an unexpected failure gives null. A null Result reaches the catch
/// through ToString and so also gives null.
/// </summary>
public string InvokeMethodString(string method, params object[] parameters) {
try {
RpcObject rpc = invokeMethod(method, parameters); 
if (rpc.Error != null) {
errorMessage = rpc.Error.Message;
return "";
}
return rpc.Result.ToString();
} catch (DBridgeNetException ex) {
throw ex;
} catch (Exception ex) {
errorMessage = "Lorbenia.Zep.DBridgeNet.DCommon.invokeMethodString: Neocakavana chyba: Method=" + method + ": " + ex.ToString();
return null;
}
}
/// <summary>
/// Unlike the other wrappers it catches nothing. A reply error becomes a DBridgeNetException, and
/// Convert.ToBoolean throws FormatException unless the text is true or false, in any letter case.
/// </summary>
public bool InvokeMethodBool(string method, params object[] parameters) {
RpcObject rpc = invokeMethod(method, parameters);
if (rpc.Error != null) {
errorMessage = rpc.Error.Message;
throw new DBridgeNetException(Source, method, "Lorbenia.Zep.DBridgeNet.DCommon.invokeMethodBool: " + rpc.Error.Message);
}
return Convert.ToBoolean(rpc.Result.ToString());
}
/// <summary>
/// A reply error and an unexpected failure both return DateTime.MinValue.
/// </summary>
public DateTime InvokeMethodDateTime(string method, params object[] parameters) {
try {
RpcObject rpc = invokeMethod(method, parameters); 
if (rpc.Error != null) {
errorMessage = rpc.Error.Message;
return DateTime.MinValue;
}
DateTime result;
// Tries three fractional digits first, then seven, keeping the time in UTC. If neither matches,
// TryParseExact leaves result as DateTime.MinValue.
if (!DateTime.TryParseExact(rpc.Result.ToString(),
	 "yyyy'-'MM'-'ddTHH':'mm':'ss'.'fff'Z'", 
	 CultureInfo.InvariantCulture, 
	 DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out result)) {
DateTime.TryParseExact(rpc.Result.ToString(),
	 "yyyy'-'MM'-'ddTHH':'mm':'ss'.'fffffff'Z'", 
	 CultureInfo.InvariantCulture, 
	 DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out result);
}
// The result is marked Utc, including the MinValue fallback.
result = DateTime.SpecifyKind(result, DateTimeKind.Utc);
return result;
} catch (DBridgeNetException ex) {
throw ex;
} catch (Exception ex) {
errorMessage = "Lorbenia.Zep.DBridgeNet.DCommon.invokeMethodDateTime: Neocakavana chyba: Method=" + method + ": " + ex.ToString();
return DateTime.MinValue;
}
}
/// <summary>
/// An error in the reply sets errorMessage, as transport failures do.
/// </summary>
public void InvokeMethodVoid(string method, params object[] parameters) {
try {
RpcObject rpc = invokeMethod(method, parameters); 
if (rpc.Error != null) {
errorMessage = rpc.Error.Message;
}
} catch (DBridgeNetException ex) {
throw ex;
} catch (Exception ex) {
errorMessage = "Lorbenia.Zep.DBridgeNet.DCommon.invokeMethodVoid: Neocakavana chyba: Method=" + method + ": " + ex.ToString();
}
}
}
}
