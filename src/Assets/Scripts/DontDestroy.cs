/*
 * Keeps this object across scene loads when exactly one AudioSource is found in the scene.
 * Otherwise it destroys itself.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{

   
    void Start()
    {
        if(FindObjectsOfType<AudioSource>().Length != 1)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }
        

        
        
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }



}
