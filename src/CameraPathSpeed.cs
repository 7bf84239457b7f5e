/*
 * Camera path point carrying a speed, with a setter that keeps it positive.
 */
using UnityEngine;
using System.Xml.Serialization;

public class CameraPathSpeed : CameraPathPoint {

	public float _speed = 1f;
	
 public float speed {
		get {
		
				return _speed;
			
		}
		set {
			
				// A zero or negative value becomes 0.0000001.
				_speed = Mathf.Max(value,0.0000001f);
			
		}
	}
}
