// Stand-in for D.Launcher's WebSocket server: the launcher socket ("/"), the component sockets
// ("/component/<id>", JSON-RPC to the IComponent classes) and a time-stamp authority ("/tsa").
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace DLauncher
{
    static class Server
    {
        /// <summary>The names accepted by dlauncher.launch: dlauncher://&lt;name&gt;, or the last segment of an
        /// http(s) URL, with or without ".jnlp".</summary>
        static readonly string[] Apps = { "DSigXades", "DSigXadesBp", "DSigXadesExtender", "DViewer" };
        static readonly TimeSpan IdleLimit = TimeSpan.FromMinutes(30);
        static readonly ConcurrentDictionary<string, TaskCompletionSource> pending = new();
        static readonly Type[] componentTypes = typeof(Server).Assembly.GetTypes()
            .Where(t => typeof(IComponent).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface).ToArray();
        static int port, openSockets;
        static DateTime lastActivity = DateTime.UtcNow;
        static Timer idleTimer;

        public static string LogPath => Path.Combine(Installation.Folder, "dlauncher.log");

        /// <summary>The server answering on the port: its process id and executable, or null when none answers.</summary>
        public static (int Pid, string Executable)? Answering(int port)
        {
            try
            {
                using var http = new HttpClient { Timeout = TimeSpan.FromSeconds(1) };
                var answer = http.GetStringAsync($"http://127.0.0.1:{port}/ping").Result.Split('\n', 3);
                return answer[0] == "dlauncher" ? (int.Parse(answer[1]), answer[2]) : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>Serves until nothing has been connected for IdleLimit. Console output goes to the log.</summary>
        public static int Run(int listenPort)
        {
            port = listenPort;
            var log = TextWriter.Synchronized(new StreamWriter(LogPath, true, new UTF8Encoding(false)) { AutoFlush = true });
            Console.SetOut(log);
            Console.SetError(log);
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            try
            {
                listener.Start();
            }
            catch (HttpListenerException e)
            {
                Log($"cannot listen on port {port}: {e.Message}");
                return 1;
            }
            Log($"listening on ws://127.0.0.1:{port}/ (pid {Environment.ProcessId})");
            idleTimer = new Timer(_ =>
            {
                if (openSockets == 0 && DateTime.UtcNow - lastActivity > IdleLimit)
                {
                    Log("idle, exiting");
                    Environment.Exit(0);
                }
            }, null, TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(1));
            while (true)
            {
                var context = listener.GetContext();
                _ = Task.Run(() => Handle(context));
            }
        }

        public static void Log(string text) => Console.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {text}");

        static async Task Handle(HttpListenerContext context)
        {
            lastActivity = DateTime.UtcNow;
            var path = context.Request.Url.AbsolutePath;
            try
            {
                if (!context.Request.IsWebSocketRequest)
                {
                    if (path == "/ping")
                        Reply(context, 200, $"dlauncher\n{Environment.ProcessId}\n{Installation.Executable}");
                    else if (path == "/tsa" && context.Request.HttpMethod == "POST")
                    {
                        using var reader = new StreamReader(context.Request.InputStream);
                        Reply(context, 200, TimeStamp.CreateToken(reader.ReadToEnd().Trim()));
                    }
                    else
                        Reply(context, 404, "not found");
                    return;
                }
                TaskCompletionSource launched = null;
                if (path != "/" && !(path.StartsWith("/component/") && pending.TryRemove(path.Substring(11), out launched)))
                {
                    Reply(context, 404, "not found");
                    return;
                }
                var socket = (await context.AcceptWebSocketAsync(null)).WebSocket;
                Interlocked.Increment(ref openSockets);
                try
                {
                    if (launched == null)
                        await Launcher(socket);
                    else
                    {
                        launched.TrySetResult();
                        await Component(socket);
                    }
                }
                finally
                {
                    Interlocked.Decrement(ref openSockets);
                    socket.Dispose();
                }
            }
            catch (Exception e)
            {
                Log($"{path}: {e.Message}");
            }
            finally
            {
                lastActivity = DateTime.UtcNow;
            }
        }

        static void Reply(HttpListenerContext context, int status, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(bytes);
            context.Response.Close();
        }

        /// <summary>hello; then for each dlauncher.launch: starting, listening (component URL), connected; or error.</summary>
        static async Task Launcher(WebSocket socket)
        {
            await Send(socket, new JsonObject { ["jsonrpc"] = "2.0", ["method"] = "hello" });
            string text;
            while ((text = await Receive(socket)) != null)
            {
                var message = JsonNode.Parse(text);
                if ((string)message["method"] != "dlauncher.launch")
                    continue;
                var url = (string)message["params"]?["url"];
                var app = AppOf(url);
                if (app == null)
                {
                    Log($"launch refused: '{url}'");
                    await Status(socket, "error", $"Neznáma aplikácia: '{url}'");
                    continue;
                }
                Log($"launch {app} ({url})");
                await Status(socket, "starting");
                var id = Guid.NewGuid().ToString("N");
                var connected = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
                pending[id] = connected;
                await Status(socket, "listening", url: $"ws://127.0.0.1:{port}/component/{id}");
                if (await Task.WhenAny(connected.Task, Task.Delay(TimeSpan.FromSeconds(30))) == connected.Task)
                    await Status(socket, "connected");
                else if (pending.TryRemove(id, out _))
                {
                    // A client that never connects its component socket is not waiting for anything else.
                    await Status(socket, "error", "Komponent sa nepripojil.");
                    await socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                    return;
                }
            }
        }

        static string AppOf(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return null;
            string name;
            if (url.StartsWith("dlauncher://", StringComparison.OrdinalIgnoreCase))
                name = url.Substring(12).Trim('/');
            else if (Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == "http" || uri.Scheme == "https"))
                name = uri.Segments.Last().Trim('/');
            else
                return null;
            if (name.EndsWith(".jnlp", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(0, name.Length - 5);
            return Apps.FirstOrDefault(a => a.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        static async Task Status(WebSocket socket, string state, string message = null, string url = null)
        {
            var parameters = new JsonObject { ["state"] = state };
            if (url != null)
                parameters["url"] = url;
            if (message != null)
                parameters["message"] = message;
            try
            {
                await Send(socket, new JsonObject { ["jsonrpc"] = "2.0", ["method"] = "dlauncher.launchStatus", ["params"] = parameters });
            }
            catch (Exception e) when (e is WebSocketException || e is ObjectDisposedException)
            {
                // The client may close the launcher socket as soon as its component socket is open.
            }
        }

        /// <summary>JSON-RPC calls "&lt;prefix&gt;.&lt;method&gt;" answered one by one by new component instances.</summary>
        static async Task Component(WebSocket socket)
        {
            var components = componentTypes.Select(t => (IComponent)Activator.CreateInstance(t))
                .OrderByDescending(c => c.Prefix.Length).ToList();
            string text;
            while ((text = await Receive(socket)) != null)
                await Send(socket, Dispatch(components, text));
        }

        static JsonObject Dispatch(List<IComponent> components, string text)
        {
            JsonNode id = null;
            JsonObject error;
            try
            {
                var message = JsonNode.Parse(text);
                id = message["id"]?.DeepClone();
                var method = (string)message["method"] ?? "";
                var component = components.FirstOrDefault(c => method.StartsWith(c.Prefix + "."));
                if (component == null)
                    throw Rpc.UnknownMethod(method);
                var result = component.Call(method.Substring(component.Prefix.Length + 1), message["params"] as JsonArray ?? new JsonArray());
                return new JsonObject { ["jsonrpc"] = "2.0", ["result"] = result, ["id"] = id };
            }
            catch (ComponentException e)
            {
                error = new JsonObject { ["code"] = e.Code, ["message"] = e.Message, ["data"] = "" };
            }
            catch (Exception e)
            {
                error = new JsonObject { ["code"] = Rpc.InternalError, ["message"] = e.Message, ["data"] = e.ToString() };
            }
            Log($"error {error["code"]}: {error["message"]} ({text.Substring(0, Math.Min(text.Length, 200))})");
            return new JsonObject { ["jsonrpc"] = "2.0", ["error"] = error, ["id"] = id };
        }

        static async Task<string> Receive(WebSocket socket)
        {
            var buffer = new byte[64 * 1024];
            using var message = new MemoryStream();
            while (true)
            {
                WebSocketReceiveResult result;
                try
                {
                    result = await socket.ReceiveAsync(buffer, CancellationToken.None);
                }
                catch (WebSocketException)
                {
                    return null;
                }
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    if (socket.State == WebSocketState.CloseReceived)
                        await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                    return null;
                }
                message.Write(buffer, 0, result.Count);
                if (result.EndOfMessage)
                    return Encoding.UTF8.GetString(message.ToArray());
            }
        }

        static readonly JsonSerializerOptions json = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        static Task Send(WebSocket socket, JsonObject message) =>
            socket.SendAsync(Encoding.UTF8.GetBytes(message.ToJsonString(json)), WebSocketMessageType.Text, true, CancellationToken.None);
    }

    /// <summary>JSON-RPC helpers for the components: positional arguments, results and error codes.</summary>
    static class Rpc
    {
        public const int NoObjects = -101, BadObject = -102, NotReady = -103, BadTimeStamp = -104, BadContainer = -105,
            NotPdfA = -106, InternalError = -32603;

        public static ComponentException UnknownMethod(string method) => new(-32601, $"Neznáma metóda: {method}");

        public static string Str(this JsonArray args, int i) =>
            i < args.Count && args[i] != null ? (args[i] is JsonValue v && v.TryGetValue(out string s) ? s : args[i].ToString()) : null;

        public static int Int(this JsonArray args, int i) => i < args.Count && args[i] != null ? args[i].GetValue<int>() : 0;

        public static long Long(this JsonArray args, int i) => i < args.Count && args[i] != null ? args[i].GetValue<long>() : 0;

        public static bool Bool(this JsonArray args, int i) => i < args.Count && args[i] != null && args[i].GetValue<bool>();

        public static string Date(DateTime time) =>
            time.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);

        public static byte[] Base64(string text, string what)
        {
            try
            {
                return Convert.FromBase64String(text ?? "");
            }
            catch (FormatException)
            {
                throw new ComponentException(BadObject, $"{what}: nesprávne kódovanie Base64.");
            }
        }

        public static string Version => $"{typeof(Rpc).Assembly.GetName().Version} (D.Launcher stand-in)";
    }
}
