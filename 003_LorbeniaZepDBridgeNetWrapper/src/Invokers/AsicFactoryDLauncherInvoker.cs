/*
 * Exposes the ASiC container operations over a shared DLauncherInvokerBase. Each call is sent
 * under an "extender.asic." method name, using the typed invoke that matches its return type. The
 * constructor sets Source on the passed-in invoker to the extender type's full name before any
 * call, and error text is read back from that invoker. Finalize ends this object's use: it
 * finalizes the invoker and drops the reference, so no member may be called after it.
 */
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender;
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender.AsicFactoryLib;
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender.MessageContainerLib;
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender.ExtenderLib;
using Lorbenia.Zep.DBridgeNet.Wrapper.Utils;
using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;



namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    internal class AsicFactoryDLauncherInvoker : IAsicFactoryLib
    {
        private DLauncherInvokerBase invoker;
        string errorMessage = string.Empty;


        public AsicFactoryDLauncherInvoker(DLauncherInvokerBase invoker)
        {
            this.invoker = invoker;
            this.invoker.Source = typeof(DSigXadesExtender).FullName;
        }

        public void Finalize()
        {
            this.invoker.Finalize();
            this.invoker = null;
            errorMessage = string.Empty;
        }

        public string GetErrorMessage()
        {
            return invoker.GetErrorMessage();
        }

        public void Initialize(string appIdentification)
        {	        
            this.invoker.InvokeMethodVoid("extender.asic.initialize", appIdentification);
        }

        public void Initialize(string appIdentification, string asicB64)
        {
            this.invoker.InvokeMethodVoid("extender.asic.initialize2", appIdentification, asicB64);
        }

        public void Initialize(string appIdentification, string asicB64, string fileName)
        {
            this.invoker.InvokeMethodVoid("extender.asic.initialize3", appIdentification, asicB64, fileName);
        }

        public int CheckContainer()
        {
            return invoker.InvokeMethodInt("extender.asic.checkContainer");
        }

        public int JoinContainers(string asicAB64, string asicBB64, out string joinedAsicB64)
        {
            int returnValue;

            // Only a zero code triggers the follow-up call that fetches the joined container. Any
            // other code is returned with the out value set to null.
            returnValue = invoker.InvokeMethodInt("extender.asic.joinContainers", asicAB64, asicBB64);

            if (returnValue == 0)
            {
                joinedAsicB64 = invoker.InvokeMethodString("extender.asic.getJoinedAsicB64");
            }
            else
            {
                joinedAsicB64 = null;
            }

            return returnValue;
        }

        public AsicType GetType()
        {
            // The integer is cast straight to AsicType, so an unmapped code passes through as a
            // nameless enum value. The COM invoker's switch, by contrast, turns it into Unknown.
            return (AsicType)invoker.InvokeMethodInt("extender.asic.getType");
        }

        public string GetInfo(int type)
        {
            return invoker.InvokeMethodString("extender.asic.getInfo", type);
        }

        public bool IsInitialized()
        {
            return invoker.InvokeMethodBool("extender.asic.isInitialized");
        }

        public string GetVersion()
        {
            return invoker.InvokeMethodString("extender.asic.getVersion");
        }
    }
}
