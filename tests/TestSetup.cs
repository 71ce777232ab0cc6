using System.Reflection;
using Xunit;

// WinForms controls are built in many tests; they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RALTAVEL.Tests
{
    static class TestFields
    {
        // A field of the object under test, public or not.
        internal static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }
    }
}
