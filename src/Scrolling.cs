/*
 * Moves the target vertically with the scrollbar by subtracting value times down from its start
 * position, so 0.5 with the default 1000 lowers it 500 units.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Scrolling : MonoBehaviour
{
    Vector3 startPosition;
    public GameObject target;
    public Scrollbar bar;
    public int down = 1000;

    private void Awake()
    {
       startPosition = target.transform.localPosition;
    }

    public void Scroll()
    {
        target.transform.localPosition = startPosition + new Vector3(0, -bar.value * down, 0);
    }
}
