/*
 * Holds one private static value, 1.2, and nothing else.
 */
using UnityEngine;

public class AMenu : MonoBehaviour
{
    private static float k = 1.2f;
}
