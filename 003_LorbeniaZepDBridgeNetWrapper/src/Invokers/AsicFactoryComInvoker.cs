/*
 * Drives the ASiC container component through COM late binding: each call looks up a method or
 * property by name on a COM object and invokes it with reflection. One of the Initialize overloads
 * must run first. It resolves the type from the ProgID and creates the instance held in the two
 * fields, and the other late-bound calls (all but GetVersion) use those fields without checking
 * them. Initialize does not throw: it catches everything and stores a fixed message. The other
 * calls copy the component's ErrorMessage into errorMessage when their result signals failure, and
 * GetErrorMessage returns it later.
 */
using System;
using System.Reflection;
using Lorbenia.Zep.DBridgeNet.Wrapper.Interfaces;
using static Lorbenia.Zep.DBridgeNet.Wrapper.DSigXadesExtender.AsicFactoryLib;



namespace Lorbenia.Zep.DBridgeNet.Wrapper.Invokers
{
    internal class AsicFactoryComInvoker : IAsicFactoryLib
    {
        /// <summary>
        /// Only Initialize clears this. The other calls write it only on failure, so after a
        /// successful call it may still hold an older message.
        /// </summary>
        string errorMessage = string.Empty;

        /// <summary>
        /// COM type and instance used by every late-bound call except GetVersion. Both are null
        /// until an Initialize gets past type lookup and creation, and calls made before that fail
        /// with a null reference.
        /// </summary>
        Type typeAsicFac;
        object activator;
        

        public string GetErrorMessage()
        {
            return errorMessage;
        }

        /// <summary>
        /// Passing true to GetTypeFromProgID makes an unregistered ProgID throw, which lands in the
        /// catch. Each call builds a new instance and replaces the previous one.
        /// </summary>
        public void Initialize(string appIdentification)
        {
            try
            {
                errorMessage = string.Empty;
                typeAsicFac = Type.GetTypeFromProgID("DTC.AsicFactory", true);
                activator = Activator.CreateInstance(typeAsicFac);
                object[] args;
                

                args = new object[] { appIdentification };
                typeAsicFac.InvokeMember("Initialize", BindingFlags.InvokeMethod, null, activator, args);

                // The COM Initialize returns nothing, so success is read back from IsInitialized.
                // On false, the component's own message is copied.
                if (!(bool)typeAsicFac.InvokeMember("IsInitialized", BindingFlags.InvokeMethod, null, activator, null))
                {
                    errorMessage = getErrorMessage();
                }
            }
            catch
            {
                // Any exception from lookup, creation or either call is replaced by this fixed
                // text, so the component's own message is lost here.
                errorMessage = "AsicFactoryComInvoker.Initialize1: AsicFactory is not available.";
            }
        }

        /// <summary>
        /// Same steps as the one-argument overload, with asicB64 added as a second COM argument.
        /// Only the tag in the failure text differs.
        /// </summary>
        public void Initialize(string appIdentification, string asicB64)
        {
            try
            {
                errorMessage = string.Empty;
                typeAsicFac = Type.GetTypeFromProgID("DTC.AsicFactory", true);
                activator = Activator.CreateInstance(typeAsicFac);
                object[] args;
                

                args = new object[] { appIdentification, asicB64 };
                typeAsicFac.InvokeMember("Initialize", BindingFlags.InvokeMethod, null, activator, args);

                if (!(bool)typeAsicFac.InvokeMember("IsInitialized", BindingFlags.InvokeMethod, null, activator, null))
                {
                    errorMessage = getErrorMessage();
                }
            }
            catch
            {
                errorMessage = "AsicFactoryComInvoker.Initialize2: AsicFactory is not available.";
            }
        }

        /// <summary>
        /// Adds fileName as a third COM argument. The flow is otherwise identical, with its own tag
        /// in the failure text.
        /// </summary>
        public void Initialize(string appIdentification, string asicB64, string fileName)
        {
            try
            {
                errorMessage = string.Empty;
                typeAsicFac = Type.GetTypeFromProgID("DTC.AsicFactory", true);
                activator = Activator.CreateInstance(typeAsicFac);
                object[] args;
                

                args = new object[] { appIdentification, asicB64, fileName };
                typeAsicFac.InvokeMember("Initialize", BindingFlags.InvokeMethod, null, activator, args);

                if (!(bool)typeAsicFac.InvokeMember("IsInitialized", BindingFlags.InvokeMethod, null, activator, null))
                {
                    errorMessage = getErrorMessage();
                }
            }
            catch
            {
                errorMessage = "AsicFactoryComInvoker.Initialize3: AsicFactory is not available.";
            }
        }

        /// <summary>
        /// ErrorMessage is read as a property, hence GetProperty rather than InvokeMethod. It needs
        /// the fields set by Initialize.
        /// </summary>
        private string getErrorMessage()
        {
            return typeAsicFac.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, activator, null).ToString();
        }


        public string GetInfo(int type)
        {
            object[] args = new object[] { type };
            // `as string` turns a non-string reply into null, and the whitespace check counts that
            // as failure, just as it does an empty reply. The value is returned either way.
            string info = typeAsicFac.InvokeMember("GetInfo", BindingFlags.InvokeMethod, null, activator, args) as string;

            if (String.IsNullOrWhiteSpace(info))
            {
                errorMessage = getErrorMessage();
            }

            return info;
        }

        public int CheckContainer()
        {
            // Zero is success. Any other code copies the component's message and is returned
            // unchanged.
            int result = (int)typeAsicFac.InvokeMember("CheckContainer", BindingFlags.InvokeMethod, null, activator, null);

            if (result != 0)
            {
                errorMessage = getErrorMessage();
            }

            return result;
        }

        public bool IsInitialized()
        {
            return (bool)typeAsicFac.InvokeMember("IsInitialized", BindingFlags.InvokeMethod, null, activator, null);
        }

        public int JoinContainers(string asicAB64, string asicBB64, out string joinedAsicB64)
        {
            int returnValue;
            // The trailing null is the slot for the joined result: InvokeMember writes
            // by-reference COM arguments, marked in the modifier, back into the args array.
            object[] args = new object[] { asicAB64, asicBB64, null };
            ParameterModifier byRef = new ParameterModifier(3);
            byRef[2] = true;

            // One modifier entry covers all three arguments, and only the third is flagged as
            // by-reference.
            returnValue = (int)typeAsicFac.InvokeMember("JoinContainers", BindingFlags.InvokeMethod, null, activator, args, new[] { byRef }, null, null);

            if (returnValue == 0)
            {
                // On success the joined container is read from the last slot. On failure the out
                // value is an empty string here, while both DLauncher invokers give null.
                joinedAsicB64 = args[args.Length - 1] as string;
            }
            else
            {
                errorMessage = getErrorMessage();
                joinedAsicB64 = "";
            }

            return returnValue;
        }

        /// <summary>
        /// This has the same name and empty parameter list as object.GetType. On a reference typed
        /// as this class it hides that method and returns the container kind instead.
        /// </summary>
        public AsicType GetType()
        {
            int typeInt = (int)typeAsicFac.InvokeMember("GetType", BindingFlags.InvokeMethod, null, activator, null);

            // Maps the component's codes 0 to 4 onto AsicType. Any other code, for example 7,
            // falls to default and comes back as Unknown, the same as 0.
            switch (typeInt)
            {
                case 0:
                    return AsicType.Unknown;
                case 1:
                    return AsicType.ASiC_S_CMS;
                case 2:
                    return AsicType.ASiC_E_CMS;
                case 3:
                    return AsicType.ASiC_S_XAdES;
                case 4:
                    return AsicType.ASiC_E_XAdES;
                default:
                    return AsicType.Unknown;
            }
        }


        /// <summary>
        /// Works without Initialize because it creates its own instance in locals that shadow the
        /// fields, leaving the main instance untouched. Unlike Initialize, it lets lookup or
        /// creation errors propagate.
        /// </summary>
        public string GetVersion()
        {
            Type typeAsicFac = Type.GetTypeFromProgID("DTC.AsicFactory", true);
            object activator = Activator.CreateInstance(typeAsicFac);
            string version;


            version = typeAsicFac.InvokeMember("GetVersion", BindingFlags.InvokeMethod, null, activator, null) as string;
            if (String.IsNullOrWhiteSpace(version))
            {
                errorMessage = typeAsicFac.InvokeMember("ErrorMessage", BindingFlags.GetProperty, null, activator, null).ToString();
            }

            return version;
        }
    } 
}
