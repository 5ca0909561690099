/*
 * Fills randomizeTeam from its last index down to 1 with entries read from value at random
 * positions. After each pick, it zeroes value at the picked number so later picks that land there
 * read 0. When a pick reads 0, the nested loops reread through nonzero value entries.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class ArcadeRandomizeTeams1 : MonoBehaviour
{
	public int[] value;
	public int[] randomizeTeam;
	public int getv;
	public int go;
	public int[] s;
	public int rnd;
	public int[] equ;
	
	public virtual void Start()
	{
		sh();
	}
	
	public virtual void sh()
	{
		for (int i = randomizeTeam.Length - 1; i > 0; i--)
		{
			Debug.Log(i);
			// Range with int bounds excludes the maximum, so rnd is 1 to 19 and value needs at
			// least 20 entries.
			rnd = UnityEngine.Random.Range(1, 20);
			s[i] = value[rnd];
			if (s[i] == 0)
			{
				equ[i] = i;
				for (int ii = 1; ii < randomizeTeam.Length - 1; ii++)
				{
					if (value[ii] != 0)
					{
						for (int iii = 1; iii < randomizeTeam.Length - 1; iii++)
						{
							if (equ[iii] == iii)
							{
								rnd = value[ii];
								s[i] = value[rnd];
							}
						}
					}
				}
			}
			randomizeTeam[i] = s[i];
			getv = randomizeTeam[i];
			// Clears the entry indexed by the picked content, not by rnd; picking 6 sets value[6]
			// to 0.
			value[getv] = 0;
		}
	}
	
	public virtual void Main()
	{
	}
}
