// Stand-in of the AutoCAD .NET API: one placeholder type in each AutoCAD namespace the plug-in imports
// but uses nothing from, so that its `using` lines compile. Not Autodesk's code.
namespace Autodesk.AutoCAD.Colors { internal static class ColorsNamespacePlaceholder { } }
namespace Autodesk.AutoCAD.Windows.Data { internal static class WindowsDataNamespacePlaceholder { } }
namespace Autodesk.AutoCAD.GraphicsInterface { internal static class GraphicsInterfaceNamespacePlaceholder { } }
namespace Autodesk.AutoCAD.DatabaseServices.Filters { internal static class FiltersNamespacePlaceholder { } }
