// Stand-in for the SmartAssembly string runtime, the obfuscator's hidden-string decoder that no
// package registry serves. It decodes nothing: every GetString delegate it hands out returns the
// empty string, so the program's hidden strings stay hidden.
using System;
using System.Reflection;

namespace SmartAssembly.Delegates
{
    public delegate string GetString(int index);
}

namespace SmartAssembly.HouseOfCards
{
    public static class Strings
    {
        /// <summary>
        /// Sets every static GetString field of the given type to a delegate that returns "".
        /// </summary>
        public static void CreateGetStringDelegate(Type type)
        {
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (field.FieldType == typeof(Delegates.GetString))
                    field.SetValue(null, new Delegates.GetString(index => string.Empty));
        }
    }
}
