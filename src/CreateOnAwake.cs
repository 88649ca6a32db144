/*
 * Snaps its RectTransform's local position back to the origin every frame.
 */
using UnityEngine;

public class CreateOnAwake : MonoBehaviour
{
    void Update()
    {
        GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
    }
}
