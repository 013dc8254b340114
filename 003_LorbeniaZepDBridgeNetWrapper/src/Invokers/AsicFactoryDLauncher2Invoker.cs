/*
 * Forwards each ASiC container call through the DLauncher2InvokerBase base, which is bound to a
 * DBridgeClient and this component's application id. Every member is one InvokeMethod call that
 * names the remote method in lower camel case and passes the arguments through in order. The three
 * Initialize overloads go to initialize, initialize2 and initialize3 by argument count.
 */
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;
using Lorbenia.Zep.DBridge2Net;
using Lorbenia.Zep.DBridge2Net.Data;
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender.AsicFactoryLib;


namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    internal class AsicFactoryDLauncher2Invoker : DLauncher2InvokerBase, IAsicFactoryLib
    {        
        private const string APP_ID = "sk.lorbenia.ep.products.dsignertools.asicfactory";


        
        public AsicFactoryDLauncher2Invoker(DBridgeClient invoker) 
            : base(invoker, AsicFactoryDLauncher2Invoker.APP_ID)
        {
        }

        public void Initialize(string appIdentification)
        {
            InvokeMethod("initialize", appIdentification);
        }

        public void Initialize(string appIdentification, string asicB64)
        {
            InvokeMethod("initialize2", appIdentification, asicB64);
        }

        public void Initialize(string appIdentification, string asicB64, string fileName)
        {
            InvokeMethod("initialize3", appIdentification, asicB64, fileName);
        }

        public int CheckContainer()
        {
            return InvokeMethod<int>("checkContainer");
        }

        public int JoinContainers(string asicAB64, string asicBB64, out string joinedAsicB64)
        {
            // The reply is read as object. Null counts as success, and a second call then fetches
            // the joined container, so the two calls must stay in this order. Any other reply must
            // be a boxed int; it is returned as the code, with a null out value.
            var res = InvokeMethod<object>("joinContainers", asicAB64, asicBB64);

            if (res == null)
            {
                joinedAsicB64 = InvokeMethod<string>("getJoinedAsicB64");
                return 0;
            }

            joinedAsicB64 = null;
            return (int)res;
        }

        public AsicType GetType()
        {
            return (AsicType)InvokeMethod<int>("getType");
        }

        public string GetInfo(int type)
        {
            return InvokeMethod<string>("getInfo", type);
        }

        public bool IsInitialized()
        {
            return InvokeMethod<bool>("isInitialized");
        }

        public string GetVersion()
        {
            return InvokeMethod<string>("getVersion");
        }
    }
}
