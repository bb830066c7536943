/*
 * Only holds a public TextAsset field, with no behaviour.
 */
using UnityEngine;
 
public class loadTxt : MonoBehaviour {
 
    public TextAsset myTextFile;
   
}
