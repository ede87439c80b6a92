using System.Collections.Generic;
using Force.DeepCloner;

namespace EVRALIX
{
    /// <summary>
    /// Deep copies of objects, arrays and lists (every object they reach is copied once), handed on
    /// to the DeepCloner package.
    /// </summary>
    public static class DeepCopyByExpressionTrees
    {
        /// <summary>
        /// A deep copy of the object. Objects already copied, keyed by original in copiedReferences,
        /// are reused in place of a new copy.
        /// </summary>
        public static T DeepClone<T>(this T original, Dictionary<object, object> copiedReferences = null)
        {
            if (original == null) return original;
            if (copiedReferences != null && copiedReferences.TryGetValue(original, out object copied)) return (T)copied;
            T copy = DeepClonerExtensions.DeepClone(original);
            if (copiedReferences != null) copiedReferences[original] = copy;
            return copy;
        }
    }
}
