/*
 * Declares the attribute type that C# extension methods, such as those in AppCapExtensions, are
 * marked with.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Assembly | AttributeTargets.Class)]
    public sealed class ExtensionAttribute : Attribute
    {
    }
}
