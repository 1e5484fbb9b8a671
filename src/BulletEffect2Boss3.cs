using UnityEngine;

/// <summary>
/// Effect that drifts toward posEnd, covering 20% of the spawn-time offset per second.
/// </summary>
public class BulletEffect2Boss3 : MonoBehaviour
{
    public Vector2 pos;
    public Transform posEnd;
    public float speed;
	// Use this for initialization
	void Start ()
    {
        // Overrides any Inspector value. Example: an offset of (10, 0) moves 2 units per second.
        speed = 0.2f;
        pos = new Vector3(posEnd.position.x-this.transform.position.x, posEnd.position.y - this.transform.position.y);
    }
	
	// Update is called once per frame
	void Update ()
    {
        transform.Translate(pos*speed*Time.deltaTime);
        // Issued every frame, so the removal keeps being scheduled 5 s out.
        Destroy(this.transform.gameObject, 5);
	}
}
