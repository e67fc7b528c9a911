/*
 * Counts timerended down by frame time while the shared starttime flag is set, and shows the
 * rounded value unless collision.hide is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Timer : MonoBehaviour
{
	public static bool starttime;

	public float timerended = 120;
	public Text timeshow;

	public GUIStyle style;
	public Font font;

	public static bool stop = true;

	public virtual void Update()
	{
		if (starttime == true)
		{
			timerended -= Time.deltaTime;
		}

		// On reaching zero, stop turns false and counting halts with the value parked at 1.
		if (!(timerended > 0))
		{
			stop = false;
			timerended = 1;
			starttime = false;
		}
		else
		{
			stop = true;
		}

		if (!collision.hide)
		{
			timeshow.text = "Time: " + timerended.ToString("0");
		}
	}
	public virtual void Start()
	{
		style.normal.textColor = Color.red;
		style.fontSize = 80;
		style.fontStyle = FontStyle.BoldAndItalic;
	}
}
