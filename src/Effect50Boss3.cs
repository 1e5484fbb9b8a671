using UnityEngine;

/// <summary>
/// Short effect that moves toward posEnd at the full spawn-time offset per second and lasts under a
/// second.
/// </summary>
public class Effect50Boss3 : MonoBehaviour
{
    public Vector2 pos;
    public Transform posEnd;
    public float speed;
    // Use this for initialization
    void Start()
    {
        // Overrides any Inspector value; an offset of (3, 0) moves 3 units per second.
        speed = 1f;
        pos = new Vector2(posEnd.position.x - this.transform.position.x, posEnd.position.y - this.transform.position.y);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(pos * Time.deltaTime * speed);
        // Reissued every frame, so the 0.7 s timer restarts each frame.
        Destroy(this.transform.gameObject, 0.7f);
    }
}
