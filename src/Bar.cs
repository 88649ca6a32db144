using UnityEngine;
using UnityEngine.UI;

public class Bar : MonoBehaviour
{
    public int pcur, pmax;
    public Color barColor;

    public GameObject BarIndicator;
    public GameObject BarBack;

    private float dx;

    void Awake()
    {
        BarIndicator.GetComponent<Image>().color = barColor;
    }

    /// <summary>
    /// Clamps input to 0..pmax before scaling. With pmax 100, 150 gives a full bar and -5 an empty
    /// one.
    /// </summary>
    public void SetCurrent(int a)
    {
        if (a < 0)
        {
            pcur = 0;
        }
        else if (a > pmax)
        {
            pcur = pmax;
        }
        else
        {
            pcur = a;
        }

        dx = (float)pcur / pmax;
        if (dx > 1)
        {
            dx = 1;
        }
        else if (dx < 0)
        {
            dx = 0;
        }
        BarIndicator.transform.localScale = new Vector3(dx, 1f, 1f);

    }

    /// <summary>
    /// Zero or negative values are ignored so the ratio keeps a positive divisor.
    /// </summary>
    public void SetMax(int a)
    {
        if (a > 0)
        {
            pmax = a;
        }
    }



    // Update is called once per frame
    void Update()
    {
        // Recomputed each frame so direct writes to pcur show too, and clamped because those
        // writes skip SetCurrent.
        dx = (float)pcur / pmax;
        if (dx > 1)
        {
            dx = 1;
        }
        else if (dx < 0)
        {
            dx = 0;
        }
        BarIndicator.transform.localScale = new Vector3(dx, 1f, 1f);

    }
}
