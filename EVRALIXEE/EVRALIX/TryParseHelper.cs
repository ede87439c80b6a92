/*
 * Calls the static TryParse(string, out T) of a struct type T through a delegate bound once per T
 * and cached in _Fn; a T without such a method makes CreateDelegate throw.
 */
using System;
using System.Linq.Expressions;

namespace EVRALIX
{
    public static class TryParseHelper<T> where T : struct
    {
        private delegate bool dTryParse(string str, out T result);

        static dTryParse _Fn = null;

        public static bool TryParse(String value, out T result)
        {
            return GetMethodOfTryParse().Invoke(value, out result);
        }

        public static bool TryParse(String value)
        {
            T result;
            return TryParse(value, out result);
        }
        
        private static dTryParse GetMethodOfTryParse()
        {
            return _Fn ?? (_Fn = Delegate.CreateDelegate(typeof(dTryParse), typeof(T), "TryParse") as dTryParse);
        }
    }
}
