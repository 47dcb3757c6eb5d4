// Stand-in for the UnityEngine.SocialPlatforms namespace (Unity engine), written for this build; not Unity's code.
// src/ only imports the namespace; one of its interfaces is declared, empty, so that the namespace exists.
namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
    }
}
