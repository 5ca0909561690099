/*
 * Every frame, in edit mode too, sets the trail width multiplier to a third of the scale object's
 * local x scale, so 3 gives 1.
 */
using System;
using UnityEngine;

		[Serializable]
		[ExecuteInEditMode]
		public class TrailSize : MonoBehaviour
		{

			public float basesize;
			public GameObject scale;
			public TrailRenderer trail;

			public TrailSize()
			{
			}

			public virtual void Update()
			{
				trail.widthMultiplier = basesize;
				trail.widthMultiplier = scale.transform.localScale.x / 3;
			}

			public virtual void Main()
			{
			}
		}
