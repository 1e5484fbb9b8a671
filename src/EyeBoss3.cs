/*
 * Passes hits from the player's attacks to the boss held in Boss3Controller.instance. Each of the
 * four attack tags calls SetHealth(0.01) and ChangeColorBG on that boss, so damage lands on the
 * boss rather than on this object.
 */
using UnityEngine;

public class EyeBoss3 : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }
    /// <summary>
    /// A shuriken is not destroyed here, unlike in the enemy classes, and each contact deals the
    /// same 0.01.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "playerattack")
        {
            Debug.Log("@@@@");
            Boss3Controller.instance.SetHealth(0.01f);
            Boss3Controller.instance.ChangeColorBG(collision.gameObject);
           
        }
        if (collision.gameObject.tag == "jumpattack")
        {
            Debug.Log("@@@@");
            Boss3Controller.instance.SetHealth(0.01f);
            Boss3Controller.instance.ChangeColorBG(collision.gameObject);
           
        }

        if (collision.gameObject.tag == "powerattack")
        {
            Debug.Log("@@@@");
            Boss3Controller.instance.SetHealth(0.01f);
            Boss3Controller.instance.ChangeColorBG(collision.gameObject);
          
        }
        if (collision.gameObject.tag == "shuriken")
        {
            Debug.Log("@@@@");
            Boss3Controller.instance.SetHealth(0.01f);
            Boss3Controller.instance.ChangeColorBG(collision.gameObject);
            
        }
        
    }
}
