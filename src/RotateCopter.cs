/*
 * Spins the object on each physics step about the axis chosen by Direction. When isFirstAidBag is
 * set, LeanTween also scales it back and forth between its start size and 1.3 times that, half a
 * second per leg.
 */
using UnityEngine;

public class RotateCopter : MonoBehaviour {
    
    private float AnimationScale = 1.3f;
    private float AnimationSpeed = .5f;

    public enum Directions { UP, DOWN, LEFT, RIGHT, FORWARD, BACK, ALL };

	public Directions Direction;

	public float rotateSpeed = 2;

    public bool isFirstAidBag = false;
	
	void Start () 
	{
        if (isFirstAidBag)
        {
            LeanTween.scale(gameObject, gameObject.transform.localScale * AnimationScale, AnimationSpeed).setLoopPingPong();
        }
	}
	
	void FixedUpdate(){
		// Each step multiplies in a turn of 100 * rotateSpeed degrees on a local axis, so the
		// default 2 gives 200 degrees per step. DOWN, LEFT and BACK are the reverse axes of UP,
		// RIGHT and FORWARD, and ALL uses the diagonal Vector3.one.
		if(Direction == Directions.UP)
			transform.localRotation *= Quaternion.AngleAxis (100 * rotateSpeed, Vector3.up);
		else if(Direction == Directions.DOWN)
			transform.localRotation *= Quaternion.AngleAxis (100 * rotateSpeed, Vector3.down);
		else if(Direction == Directions.LEFT)
			transform.localRotation *= Quaternion.AngleAxis (100 * rotateSpeed, Vector3.left);
		else if(Direction == Directions.RIGHT)
			transform.localRotation *= Quaternion.AngleAxis (100 * rotateSpeed, Vector3.right);
		else if(Direction == Directions.FORWARD)
			transform.localRotation *= Quaternion.AngleAxis (100 * rotateSpeed, Vector3.forward);
		else if(Direction == Directions.BACK)
			transform.localRotation *= Quaternion.AngleAxis (100 * rotateSpeed, Vector3.back);
		else if(Direction == Directions.ALL)
			transform.localRotation *= Quaternion.AngleAxis (100 * rotateSpeed, Vector3.one);
	}
}
