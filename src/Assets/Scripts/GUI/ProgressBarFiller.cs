using UnityEngine;

/// Fills the UIProgressBar of its object, at once or over the next frames.
public class ProgressBarFiller : MonoBehaviour
{
    // how much of the bar fills in a second when it fills gradually
    public float fillSpeed = 1f;

    private float targetValue;

    public void SetValueInstantly(float value)
    {
        targetValue = value;
        GetComponent<UIProgressBar>().Value = value;
    }

    public void SetValueGradually(float value)
    {
        targetValue = value;
    }

    private void Update()
    {
        UIProgressBar bar = GetComponent<UIProgressBar>();
        bar.Value = Mathf.MoveTowards(bar.Value, targetValue, fillSpeed * Time.deltaTime);
    }
}
