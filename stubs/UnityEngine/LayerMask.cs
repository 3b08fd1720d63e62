// Stand-in for UnityEngine's LayerMask (Unity is not available here): only what src/ uses.
// Unity's built-in layers keep their numbers; a project layer gets the next free number (8 up to 31)
// the first time its name is asked for, as if the project settings listed it.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 },
            { "TransparentFX", 1 },
            { "Ignore Raycast", 2 },
            { "Water", 4 },
            { "UI", 5 },
        };
        private static int nextUserLayer = 8;

        public int value;

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
            {
                return -1;
            }
            int layer;
            if (!layers.TryGetValue(layerName, out layer))
            {
                if (nextUserLayer > 31)
                {
                    return -1;
                }
                layer = nextUserLayer++;
                layers.Add(layerName, layer);
            }
            return layer;
        }

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }
    }
}
