/*
 * Enables the course object whose index was saved under ArcadeCourseNivel and leaves the others in
 * their scene state.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class ArcadeNew : MonoBehaviour
{
	public int nivel;

	public GameObject[] Courses;

	public virtual void Start()
	{
		nivel = PlayerPrefs.GetInt("ArcadeCourseNivel");
		Courses[nivel].active = true;
	}

	public virtual void Main()
	{
	}
}
