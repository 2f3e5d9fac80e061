using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down and shows the whole seconds left.
/// </summary>
public class TimeController : MonoBehaviour
{
    public float timer;
    public Text timeText;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Nothing clamps the timer, so it keeps dropping below zero and the text shows negative
        // values.
        timer -= Time.deltaTime;
        // "f0" rounds, so 4.6 seconds left shows as "TIME:5".
        timeText.text = "TIME:" + timer.ToString("f0");

    }
}
