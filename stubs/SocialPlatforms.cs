// Stand-in for the UnityEngine.SocialPlatforms namespace of the Unity engine: the game only names it.
namespace UnityEngine.SocialPlatforms;

internal class SocialPlatform {
}
