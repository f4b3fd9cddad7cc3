// Stand-in of the AutoCAD .NET API (accoremgd), namespace Autodesk.AutoCAD.Runtime:
// the [CommandMethod] attribute and AutoCAD's exception type. Not Autodesk's code; only what the plug-in calls.
namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>Marks a method as an AutoCAD command; the host (acad.exe) registers it under GlobalName.</summary>
    [System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : System.Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
        public string GlobalName { get; private set; }
    }

    /// <summary>The error AutoCAD throws, e.g. when a block name is missing from the BlockTable.</summary>
    public class Exception : System.Exception
    {
        public Exception(string message) : base(message) { }
    }
}
