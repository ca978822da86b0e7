// What the game scene's managers hold of the world (player/Scenes.cs, World()): the character pool's parent of the
// characters it creates is the world's list of characters, where the roster and the lists find them.
using UnityEngine;

public static partial class Scenes
{
    static partial void WorldScene(GameObject managersRoot, GameObject world)
        => Get<CharacterPoolManager>(managersRoot, "CharacterPoolManager").ParentPJs = world.transform.Find("listePersostranform").gameObject;
}
