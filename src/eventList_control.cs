using UnityEngine;

/// <summary>
/// One recorded runner move: the meter it happened at and what happened. MGEventListControl is its
/// network form, with the event as an int.
/// </summary>
public class eventList_control {

	public float meter;
	public eventList eventType;

	public eventList_control(float meter, eventList type){
		this.meter = meter;
		this.eventType = type;
	}
}
