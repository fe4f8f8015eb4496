// Namespaces the scripts name with `using` and nothing of theirs is used; no served package holds them.
namespace JsonFx.Json { }
namespace Holoville.HOTween { }
namespace CustomDataType { }
