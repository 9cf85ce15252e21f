/*
 * Logs a loss when an AI-tagged collider enters the trigger, and a win for a Player-tagged one.
 */
using System;
using UnityEngine;

[Serializable]
public class Finish_Script : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.collider.tag == "AI")
		{
			Debug.Log("You Lose the Game");
		}
		if (other.collider.tag == "Player")
		{
			Debug.Log("You Win the Game");
		}
	}
}
