/*
 * Keeps the camera's X and Z on the object tagged Player each frame and clamps them to the stage
 * limits, leaving Y as it is. The player is looked up by tag only until it is first found.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraMovement : MonoBehaviour
{
	public Vector2 stageLimitsLeftRigth;

	public Vector2 stageLimitsUpDown;

	public GameObject Player;

	/// <summary>
	/// Set to 1 once a player has been found, and after that the tag lookup is not run again.
	/// </summary>
	public int find;

	public virtual void Start()
	{
		find = 0;
	}

	public virtual void Update()
	{
		if (Player == null && find == 0)
		{
			Player = GameObject.FindGameObjectWithTag("Player");
		}
		if (Player)
		{
			find = 1;
			float playerX = Player.transform.position.x;
			Vector3 position = transform.position;
			position.x = playerX;
			transform.position = position;
			float playerZ = Player.transform.position.z;
			position = transform.position;
			position.z = playerZ;
			transform.position = position;
			transform.position = new Vector3(Mathf.Clamp(transform.position.x, stageLimitsLeftRigth.x, stageLimitsLeftRigth.y), transform.position.y, Mathf.Clamp(transform.position.z, stageLimitsUpDown.x, stageLimitsUpDown.y));
		}
	}
}
