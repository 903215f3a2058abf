// Stand-in for Unity's engine: namespaces the game imports without using any of their types.
namespace UnityEngine.SocialPlatforms { }
namespace UnityEngine.Serialization { }
