// Stand-in for NGUI's EventDelegate: a callback kept in the event lists of NGUI components.
using System.Collections.Generic;

public class EventDelegate {
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate(Callback call) {
		mCallback = call;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) {
		foreach (EventDelegate d in list)
			if (d.mCallback != null && d.mCallback.Equals(callback))
				return d;
		EventDelegate ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}

	// Runs a copy of the list, so callbacks may change the list while it runs.
	public static void Execute(List<EventDelegate> list) {
		if (list == null)
			return;
		foreach (EventDelegate d in list.ToArray())
			if (d != null && d.mCallback != null)
				d.mCallback();
	}
}
