/*
 * Loads the scene with the given build index whenever load is called.
 */
using UnityEngine;
using System;

[Serializable]
public class GameOver : MonoBehaviour
{
	public virtual void load (int level)
	{
		Application.LoadLevel (level);
	}
}
