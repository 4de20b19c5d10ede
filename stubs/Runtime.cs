// Small working replacements for UnityScript's Array and Boo's RuntimeServices,
// with only what the decompiled scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();
        public void push(params object[] values) => items.AddRange(values);
        public void Sort() => items.Sort(Comparer<object>.Default);
        public object this[int index] => items[index];
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Boo's + on operands of which one is a string: they are joined.
        public static string op_Addition(object left, object right) => string.Concat(left, right);
        public static int UnboxInt32(object value) => System.Convert.ToInt32(value);
    }
}
