/*
 * Holds one private dimming constant and has no behaviour of its own.
 */
using UnityEngine;

public class CharacterDieEffect : MonoBehaviour
{
    private const float DIE_SPRITE_COLOR = 0.5f;
}
