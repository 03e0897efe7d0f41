/*
 * Builds the sprite name by appending the artifact's Id to a fixed prefix, so Id 3 gives
 * "shenqi_4_3".
 */
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class ArtifactUIUtil
    {
        public static string GetArtifactSpriteName(ArtifactInfo artiInfo)
        {
            return "shenqi_4_" + artiInfo.Id.ToString();
        } 
    }
}
