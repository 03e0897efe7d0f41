// Stand-in for com.alriro.lib.core's ButtonAttribute: marks a parameterless method to be shown as an inspector button.
// Editor-only metadata; nothing reads it at run time.
using System;

namespace com.alriro.lib.core
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class ButtonAttribute : Attribute
    {
    }
}
