/*
 * Each physics step reads the saved transformation energy and fills the bar by energy / 100, so 50
 * gives half. Effect shows only once energy reaches 100 or more.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

		[Serializable]
		public class TransformationBar : MonoBehaviour
		{
			public TransformationBar()
			{
			}

			public virtual void FixedUpdate()
			{
				this.transformEnergia = PlayerPrefs.GetFloat("TransformEnergia");
				bar.fillAmount = transformEnergia / 100;
				if (this.transformEnergia < (float)100)
				{
					this.Effect.active = false;
				}
				else
				{
					this.Effect.active = true;
				}
			}

			public virtual void Main()
			{
			}

			public float transformEnergia;

			public Image bar;

			public GameObject Effect;
		}
