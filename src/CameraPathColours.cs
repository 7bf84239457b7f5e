/*
 * Shared colour constants for camera path drawing, each an RGB Color with full alpha.
 */
using UnityEngine;
using System.Xml.Serialization;

public class CameraPathColours {

	public static Color RED     = new Color(0.6f,0f,0f);
	public static Color GREEN   = new Color(0f,0.5f,0f);
	public static Color DARKGREEN = new Color(0f,0.2f,0f);
	public static Color BLUE    = new Color(0f,0f,0.6f);
	public static Color GREY   = new Color(0.6f,0.6f,0.6f);
	public static Color DARKGREY   = new Color(0.2f,0.2f,0.2f);
	/// <summary>
	/// This CYAN leans blue, with 0.3 green and 0.8 blue, rather than equal green and blue.
	/// </summary>
	public static Color CYAN   	= new Color(0f,0.3f,0.8f);
	public static Color PURPLE    		= new Color(0.5f,0.1f,0.5f);
	public static Color MAGENTA    		= new Color(0.8f,0.1f,0.8f);
	public static Color WHITE    		= new Color(1f,1f,1f);
}
