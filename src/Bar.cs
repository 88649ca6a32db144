/*
 * Draws a value against a maximum by setting the indicator's x scale to the current-to-max ratio,
 * clamped to 0..1. Update recomputes it every frame, so direct writes to the public pcur or pmax
 * also show.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bar : MonoBehaviour
{
    public int pcur, pmax;
    public Color barColor;

    public GameObject BarIndicator;
    public GameObject BarBack;

    private float fill;

    void Awake()
    {
        BarIndicator.GetComponent<Image>().color = barColor;
    }

    public void SetCurrent(int value)
    {
        if (value < 0)
        {
            pcur = 0;
        }
        else if (value > pmax)
        {
            pcur = pmax;
        }
        else
        {
            pcur = value;
        }

        // For example, pcur 30 and pmax 120 give a fill of 0.25, so the indicator is a quarter of
        // full width.
        fill = (float)pcur / pmax;
        if (fill > 1)
        {
            fill = 1;
        }
        else if (fill < 0)
        {
            fill = 0;
        }
        BarIndicator.transform.localScale = new Vector3(fill, 1f, 1f);

    }

    public void SetMax(int value)
    {
        // Values of zero or less are ignored, and pcur is not re-clamped against the new maximum
        // here.
        if (value > 0)
        {
            pmax = value;
        }
    }



    // Update is called once per frame
    void Update()
    {
        fill = (float)pcur / pmax;
        if (fill > 1)
        {
            fill = 1;
        }
        else if (fill < 0)
        {
            fill = 0;
        }
        BarIndicator.transform.localScale = new Vector3(fill, 1f, 1f);

    }
}
