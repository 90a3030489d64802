/*
 * Each frame after Start, casts a 2D ray from _pointcheckleft along its local down direction and
 * draws that ray in red.
 */
using UnityEngine;

public class RayCheckpsition : MonoBehaviour
{

	public Transform _pointcheckleft;
	
	bool startcheck;
	bool check;
    // Use this for initialization
    void Start()
	{
        startcheck = true;
    }

    // Update is called once per frame
    void Update()
	{
        if (startcheck)
        {
            Check();
        }
    }
	void Check()
	{
		 // Scaling by 3 only changes the length drawn by DrawRay, because Raycast without a
		 // distance argument searches without limit.
		 Vector2 direction = this._pointcheckleft.transform.TransformDirection(Vector2.down)*3f;
		
		RaycastHit2D hit = Physics2D.Raycast(new Vector2(_pointcheckleft.position.x, _pointcheckleft.position.y), direction);
		
		Debug.DrawRay(new Vector2(_pointcheckleft.position.x, _pointcheckleft.position.y), direction, Color.red);
        if (hit.collider != null && !hit.collider.isTrigger)
        {
        }
	    
    }
	
}
