// Stand-in for the asset-store packages and Unity modules that src/ names only in `using` lines it never uses:
// a namespace each, holding only an internal marker type so that it exists in the assembly (plus `GraphicsBuffer`, the type a dead `using static` line names).
namespace I2.Loc { internal static class NamespaceMarker { } }
namespace cakeslice { internal static class NamespaceMarker { } }
namespace SkyFoxDigital { internal static class NamespaceMarker { } }
namespace SimpleJSON { internal static class NamespaceMarker { } }
namespace TinyJson { internal static class NamespaceMarker { } }
namespace PathologicalGames { internal static class NamespaceMarker { } }
namespace PROGRESSION.DATA { internal static class NamespaceMarker { } }
namespace MoreMountains.Tools { internal static class NamespaceMarker { } }
namespace Michsky.UI.ModernUIPack { internal static class NamespaceMarker { } }
namespace Michsky.UI.Dark { internal static class NamespaceMarker { } }
namespace LocalizationBrKey { internal static class NamespaceMarker { } }
namespace Leguar.TotalJSON { internal static class NamespaceMarker { } }
namespace Lean.Transition { internal static class NamespaceMarker { } }
namespace Ink.Parsed { internal static class NamespaceMarker { } }
namespace Unity.Jobs { internal static class NamespaceMarker { } }
namespace UnityEngine.Rendering { internal static class NamespaceMarker { } }
namespace UnityEngine.Networking { internal static class NamespaceMarker { } }
namespace UnityEngine.Serialization { internal static class NamespaceMarker { } }
namespace UnityEngine.Assertions { internal static class NamespaceMarker { } }
namespace UnityEngine.Profiling { internal static class NamespaceMarker { } }
namespace UnityEngine.U2D { internal static class NamespaceMarker { } }
namespace UnityEngine.Audio { internal static class NamespaceMarker { } }
namespace UnityEngine.SocialPlatforms.Impl { internal static class NamespaceMarker { } }
namespace UnityEngine.AddressableAssets.Initialization { internal static class NamespaceMarker { } }
namespace UnityEngine
{
    /// <summary>Named only in a dead `using static`.</summary>
    public sealed class GraphicsBuffer { }
}
