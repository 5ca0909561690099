/*
 * Handles menu buttons: Play loads a scene at once and Quit exits. SelectCharacters shows a fade
 * object, restarts its animation from the start, then loads the stored level one second later.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuButtons : MonoBehaviour
{
	public GameObject fadeobj;

	public Animator anim;

	public int level1;

	public virtual void Play(int level)
	{
		Application.LoadLevel(level);
	}

	public virtual void Quit()
	{
		Application.Quit();
	}

	public virtual void SelectCharacters(int level)
	{
		// Invoke cannot pass arguments, so the target level is kept in level1 for
		// SelectCharactersscene to read.
		level1 = level;
		fadeobj.SetActive(true);
		anim.Play("fadeInMove", -1, 0f);
		Invoke(nameof(SelectCharactersscene), 1f);
	}

	public virtual void SelectCharactersscene()
	{
		Application.LoadLevel(level1);
	}

	public virtual void Main()
	{
	}
}
