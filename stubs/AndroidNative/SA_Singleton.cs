// Stand-in for the Android native plug-in: SA_Singleton, a component singleton made on first use.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T mInstance;

	// Created on its own object, kept across scenes (gone after Engine.Reset, then made anew).
	public static T instance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<T>();
			}
			return mInstance;
		}
	}
}
