/*
 * Scene marker component that stores one LevelParams, cameFromLevel, for other code to read.
 */
using UnityEngine;

public class CharacterSpawnPoint : MonoBehaviour
{
    public LevelParams cameFromLevel;
}
