/*
 * Each frame copies the world positions of the two pointAB objects into pointS and passes them to
 * the line renderer, keeping the line stretched between them.
 */
using System;
using UnityEngine;

		[Serializable]
		public class TrailPointToPoint : MonoBehaviour
		{

			public Vector3[] pointS;

			public GameObject[] pointAB;

			public LineRenderer TrailLine;

			public TrailPointToPoint()
			{
			}

			public virtual void Update()
			{
				ref Vector3 position = ref pointS[0];
				position = pointAB[0].transform.position;
				ref Vector3 position2 = ref pointS[1];
				position2 = pointAB[1].transform.position;
				TrailLine.SetPositions(pointS);
			}

			public virtual void Main()
			{
			}
		}
