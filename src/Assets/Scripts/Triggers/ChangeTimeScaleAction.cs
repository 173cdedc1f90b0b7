using UnityEngine;

/// Sets the time scale to timeScale when on (0 pauses the game) and back to 1 when off.
public class ChangeTimeScaleAction : AbstractAction
{
    public float timeScale = 0f;
    public bool changeGradually = false;
    // how far the time scale moves in a frame when it changes gradually
    public float gradualStep = 0.1f;

    private float targetTimeScale = 1f;
    // while a gradual change has not reached its target
    private bool changing = false;

    public override void TriggerOn()
    {
        ChangeTimeScale(timeScale);
    }

    public override void TriggerOff()
    {
        ChangeTimeScale(1f);
    }

    private void ChangeTimeScale(float newTimeScale)
    {
        targetTimeScale = newTimeScale;
        // A direct change also sets changing to false, so it stops a gradual change that is still
        // running.
        changing = changeGradually;
        if (!changeGradually)
            Time.timeScale = newTimeScale;
    }

    private void Update()
    {
        if (!changing)
            return;
        // MoveTowards lands exactly on the target, so the test below ends the change: from 1 to 0
        // in steps of 0.1 takes 10 frames.
        Time.timeScale = Mathf.MoveTowards(Time.timeScale, targetTimeScale, gradualStep);
        changing = Time.timeScale != targetTimeScale;
    }
}
