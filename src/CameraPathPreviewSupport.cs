/*
 * Reports that camera path preview is supported, with an empty message.
 */
using UnityEngine;
using System.Xml.Serialization;

public class CameraPathPreviewSupport {
	public static bool previewSupported {
		get{
			return true;
		}
	}
		
	public static string previewSupportedText {
		get{
			return string.Empty;
		}
	}
}
