/*
 * Editor gizmo drawer that visualizes a VectorStream3 path. For each stored point it can draw a
 * sphere and a line to the next point, coloured plainly or by a gradient along the path. It can
 * also draw a second look-at stream and direction lines between matching indices. An optional test
 * sphere shows the sampled position at the process value. Points are placed relative to the object
 * either by adding its position or by switching Gizmos.matrix to its local-to-world transform.
 */
using System;
using UnityEngine;
using Unity.Mathematics;

namespace NORDEVEX
{
	public class VectorStream3Debugger : MonoBehaviour
	{
		[SerializeField]
		private VectorStream3 _vectorStream3;

		[SerializeField]
		private Gradient gradient;

		[SerializeField]
		private bool testRotation;

		[SerializeField]
		private VectorStream3 _vectorStream3LookAt;

		[SerializeField]
		private bool pointTest;

		private void OnDrawGizmos()
		{
			if(_vectorStream3 == null)
			{
				return;
			}

			if(pointTest)
			{
				// The test point uses Sample, so process is read as a 0 to 1 position along the
				// whole stream.
				Gizmos.color = colorPointTest;

				float3 pointTst  = _vectorStream3.Sample(process);

				if(!relativeRotation)
				{
					float3 p  =transform.position;
					pointTst += p;
				}
				else
				{
					// The matrix set here stays set for the loop below and affects later draws
					// too.
					Gizmos.matrix = transform.localToWorldMatrix;
				}

				Gizmos.DrawSphere(pointTst, radiusTestPoint);
			}

			int count = _vectorStream3.stream.Length;
			for(int i = 0; i < count; i++)
			{
				float3? lookAtPoint = null;
				float3? lookAtPointNext = null;

				// The look-at stream is indexed with the main stream's indices, so it needs at
				// least as many points as the main stream.
				if(testRotation && _vectorStream3LookAt != null)
				{
					lookAtPoint = _vectorStream3LookAt.stream[i];
					lookAtPointNext = _vectorStream3LookAt.stream[math.clamp(i + 1, 0, count - 1)];
				}

				float3 stream = _vectorStream3.stream[i];
				// For the last point the next index clamps back to itself, so the final line has
				// zero length.
				float3 streamNext = _vectorStream3.stream[math.clamp(i + 1, 0, count - 1)];

				if(relative)
				{

					if(!relativeRotation)
					{
						// Only the position is added on this branch, so the object's rotation and
						// scale are ignored.
						float3 p  =transform.position;
						stream += p;
						streamNext += p;

						if(testRotation && _vectorStream3LookAt != null)
						{
							lookAtPoint += p;
							lookAtPointNext +=p;
						}
					}
					else
					{
						Gizmos.matrix = transform.localToWorldMatrix;
					}
				}

				if(drawPoint)
				{
					Gizmos.color = pointColor;

					Gizmos.DrawSphere(stream, radiusPoint);

					if(lookAtPoint.HasValue)
					{
						Gizmos.DrawSphere(lookAtPoint.Value, radiusPoint);
					}
				}

				if(drawLine)
				{
					if(!useGradientLine)
					{
						Gizmos.color = lineColor;
					}
					else
					{
						// The gradient position runs from 0 at the first point to 1 at the last.
						Gizmos.color = gradient.Evaluate(i * 1f / (count - 1f));
					}

					Gizmos.DrawLine(stream, streamNext);
				

					if(lookAtPoint.HasValue)
					{
						Gizmos.DrawLine(lookAtPoint.Value, lookAtPointNext.Value);
					}
				}

				// Draws the link from each path point to its matching look-at point, showing the
				// facing direction at that step.
				if(lookAtPoint.HasValue)
				{
					Gizmos.color = directionColor;
					Gizmos.DrawLine(stream, lookAtPoint.Value);
				}
			}
		}

		[SerializeField]
		private bool relative = true;

		[SerializeField]
		private bool relativeRotation = true;

		[SerializeField]
		private bool drawPoint = true;

		[SerializeField]
		private Color pointColor = Color.black;

		[SerializeField, Range(0f, 0.05f)]
		private float radiusPoint = 0.015f ;

		[SerializeField]
		private bool drawLine = true;

		[SerializeField]
		private bool useGradientLine = true;
		
		[SerializeField]
		private Color lineColor = Color.red;

		[SerializeField]
		private Color directionColor = Color.red;

		[SerializeField, Range(0f, 0.05f)]
		private float radiusTestPoint = 0.015f ;

		[SerializeField]
		private Color colorPointTest = Color.cyan;

		[SerializeField, Range(0f, 1f)]
		private float process;
	}
}
