/*
 * Each frame, eases this object's x and y toward the followed object's position and leaves z
 * unchanged.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
  public GameObject objectToFollow;
  public float speed = 2.0f;

  void Update()
  {
    // At speed 2 and 60 fps, t is about 0.033, so each frame closes roughly 3.3% of the remaining
    // gap.
    float interpolation = speed * Time.deltaTime;
        Vector3 position = this.transform.position;
        position.y = Mathf.Lerp(this.transform.position.y, objectToFollow.transform.position.y, interpolation);
        position.x = Mathf.Lerp(this.transform.position.x, objectToFollow.transform.position.x, interpolation);
        this.transform.position = position;
  }
}
