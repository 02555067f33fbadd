// Stand-in for the NGUI interface library: UIPopupList, UIToggle and EventDelegate (value-change callbacks).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;
	MonoBehaviour mTarget;
	string mMethodName;

	public EventDelegate(Callback call) { mCallback = call; }

	// As wired in the inspector: a method of a component, called by name.
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	public void Execute()
	{
		if (mCallback != null) mCallback();
		else if (mTarget != null)
			mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(mTarget, null);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate del in list.ToArray()) del.Execute();
	}
}

public class UIPopupList : MonoBehaviour
{
	// The list whose onChange delegates are running.
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mSelected;

	// Choosing an entry: every onChange delegate runs with current set to this list.
	public string value
	{
		get { return mSelected; }
		set
		{
			mSelected = value;
			UIPopupList old = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = old;
		}
	}
}

public class UIToggle : MonoBehaviour
{
	// The toggle whose onChange delegates are running.
	public static UIToggle current;

	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool mIsActive;

	// A change of state runs every onChange delegate with current set to this toggle.
	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (mIsActive == value) return;
			mIsActive = value;
			UIToggle old = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = old;
		}
	}
}
