/*
 * Serializable copy of a transform's world position, world Euler angles and local scale, read from
 * one Transform and written back onto another, such as a newly created object.
 */
using UnityEngine;
using System;

namespace DRADEVO.Game.ObjectEditors
{
	[System.Serializable]
	public class TransformData
	{
		public Vector3 position;
		public Vector3 angles;
		public Vector3 scale;

		public void FromTransform( Transform transform)
		{
			this.position = transform.position;
			this.angles = transform.eulerAngles;
			this.scale = transform.localScale;
		}
		
		public void ToTransform( Transform transform)
		{
			transform.position = this.position;
			transform.eulerAngles = this.angles;
			transform.localScale = this.scale;
		}
	}
}
