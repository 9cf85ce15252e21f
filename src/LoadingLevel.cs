/*
 * Starts loading the "PlayGame" scene asynchronously as soon as this object starts.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingLevel : MonoBehaviour
{
    public GUIText txt;

    public virtual void Start()
    {
        Application.LoadLevelAsync("PlayGame");
    }

    public virtual void Main()
    {
    }
}
