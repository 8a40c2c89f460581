// Stand-in for the plugin namespaces that src/ imports but takes nothing from (Prime31's P31 and P31RestKit, Utils, Audience Network's AudienceNetwork.Utility).
namespace P31 { internal static class Placeholder { } }
namespace P31RestKit { internal static class Placeholder { } }
namespace Utils { internal static class Placeholder { } }
namespace AudienceNetwork.Utility { internal static class Placeholder { } }
