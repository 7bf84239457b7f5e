/*
 * A recyclable fire particle: fire sets its texture and direction, moves it forward every frame
 * and shrinks it to zero over recycleTime, then recycles it.
 */
using UnityEngine;
using System.Collections;

public class FireEffectParticleScript : MonoBehaviour {
	public float recycleTime;
	public float movementSpeed;
	public Material currentMaterial;
	public Texture[] fireTextures;

	public void fire(Vector3 angle,int matId){
		// matId must be a valid index into fireTextures.
		currentMaterial.mainTexture=fireTextures[matId];
		transform.eulerAngles = angle;
		StartCoroutine(fireCoroutine());
		// The scale is reset to one because the previous shrink tween leaves a reused object at
		// zero scale.
		transform.localScale=Vector3.one;
		LeanTween.scale(gameObject,Vector3.zero,recycleTime).setOnComplete(OnScaleComplete);
	}

	void OnScaleComplete(){
		this.Recycle();
	}

	IEnumerator fireCoroutine(){
		while(true){
			yield return new WaitForEndOfFrame();
			transform.position += transform.forward*movementSpeed*Time.deltaTime;
			yield return Methods._sync(this);
		}
	}
}
