/*
 * Camera path point storing a tilt value that defaults to 60.
 */
using UnityEngine;
using System.Xml.Serialization;

public class CameraPathTilt : CameraPathPoint {

	public float tilt = 60;
}
