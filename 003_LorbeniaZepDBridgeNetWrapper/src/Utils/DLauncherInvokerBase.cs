namespace Lorbenia.Zep.DBridgeNet.Wrapper.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading;

    using Lorbenia.Zep.WebSocketSharp;
    using System.Security.Authentication;

    /// <summary>
    /// A JSON-RPC client over one websocket, with calls answered one at a time. Responses are
    /// matched to requests by id.
    /// </summary>
    public class DLauncherInvokerBase
    {
        #region Atributes

        private WebSocket mainWebSocket = null;

        private int rpcId = 0;

        /// <summary>
        /// Filled on the websocket receive thread and read by the calling thread, both under a lock
        /// on it.
        /// </summary>
        protected Dictionary<int, string> responses = null;

        private bool isInitialized = false;
        public bool IsInitialized
        {
            get
            {
                return this.isInitialized;
            }
        }

        private string source;
        internal string Source
        {
            get
            {
                return source;
            }
            set
            {
                this.source = value;
            }
        }
        
        protected string errorMessage = string.Empty;
        #endregion


        /// <summary>
        /// Konštruktor triedy.
        /// </summary>
        /// <param name="url">URI komponentu</param>
        public DLauncherInvokerBase(string url)
        {
            this.responses = new Dictionary<int, string>();

            // The constructor connects at once. IsInitialized becomes true only when the OnOpen
            // event fires.
            this.mainWebSocket = new WebSocket(url, new string[] {});
            
            // TLS 1.1 and 1.2 are added to the enabled protocols. The ones already enabled are
            // kept.
            this.mainWebSocket.SslConfiguration.EnabledSslProtocols |= SslProtocols.Tls11 | SslProtocols.Tls12;
            
            this.mainWebSocket.OnOpen += (sender, e) =>
            {
                System.Console.WriteLine("Connection to component: Open!");
                isInitialized = true;
            };

            this.mainWebSocket.OnMessage += (sender, e) =>
            {
                string jsonRpc = e.Data;
                RpcObject msg = RpcProcessor.RpcMessageParser(jsonRpc);
                // Every incoming message must have an integer id. A second message with the same
                // id makes Add throw inside the handler.
                lock (this.responses)
                    this.responses.Add((int)msg.Id, jsonRpc);
            };

            this.mainWebSocket.OnError += (sender, e) =>
            {
                System.Console.WriteLine("Connection to component: Error!");
            };

            this.mainWebSocket.OnClose += (sender, e) =>
            {
                System.Console.WriteLine("Connection to component: Close!");
            };

            this.mainWebSocket.Connect();
        }

        public void Finalize()
        {
            if ((null != this.mainWebSocket) && (true == this.mainWebSocket.IsConnected))
            {
                this.mainWebSocket.Close();
            }
        }

        #region Interface
        public string GetErrorMessage()
        {
            return this.errorMessage;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Zavolá metódu DLauncer komponentu s požadovanými parametrami.
        /// </summary>
        /// <param name="method">Názov metódy rozhrania DLaunchera, ktorá sa má volať</param>
        /// <param name="parameters">Parametre metódy</param>
        /// <returns>Objekt reprezentujúci odpoveď voľanej metódy</returns>
        private RpcObject invokeMethod(string method, params object[] parameters)
        {
            // check initialization
            if (!this.isInitialized)
            {
                // Both checks run before the id is incremented, so a rejected call uses up no id.
                throw new DBridgeNetException(this.Source, method, "Pred volanim metod je nutne zavolat metodu Deploy.");
            }

            // check connection
            if ((null == this.mainWebSocket) || (false == this.mainWebSocket.IsConnected))
            {
                throw new DBridgeNetException(this.Source, method, "Komunikacia s komponentom bola prerusena.");
            }

            // make rcp object
            int id = Interlocked.Increment(ref this.rpcId);
            RpcObject rpcObj = new RpcObject(id);
            rpcObj.Method = method;
            rpcObj.Params = parameters;

            // make rpc message
            this.mainWebSocket.Send(RpcProcessor.RpcMsgGenerator(rpcObj));
            
            // wait for response; a closed connection brings none
            string response;
            while (true)
            {
                lock (this.responses)
                    if (this.responses.TryGetValue(id, out response) && this.responses.Remove(id))
                        break;
                if (false == this.mainWebSocket.IsConnected)
                    throw new DBridgeNetException(this.Source, method, "Komunikacia s komponentom bola prerusena.");
                Thread.Sleep(10);
            }

            // process response, return response object
            RpcObject res = RpcProcessor.RpcMessageParser(response);

            return res;
        }

        /// <summary>
        /// Zavolá metódu DLauncer komponentu s požadovanými parametrami.
        /// </summary>
        /// <param name="method">Názov metódy rozhrania DLaunchera, ktorá sa má volať</param>
        /// <param name="parameters">Parametre metódy</param>
        /// <returns>Celé číslo prijaté ako odpoveď od DLauncher komponentu</returns>
        public int InvokeMethodInt(string method, params object[] parameters)
        {
            try
            {
                RpcObject res = this.invokeMethod(method, parameters);


                // if error is returned ...
                if (null != res.Error)
                {
                    this.errorMessage = res.Error.Message;

                    // The component's error code is returned as the result. A null result counts
                    // as 0. Unexpected failures return -205.
                    return res.Error.Code;
                }


                return null == res.Result ? 0 : (int)res.Result;
            }
            catch (DBridgeNetException e)
            {
                // Initialization and connection errors are rethrown to the caller. Other failures
                // are recorded in errorMessage instead.
                throw e;
            }
            catch (Exception e)
            {
                this.errorMessage = "Lorbenia.Zep.DBridgeNet.DCommon.invokeMethodInt: Neocakavana chyba: Method=" + method + ": " + e.ToString();

                return -205;
            }
        }

        /// <summary>
        /// Zavolá metódu DLauncer komponentu s požadovanými parametrami.
        /// </summary>
        /// <param name="method">Názov metódy rozhrania DLaunchera, ktorá sa má volať</param>
        /// <param name="parameters">Parametre metódy</param>
        /// <returns>Reťazec prijatý ako odpoveď od DLauncher komponentu ak nenastala chyba a prázdny reťazec, ak nastala</returns>
        public string InvokeMethodString(string method, params object[] parameters)
        {
            try
            {
                RpcObject res = this.invokeMethod(method, parameters); 

                // if error is returned ...
                if (null != res.Error)
                {
                    this.errorMessage = res.Error.Message;

                    // A component error gives an empty string. An unexpected exception gives null.
                    return "";
                }


                return res.Result.ToString();
            }
            catch (DBridgeNetException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                this.errorMessage = "Lorbenia.Zep.DBridgeNet.DCommon.invokeMethodString: Neocakavana chyba: Method=" + method + ": " + e.ToString();

                return null;
            }
        }

        /// <summary>
        /// Zavolá metódu DLauncer komponentu s požadovanými parametrami.
        /// </summary>
        /// <param name="method">Názov metódy rozhrania DLaunchera, ktorá sa má volať</param>
        /// <param name="parameters">Parametre metódy</param>
        /// <returns>Logická hodnota prijatá ako odpoveď od DLauncher komponentu potvrdzujúca úspešnosť vykonania metódy</returns>
        public bool InvokeMethodBool(string method, params object[] parameters)
        {
            // There is no catch here. Component errors, and a null or non-boolean result, reach
            // the caller as exceptions.
            RpcObject res = this.invokeMethod(method, parameters);
            
            // if error is returned ...
            if (null != res.Error)
            {
                this.errorMessage = res.Error.Message;

                throw new DBridgeNetException(this.Source, method, "Lorbenia.Zep.DBridgeNet.DCommon.invokeMethodBool: " + res.Error.Message);
            }

            return System.Convert.ToBoolean(res.Result.ToString());
        }

        /// <summary>
        /// Zavolá metódu DLauncer komponentu s požadovanými parametrami.
        /// </summary>
        /// <param name="method">Názov metódy rozhrania DLaunchera, ktorá sa má volať</param>
        /// <param name="parameters">Parametre metódy</param>
        /// <returns>Dátum prijatý ako odpoveď od DLauncher komponentu, v prípade chyby DateTime.MinValue</returns>
        public DateTime InvokeMethodDateTime(string method, params object[] parameters)
        {
            try
            {
                RpcObject res = this.invokeMethod(method, parameters);
                
                // if error is returned ...
                if (null != res.Error)
                {
                    this.errorMessage = res.Error.Message;

                    return DateTime.MinValue;
                }

                var formats = new[]
                  {
                    "yyyy'-'MM'-'ddTHH':'mm':'ss'.'fff'Z'",
                    "yyyy'-'MM'-'ddTHH':'mm':'ss'.'fffffff'Z'"
                  };


                // parse
                DateTime dateTime;
                // Accepts UTC timestamps with either 3 or 7 fractional digits, for example
                // 2020-01-02T03:04:05.123Z, and keeps them in UTC. If both parses fail, dateTime
                // is left as DateTime.MinValue.
                if (!DateTime.TryParseExact(res.Result.ToString(), formats[0], CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dateTime))
                {
                    // on fail try to parse with other formats
                    DateTime.TryParseExact(res.Result.ToString(), formats[1], CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dateTime);
                }
                // set DateTimeKind to UTC
                dateTime = DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
              

                return dateTime;
            }
            catch (DBridgeNetException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                this.errorMessage = "Lorbenia.Zep.DBridgeNet.DCommon.invokeMethodDateTime: Neocakavana chyba: Method=" + method + ": " + e.ToString();
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Zavolá metódu DLauncer komponentu s požadovanými parametrami.
        /// </summary>
        /// <param name="method">Názov metódy rozhrania DLaunchera, ktorá sa má volať</param>
        /// <param name="parameters">Parametre metódy</param>
        public void InvokeMethodVoid(string method, params object[] parameters)
        {
            try
            { 
                // The response is awaited; only an error in it is kept.
                RpcObject res = this.invokeMethod(method, parameters);
                if (null != res.Error)
                    this.errorMessage = res.Error.Message;
            }
            catch (DBridgeNetException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                this.errorMessage = "Lorbenia.Zep.DBridgeNet.DCommon.invokeMethodVoid: Neocakavana chyba: Method=" + method + ": " + e.ToString();
            }
            return;
        }
        #endregion
    }
}
