/*
 * Shows one entry of blocos at a time: Start activates the first, and LeftButton and RightButton
 * hide the current entry and show its neighbour, wrapping around at either end.
 */
using System;
using UnityEngine;

[Serializable]
public class BlococharsChange : MonoBehaviour
{
	public int Bloco;
	public GameObject[] blocos;
	public int currentBloco;

	public virtual void Start()
	{
		currentBloco = 0;
		blocos[currentBloco].active=true;
	}

	public virtual void LeftButton()
	{
		blocos[currentBloco].active=false;
		Bloco -= 1;
		if(Bloco < 0)
		{
			// With three entries, stepping left from 0 gives -1, which wraps to 2.
			Bloco = (blocos == null) ? 0 : blocos.Length - 1;
		}
		currentBloco = Bloco;
		blocos[(int)Bloco].active=true;
	}

	public virtual void RightButton()
	{
		blocos[currentBloco].active=false;
		Bloco += 1;
		if(Bloco > ((blocos == null) ? 0 : blocos.Length - 1))
		{
			Bloco = 0;
		}
		currentBloco = Bloco;
		blocos[(int)Bloco].active=true;
	}

	public virtual void FixedUpdate()
	{
	}
}
