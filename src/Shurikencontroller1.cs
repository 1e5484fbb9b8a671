using UnityEngine;

public class Shurikencontroller1 : MonoBehaviour {
    public static Shurikencontroller1 instance;
    private Rigidbody2D body;
    public int temp;
    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () {
        temp = 0;
        body = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update () {
        // Spins 60 degrees per frame, so the spin rate depends on frame rate.
        transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z + 60);
        // Flies right whichever way the hero faces or throws later.
        transform.Translate(Vector3.right * 15 * Time.deltaTime, Space.World);
        body.velocity = Vector2.right * 15 * Time.deltaTime;
     
        // Called every frame, so it is destroyed about 1 s after its first Update.
        Destroy(gameObject,1f);
    }
}
