/*
 * Shows a shot gizmo while the linked ball's accumulated time lies strictly inside visibleRange,
 * tinting it through a chain of color tweens, and keeps it hidden for CPU players.
 */
using UnityEngine;

public class GizmoController : MonoBehaviour {

	public BallController ballController;
	public GameObject gizmoGeometry;
    public RangeFloat visibleRange;

	public SG_TweenColor colorTweener;

	private float accumulatedTime;
	
	void Awake () {
        // CPU players never see the gizmo, and setGizmoEnabled skips them, so this hide lasts for
        // the whole game.
        gizmoGeometry.SetActive(ballController.playerData.playerType != PLAYERTYPE.CPU);
	}
	
	// Update is called once per frame
	void Update () {
		accumulatedTime = ballController.accumulatedTime;

        if (accumulatedTime > visibleRange.min && accumulatedTime < visibleRange.max)
        {
			setGizmoEnabled(true);
			colorTweener.updateColor(accumulatedTime);
		}
		else
		{
			setGizmoEnabled(false);
		}
	}

	private void setGizmoEnabled(bool enabled)
	{
        // In CPU mode is hidden
        if (ballController.playerData.playerType != PLAYERTYPE.CPU)
        {
            gizmoGeometry.SetActive(enabled);
        }
	}

	public bool isActive()
	{
		return gizmoGeometry.activeInHierarchy;
	}

	public void disable()
	{
		// Turning off the component stops Update, so the gizmo stays hidden instead of being shown
		// again next frame.
		this.enabled = false;
		setGizmoEnabled(false);
	}

}
