/*
 * Freezes a racer whose collider enters this trigger and saves LapTimer.totTime under a
 * PlayerPrefs key for that racer.
 */
using System;
using UnityEngine;

[Serializable]
public class FinishLineB : MonoBehaviour
{
	public FinishLineB()
	{
	}

	// Use this for initialization
	public virtual void Start()
	{
	}

	// Update is called once per frame
	public virtual void Update()
	{
	}

	/// <summary>
	/// The tag picks the branch, but the object frozen is whatever GameObject.Find returns for that
	/// name; if Find returns nothing, nothing is frozen or saved.
	/// </summary>
	public virtual void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "John")
		{
			if (GameObject.Find("John"))
			{
				GameObject.Find("John").rigidbody.isKinematic = true;
				// The key is the name plus "Time", so a "Peter" tag writes "PeterTime", and a
				// later entry overwrites it.
				PlayerPrefs.SetInt("JohnTime", LapTimer.totTime);
			}
		}
		else if (obj.gameObject.tag == "Smith")
		{
			if (GameObject.Find("Smith"))
			{
				GameObject.Find("Smith").rigidbody.isKinematic = true;
				PlayerPrefs.SetInt("SmithTime", LapTimer.totTime);
			}
		}
		else if (obj.gameObject.tag == "TomGrooser")
		{
			if (GameObject.Find("TomGrooser"))
			{
				GameObject.Find("TomGrooser").rigidbody.isKinematic = true;
				PlayerPrefs.SetInt("TomGrooserTime", LapTimer.totTime);
			}
		}
		else if (obj.gameObject.tag == "Peter")
		{
			if (GameObject.Find("Peter"))
			{
				GameObject.Find("Peter").rigidbody.isKinematic = true;
				PlayerPrefs.SetInt("PeterTime", LapTimer.totTime);
			}
		}
	}

	public virtual void Main()
	{
	}
}
