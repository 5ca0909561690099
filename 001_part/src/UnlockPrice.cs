/*
 * Copies each price string into the button label at the same index, once at Start, starting from
 * index 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class UnlockPrice : MonoBehaviour
{
	public String[] CharPrice;
	public Text[] PriceButton;
	public void Start ()
	{
		
			for (int i = 1; i < this.PriceButton.Length; i++)
			{
				this.PriceButton[i].text = this.CharPrice[i].ToString();
			}
			
	}
}
