// Stand-in for the Unity engine (UnityEngine): LayerMask with a fixed layer table.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        // Unity's built-in layers, then the project's own (its GameLayer numbers).
        private static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
            { "gameControl", 8 }, { "player", 9 }, { "monster", 10 }, { "GameUI", 11 }, { "hurtEffect", 12 },
            { "PlayerTrigger", 13 }, { "background", 14 }, { "touchCollider", 15 }, { "environment", 16 },
            { "effect", 17 }, { "terrain", 18 }, { "SkillCamera", 19 }, { "SkillBG", 20 }, { "UIEffect", 21 },
            { "UI_2D_Info", 22 }, { "BossBornCamera", 23 }, { "LightAndTerrainFilter", 24 },
        };

        // -1 for a name that the table lacks.
        public static int NameToLayer(string layerName)
        {
            int layer;
            return layerName != null && s_Layers.TryGetValue(layerName, out layer) ? layer : -1;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer != -1)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }
}
