using UnityEngine;
using System.Collections;

/// <summary>
/// Cycles the object through positions in order, one LeanTween move per interval, and loops
/// forever.
/// </summary>
public class animatepopup : MonoBehaviour {
	
	public Vector3[] positions;
	private int index;
	public float interval;
	
		// Use this for initialization
	void Start () {
	
		StartCoroutine(Animateflare());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
     IEnumerator Animateflare(){
		while(true){
		// The modulo wraps index; an empty array divides by zero. index keeps growing, but
		// overflow is far off.
		LeanTween.moveLocal(this.gameObject,positions[index%positions.Length],interval);
		yield return new WaitForSeconds(interval);
		index+=1;
		}
		
	}
}
