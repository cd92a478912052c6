// Stand-in for vendor namespaces that src/ only imports (TextMesh Pro, DOTween, Unity networking/event system/assertions).
namespace TMPro { internal static class NamespaceMarker {} }
namespace DG.Tweening { internal static class NamespaceMarker {} }
namespace DG.Tweening.Core { internal static class NamespaceMarker {} }
namespace DG.Tweening.Plugins.Options { internal static class NamespaceMarker {} }
namespace UnityEngine.Networking { internal static class NamespaceMarker {} }
namespace UnityEngine.EventSystems { internal static class NamespaceMarker {} }
namespace UnityEngine.Assertions { internal static class NamespaceMarker {} }
