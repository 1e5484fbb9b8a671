using UnityEngine;

/// <summary>
/// Stone thrower: throws a stone from posFire every timewaiting seconds. Each stone (Stoned) flies
/// at the speed set here.
/// </summary>
public class Kingkong : MonoBehaviour
{
    public static Kingkong instance;
    public Transform posFire;
    public GameObject stone;
    public float speed;
    public float timedelay;
    public float timewaiting;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        timedelay += Time.deltaTime;
        if (timedelay > timewaiting)
        {
            timedelay = 0f;
            Instantiate(stone, posFire.position, Quaternion.identity);
        }
    }
}
