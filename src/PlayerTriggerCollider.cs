/*
 * Records the last object to enter the player's trigger as colobj, with its tag in coltag;
 * PlayerController reads both to hit dinos and find food. Touching food starts a 1.5 second freeze
 * that ignores enter and exit events, keeping the food selected.
 */
using UnityEngine;

public class PlayerTriggerCollider : MonoBehaviour
{
    public string coltag;
    public GameObject colobj;
    
    public float freezet;
    public float d;

    void Update ()
    {
       // The distance check runs only during a freeze: food more than 6 units away drops the
       // selection and ends the freeze early.
       freezet -= Time.deltaTime;
       if (freezet < 0) {freezet = 0;
       }else if (freezet >= 0){
           if ((coltag == "food") && (colobj != null)){
               d = Vector3.Distance (colobj.transform.position, transform.position);
               if (d > 6f){
               freezet = 0;  
               colobj = null;
               coltag = "null";                 
               }
           }      
       }
    }
    
    void OnTriggerEnter(Collider col) 
    {
        if (freezet == 0){ 
            if (col.gameObject != null) { 
                 colobj = col.gameObject;
                 coltag = col.gameObject.tag;
                 if (coltag == "food") {
                    freezet = 1.5f;
                 }
                 else if (coltag == "car") {
                    // A car zeroes health on the PlayerController of the object named GameManager,
                    // whose Update then handles the loss.
                    GameObject.Find("GameManager").GetComponent<PlayerController>().healthCurrent = 0;
                 }
            }else{
                coltag = "null";
            }
        }
    }  
      
    void OnTriggerExit(Collider col) 
    {
        if (freezet == 0){ 
            colobj = null;
            coltag = "null";
        }     
    }
}
