/*
 * Calls named methods of one application id through a DBridgeClient synchronously, turning
 * failures into a stored message and a fallback result instead of an exception. Every overload
 * ends in InvokeMethod<T>, which clears the error text first, so GetErrorMessage reports only the
 * latest call. After Finalize, calls fail into the catch path.
 */
using Lorbenia.Zep.DBridge2Net;
using Lorbenia.Zep.DBridge2Net.Impl;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Utils {
    public class DLauncher2InvokerBase {

        protected DBridgeClient invoker;

        private string appId;
        private string errorMessage = string.Empty;


        public DLauncher2InvokerBase(DBridgeClient invoker, string appId) {
            this.invoker = invoker;
            this.appId = appId;
        }

        public void Finalize() {
            invoker.Close();
            invoker = null;
            errorMessage = string.Empty;
        }

        public void InvokeMethod(string methodName, params object[] parameters) {
            InvokeMethod<object>(methodName, parameters);
        }

        public void InvokeMethod(String methodName) {
            InvokeMethod<object>(methodName);
        }

        public T InvokeMethod<T>(string methodName) {
            return InvokeMethod<T>(methodName, null);
        }

        public T InvokeMethod<T>(String methodName, params Object[] parameters) {
            // The single-argument overloads pass null, which becomes an empty argument list here.
            if(parameters == null) {
                parameters = new Object[0];
            }
            errorMessage = string.Empty;
            try {
                // Result wraps failures from Invoke in an AggregateException, so they land in the
                // first catch.
                return Task.Run<T>(() => {
                    return invoker.Invoke<T>(appId, methodName, new List<Object>(parameters));
                }).Result;
            } catch(AggregateException e) {
                // This short message is replaced by the full exception text below when the error
                // code does not fit T.
                errorMessage = e.InnerException.Message;
                // The component's error code is the result only where it fits T (int, object).
                if(e.InnerException is AppException && ((AppException)e.InnerException).GetCode() is T) {
                    return (T)(Object)((AppException)e.InnerException).GetCode();
                } else {
                    errorMessage = "DLauncher2InvokerBase.InvokeMethod 1: " + e.InnerException.ToString();
                    // This holds only when T is int, so an int result falls back to -206, while
                    // other types get their default.
                    if(default(T) is Int32) {
                        return (T)(Object)(-206);
                    } else {
                        return default(T);
                    }
                }
            } catch(Exception e) {
                errorMessage = "DLauncher2InvokerBase.InvokeMethod 2: " + e.ToString();
                if(default(T) is Int32) {
                    return (T)(Object)(-206);
                } else {
                    return default(T);
                }
            }
        }

        /// <summary>
        /// This is empty after a successful call or after Finalize.
        /// </summary>
        public string GetErrorMessage() {
            return errorMessage;
        }
    }
}
